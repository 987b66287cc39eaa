// Engine stand-in: UnityEngine.Animator: parameters, the state it plays from its controller, triggers, Play and exit times that change the state over simulated time, and its StateMachineBehaviours told of each change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public sealed class Animator : Behaviour
  {
    /// <summary>What the animator plays and holds; kept apart so that a copy made by Instantiate starts its own.</summary>
    class Playback
    {
      public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
      public readonly List<string> triggers = new List<string>();
      public List<StateMachineBehaviour> behaviours;
      public RuntimeAnimatorController behavioursFrom;
      public string state;
      public double time;
      public bool entered;
      public string play;
    }

    RuntimeAnimatorController m_Controller;
    Playback m_Playback;
    int m_PlaybackOf;
    bool m_Initialized;

    public float speed { get; set; } = 1f;

    Playback playback
    {
      get
      {
        if (m_Playback == null || m_PlaybackOf != instanceId)
        {
          m_Playback = new Playback();
          m_PlaybackOf = instanceId;
        }
        return m_Playback;
      }
    }

    public RuntimeAnimatorController runtimeAnimatorController
    {
      get { return m_Controller; }
      set
      {
        m_Controller = value;
        if (enableCalled) Initialize(); else m_Initialized = false;
      }
    }

    /// <summary>True while the animator is enabled on an active object and plays a controller.</summary>
    public bool isInitialized { get { return m_Initialized; } }

    /// <summary>Back to the controller's default state; it is entered (OnStateEnter) on the next update.</summary>
    void Initialize()
    {
      Playback p = playback;
      m_Initialized = !ReferenceEquals(m_Controller, null);
      p.state = m_Initialized ? m_Controller.defaultState : null;
      p.time = 0;
      p.entered = false;
      p.play = null;
    }

    internal override void EngineEnable() { Initialize(); }

    /// <summary>As Unity does on disable: the state and the parameters go back to their defaults.</summary>
    internal override void EngineDisable()
    {
      Playback p = playback;
      m_Initialized = false;
      p.parameters.Clear();
      p.triggers.Clear();
      p.state = null;
      p.entered = false;
      p.play = null;
    }

    internal override void EngineUpdate() { Update(Time.deltaTime); }

    public void Rebind()
    {
      if (enableCalled) Initialize();
    }

    public void SetTrigger(string name)
    {
      List<string> triggers = playback.triggers;
      if (!triggers.Contains(name)) triggers.Add(name);
    }

    public void ResetTrigger(string name) { playback.triggers.Remove(name); }

    public void SetBool(string name, bool value) { playback.parameters[name] = value; }

    public bool GetBool(string name) { return Get<bool>(name); }

    public void SetInteger(string name, int value) { playback.parameters[name] = value; }

    public int GetInteger(string name) { return Get<int>(name); }

    public void SetFloat(string name, float value) { playback.parameters[name] = value; }

    public float GetFloat(string name) { return Get<float>(name); }

    T Get<T>(string name)
    {
      object value;
      return playback.parameters.TryGetValue(name, out value) && value is T ? (T)value : default(T);
    }

    /// <summary>Goes to the state on the next update.</summary>
    public void Play(string stateName)
    {
      if (!m_Initialized) return;
      if (!m_Controller.states.ContainsKey(stateName))
      {
        Debug.LogWarning("Animator.GotoState: State could not be found");
        return;
      }
      playback.play = stateName;
    }

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
    {
      return m_Initialized ? StateInfo(playback) : default(AnimatorStateInfo);
    }

    public T GetBehaviour<T>() where T : StateMachineBehaviour { return Behaviours(playback).OfType<T>().FirstOrDefault(); }

    public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return Behaviours(playback).OfType<T>().ToArray(); }

    /// <summary>One step of the state machine: a pending entry or Play, then the time in the state, then at most one
    /// transition: the first trigger set that leads somewhere, else the state's exit time (normalizedTime 1).</summary>
    public void Update(float deltaTime)
    {
      if (!m_Initialized) return;
      Playback p = playback;
      if (p.play != null)
      {
        string target = p.play;
        p.play = null;
        ChangeState(p, target);
      }
      else if (!p.entered)
      {
        if (p.state == null) return;
        ChangeState(p, p.state);
      }
      else
      {
        p.time += deltaTime * speed;
      }
      if (!m_Initialized || !p.entered) return;
      string next = TakeTrigger(p);
      if (next == null && p.time + 1e-5 >= 1.0) m_Controller.states.TryGetValue(p.state, out next);
      if (next != null) ChangeState(p, next);
      if (!m_Initialized || !p.entered) return;
      AnimatorStateInfo info = StateInfo(p);
      Tell(p, b => b.OnStateUpdate(this, info, 0));
    }

    /// <summary>The first trigger set that leads somewhere from this state, used up; one that leads to the state already
    /// playing is used up and changes nothing. Triggers that lead nowhere stay set.</summary>
    string TakeTrigger(Playback p)
    {
      foreach (string trigger in p.triggers)
      {
        string to = m_Controller.Follow(trigger, p.state);
        if (to == null) continue;
        p.triggers.Remove(trigger);
        return to == p.state ? null : to;
      }
      return null;
    }

    void ChangeState(Playback p, string target)
    {
      if (p.entered)
      {
        AnimatorStateInfo left = StateInfo(p);
        p.entered = false;
        Tell(p, b => b.OnStateExit(this, left, 0));
        if (!m_Initialized) return;
      }
      p.state = target;
      p.time = 0;
      p.entered = true;
      AnimatorStateInfo info = StateInfo(p);
      Tell(p, b => b.OnStateEnter(this, info, 0));
    }

    static AnimatorStateInfo StateInfo(Playback p) { return new AnimatorStateInfo(p.state, (float)p.time); }

    void Tell(Playback p, Action<StateMachineBehaviour> call)
    {
      foreach (StateMachineBehaviour behaviour in Behaviours(p).ToArray())
      {
        try {
          call(behaviour);
        }
        catch (Exception e) {
          Debug.LogException(e);
        }
      }
    }

    /// <summary>This animator's own copies of its controller's behaviours, made once, as Unity instantiates them per animator.</summary>
    List<StateMachineBehaviour> Behaviours(Playback p)
    {
      if (p.behaviours == null || !ReferenceEquals(p.behavioursFrom, m_Controller))
      {
        p.behavioursFrom = m_Controller;
        p.behaviours = ReferenceEquals(m_Controller, null)
          ? new List<StateMachineBehaviour>()
          : m_Controller.behaviours.Select(Copy).ToList();
      }
      return p.behaviours;
    }

    /// <summary>A new behaviour with the serialized (public and [SerializeField]) fields of the controller's one.</summary>
    static StateMachineBehaviour Copy(StateMachineBehaviour source)
    {
      var copy = (StateMachineBehaviour)Activator.CreateInstance(source.GetType(), true);
      for (Type t = source.GetType(); t != typeof(StateMachineBehaviour); t = t.BaseType)
      {
        foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
          if (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) field.SetValue(copy, field.GetValue(source));
        }
      }
      copy.name = source.name;
      return copy;
    }
  }
}
