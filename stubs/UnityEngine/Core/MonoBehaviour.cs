// Engine stand-in: UnityEngine.MonoBehaviour: script messages found by name as Unity does, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
  /// <summary>
  /// StartCoroutine(string) throws a NullReferenceException here when the script has no method of
  /// that name; Unity logs an error instead.
  /// </summary>
  public class MonoBehaviour : Behaviour
  {
    static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

    internal bool startCalled;
    Action update, fixedUpdate, lateUpdate;
    bool updateLooked;

    /// <summary>The script's own method of that name, private or public, declared on it or a base script.</summary>
    internal static MethodInfo FindMessage(Type type, string name, params Type[] args)
    {
      MethodInfo found;
      if (messages.TryGetValue((type, name), out found)) return found;
      for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
      {
        found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
          null, args, null);
        if (found != null) break;
      }
      messages[(type, name)] = found;
      return found;
    }

    internal void SendMessageNow(string name, params object[] args)
    {
      Type[] types = Array.ConvertAll(args, a => a.GetType());
      MethodInfo method = FindMessage(GetType(), name, types);
      if (method == null) return;
      try {
        method.Invoke(this, args);
      }
      catch (TargetInvocationException e) {
        Debug.LogException(e.InnerException ?? e);
      }
    }

    Action Bind(string name)
    {
      MethodInfo method = FindMessage(GetType(), name);
      return method == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), this, method);
    }

    void LookUpdates()
    {
      if (updateLooked) return;
      updateLooked = true;
      update = Bind("Update");
      fixedUpdate = Bind("FixedUpdate");
      lateUpdate = Bind("LateUpdate");
    }

    internal Action UpdateAction { get { LookUpdates(); return update; } }
    internal Action FixedUpdateAction { get { LookUpdates(); return fixedUpdate; } }
    internal Action LateUpdateAction { get { LookUpdates(); return lateUpdate; } }

    internal override void EngineAwake() { SendMessageNow("Awake"); }
    internal override void EngineEnable() { SendMessageNow("OnEnable"); }
    internal override void EngineDisable() { SendMessageNow("OnDisable"); }
    internal override void EngineDestroy() { SendMessageNow("OnDestroy"); }

    public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

    public Coroutine StartCoroutine(string methodName)
    {
      MethodInfo method = FindMessage(GetType(), methodName);
      return StartCoroutine((IEnumerator)method.Invoke(this, null));
    }

    public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }

    public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }

    public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

    public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

    public void CancelInvoke() { Engine.CancelInvoke(this, null); }

    public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

    public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

    public static void print(object message) { Debug.Log(message); }
  }
}
