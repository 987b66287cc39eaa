// Engine stand-in: UnityEngine.Application: paths from settings, scene loading through the engine loop, URLs kept and logged, Quit ends the loop.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
  public sealed class Application
  {
    /// <summary>The setting that points the save folder (PlayerPrefs and save files) somewhere.</summary>
    public const string DataPathSetting = "PERSISTENT_DATA_PATH";

    internal static string dataPathOverride;

    /// <summary>Every URL the game opened, in order (there is no browser here).</summary>
    internal static readonly List<string> openedURLs = new List<string>();

    public static string persistentDataPath
    {
      get
      {
        // Unity returns a fixed folder for each platform; this stub takes dataPathOverride first,
        // then the PERSISTENT_DATA_PATH setting, then a save folder under the working directory,
        // and creates the folder on every read.
        string path = dataPathOverride ?? Environment.GetEnvironmentVariable(DataPathSetting);
        if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.CurrentDirectory, "save");
        Directory.CreateDirectory(path);
        return path;
      }
    }

    public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

    public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

    public static bool isPlaying { get { return true; } }

    public static bool isEditor { get { return false; } }

    public static bool isMobilePlatform { get { return false; } }

    public static int targetFrameRate { get; set; } = -1;

    /// <summary>
    /// Always "1.0" here, where Unity returns the version set in the project's Player Settings.
    /// </summary>
    public static string version { get { return "1.0"; } }

    static readonly Dictionary<string, SystemLanguage> languageCodes = new Dictionary<string, SystemLanguage> {
      { "en", SystemLanguage.English }, { "ja", SystemLanguage.Japanese }, { "ko", SystemLanguage.Korean },
      { "fr", SystemLanguage.French }, { "de", SystemLanguage.German }, { "es", SystemLanguage.Spanish },
      { "it", SystemLanguage.Italian }, { "pt", SystemLanguage.Portuguese }, { "ru", SystemLanguage.Russian },
      { "nl", SystemLanguage.Dutch }, { "th", SystemLanguage.Thai }, { "vi", SystemLanguage.Vietnamese },
    };

    /// <summary>The system's language, read from the LANG setting (e.g. "zh_TW.UTF-8").</summary>
    public static SystemLanguage systemLanguage
    {
      get
      {
        string lang = (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).Split('.')[0];
        string code = lang.Split('_', '-')[0].ToLowerInvariant();
        if (code == "zh") {
          return lang.EndsWith("TW") || lang.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
        }
        SystemLanguage language;
        return languageCodes.TryGetValue(code, out language) ? language : SystemLanguage.English;
      }
    }

    public static void OpenURL(string url)
    {
      openedURLs.Add(url);
      Debug.Log("Application.OpenURL: " + url);
    }

    /// <summary>
    /// Only logs the file name; Unity writes the screenshot to that file.
    /// </summary>
    public static void CaptureScreenshot(string filename) { Debug.Log("Application.CaptureScreenshot: " + filename); }

    public static void Quit() { Engine.quitRequested = true; }

    public static int loadedLevel { get { return Engine.loadedLevel; } }

    public static string loadedLevelName { get { return Engine.loadedLevelName; } }

    public static void LoadLevel(int index) { Engine.LoadScene(index, null, false); }

    public static void LoadLevel(string name) { Engine.LoadScene(-1, name, false); }

    public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadScene(-1, name, false); }

    public static void LoadLevelAdditive(string name) { Engine.LoadScene(-1, name, true); }

    public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.LoadScene(-1, name, true); }

    public static AsyncOperation LoadLevelAdditiveAsync(int index) { return Engine.LoadScene(index, null, true); }
  }
}
