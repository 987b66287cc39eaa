/*
 * Extends ClassWrapper with instance-level access to the wrapped Java object: field reads and
 * writes, method calls through Call, and get- or set-prefixed property accessors. It reuses the
 * inherited GetterPrefix, SetterPrefix and Instance, and rewraps object-valued fields and
 * properties as new ObjectWrapper or EnumWrapper instances so nested Java objects can be navigated
 * step by step.
 */
using UnityEngine;

namespace SolvoVik.Utilities.Wrappers
{
    public class ObjectWrapper : ClassWrapper
    {
        /// <summary>
        /// Goes through ClassWrapper's string constructor, so Instance is an AndroidJavaClass for
        /// that name.
        /// </summary>
        public ObjectWrapper(string className) : base(className)
        {
        }

        public ObjectWrapper(AndroidJavaObject intance) : base(intance)
        {
        }

        /// <summary>
        /// Unlike GetStaticField, reads a field of this object rather than of its class, and wraps
        /// the result.
        /// </summary>
        public ObjectWrapper GetField(string fieldName)
        {
            AndroidJavaObject objTemp = GetField<AndroidJavaObject>(fieldName);
            return new ObjectWrapper(objTemp);
        }

        public EnumWrapper GetFieldAsEnum(string fieldName)
        {
            AndroidJavaObject objTemp = GetField<AndroidJavaObject>(fieldName);
            return new EnumWrapper(objTemp);
        }

        public T GetField<T>(string fieldName)
        {
            return Instance.Get<T>(fieldName);
        }

        public void SetField<T>(string fieldName, T value)
        {
            Instance.Set<T>(fieldName, value);
        }

        // Properties

        public ObjectWrapper GetProperty(string property)
        {
            AndroidJavaObject objTemp = GetProperty<AndroidJavaObject>(property);
            return new ObjectWrapper(objTemp);
        }

        public EnumWrapper GetPropertyAsEnum(string property)
        {
            AndroidJavaObject objTemp = GetProperty<AndroidJavaObject>(property);
            return new EnumWrapper(objTemp);
        }

        /// <summary>
        /// Property Name becomes a call to the instance method getName, returning its result as T.
        /// </summary>
        public T GetProperty<T>(string property)
        {
            return Query<T>(GetterPrefix + property);
        }

        /// <summary>
        /// Property Name with value x becomes a call to setName(x); any return value is discarded.
        /// </summary>
        public void SetProperty<T>(string property, T value)
        {
            Command<T>(SetterPrefix + property, value);
        }

        // Methods

        public void Command(string method)
        {
            Instance.Call(method);
        }

        public void Command<T1>(string method, T1 arg1)
        {
            Instance.Call(method, arg1);
        }

        public void Command<T1, T2>(string method, T1 arg1, T2 arg2)
        {
            Instance.Call(method, arg1, arg2);
        }

        public void Command<T1, T2, T3>(string method, T1 arg1, T2 arg2, T3 arg3)
        {
            Instance.Call(method, arg1, arg2, arg3);
        }

        public void Command<T1, T2, T3, T4>(string method, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Instance.Call(method, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Query variants convert the Java return value to T0; Command variants ignore it.
        /// </summary>
        public T0 Query<T0>(string method)
        {
            return Instance.Call<T0>(method);
        }

        public T0 Query<T0, T1>(string method, T1 arg1)
        {
            return Instance.Call<T0>(method, arg1);
        }

        public T0 Query<T0, T1, T2>(string method, T1 arg1, T2 arg2)
        {
            return Instance.Call<T0>(method, arg1, arg2);
        }

        public T0 Query<T0, T1, T2, T3>(string method, T1 arg1, T2 arg2, T3 arg3)
        {
            return Instance.Call<T0>(method, arg1, arg2, arg3);
        }

        public T0 Query<T0, T1, T2, T3, T4>(string method, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return Instance.Call<T0>(method, arg1, arg2, arg3, arg4);
        }
    }
}
