// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable).
// There is no Java VM: a Java class is looked up by its simple name among the stand-in classes in
// stubs/Android (namespace Android), and its methods and statics are called by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type type;
        internal readonly object instance;

        public AndroidJavaObject(string className, params object[] args) : this(Lookup(className), null)
        {
            instance = Activator.CreateInstance(type, args);
        }

        internal AndroidJavaObject(Type type, object instance) { this.type = type; this.instance = instance; }

        internal static Type Lookup(string className)
        {
            string simpleName = className.Substring(className.LastIndexOf('.') + 1);
            return typeof(AndroidJavaObject).Assembly.GetType("Android." + simpleName)
                ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        protected object Invoke(object target, string methodName, object[] args)
        {
            object[] javaArgs = args.Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();
            MethodInfo method = type.GetMethod(methodName) ?? throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return method.Invoke(target, javaArgs);
        }

        protected static T Wrap<T>(object value) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value.GetType(), value) : (T)value;

        public void Call(string methodName, params object[] args) => Invoke(instance, methodName, args);
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(instance, methodName, args));
        /// <summary>
        /// Dispose does nothing in this stub, unlike Unity, where it frees the Java-side reference
        /// the object holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Lookup(className), null) { }

        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(null, methodName, args));

        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
    }
}
