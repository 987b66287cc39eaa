/*
 * Wraps an AndroidJavaObject, usually an AndroidJavaClass, and forwards static field reads and
 * writes, static method calls and bean-style properties through Unity's JNI bridge. Properties
 * become calls to get- or set-prefixed static methods via StaticQuery and StaticCommand, while
 * object-valued results are rewrapped as ObjectWrapper or EnumWrapper, each owning its own Java
 * reference. Dispose releases the wrapped reference and clears Instance, so later calls find it
 * null.
 */
using UnityEngine;
using System;

namespace SolvoVik.Utilities.Wrappers
{
    public class ClassWrapper : IDisposable
    {
        /// <summary>
        /// Resolves the Java class by name and wraps the resulting AndroidJavaClass.
        /// </summary>
        public ClassWrapper(string className) : this(new AndroidJavaClass(className))
        {
        }

        public ClassWrapper(AndroidJavaObject instance)
        {
            this.Instance = instance;
        }

        /// <summary>
        /// Prefixes joined to a property name to form its accessor method name.
        /// </summary>
        protected static readonly string GetterPrefix = "get";
        protected static readonly string SetterPrefix = "set";

        public AndroidJavaObject Instance { get; private set; }

        /// <summary>
        /// Reads the field as a Java object and hands it to a new ObjectWrapper; disposing that
        /// wrapper releases the fetched reference independently of this one.
        /// </summary>
        public ObjectWrapper GetStaticField(string fieldName)
        {
            AndroidJavaObject objTemp = GetStaticField<AndroidJavaObject>(fieldName);
            return new ObjectWrapper(objTemp);
        }

        public EnumWrapper GetStaticFieldAsEnum(string fieldName)
        {
            AndroidJavaObject objTemp = GetStaticField<AndroidJavaObject>(fieldName);
            return new EnumWrapper(objTemp);
        }

        public T GetStaticField<T>(string fieldName)
        {
            return Instance.GetStatic<T>(fieldName);
        }

        public void SetStaticField<T>(string fieldName, T value)
        {
            Instance.SetStatic<T>(fieldName, value);
        }

        // Properties

        public ObjectWrapper GetStaticProperty(string propertyName)
        {
            AndroidJavaObject objTemp = GetStaticProperty<AndroidJavaObject>(propertyName);
            return new ObjectWrapper(objTemp);
        }

        public EnumWrapper GetStaticPropertyAsEnum(string propertyName)
        {
            AndroidJavaObject objTemp = GetStaticProperty<AndroidJavaObject>(propertyName);
            return new EnumWrapper(objTemp);
        }

        /// <summary>
        /// Builds the getter name by plain concatenation, so property Volume calls static method
        /// getVolume; the name's case is not altered.
        /// </summary>
        public T GetStaticProperty<T>(string propertyName)
        {
            return StaticQuery<T>(GetterPrefix + propertyName);
        }

        /// <summary>
        /// Same scheme for writing: property Volume with value 3 calls static setVolume(3).
        /// </summary>
        public void SetStaticProperty<T>(string propertyName, T value)
        {
            StaticCommand<T>(SetterPrefix + propertyName, value);
        }

        // Methods

        public void StaticCommand(string methodName)
        {
            Instance.CallStatic(methodName);
        }

        public void StaticCommand<T1>(string methodName, T1 arg1)
        {
            Instance.CallStatic(methodName, arg1);
        }

        public void StaticCommand<T1, T2>(string methodName, T1 arg1, T2 arg2)
        {
            Instance.CallStatic(methodName, arg1, arg2);
        }

        public void StaticCommand<T1, T2, T3>(string methodName, T1 arg1, T2 arg2, T3 arg3)
        {
            Instance.CallStatic(methodName, arg1, arg2, arg3);
        }

        public void StaticCommand<T1, T2, T3, T4>(string methodName, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Instance.CallStatic(methodName, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// StaticQuery variants return the call result converted to T0, while StaticCommand
        /// variants discard any result; both accept up to four arguments.
        /// </summary>
        public T0 StaticQuery<T0>(string methodName)
        {
            return Instance.CallStatic<T0>(methodName);
        }

        public T0 StaticQuery<T0, T1>(string methodName, T1 arg1)
        {
            return Instance.CallStatic<T0>(methodName, arg1);
        }

        public T0 StaticQuery<T0, T1, T2>(string methodName, T1 arg1, T2 arg2)
        {
            return Instance.CallStatic<T0>(methodName, arg1, arg2);
        }

        public T0 StaticQuery<T0, T1, T2, T3>(string methodName, T1 arg1, T2 arg2, T3 arg3)
        {
            return Instance.CallStatic<T0>(methodName, arg1, arg2, arg3);
        }

        public T0 StaticQuery<T0, T1, T2, T3, T4>(string methodName, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return Instance.CallStatic<T0>(methodName, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// The null check means a second Dispose call does nothing, so the Java reference is
        /// released only once.
        /// </summary>
        public void Dispose()
        {
            if (Instance != null)
            {
                Instance.Dispose();
                Instance = null;
            }
        }

        /// <summary>
        /// Lets a wrapper be passed where an AndroidJavaObject is expected; after Dispose this
        /// yields null.
        /// </summary>
        public static implicit operator AndroidJavaObject(ClassWrapper obj)
        {
            return obj.Instance;
        }
    }
}
