// Stand-in for the engine's AndroidJavaObject (UnityEngine), a Java object on Android. No Java runs here: the
// object records the calls made on it. The one class used, the web-view plugin, is ready once it has been
// asked for a page and not destroyed, and Call<bool>("IsReady") answers that from the calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        // Each call's method name and arguments, in order.
        public readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(new KeyValuePair<string, object[]>(methodName, args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            if (methodName != "IsReady") return default(T);
            bool ready = calls.Any(c => c.Key == "RequestURL") && !calls.Any(c => c.Key == "Destroy");
            return (T)(object)ready;
        }
    }
}
