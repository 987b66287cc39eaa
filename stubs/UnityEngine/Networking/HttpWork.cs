// Engine stand-in: the HTTP that WWW and UnityWebRequest run on: System.Net.Http (which follows the standard proxy setting), each request a Task that the frame loop waits on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
  /// <summary>What came back: the status and body, or the network error as Unity words it.</summary>
  internal sealed class HttpResult
  {
    public long code;
    public string reason;
    public string statusLine;
    public byte[] body;
    public readonly Dictionary<string, string> headers = new Dictionary<string, string>();
    public string networkError;
  }

  internal static class HttpWork
  {
    static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { Proxy = new StandardProxy() }) { Timeout = Timeout.InfiniteTimeSpan };

    /// <summary>The standard proxy setting (HttpClient.DefaultProxy: http_proxy unless the host sets another), read at each request.</summary>
    sealed class StandardProxy : IWebProxy
    {
      public ICredentials Credentials { get; set; }
      public Uri GetProxy(Uri destination) { return HttpClient.DefaultProxy.GetProxy(destination); }
      public bool IsBypassed(Uri host) { return HttpClient.DefaultProxy.IsBypassed(host); }
    }

    /// <summary>Starts the request; timeoutSeconds 0 = no time limit. The task never fails: errors are in its result.</summary>
    internal static Task<HttpResult> Start(string url, string method, Dictionary<string, string> headers, byte[] body, int timeoutSeconds)
    {
      return Task.Run(() => Send(url, method, headers, body, timeoutSeconds));
    }

    static async Task<HttpResult> Send(string url, string method, Dictionary<string, string> headers, byte[] body, int timeoutSeconds)
    {
      var result = new HttpResult();
      using (var cancel = new CancellationTokenSource())
      {
        if (timeoutSeconds > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
        try {
          var request = new HttpRequestMessage(new HttpMethod(method), url);
          if (body != null)
          {
            request.Content = new ByteArrayContent(body);
            request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
          }
          foreach (var header in headers ?? new Dictionary<string, string>())
          {
            if (request.Headers.TryAddWithoutValidation(header.Key, header.Value) || request.Content == null) continue;
            request.Content.Headers.Remove(header.Key);
            request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
          }
          using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
          {
            result.code = (long)response.StatusCode;
            result.reason = response.ReasonPhrase;
            result.statusLine = "HTTP/" + response.Version + " " + result.code + " " + response.ReasonPhrase;
            result.body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
            foreach (var header in response.Headers.Concat(response.Content.Headers))
            {
              result.headers[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
            }
          }
        }
        catch (OperationCanceledException) {
          result.networkError = "Request timeout";
        }
        catch (Exception e) {
          result.networkError = Describe(e);
        }
      }
      return result;
    }

    static string Describe(Exception e)
    {
      for (Exception inner = e; inner != null; inner = inner.InnerException)
      {
        var socket = inner as SocketException;
        if (socket == null) continue;
        bool unknownHost = socket.SocketErrorCode == SocketError.HostNotFound || socket.SocketErrorCode == SocketError.NoData
          || socket.SocketErrorCode == SocketError.TryAgain;
        return unknownHost ? "Cannot resolve destination host" : "Cannot connect to destination host";
      }
      return e is HttpRequestException ? "Cannot connect to destination host" : "Unknown Error";
    }
  }
}
