// Plain stand-in for Unity's Android bridge (a device, not rebuilt). UnityPlayer.currentActivity is
// an activity whose getPackageName answers Application.identifier; runOnUiThread runs the runnable;
// android.widget.Toast makeText/show prints the text; any other call is printed and answers the
// type's default.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        readonly object[] state;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            state = args;
        }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Call<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Call<T>(fieldName); }

        public T Call<T>(string methodName, params object[] args)
        {
            switch (className + "." + methodName)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    return (T)(object)new AndroidJavaObject("android.app.Activity");
                case "android.app.Activity.getPackageName":
                    return (T)(object)Application.identifier;
                case "android.app.Activity.runOnUiThread":
                    ((AndroidJavaRunnable)args[0])();
                    return default(T);
                case "android.widget.Toast.makeText":
                    return (T)(object)new AndroidJavaObject("android.widget.Toast", args[1]);
                case "android.widget.Toast.show":
                    Console.WriteLine("Toast: " + state[0]);
                    return default(T);
            }
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
            return default(T);
        }

        /// <summary>
        /// This Dispose does nothing; Unity's releases the Java object reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
