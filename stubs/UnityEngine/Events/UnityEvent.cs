// Engine stand-in: UnityEngine.Events: UnityAction delegates and UnityEvent, a list of runtime listeners that Invoke calls in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
  public delegate void UnityAction();

  public delegate void UnityAction<T0>(T0 arg0);

  [Serializable]
  public abstract class UnityEventBase
  {
    /// <summary>The listeners, tagged with their event: a copy that Instantiate made for another event reads as empty, as Unity copies no runtime listener.</summary>
    class Calls
    {
      internal UnityEventBase owner;
      internal readonly List<Delegate> list = new List<Delegate>();
    }

    Calls m_Calls;

    internal List<Delegate> calls
    {
      get
      {
        if (m_Calls == null || m_Calls.owner != this) m_Calls = new Calls { owner = this };
        return m_Calls.list;
      }
    }

    public void RemoveAllListeners() { calls.Clear(); }
  }

  [Serializable]
  public class UnityEvent : UnityEventBase
  {
    public void AddListener(UnityAction call) { calls.Add(call); }

    public void RemoveListener(UnityAction call) { calls.Remove(call); }

    public void Invoke()
    {
      foreach (UnityAction call in calls.ToArray()) call();
    }
  }

  [Serializable]
  public abstract class UnityEvent<T0> : UnityEventBase
  {
    public void AddListener(UnityAction<T0> call) { calls.Add(call); }

    public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }

    public void Invoke(T0 arg0)
    {
      foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
    }
  }
}
