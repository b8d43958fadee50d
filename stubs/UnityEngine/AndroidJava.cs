// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy,
// AndroidJavaRunnable). A call goes to the C# stand-in of the Java class, found by its Java name
// (the [JavaClass] classes in stubs/Java/); Java calls a proxy back through Invoke, as in Unity.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>Names the Java class that a stand-in class plays.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public readonly string name;
        public JavaClassAttribute(string name) { this.name = name; }
    }

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type type;
        internal readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = FindClass(className);
            if (!(this is AndroidJavaClass)) instance = Construct(type, Unwrap(args));
        }

        internal AndroidJavaObject(object instance)
        {
            this.instance = instance;
            type = instance.GetType();
        }

        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose() { }

        private static Type FindClass(string className)
        {
            Type type = typeof(AndroidJavaObject).Assembly.GetTypes()
                .FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>()?.name == className);
            return type ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        private static object Construct(Type type, object[] args)
        {
            ConstructorInfo ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: <init> of " + type.Name);
            return ctor.Invoke(args);
        }

        private static object[] Unwrap(object[] args) => args.Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();

        private object Invoke(string methodName, object target, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            try { return m.Invoke(target, Unwrap(args)); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static T Wrap<T>(object value)
        {
            if (value == null) return default;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value);
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, instance, args);
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, null, args);
        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, null, args));

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static)
                ?? throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return Wrap<T>(f.GetValue(null));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        /// <summary>Java calls the proxy's C# method of the same name.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            MethodInfo m = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException("No such proxy method: " + javaInterface + "." + methodName);
            object result = m.Invoke(this, args);
            return result == null ? null : new AndroidJavaObject(result);
        }
    }
}
