// Engine stand-in: UnityEngine.Debug: each call writes one line to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public sealed class Debug
  {
    /// <summary>Every error and exception logged since the engine started (read by tests).</summary>
    internal static readonly List<string> errors = new List<string>();

    /// <summary>
    /// The context argument is ignored here, while Unity's console uses it to point at that object;
    /// line breaks become " | " so each call stays one console line.
    /// </summary>
    static void Write(string kind, object message, Object context)
    {
      string text = (message == null ? "Null" : message.ToString()).Replace("\r", "").Replace("\n", " | ");
      Console.WriteLine(kind + text);
    }

    public static void Log(object message) { Write("", message, null); }

    public static void Log(object message, Object context) { Write("", message, context); }

    public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

    public static void LogWarning(object message) { Write("Warning: ", message, null); }

    public static void LogWarning(object message, Object context) { Write("Warning: ", message, context); }

    public static void LogError(object message) { LogError(message, null); }

    public static void LogError(object message, Object context)
    {
      errors.Add(message == null ? "Null" : message.ToString());
      Write("Error: ", message, context);
    }

    public static void LogException(Exception exception)
    {
      errors.Add(exception.ToString());
      Write("Exception: ", exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace, null);
    }
  }
}
