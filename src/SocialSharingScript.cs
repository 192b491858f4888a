/*
 * Opens a Facebook page, in the app when it is installed and in a browser otherwise, after marking
 * UnlockSettings.FBShareDone as "Purchased" if it is empty, then asks the object named "Scripts"
 * to run SetHeaderText.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialSharingScript : MonoBehaviour
{

    public void FBShareApplication()
    {
        if (UnlockSettings.FBShareDone == string.Empty)
        {
            UnlockSettings.FBShareDone = "Purchased";
        }
        if (CheckFacebookAppInstall.checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://page/000000000000000");


        }
        else if(!CheckFacebookAppInstall.checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("https://www.facebook.com/example-studio-000000000000000/");
        }
        GameObject.Find("Scripts").SendMessage("SetHeaderText");

    }
}
