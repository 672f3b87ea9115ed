// Stand-in for the AppLovin plug-in: the ad service is not rebuilt. An interstitial is ready
// after a preload until one is shown.
using System;

public static class AppLovin
{
	static bool preloaded;

	public static void InitializeSdk() { preloaded = false; }
	public static void LoadRewardedInterstitial() { }
	public static void SetUnityAdListener(string gameObjectName) { }
	public static bool HasPreloadedInterstitial() { return preloaded; }
	public static void PreloadInterstitial() { preloaded = true; }

	public static void ShowInterstitial(string placement)
	{
		preloaded = false;
		Console.WriteLine("[ad] AppLovin interstitial " + placement);
	}
}
