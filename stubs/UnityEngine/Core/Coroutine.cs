// Engine stand-in: coroutines and the yield instructions the engine loop resumes them on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public class YieldInstruction { }

  public sealed class Coroutine : YieldInstruction
  {
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
    internal object waitingFor;
    internal int yieldFrame;
    internal float yieldTime;
    internal bool done;
  }

  public sealed class WaitForSeconds : YieldInstruction
  {
    internal float m_Seconds;

    public WaitForSeconds(float seconds) { m_Seconds = seconds; }
  }

  public sealed class WaitForEndOfFrame : YieldInstruction { }

  public sealed class WaitForFixedUpdate : YieldInstruction { }

  public abstract class CustomYieldInstruction : IEnumerator
  {
    public abstract bool keepWaiting { get; }

    public object Current { get { return null; } }

    public bool MoveNext() { return keepWaiting; }

    public void Reset() { }
  }

  /// <summary>A load that completes over frames; the engine loop advances it.</summary>
  public class AsyncOperation : YieldInstruction
  {
    internal float m_Progress;
    internal bool m_IsDone;

    public bool isDone { get { return m_IsDone; } }

    public float progress { get { return m_Progress; } }

    /// <summary>
    /// Never read here; in Unity, false holds the load at 0.9 progress.
    /// </summary>
    public bool allowSceneActivation = true;
  }
}
