// Engine stand-in: UnityEngine.WWW: a GET over real HTTP that completes over frames; a coroutine waits on it until isDone. Errors read as Unity's ("404 Not Found", "Cannot resolve destination host").
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
  public sealed class WWW : CustomYieldInstruction
  {
    readonly Task<HttpResult> m_Task;

    public WWW(string url)
    {
      this.url = url;
      m_Task = HttpWork.Start(url, "GET", null, null, 0);
      Engine.pendingWork.Add(m_Task);
    }

    public string url { get; private set; }

    public bool isDone { get { return m_Task.IsCompleted; } }

    public override bool keepWaiting { get { return !isDone; } }

    HttpResult result { get { return isDone ? m_Task.Result : null; } }

    /// <summary>Null on success; "404 Not Found" for an HTTP error; the network error otherwise.</summary>
    public string error
    {
      get
      {
        HttpResult r = result;
        if (r == null) return null;
        return r.networkError ?? (r.code >= 400 ? r.code + " " + r.reason : null);
      }
    }

    /// <summary>The body (of an HTTP error too); empty until done.</summary>
    public byte[] bytes { get { HttpResult r = result; return r == null || r.body == null ? new byte[0] : r.body; } }

    public string text { get { return Encoding.UTF8.GetString(bytes); } }

    /// <summary>The response's headers, keys in upper case, with "STATUS" holding the status line ("HTTP/1.1 200 OK").</summary>
    public Dictionary<string, string> responseHeaders
    {
      get
      {
        HttpResult r = result;
        var headers = new Dictionary<string, string>();
        if (r == null || r.networkError != null) return headers;
        foreach (var header in r.headers) headers[header.Key] = header.Value;
        headers["STATUS"] = r.statusLine;
        return headers;
      }
    }

    public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
  }
}
