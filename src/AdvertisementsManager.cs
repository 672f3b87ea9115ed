/*
 * Loads one AdMob interstitial at start and loads a new one each time it closes, and it also
 * starts AppLovin's SDK. The two public Show methods try AdMob first and turn to AppLovin only
 * when AdMob has no loaded ad. The object stays alive across scene loads and is reached through
 * the static instance.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdvertisementsManager : MonoBehaviour
{
    public static AdvertisementsManager instance;

    [Header("Interstitials ID")]
    [Header("AdMob")]
    public string AdMobInterstitialID_1;
    
    private InterstitialAd adMob_Interstitial_1;

    // Use this for initialization
    void Start ()
    {
        // The instance is assigned in Start, so it stays null until this object's Start has run.
        instance = this;
        DontDestroyOnLoad(gameObject);

        RequestAdmobInterstitial_1();

        InitializeAppLovin();
    }
    
    private void RequestAdmobInterstitial_1()
    {
        adMob_Interstitial_1 = new InterstitialAd(AdMobInterstitialID_1);

        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_1.LoadAd(request);

        // The handler is attached to each new ad, so closing an ad destroys it and requests a
        // fresh one for the next show.
        adMob_Interstitial_1.OnAdClosed += new EventHandler<EventArgs>(AdMob_Interstitial_1_OnAdClosed);
    }

    private bool ShowAdmobInterstitial_1()
    {
        // IsLoaded is false until the request finishes, so an early show returns false and the
        // caller falls back to AppLovin.
        if (adMob_Interstitial_1.IsLoaded())
        {
            adMob_Interstitial_1.Show();
            return true;
        }

        return false;
    }

    private void DestroyAdmobInterstitial_1()
    {
        if(adMob_Interstitial_1 != null)
            adMob_Interstitial_1.Destroy();
    }

    void AdMob_Interstitial_1_OnAdClosed(object sender, EventArgs e)
    {
        DestroyAdmobInterstitial_1();
        RequestAdmobInterstitial_1();
    }

    private void InitializeAppLovin()
    {
        AppLovin.InitializeSdk();

        AppLovin.LoadRewardedInterstitial();

        AppLovin.SetUnityAdListener(gameObject.name);
    }

    private bool ShowAppLovinInterstitial(string numberOfInterstitial)
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial(numberOfInterstitial);
            return true;
        }
        else
        {
            // When nothing is preloaded, this call shows nothing; it only asks for an ad that a
            // later call can show.
            AppLovin.PreloadInterstitial();
        }

        return false;
    }

    public void DestroyInterstitials()
    {
        DestroyAdmobInterstitial_1();
    }

    public void ShowSplashInterstitial()
    {
        // The empty bodies mean the else branch runs only when AdMob reported false.
        if (ShowAdmobInterstitial_1()) { }
        else if (ShowAppLovinInterstitial("1")) { }
    }

    public void ShowGameRestartInterstitial()
    {
        if (ShowAdmobInterstitial_1()) { }
        else if (ShowAppLovinInterstitial("2")) { }
    }
}
