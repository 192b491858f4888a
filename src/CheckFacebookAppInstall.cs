/*
 * Gets the current Android activity's package manager, asks it for every installed package, and
 * compares each package name exactly with the one given, so it returns true at the first match and
 * false only after the whole list.
 */
using UnityEngine;

/// <summary>
/// Asks the phone, through Unity's Android bridge, whether an app is installed.
/// </summary>
public class CheckFacebookAppInstall
{
    public static bool checkPackageAppIsPresent(string package)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
        // Flag 0 asks for basic package info only, which still holds packageName.
        AndroidJavaObject packages = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);

        int count = packages.Call<int>("size");
        for (int i = 0; i < count; i++)
        {
            AndroidJavaObject info = packages.Call<AndroidJavaObject>("get", i);
            if (info.Get<string>("packageName") == package)
            {
                return true;
            }
        }
        return false;
    }
}
