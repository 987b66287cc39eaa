// Engine stand-in: UnityEngine.RuntimeAnimatorController: the controller graph, which the host describes in code (states, exit-time and trigger transitions, the default state, the StateMachineBehaviours).
using System.Collections.Generic;

namespace UnityEngine
{
  public class RuntimeAnimatorController : Object
  {
    internal class Transition
    {
      public string trigger;
      public string to;
      public string from;
    }

    /// <summary>Each state and the state it goes to on its own after one second (null: it stays).</summary>
    internal readonly Dictionary<string, string> states = new Dictionary<string, string>();
    internal readonly List<Transition> transitions = new List<Transition>();
    internal readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

    /// <summary>The state an animator enters when it is enabled or rebound; the first state added unless set.</summary>
    public string defaultState { get; set; }

    /// <summary>A state; next = the state entered when this one reaches normalizedTime 1 (an exit-time transition), null = it stays.</summary>
    public RuntimeAnimatorController AddState(string name, string next = null)
    {
      states[name] = next;
      if (defaultState == null) defaultState = name;
      return this;
    }

    /// <summary>A trigger that leads to a state, from any state or only from fromState. A trigger with such transitions
    /// follows only them; any other trigger named like a state leads to that state.</summary>
    public RuntimeAnimatorController AddTransition(string trigger, string toState, string fromState = null)
    {
      transitions.Add(new Transition { trigger = trigger, to = toState, from = fromState });
      return this;
    }

    /// <summary>A StateMachineBehaviour told of every state change; each animator that plays the controller gets its own copy, as in Unity.</summary>
    public RuntimeAnimatorController AddBehaviour(StateMachineBehaviour behaviour)
    {
      behaviours.Add(behaviour);
      return this;
    }

    /// <summary>Where a trigger leads from the state now playing; null when it leads nowhere from there.</summary>
    internal string Follow(string trigger, string current)
    {
      bool named = false;
      foreach (Transition t in transitions)
      {
        if (t.trigger != trigger) continue;
        named = true;
        if (t.from == null || t.from == current) return t.to;
      }
      return !named && states.ContainsKey(trigger) ? trigger : null;
    }
  }
}
