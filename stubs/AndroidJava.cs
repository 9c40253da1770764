// Plain stand-in for Unity's bridge to the Java side. Here the Java side is the C# stand-ins in
// this assembly (obey.quiet.*, com.unity3d.player.*), found by their full class names.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly object target;
        protected readonly Type type;

        internal AndroidJavaObject(object target, Type type)
        {
            this.target = target;
            this.type = type;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Wrap<T>(Invoke(target, methodName, args));
        }

        /// <summary>
        /// Unity releases the Java object's reference here; this stub does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        protected object Invoke(object self, string methodName, object[] args)
        {
            // Matches by name, static-ness and argument count only, while Unity's bridge builds a
            // JNI signature from the argument types, so here overloads with the same count resolve
            // to whichever is listed first.
            MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.IsStatic == (self == null) && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new AndroidJavaException("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
            object[] values = args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).target : a).ToArray();
            return method.Invoke(self, BindingFlags.DoNotWrapExceptions, null, values, null);
        }

        protected static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return value == null ? default(T) : (T)(object)new AndroidJavaObject(value, value.GetType());
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null, typeof(AndroidJavaClass).Assembly.GetType(className))
        {
            if (type == null)
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(null, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Wrap<T>(Invoke(null, methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
                throw new AndroidJavaException("java.lang.NoSuchFieldError: " + type.FullName + "." + fieldName);
            return Wrap<T>(field.GetValue(null));
        }
    }
}
