using UnityEngine;

namespace AlneZo
{
    internal static class AndroidUtil
    {
        internal static void CallJavaStaticMethod(string className, string method, params object[] args)
        {
            AndroidJavaObject currentActivity;
            // The player class is disposed as soon as the activity is read; the activity reference
            // itself is kept for the call below and disposed after it.
            using (var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            }

            AndroidJavaClass targetClass = new AndroidJavaClass(className);
            // The static method runs later on the Android UI thread, so targetClass must stay
            // undisposed until the runnable has finished with it.
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                targetClass.CallStatic(method, args);
                targetClass.Dispose();
            }));
            currentActivity.Dispose();
        }
        
    }
}
