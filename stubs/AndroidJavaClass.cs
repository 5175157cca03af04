// Stand-in for the Unity engine's bridge to Java, not Unity's code: the Java class is found by its full name
// among the Android side's stand-ins (stubs/Android), and its members are called.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected Type type;
        readonly object instance;

        protected AndroidJavaObject()
        {
        }

        AndroidJavaObject(object instance)
        {
            this.instance = instance;
            type = instance.GetType();
        }

        public void CallStatic(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args) =>
            (T)type.GetMethod(methodName).Invoke(instance, BindingFlags.DoNotWrapExceptions, null, args, null);

        public T GetStatic<T>(string fieldName)
        {
            object value = type.GetField(fieldName).GetValue(null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }
    }
}
