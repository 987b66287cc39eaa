/*
 * Runs an HttpListener on a free loopback port that answers by path, and posts four requests
 * through HttpManager. The engine is stepped until every callback has fired. A JSON success should
 * reach the result callback, while a 403, an unparsable body and an unreachable port should each
 * reach the error callback with their own code.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SolvoVik.Utilities;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class HttpManagerTests
  {
    /// <summary>
    /// Port 0 has the OS pick a free port; the probe is stopped right away so the port can be used
    /// by the listener, or left unused for the unreachable case.
    /// </summary>
    static int FreePort()
    {
      var probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }

    [Fact]
    public void FailuresReachOnErrorWithTheirCodes()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      string root = "http://127.0.0.1:" + FreePort() + "/";
      string nobody = "http://127.0.0.1:" + FreePort() + "/";
      var failures = new Dictionary<string, long>();
      var answers = new List<RedeemResult>();
      using (var listener = new HttpListener())
      {
        listener.Prefixes.Add(root);
        listener.Start();
        Task.Run(() => {
          while (listener.IsListening)
          {
            HttpListenerContext context;
            // GetContext throws once the using block stops the listener, and the catch ends the
            // loop.
            try { context = listener.GetContext(); } catch { return; }
            string path = context.Request.Url.AbsolutePath;
            // Only /good gets a JSON body with Items; every other path gets HTML, which cannot be
            // parsed.
            byte[] body = Encoding.UTF8.GetBytes(path == "/good" ? "{\"Items\":[\"FULL_GAME\"]}" : "<html>not json</html>");
            context.Response.StatusCode = path == "/refused" ? 403 : 200;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
          }
        });

        foreach (string url in new[] { root + "good", root + "refused", root + "badjson", nobody + "none" })
        {
          // The last path segment becomes the key, for example "refused" for root + "refused".
          string name = url.Substring(url.LastIndexOf('/') + 1);
          HttpManager.Instance.Post<RedeemResult>(url, result => answers.Add(result), (code, message) => failures[name] = code);
        }
        // At most 300 steps, ending early once all four callbacks have fired; a callback that
        // never fires shows up as a failed assert below.
        for (int i = 0; i < 300 && answers.Count + failures.Count < 4; i++) Engine.Step();
      }

      Assert.Equal(new[] { "FULL_GAME" }, answers.Single().Items);
      Assert.Equal(403, failures["refused"]);
      Assert.Equal(HttpManager.JSON_ERROR, failures["badjson"]);
      Assert.Equal(HttpManager.ERROR, failures["none"]);
    }
  }
}
