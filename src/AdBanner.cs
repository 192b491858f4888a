/*
 * Drives mobile ads from static flags. While ads aren't removed, it keeps trying to show an
 * interstitial whenever one is asked for and requests a fresh one after each load. It also
 * requests and then shows one banner shortly after start. Once removal reads "Purchased", it hides
 * the banner a single time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdBanner : MonoBehaviour
{
    public GoogleMobileAdsDemoScript myadds;

    public static bool needInter;
    public static bool HideBannderDone;
    public static bool BannerAdded;
    public static bool IsBannerVissible;
    public static bool interLoaded;

    private int count;

    private float myTimer = 5f;

    private void Start()
    {
        // Kept across scene loads, so the static flags and the timer keep being polled in every
        // scene.
        DontDestroyOnLoad(this.transform.gameObject);
     
        myTimer = 5f;
        myadds.RequestInterstitial();
    }

    IEnumerator loadInter()
    {

        // Calls ShowInterstitial every 0.03 s and restarts itself until interLoaded turns true.
        yield return new WaitForSeconds(0.03f);
        myadds.ShowInterstitial();

        if (!interLoaded)
        {

            StartCoroutine(loadInter());
        }
        else
        {
           
            count = 0;
        }

    }

    /// <summary>
    /// Static, so the banner request runs at most once per run, even if another instance is
    /// created.
    /// </summary>
    private static bool needBanner =true;

    // Update is called once per frame
    void Update()
    {

        if(UnlockSettings.RemoveAds==string.Empty) {
        if(UnlockSettings.NoInter.Equals(string.Empty)) {
        if (needInter)
        {


            StartCoroutine(loadInter());
            needInter = false;

        }
        else if (interLoaded)
        {
            // Clearing the flag first means each time interLoaded is set, only one new request
            // follows.
            interLoaded = false;
            myadds.RequestInterstitial();



        }
        }
            // The timer starts at 5 and only falls: the request fires once below 4.7 (about 0.3 s
            // in), and the banner shows once below 4 (about 1.0 s in).
            myTimer -= Time.deltaTime;

            if (needBanner && myTimer<4.7f)
            {

            

            if (!BannerAdded)
            {
                myadds.RequestBanner();
            }

            needBanner = false;
        }





            if (myTimer < 4)
            {   
                if (!BannerAdded)
                {
                    myadds.ShowBanner();
                }

                BannerAdded = true;
            }

           // Reset on every frame while ads are on, so a later purchase hides the banner once.
           HideBannderDone = false;     
        }
        else if (UnlockSettings.RemoveAds.Equals("Purchased") && !HideBannderDone)
        {
               HideBanner();
               HideBannderDone = true;
        }


    }

    void Awake()
    {
    }

    void HideBanner()
    {
        myadds.HideBanner();
    }
}
