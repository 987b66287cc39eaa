// Engine stand-in: UnityEngine.Networking.UnityWebRequest: a request over real HTTP; Send returns an AsyncOperation done when the response (or a network error) has come. Errors read as Unity's.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
  public class UnityWebRequest
  {
    readonly Dictionary<string, string> headers = new Dictionary<string, string>();
    Task<HttpResult> m_Task;

    public UnityWebRequest(string url, string method)
    {
      this.url = url;
      this.method = method;
    }

    public string url { get; set; }

    public string method { get; set; }

    /// <summary>Seconds before the request gives up with the network error "Request timeout"; 0 = no limit.</summary>
    public int timeout { get; set; }

    public UploadHandler uploadHandler { get; set; }

    public DownloadHandler downloadHandler { get; set; }

    public void SetRequestHeader(string name, string value) { headers[name] = value; }

    /// <summary>Releases the request and its upload and download handlers; they are not read after it.</summary>
    public void Dispose()
    {
      uploadHandler = null;
      downloadHandler = null;
    }

    public AsyncOperation Send()
    {
      var operation = new AsyncOperation();
      m_Task = HttpWork.Start(url, method, headers, uploadHandler == null ? null : uploadHandler.m_Data, timeout);
      if (downloadHandler != null) downloadHandler.source = m_Task;
      Task done = m_Task.ContinueWith(t => {
        operation.m_Progress = 1f;
        operation.m_IsDone = true;
      }, TaskContinuationOptions.ExecuteSynchronously);
      Engine.pendingWork.Add(done);
      return operation;
    }

    HttpResult result { get { return m_Task != null && m_Task.IsCompleted ? m_Task.Result : null; } }

    public bool isDone { get { return result != null; } }

    /// <summary>No answer came: the host was not found or not reached, or the time ran out.</summary>
    public bool isNetworkError { get { HttpResult r = result; return r != null && r.networkError != null; } }

    /// <summary>The network error, or for an HTTP error its status line ("HTTP/1.1 404 Not Found"); null otherwise.</summary>
    public string error
    {
      get
      {
        HttpResult r = result;
        if (r == null) return null;
        return r.networkError ?? (r.code >= 400 ? r.statusLine : null);
      }
    }

    /// <summary>The HTTP status; 0 after a network error, -1 before an answer.</summary>
    public long responseCode
    {
      get
      {
        HttpResult r = result;
        if (r == null) return -1;
        return r.networkError != null ? 0 : r.code;
      }
    }
  }
}
