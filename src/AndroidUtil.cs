/*
 * Reads the Android secure-settings device ID through Unity's Java bridge and keeps it in a static
 * property that other code can read.
 */
using UnityEngine;

public static class AndroidUtil
{
    private static string androidId;

    public static string AndroidId { get => androidId; set => androidId = value; }

    public static void SetAndroidDeviceId()
    {
        var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
        // Settings.Secure.getString needs a content resolver, which is taken from UnityPlayer's
        // current activity.
        var contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        var Secure = new AndroidJavaClass("android.provider.Settings$Secure");
        AndroidId = Secure.CallStatic<string>("getString", contentResolver, "android_id");
    }
}
