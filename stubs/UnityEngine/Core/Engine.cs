// Engine stand-in: the host's side of the engine: scenes the host registers, the frame loop with simulated time, the lifecycle in Unity's order, coroutines, Invoke, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
  /// <summary>
  /// Drives the player for a host that calls it. The host registers scenes and prefabs, starts a
  /// scene and steps frames. Each Step runs pending scene loads, Start, FixedUpdate, Update, due
  /// Invokes, LateUpdate and due Destroys, with the matching coroutine resumes between them. It
  /// then waits for outside tasks, up to the frame's real length. Objects made during a scene build
  /// or an Instantiate get Awake and OnEnable only once the whole tree exists.
  /// </summary>
  public static class Engine
  {
    class SceneEntry
    {
      public int index;
      public string name;
      public Action build;
    }

    class PendingLoad
    {
      public SceneEntry scene;
      public bool additive;
      public AsyncOperation operation;
    }

    class PendingInvoke
    {
      public MonoBehaviour owner;
      public string method;
      public float time;
    }

    static readonly List<SceneEntry> scenes = new List<SceneEntry>();
    static readonly List<PendingLoad> loads = new List<PendingLoad>();
    static readonly List<GameObject> objects = new List<GameObject>();
    static readonly List<Component> live = new List<Component>();
    static readonly List<Coroutine> coroutines = new List<Coroutine>();
    static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
    static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

    /// <summary>Outside work (HTTP requests) that a frame waits for, up to the frame's length in real time.</summary>
    internal static readonly List<Task> pendingWork = new List<Task>();

    static int assetDepth;
    static int deferDepth;
    static int sceneHandle;
    internal static float levelLoadTime;
    internal static int loadedLevel = -1;
    internal static string loadedLevelName;
    internal static bool quitRequested;

    /// <summary>True once Application.Quit has run its course: the host's loop ends.</summary>
    public static bool HasQuit { get; private set; }

    #region host
    /// <summary>Registers the builder of a scene, as the build settings list it (index and name).</summary>
    public static void RegisterScene(int index, string name, Action build)
    {
      scenes.RemoveAll(s => s.index == index);
      scenes.Add(new SceneEntry { index = index, name = name, build = build });
    }

    /// <summary>An object the game can load by path through Resources.Load (a prefab the host built).</summary>
    public static void RegisterResource(string path, Object asset) { Resources.registered[path] = asset; }

    /// <summary>Builds a prefab: objects made inside are assets, outside every scene, and get no lifecycle.</summary>
    public static GameObject BuildAsset(Func<GameObject> build)
    {
      assetDepth++;
      try {
        return build();
      }
      finally {
        assetDepth--;
      }
    }

    /// <summary>Forgets every object, scene, time and input, and points the save folder at dataPath (a new run).</summary>
    public static void Reset(string dataPath)
    {
      foreach (GameObject go in objects) Forget(go);
      objects.Clear();
      live.Clear();
      coroutines.Clear();
      invokes.Clear();
      destroys.Clear();
      loads.Clear();
      scenes.Clear();
      pendingWork.Clear();
      Resources.registered.Clear();
      Debug.errors.Clear();
      Application.openedURLs.Clear();
      Application.dataPathOverride = dataPath;
      PlayerPrefs.Unload();
      Input.ResetAll();
      Time.time = Time.unscaledTime = Time.realtimeSinceStartup = Time.fixedTime = 0f;
      Time.deltaTime = Time.unscaledDeltaTime = 0f;
      Time.frameCount = 0;
      Time.timeScale = 1f;
      levelLoadTime = 0f;
      loadedLevel = -1;
      quitRequested = false;
      HasQuit = false;
    }

    static void Forget(GameObject go)
    {
      go.isDestroyed = true;
      foreach (Component c in go.components) c.isDestroyed = true;
    }

    /// <summary>Loads the first scene at once, as the player does when it starts.</summary>
    public static void Start(int sceneIndex)
    {
      SceneEntry scene = scenes.First(s => s.index == sceneIndex);
      Build(scene, false);
    }

    /// <summary>Runs frames for that much simulated time.</summary>
    public static void Run(float seconds)
    {
      int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Time.Step));
      for (int i = 0; i < frames && !HasQuit; i++) Step();
    }

    /// <summary>One frame, in Unity's order.</summary>
    public static void Step()
    {
      if (HasQuit) return;
      var frameStart = DateTime.UtcNow;
      Time.frameCount++;
      // Every frame lasts exactly Time.Step of simulated time, scaled by timeScale for deltaTime,
      // and realtimeSinceStartup advances by that step rather than by the wall clock. In the
      // player, frame length varies from frame to frame.
      Time.deltaTime = Time.Step * Time.timeScale;
      Time.time += Time.deltaTime;
      Time.fixedTime = Time.time;
      Time.unscaledDeltaTime = Time.Step;
      Time.unscaledTime += Time.Step;
      Time.realtimeSinceStartup += Time.Step;

      ProcessLoads();
      Input.BeginFrame();
      foreach (Component c in live.ToArray())
      {
        var mb = c as MonoBehaviour;
        if (mb != null) CallStart(mb);
      }
      // FixedUpdate runs at most once per frame here, and Time.fixedTime simply equals Time.time.
      // The player runs as many fixed steps of fixedDeltaTime as fit into the frame, which can be
      // zero or several.
      if (Time.timeScale > 0f)
      {
        ForEachLive(c => (c as MonoBehaviour)?.FixedUpdateAction);
        ResumeCoroutines(co => co.waitingFor is WaitForFixedUpdate);
      }
      ForEachLive(c => {
        var mb = c as MonoBehaviour;
        if (mb == null) return c.EngineUpdate;
        CallStart(mb);
        return mb.UpdateAction;
      });
      ResumeCoroutines(IsReadyAfterUpdate);
      foreach (PendingInvoke invoke in invokes.Where(i => i.time <= Time.time).ToArray())
      {
        invokes.Remove(invoke);
        if (invoke.owner != null) invoke.owner.SendMessageNow(invoke.method);
      }
      ForEachLive(c => (c as MonoBehaviour)?.LateUpdateAction);
      ResumeCoroutines(co => co.waitingFor is WaitForEndOfFrame);
      foreach (var pair in destroys.Where(d => d.Value <= Time.time).ToArray())
      {
        destroys.Remove(pair);
        DestroyNow(pair.Key);
      }
      Input.EndFrame();
      if (quitRequested) Quit();
      WaitForWork(frameStart);
    }

    static void WaitForWork(DateTime frameStart)
    {
      pendingWork.RemoveAll(t => t.IsCompleted);
      if (pendingWork.Count == 0) return;
      TimeSpan left = frameStart.AddSeconds(Time.Step) - DateTime.UtcNow;
      if (left > TimeSpan.Zero) Task.WaitAny(pendingWork.ToArray(), left);
    }

    /// <summary>Sends OnApplicationPause to every script, as the player does when the app goes to the background and back.</summary>
    public static void Pause(bool paused)
    {
      // Only OnApplicationPause is sent here. The player also sends OnApplicationFocus when the
      // app goes to the background and comes back.
      foreach (MonoBehaviour mb in live.OfType<MonoBehaviour>().ToArray()) mb.SendMessageNow("OnApplicationPause", paused);
    }

    static void Quit()
    {
      foreach (MonoBehaviour mb in objects.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(m => m.awakeCalled).ToArray())
      {
        mb.SendMessageNow("OnApplicationQuit");
      }
      PlayerPrefs.Save();
      foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(go);
      HasQuit = true;
    }
    #endregion

    #region objects and lifecycle
    internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(go => !go.isDestroyed).ToArray(); }

    internal static int RootIndex(Transform t)
    {
      return objects.Where(go => go.transform.parent == null && go.sceneHandle == t.gameObject.sceneHandle).ToList().IndexOf(t.gameObject);
    }

    internal static void Register(GameObject go)
    {
      if (assetDepth > 0) {
        go.isAsset = true;
        return;
      }
      go.sceneHandle = sceneHandle;
      objects.Add(go);
    }

    internal static void Added(Component component)
    {
      GameObject go = component.gameObject;
      if (go.isAsset) return;
      live.Add(component);
      if (deferDepth == 0 && go.activeInHierarchy) WakeUp(component);
    }

    static void WakeUp(Component c)
    {
      if (c.isDestroyed || !c.gameObject.activeInHierarchy) return;
      if (!c.awakeCalled)
      {
        c.awakeCalled = true;
        c.EngineAwake();
      }
      if (!c.isDestroyed && c.IsLive && !c.enableCalled)
      {
        c.enableCalled = true;
        c.EngineEnable();
      }
    }

    /// <summary>Awake (once) and OnEnable for every component of an object that became active, and of its active children.</summary>
    internal static void Activate(GameObject go)
    {
      if (deferDepth > 0 || go.isAsset || go.isDestroyed || !go.activeInHierarchy) return;
      foreach (Component c in go.components.ToArray()) WakeUp(c);
      foreach (Transform child in go.transform.children.ToArray())
      {
        if (child.gameObject.activeSelf) Activate(child.gameObject);
      }
    }

    /// <summary>OnDisable for every enabled component of an object that became inactive, and of its children; their coroutines stop.</summary>
    internal static void Deactivate(GameObject go)
    {
      if (deferDepth > 0 || go.isAsset) return;
      foreach (Component c in go.components.ToArray())
      {
        if (!c.enableCalled) continue;
        c.enableCalled = false;
        c.EngineDisable();
      }
      coroutines.RemoveAll(co => co.owner.gameObject == go);
      foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
    }

    internal static void Enable(Behaviour b)
    {
      if (deferDepth > 0 || b.enableCalled) return;
      b.enableCalled = true;
      b.EngineEnable();
    }

    internal static void Disable(Behaviour b)
    {
      if (!b.enableCalled) return;
      b.enableCalled = false;
      b.EngineDisable();
    }

    internal static void Reparented(GameObject go, bool wasActive)
    {
      bool isActive = go.activeInHierarchy;
      if (isActive == wasActive) return;
      if (isActive) Activate(go); else Deactivate(go);
    }

    static void CallStart(MonoBehaviour mb)
    {
      if (mb.startCalled || !mb.awakeCalled || mb.isDestroyed || !mb.IsLive) return;
      mb.startCalled = true;
      mb.SendMessageNow("Start");
    }

    static void ForEachLive(Func<Component, Action> pick)
    {
      foreach (Component c in live.ToArray())
      {
        if (c.isDestroyed || !c.awakeCalled || !c.IsLive) continue;
        Action call = pick(c);
        if (call == null) continue;
        try {
          call();
        }
        catch (Exception e) {
          Debug.LogException(e);
        }
      }
    }

    internal static void Destroy(Object obj, float t)
    {
      if (ReferenceEquals(obj, null)) return;
      destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
    }

    internal static void DestroyNow(Object obj)
    {
      if (ReferenceEquals(obj, null) || obj.isDestroyed) return;
      GameObject go = obj as GameObject;
      Component component = obj as Component;
      if (go != null)
      {
        if (go.activeInHierarchy) Deactivate(go);
        DestroyTree(go);
        Transform parent = go.transform.parent;
        if (parent != null) parent.children.Remove(go.transform);
      }
      else if (component != null && !(component is Transform))
      {
        var behaviour = component as Behaviour;
        if (behaviour != null) Disable(behaviour);
        if (component.awakeCalled) component.EngineDestroy();
        component.isDestroyed = true;
        component.gameObject.components.Remove(component);
        live.Remove(component);
        coroutines.RemoveAll(co => co.owner == component);
      }
      else if (component == null)
      {
        obj.isDestroyed = true;
      }
    }

    static void DestroyTree(GameObject go)
    {
      foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
      foreach (Component c in go.components.ToArray())
      {
        if (c.awakeCalled && !c.isDestroyed) c.EngineDestroy();
        c.isDestroyed = true;
        live.Remove(c);
      }
      coroutines.RemoveAll(co => co.owner.gameObject == go);
      invokes.RemoveAll(i => i.owner.gameObject == go);
      go.isDestroyed = true;
      objects.Remove(go);
    }
    #endregion

    #region scenes
    internal static AsyncOperation LoadScene(int index, string name, bool additive)
    {
      SceneEntry scene = scenes.FirstOrDefault(s => name == null ? s.index == index : s.name == name);
      if (scene == null)
      {
        Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
        return null;
      }
      var load = new PendingLoad { scene = scene, additive = additive, operation = new AsyncOperation() };
      loads.Add(load);
      return load.operation;
    }

    /// <summary>How long an additive scene load takes to read its scene before it is added.</summary>
    const float SceneLoadSeconds = 1f;

    /// <summary>A scene load started on an earlier frame: a single load happens at once, an additive one reports progress over SceneLoadSeconds first.</summary>
    static void ProcessLoads()
    {
      foreach (PendingLoad load in loads.ToArray())
      {
        // The length of an additive load is fixed by SceneLoadSeconds, whatever the scene holds.
        // In the player it depends on how long the scene takes to read.
        if (load.additive && load.operation.m_Progress < 0.9f)
        {
          load.operation.m_Progress = Mathf.Min(0.9f, load.operation.m_Progress + Time.unscaledDeltaTime / SceneLoadSeconds);
          continue;
        }
        loads.Remove(load);
        Build(load.scene, load.additive);
        load.operation.m_Progress = 1f;
        load.operation.m_IsDone = true;
      }
    }

    static void Build(SceneEntry scene, bool additive)
    {
      if (!additive)
      {
        foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.dontDestroyOnLoad).ToArray()) DestroyNow(go);
        loadedLevel = scene.index;
        loadedLevelName = scene.name;
        levelLoadTime = Time.time;
      }
      sceneHandle++;
      deferDepth++;
      try {
        scene.build();
      }
      finally {
        deferDepth--;
      }
      foreach (GameObject go in objects.Where(o => o.sceneHandle == sceneHandle && o.transform.parent == null).ToArray())
      {
        Activate(go);
      }
    }
    #endregion

    #region instantiate
    internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> placement)
    {
      if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
      GameObject source = original as GameObject ?? (original as Component)?.gameObject;
      if (source == null)
      {
        // A non-GameObject asset is copied with MemberwiseClone. Every field, private and
        // non-serialized ones included, is copied, and arrays, lists and nested objects are shared
        // with the original. Unity's Instantiate copies only serialized fields, gives the copy its
        // own arrays, lists and [Serializable] instances, and leaves other fields at their
        // defaults.
        var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
        copy.instanceId = new Object().instanceId;
        copy.name = original.name + "(Clone)";
        return copy;
      }
      var map = new Dictionary<Object, Object>();
      GameObject clone;
      deferDepth++;
      try {
        clone = CloneTree(source, map);
        foreach (var pair in map.ToArray())
        {
          if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
        }
        clone.name = source.name + "(Clone)";
        if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
        if (placement != null)
        {
          clone.transform.position = placement.Item1;
          clone.transform.rotation = placement.Item2;
        }
      }
      finally {
        deferDepth--;
      }
      Activate(clone);
      return original is GameObject ? clone : map[original];
    }

    static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
    {
      GameObject go = source.transform is RectTransform
        ? new GameObject(source.name, typeof(RectTransform))
        : new GameObject(source.name);
      go.tag = source.tag;
      go.layer = source.layer;
      go.m_ActiveSelf = source.m_ActiveSelf;
      map[source] = go;
      map[source.transform] = go.transform;
      foreach (Component c in source.components)
      {
        if (c is Transform || c.isDestroyed) continue;
        var copy = (Component)Activator.CreateInstance(c.GetType(), true);
        go.Attach(copy);
        Added(copy);
        map[c] = copy;
      }
      foreach (Transform child in source.transform.children)
      {
        GameObject childCopy = CloneTree(child.gameObject, map);
        childCopy.transform.m_Parent = go.transform;
        go.transform.children.Add(childCopy.transform);
      }
      return go;
    }

    static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(MonoBehaviour) };

    static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

    /// <summary>Copies what Unity serializes: a script's public and [SerializeField] fields; every field of the engine's own components.</summary>
    static void CopyFields(object from, object to, Dictionary<Object, Object> map)
    {
      for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
      {
        if (engineBases.Contains(t)) continue;
        bool engine = IsEngineType(t);
        foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
          if (t == typeof(Transform) && (field.Name == "m_Parent" || field.Name == "children")) continue;
          if (!engine && !IsSerialized(field)) continue;
          object value;
          if (TryCopy(field.GetValue(from), engine, map, 0, out value)) field.SetValue(to, value);
        }
      }
    }

    static bool IsSerialized(FieldInfo field)
    {
      if (field.IsStatic || field.IsInitOnly || field.IsNotSerialized) return false;
      return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
    }

    static bool TryCopy(object value, bool engine, Dictionary<Object, Object> map, int depth, out object copy)
    {
      copy = value;
      // A null field stays null in the clone. Unity's serializer gives the clone a new instance
      // for a null field of a [Serializable] class type, and an empty array or list for a null
      // array or List field.
      if (value == null || value is string || value is Delegate) return true;
      Type type = value.GetType();
      if (type.IsPrimitive || type.IsEnum || type.IsValueType) return true;
      Object asset = value as Object;
      if (!ReferenceEquals(asset, null))
      {
        Object mapped;
        if (map.TryGetValue(asset, out mapped)) copy = mapped;
        return true;
      }
      if (depth > 10) return false;
      var array = value as Array;
      if (array != null)
      {
        Array newArray = Array.CreateInstance(type.GetElementType(), array.Length);
        for (int i = 0; i < array.Length; i++)
        {
          object element;
          if (TryCopy(array.GetValue(i), engine, map, depth + 1, out element)) newArray.SetValue(element, i);
        }
        copy = newArray;
        return true;
      }
      if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
      {
        var list = (IList)Activator.CreateInstance(type);
        foreach (object item in (IList)value)
        {
          object element;
          if (TryCopy(item, engine, map, depth + 1, out element)) list.Add(element);
        }
        copy = list;
        return true;
      }
      if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(type))
      {
        object instance = Activator.CreateInstance(type, true);
        CopyFields(value, instance, map);
        copy = instance;
        return true;
      }
      return engine;
    }
    #endregion

    #region coroutines and invoke
    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
      if (routine == null) return null;
      if (!owner.gameObject.activeInHierarchy)
      {
        Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
        return null;
      }
      var co = new Coroutine { owner = owner, routine = routine };
      co.stack.Push(routine);
      coroutines.Add(co);
      Advance(co);
      return co;
    }

    /// <summary>Runs a coroutine to its next yield; a yielded IEnumerator runs nested at once.</summary>
    static void Advance(Coroutine co)
    {
      while (!co.done)
      {
        IEnumerator top = co.stack.Peek();
        bool moved;
        try {
          moved = top.MoveNext();
        }
        catch (Exception e) {
          Debug.LogException(e);
          Finish(co);
          return;
        }
        if (co.done) return;
        if (!moved)
        {
          co.stack.Pop();
          if (co.stack.Count == 0) Finish(co);
          continue;
        }
        object current = top.Current;
        var nested = current as IEnumerator;
        if (nested != null)
        {
          co.stack.Push(nested);
          continue;
        }
        co.waitingFor = current;
        co.yieldFrame = Time.frameCount;
        co.yieldTime = Time.time;
        return;
      }
    }

    static void Finish(Coroutine co)
    {
      co.done = true;
      coroutines.Remove(co);
    }

    static bool IsReadyAfterUpdate(Coroutine co)
    {
      object wait = co.waitingFor;
      if (wait is WaitForEndOfFrame || wait is WaitForFixedUpdate) return false;
      var waitCoroutine = wait as Coroutine;
      if (waitCoroutine != null) return waitCoroutine.done;
      var operation = wait as AsyncOperation;
      if (operation != null) return operation.isDone;
      if (co.yieldFrame >= Time.frameCount) return false;
      var seconds = wait as WaitForSeconds;
      return seconds == null || Time.time >= co.yieldTime + seconds.m_Seconds;
    }

    static void ResumeCoroutines(Func<Coroutine, bool> isReady)
    {
      foreach (Coroutine co in coroutines.ToArray())
      {
        if (co.done || !coroutines.Contains(co) || !isReady(co)) continue;
        co.waitingFor = null;
        Advance(co);
      }
    }

    internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
    {
      foreach (Coroutine co in coroutines.Where(c => c.owner == owner && which(c)).ToArray()) Finish(co);
    }

    internal static void Invoke(MonoBehaviour owner, string method, float time)
    {
      invokes.Add(new PendingInvoke { owner = owner, method = method, time = Time.time + time });
    }

    internal static void CancelInvoke(MonoBehaviour owner, string method)
    {
      invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
    }

    internal static bool IsInvoking(MonoBehaviour owner, string method)
    {
      return invokes.Any(i => i.owner == owner && i.method == method);
    }
    #endregion
  }
}
