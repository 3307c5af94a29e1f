// Stand-ins for the ad networks (Unity Ads, Heyzap, Vungle) and the iOS share sheet: each prints
// what would have been shown.
using System;
using UnityEngine;

public static class UnityAdsHelper
{
	public static bool isReady(string zone)
	{
		return true;
	}

	public static void ShowAd()
	{
		Console.WriteLine("[ad] Unity Ads interstitial shown");
	}
}

public static class HZInterstitialAd
{
	public static bool isAvailable(string tag)
	{
		return true;
	}

	public static void show(string tag)
	{
		Console.WriteLine("[ad] Heyzap interstitial shown");
	}
}

public class AdVungleController : MonoBehaviour
{
	public void ShowVungleAd()
	{
		Console.WriteLine("[ad] Vungle ad shown");
	}
}

public class AdHeyzapController : MonoBehaviour
{
}

public static class ActivityView
{
	public enum UIActivityType
	{
	}

	public static void Share(string text, string subject, byte[] image, uint length, UIActivityType[] excluded)
	{
		Console.WriteLine("[share sheet] " + subject + ": " + text + " (" + length + " byte image)");
	}
}
