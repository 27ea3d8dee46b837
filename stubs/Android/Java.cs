// Stand-in for the Java classes that belrovanPluginWrapper calls through the Java bridge: Unity's
// UnityPlayer activity and the game's Android library (ToastMessage, testClasses,
// FirebaseInstanceService). There is no device: a toast prints its message, and the UI thread
// runs a runnable at once.
using System;
using UnityEngine;

namespace Android
{
    public class Activity
    {
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
    }

    public class UnityPlayer
    {
        public static Activity currentActivity { get; } = new Activity();
    }

    public class ToastMessage
    {
        Activity context;

        public static ToastMessage instance() => new ToastMessage();

        public void setContext(Activity activity) => context = activity;

        public void showMessage(string message)
        {
            if (context == null) throw new Exception("java.lang.NullPointerException: no context");
            Debug.Log("Toast: " + message);
        }
    }

    public class testClasses
    {
        static int instances;
        readonly int number = ++instances;

        public static string ReturnString() => "Hello from " + nameof(testClasses);
        public static int ReturnInt() => nameof(testClasses).Length;
        public string ReturnInstanceString() => "Hello from " + nameof(testClasses) + " instance " + number;
        public int ReturnInstanceInt() => number;
    }

    public class FirebaseInstanceService
    {
        readonly string token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        public string ReturnInstanceToken() => token;
    }
}
