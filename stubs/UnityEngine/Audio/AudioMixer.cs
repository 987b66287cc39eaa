// Engine stand-in: UnityEngine.Audio.AudioMixer, AudioMixerGroup and AudioMixerSnapshot: a mixer holds its exposed values and the snapshot it was last moved to; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
  public class AudioMixer : Object
  {
    readonly Dictionary<string, float> values = new Dictionary<string, float>();
    readonly Dictionary<string, AudioMixerSnapshot> snapshots = new Dictionary<string, AudioMixerSnapshot>();
    readonly Dictionary<string, AudioMixerGroup> groups = new Dictionary<string, AudioMixerGroup>();

    /// <summary>The snapshot last transitioned to.</summary>
    internal AudioMixerSnapshot snapshot;

    public bool SetFloat(string name, float value)
    {
      values[name] = value;
      return true;
    }

    /// <summary>False for a value never set.</summary>
    public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }

    /// <summary>The mixer's snapshot of that name (there is no mixer asset here: every name asked for is one).</summary>
    public AudioMixerSnapshot FindSnapshot(string name)
    {
      AudioMixerSnapshot found;
      if (!snapshots.TryGetValue(name, out found))
      {
        found = new AudioMixerSnapshot { name = name, audioMixer = this };
        snapshots[name] = found;
      }
      return found;
    }

    /// <summary>The mixer's group at that path (every path asked for is one).</summary>
    public AudioMixerGroup[] FindMatchingGroups(string subPath)
    {
      AudioMixerGroup found;
      if (!groups.TryGetValue(subPath, out found))
      {
        found = new AudioMixerGroup { name = subPath, audioMixer = this };
        groups[subPath] = found;
      }
      return new[] { found };
    }
  }

  public class AudioMixerGroup : Object
  {
    internal AudioMixerGroup() { }

    public AudioMixer audioMixer { get; internal set; }
  }

  public class AudioMixerSnapshot : Object
  {
    internal AudioMixerSnapshot() { }

    public AudioMixer audioMixer { get; internal set; }

    /// <summary>Makes this the mixer's snapshot (at once: nothing is heard, so there is no fade).</summary>
    public void TransitionTo(float timeToReach) { audioMixer.snapshot = this; }
  }
}
