// Stand-in for UnityEngine's Android Java bridge (AndroidJavaObject, AndroidJavaClass): off a phone there is
// no Java VM, so making one throws a plain Exception, and the scripts' own fallbacks run.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }

        protected static Exception NoJava(string p_name) => new Exception("JNI: no Java VM off an Android device (" + p_name + ")");

        public void Call(string p_method, params object[] p_args) => throw NoJava(p_method);
        public T Call<T>(string p_method, params object[] p_args) => throw NoJava(p_method);
        public void CallStatic(string p_method, params object[] p_args) => throw NoJava(p_method);
        public T CallStatic<T>(string p_method, params object[] p_args) => throw NoJava(p_method);
        public T GetStatic<T>(string p_field) => throw NoJava(p_field);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string p_className)
        {
            throw NoJava(p_className);
        }
    }
}
