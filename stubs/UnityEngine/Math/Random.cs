// Engine stand-in: UnityEngine.Random, the engine's random numbers, drawn from System.Random.
namespace UnityEngine {
  public static class Random {
    private static readonly System.Random generator = new System.Random();

    // A float in [0, 1].
    public static float value { get { return (float)generator.NextDouble(); } }

    // A float between min and max.
    public static float Range(float min, float max) { return min + (max - min) * value; }

    // An int from min up to but not including max; min when they are equal.
    public static int Range(int min, int max) {
      if (min < max) {
        return min + generator.Next(max - min);
      }
      if (min > max) {
        return min - generator.Next(min - max);
      }
      return min;
    }
  }
}
