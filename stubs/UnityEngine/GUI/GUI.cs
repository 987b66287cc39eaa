// Engine stand-in: UnityEngine.GUI, GUILayout, GUISkin, GUIStyle and GUILayoutOption: the immediate-mode GUI; nothing is drawn and no button is ever pressed.
namespace UnityEngine
{
  public class GUI
  {
    static GUISkin s_Skin;

    public static GUISkin skin
    {
      get { return s_Skin ?? (s_Skin = new GUISkin()); }
      set { s_Skin = value; }
    }

    public static void Label(Rect position, string text) { }
  }

  public sealed class GUILayout
  {
    public static bool Button(string text, params GUILayoutOption[] options) { return false; }

    public static void Label(string text, params GUILayoutOption[] options) { }

    public static void Space(float pixels) { }

    public static void BeginArea(Rect screenRect) { }

    public static void EndArea() { }
  }

  public sealed class GUILayoutOption
  {
  }

  public sealed class GUISkin : Object
  {
    public GUIStyle button { get; set; } = new GUIStyle();

    public GUIStyle label { get; set; } = new GUIStyle();
  }

  public sealed class GUIStyle
  {
    public int fontSize { get; set; }
  }
}
