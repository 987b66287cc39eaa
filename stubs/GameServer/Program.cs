// Web server stand-in: the console program: serves on 127.0.0.1 at the port given (8080 without one) until stopped; it accepts no redeem code.
using System;
using System.Threading;

namespace GameServer
{
  public static class Program
  {
    public static void Main(string[] args)
    {
      var server = new WebServer(AppContext.BaseDirectory, args.Length > 0 ? int.Parse(args[0]) : 8080);
      server.Start();
      Console.WriteLine("Game server stand-in on 127.0.0.1:" + server.port + "; point a run at it with http_proxy=http://127.0.0.1:" + server.port);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
