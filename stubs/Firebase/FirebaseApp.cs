// Stand-in for the Firebase SDK's app: the dependency check answers available; the default app has blank options (no project is configured here).
using System;

namespace Firebase
{
  public enum DependencyStatus
  {
    Available
  }

  public enum LogLevel
  {
    Verbose
  }

  public sealed class AppOptions
  {
    public string AppId { get; set; }
    public string ProjectId { get; set; }
    public Uri DatabaseUrl { get; set; }
  }

  public sealed class FirebaseApp
  {
    static readonly FirebaseApp defaultInstance = new FirebaseApp();
    readonly AppOptions options = new AppOptions();

    public static LogLevel LogLevel { get; set; }

    public static FirebaseApp DefaultInstance { get { return defaultInstance; } }

    public AppOptions Options { get { return options; } }

    public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
  }
}
