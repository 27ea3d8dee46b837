/*
 * Bridges Unity to an Android library over JNI: it shows toast messages through the library's
 * toast object and calls static and instance methods on its Java classes, printing each result
 * through the networkManager on the same GameObject. Start must run first, because it caches
 * networkMgr, which every Return method uses; Start also shows a welcome toast.
 */
using UnityEngine;

public class belrovanPluginWrapper : MonoBehaviour
{
    AndroidJavaObject toastPlugin;
    AndroidJavaObject activityContext = null;
    networkManager networkMgr;

    // Use this for initialization
    void Start()
    {
        networkMgr = GetComponent<networkManager>();

        CallToast("Welcome to Roshambo Tournament- RPS");
    }
    public void CallToast(string message)
    {
        // A toast is only built when no plugin object is held, and the UI-thread callback clears
        // toastPlugin after showing, so each later call builds a fresh one.
        if (toastPlugin == null)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }

            using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.belrovan.belrovanlibrary.ToastMessage"))
            {
                if (pluginClass != null)
                {
                    toastPlugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
                    toastPlugin.Call("setContext", activityContext);
                    // The display is posted to the activity's UI thread, and the lambda captures
                    // message to show it later.
                    activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                    {
                        toastPlugin.Call("showMessage", message);
                        toastPlugin.Dispose();
                        toastPlugin = null;
                    }));
                    activityContext.Dispose();
                }
            }
        }
    }
    public void ReturnString()
    {
        //This reads the class testClasses
        //But the returned value is from ReturnString() located in the package

        AndroidJavaClass testPlugin = new AndroidJavaClass("com.belrovan.belrovanlibrary.testClasses");
        networkMgr.printSystemMessage(testPlugin.CallStatic<string>("ReturnString").ToString());
        testPlugin.Dispose();
    }
    public void ReturnInt()
    {
        AndroidJavaClass testPlugin = new AndroidJavaClass("com.belrovan.belrovanlibrary.testClasses");
        networkMgr.printSystemMessage(testPlugin.CallStatic<int>("ReturnInt").ToString());
        testPlugin.Dispose();
    }
    public void ReturnInstanceString()
    {
        // Unlike the static variants, this creates a Java instance of testClasses with its
        // no-argument constructor, calls an instance method, then releases the reference with
        // Dispose.
        AndroidJavaObject classObject = new AndroidJavaObject("com.belrovan.belrovanlibrary.testClasses");
        networkMgr.printSystemMessage(classObject.Call<string>("ReturnInstanceString").ToString());
        classObject.Dispose();
    }

    public void ReturnInstanceInt()
    {
        AndroidJavaObject classObject = new AndroidJavaObject("com.belrovan.belrovanlibrary.testClasses");
        networkMgr.printSystemMessage(classObject.Call<int>("ReturnInstanceInt").ToString());
        classObject.Dispose();
    }

    /// <summary>
    /// Prints the string returned by FirebaseInstanceService's ReturnInstanceToken, prefixed with
    /// "Token: ".
    /// </summary>
    public void ReturnInstanceToken()
    {
        AndroidJavaObject classObject = new AndroidJavaObject("com.belrovan.belrovanlibrary.FirebaseInstanceService");
        networkMgr.printSystemMessage("Token: " + classObject.Call<string>("ReturnInstanceToken").ToString());
        classObject.Dispose();

    }

}
