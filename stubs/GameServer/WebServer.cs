// Web server stand-in: the game's web server on 127.0.0.1, reached as the HTTP proxy (http_proxy): the settings and survey JSON from its folder, and the redeem API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace GameServer
{
  public sealed class WebServer
  {
    const string FileHost = "redirect.studio.example";
    const string RedeemHost = "service.studio.example";
    static readonly string[] Files = { "GameSetting.json", "DiscountSetting.json", "SurveySetting.json", "StringSetting.json" };
    static readonly Regex Register = new Regex("^/Redeem/api/Register/d/[^/]+$");
    static readonly Regex Exchange = new Regex("^/Redeem/api/Exchange/d/[^/]+/r/([^/]+)$");

    readonly string folder;
    readonly TcpListener listener;

    /// <summary>The redeem codes the exchange accepts, each with the products (EnumProduct names) it gives: none unless a test adds one.</summary>
    public readonly Dictionary<string, string[]> acceptedCodes = new Dictionary<string, string[]>();

    /// <summary>Serves the files of folder; port 0 takes a free one.</summary>
    public WebServer(string folder, int port)
    {
      this.folder = folder;
      listener = new TcpListener(IPAddress.Loopback, port);
    }

    public int port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public void Start()
    {
      listener.Start();
      Task.Run(Accept);
    }

    /// <summary>Stops listening: from then on a request cannot connect.</summary>
    public void Stop() { listener.Stop(); }

    async Task Accept()
    {
      while (true) {
        TcpClient client;
        try { client = await listener.AcceptTcpClientAsync(); }
        catch (Exception) { return; }
        _ = Task.Run(() => Serve(client));
      }
    }

    /// <summary>One request a connection: "METHOD http://host/path HTTP/1.1", its headers and body; the answer closes it.</summary>
    void Serve(TcpClient client)
    {
      using (client)
      using (NetworkStream stream = client.GetStream()) {
        string[] request = ReadLine(stream).Split(' ');
        int length = 0;
        for (string line = ReadLine(stream); line != string.Empty; line = ReadLine(stream)) {
          if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
        }
        for (int i = 0; i < length && stream.ReadByte() >= 0; i++) { }
        Uri uri;
        string body;
        int status = request.Length == 3 && Uri.TryCreate(request[1], UriKind.Absolute, out uri) ? Answer(request[0], uri, out body) : NotFound(out body);
        Console.WriteLine(string.Join(" ", request.Take(2)) + " " + status);
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found")
          + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(bytes, 0, bytes.Length);
      }
    }

    int Answer(string method, Uri uri, out string body)
    {
      string path = uri.AbsolutePath;
      if (method == "GET" && uri.Host == FileHost && Files.Contains(path.TrimStart('/'))) {
        body = File.ReadAllText(Path.Combine(folder, path.TrimStart('/')));
        return 200;
      }
      if (method == "POST" && uri.Host == RedeemHost && Register.IsMatch(path)) {
        body = "{}";
        return 200;
      }
      Match exchange = Exchange.Match(path);
      string[] products;
      if (method == "POST" && uri.Host == RedeemHost && exchange.Success && acceptedCodes.TryGetValue(WebUtility.UrlDecode(exchange.Groups[1].Value), out products)) {
        body = "{\"Items\":[" + string.Join(",", products.Select(p => "\"" + p + "\"")) + "]}";
        return 200;
      }
      return NotFound(out body);
    }

    static int NotFound(out string body)
    {
      body = "{}";
      return 404;
    }

    static string ReadLine(Stream stream)
    {
      var line = new StringBuilder();
      for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte()) {
        if (b != '\r') line.Append((char)b);
      }
      return line.ToString();
    }
  }
}
