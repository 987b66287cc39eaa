// Engine stand-in: UnityEngine.AndroidJavaObject, AndroidJavaClass and AndroidJavaProxy: there is no Java VM here, so objects are made but every call, field read and static read answers the default (null, 0, false).
using System;

namespace UnityEngine
{
  public class AndroidJavaObject : IDisposable
  {
    public AndroidJavaObject(string className, params object[] args) { }

    public void Call(string methodName, params object[] args) { }

    public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

    public void CallStatic(string methodName, params object[] args) { }

    public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

    public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }

    public void Set<FieldType>(string fieldName, FieldType val) { }

    public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }

    public void SetStatic<FieldType>(string fieldName, FieldType val) { }

    public void Dispose() { }
  }

  public class AndroidJavaClass : AndroidJavaObject
  {
    public AndroidJavaClass(string className) : base(className) { }
  }

  public class AndroidJavaProxy
  {
    public readonly string javaInterface;

    public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

    /// <summary>What Java would call on the proxy; nothing calls it here.</summary>
    public virtual AndroidJavaObject Invoke(string methodName, object[] args) { return null; }
  }
}
