/*
 * Holds static settings shared between scenes: the chosen language, the purchase state of each
 * pack and of ad removal, which the store script sets to "Purchased", and the banner and
 * interstitial ad unit identifiers for each platform.
 */
using UnityEngine;

public class UnlockSettings : MonoBehaviour
{
    public static bool StoreInstantiated;
    public static string lang = string.Empty, NoInter = string.Empty, RemoveAds = string.Empty;
    public static string Pack3 = string.Empty, Pack4 = string.Empty, Pack5 = string.Empty, Pack6 = string.Empty, Pack7 = string.Empty, Pack8=string.Empty, Pack9=string.Empty, Pack10 = string.Empty ;
    public static string RateAppDone = string.Empty, FBShareDone = string.Empty;
    public static string AndroidBannerId = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_BANNER_ID";
    public static string AndroidInterId = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_INTERSTITIAL_ID";
    public static string IosBannerId = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_BANNER_ID";
    public static string IosInterId = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_INTERSTITIAL_ID";
}
