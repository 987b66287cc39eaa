// Engine stand-in: UnityEngine.Mathf, the float math that the game and the engine stand-in use.
using System;

namespace UnityEngine {
  public struct Mathf {
    public const float PI = (float)Math.PI;
    public const float Deg2Rad = PI * 2f / 360f;
    public const float Rad2Deg = 1f / Deg2Rad;
    public static readonly float Epsilon = float.Epsilon;

    public static float Sin(float f) { return (float)Math.Sin(f); }

    public static float Cos(float f) { return (float)Math.Cos(f); }

    public static float Acos(float f) { return (float)Math.Acos(f); }

    public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

    public static float Sqrt(float f) { return (float)Math.Sqrt(f); }

    public static float Abs(float f) { return Math.Abs(f); }

    public static float Max(float a, float b) { return a > b ? a : b; }

    public static int Max(int a, int b) { return a > b ? a : b; }

    public static float Min(float a, float b) { return a < b ? a : b; }

    public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }

    public static float Clamp(float value, float min, float max) {
      if (value < min) {
        return min;
      }
      if (value > max) {
        return max;
      }
      return value;
    }

    public static int Clamp(int value, int min, int max) {
      if (value < min) {
        return min;
      }
      if (value > max) {
        return max;
      }
      return value;
    }

    public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

    public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

    // Wraps t into [0, length), e.g. an angle into [0, 360).
    public static float Repeat(float t, float length) {
      return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
    }

    public static bool Approximately(float a, float b) {
      return Abs(b - a) < Max(0.000001f * Max(Abs(a), Abs(b)), Epsilon * 8f);
    }
  }
}
