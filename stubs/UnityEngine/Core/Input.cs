// Engine stand-in: UnityEngine.Input: what the host sets as pressed (HostInput): keys, buttons and axes by name, touches and the mouse, each for one frame or held for a time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public sealed class Input
  {
    /// <summary>A key, button or axis (by name) or a touch that the host set, from its first frame until its time runs out.</summary>
    class Held
    {
      public float value;
      public bool button;
      public Touch touch;
      public float left;
      public int from;
    }

    static readonly Dictionary<string, Held> held = new Dictionary<string, Held>();
    static readonly Dictionary<string, int> released = new Dictionary<string, int>();
    static readonly List<Held> heldTouches = new List<Held>();

    public static bool multiTouchEnabled { get; set; }

    public static Vector3 mousePosition { get; internal set; }

    /// <summary>Holds a name from the next frame on (the frame being run, when called inside one, reads it from the next).</summary>
    internal static void Set(string name, float value, float seconds, bool button)
    {
      released.Remove(name);
      Held h;
      if (!held.TryGetValue(name, out h)) held[name] = h = new Held { from = Time.frameCount + 1 };
      h.value = value;
      h.button = button;
      h.left = seconds;
    }

    internal static void SetTouch(Touch touch, float seconds)
    {
      heldTouches.RemoveAll(t => t.touch.fingerId == touch.fingerId);
      heldTouches.Add(new Held { touch = touch, left = seconds, from = Time.frameCount + 1 });
    }

    static bool IsHeld(string name, out Held h) { return held.TryGetValue(name, out h) && h.from <= Time.frameCount; }

    public static bool GetButton(string buttonName)
    {
      Held h;
      return IsHeld(buttonName, out h);
    }

    public static bool GetButtonDown(string buttonName)
    {
      Held h;
      return IsHeld(buttonName, out h) && h.from == Time.frameCount;
    }

    public static bool GetButtonUp(string buttonName)
    {
      int frame;
      return released.TryGetValue(buttonName, out frame) && frame == Time.frameCount;
    }

    public static float GetAxis(string axisName)
    {
      Held h;
      return IsHeld(axisName, out h) ? h.value : 0f;
    }

    public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }

    public static bool GetKey(KeyCode key) { return GetButton(key.ToString()); }

    public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }

    public static bool GetKeyUp(KeyCode key) { return GetButtonUp(key.ToString()); }

    public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }

    public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

    public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

    public static bool anyKey { get { return held.Values.Any(h => h.button && h.from <= Time.frameCount); } }

    public static bool anyKeyDown { get { return held.Values.Any(h => h.button && h.from == Time.frameCount); } }

    public static Touch[] touches
    {
      get { return heldTouches.Where(t => t.from <= Time.frameCount).Select(t => t.touch).ToArray(); }
    }

    public static int touchCount { get { return touches.Length; } }

    public static Touch GetTouch(int index) { return touches[index]; }

    internal static void BeginFrame()
    {
      foreach (var pair in released.Where(r => r.Value < Time.frameCount).ToArray()) released.Remove(pair.Key);
    }

    /// <summary>Counts down what is held in unscaled time; a name let go reads as up in the next frame; a touch that began is stationary after its first frame.</summary>
    internal static void EndFrame()
    {
      foreach (var pair in held.ToArray())
      {
        if (!RunsOut(pair.Value)) continue;
        held.Remove(pair.Key);
        released[pair.Key] = Time.frameCount + 1;
      }
      heldTouches.RemoveAll(RunsOut);
      foreach (Held t in heldTouches)
      {
        if (t.from <= Time.frameCount && t.touch.phase == TouchPhase.Began) t.touch.phase = TouchPhase.Stationary;
      }
    }

    static bool RunsOut(Held h)
    {
      if (h.from > Time.frameCount) return false;
      h.left -= Time.unscaledDeltaTime;
      return h.left < Time.Step / 2f;
    }

    internal static void ResetAll()
    {
      held.Clear();
      released.Clear();
      heldTouches.Clear();
      mousePosition = Vector3.zero;
    }
  }
}
