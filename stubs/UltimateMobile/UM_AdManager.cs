// Stand-in for Ultimate Mobile's ads: there is no ad network here; each ad and banner prints what a player would see,
// and without a network no interstitial shows.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UM_AdManager
{
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialLoadFail;
	public static event Action OnInterstitialClosed;

	static readonly HashSet<int> bannersShown = new HashSet<int> ();
	static int lastBannerId;

	public static bool IsInited { get; private set; }

	public static void Init ()
	{
		Console.WriteLine ("ads initialised");
		IsInited = true;
	}

	// loads an interstitial and shows it
	public static void StartInterstitialAd ()
	{
		LoadInterstitialAd ();
		ShowInterstitialAd ();
	}

	// without a network no ad loads
	public static void LoadInterstitialAd ()
	{
		Action answer = Application.internetReachability == NetworkReachability.NotReachable ? OnInterstitialLoadFail : OnInterstitialLoaded;
		if (answer != null) {
			answer ();
		}
	}

	public static void ShowInterstitialAd ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return;
		}
		Console.WriteLine ("ad: interstitial shown");
		if (OnInterstitialClosed != null) {
			OnInterstitialClosed ();
		}
	}

	/// <summary>
	/// The anchor is ignored here; Ultimate Mobile places the banner by it.
	/// </summary>
	public static int CreateAdBanner (TextAnchor anchor)
	{
		return ++lastBannerId;
	}

	public static void ShowBanner (int id)
	{
		Console.WriteLine ("ad: banner shown");
		bannersShown.Add (id);
	}

	public static void DestroyBanner (int id)
	{
		if (bannersShown.Remove (id)) {
			Console.WriteLine ("ad: banner hidden");
		}
	}
}
