// Stand-in for Unity's Android bridge: a Java class name binds to the stand-in object registered for it,
// and its members are reached by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Call and CallStatic both run the method on the same registered object, so static and
    /// instance calls are not told apart.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        static Dictionary<string, object> classes = new Dictionary<string, object>();
        public static void Register(string className, object standIn) { classes[className] = standIn; }

        internal object target;
        internal AndroidJavaObject(object target) { this.target = target; }
        protected AndroidJavaObject(string className)
        {
            if (!classes.TryGetValue(className, out target)) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        object Run(string methodName, object[] args)
        {
            // Only the name and the argument count are matched, and the first method found wins;
            // Unity builds a JNI signature from the argument types.
            foreach (MethodInfo m in target.GetType().GetMethods())
                if (m.Name == methodName && m.GetParameters().Length == args.Length) return m.Invoke(target, args);
            throw new Exception("java.lang.NoSuchMethodError: " + methodName);
        }
        public void Call(string methodName, params object[] args) { Run(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Run(methodName, args); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return (ReturnType)Run(methodName, args); }
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Type t = target.GetType();
            object v = t.GetField(fieldName) != null ? t.GetField(fieldName).GetValue(target) : t.GetProperty(fieldName).GetValue(target);
            if (typeof(FieldType) == typeof(AndroidJavaObject) && !(v is AndroidJavaObject)) v = new AndroidJavaObject(v);
            return (FieldType)v;
        }
        /// <summary>
        /// Does nothing here; Unity releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
