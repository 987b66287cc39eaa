// Engine stand-in: UnityEngine.Networking upload and download handlers: the body a UnityWebRequest sends and the one it receives.
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
  public class UploadHandler
  {
    internal byte[] m_Data;
  }

  public sealed class UploadHandlerRaw : UploadHandler
  {
    public UploadHandlerRaw(byte[] data) { m_Data = data; }
  }

  public class DownloadHandler
  {
    internal Task<HttpResult> source;

    /// <summary>The body received, as UTF-8 text; null until the request is done.</summary>
    public string text
    {
      get
      {
        if (source == null || !source.IsCompleted) return null;
        byte[] body = source.Result.body;
        return body == null ? null : Encoding.UTF8.GetString(body);
      }
    }
  }

  public sealed class DownloadHandlerBuffer : DownloadHandler
  {
  }
}
