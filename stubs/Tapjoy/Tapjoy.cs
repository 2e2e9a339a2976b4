// Stand-in for the Tapjoy offerwall SDK. There is no ad network here: a placement request succeeds with no content,
// and currency is earned only by a test's own call (EarnCurrency, internal).
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action<string, int> OnAwardCurrencyResponse;
		public static event Action<string> OnAwardCurrencyResponseFailure;
		public static event Action<string, int> OnSpendCurrencyResponse;
		public static event Action<string> OnSpendCurrencyResponseFailure;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action<string, int> OnEarnedCurrency;

		/// <summary>
		/// No balance request is made in this stub, so neither balance event fires; the Tapjoy SDK
		/// answers with OnGetCurrencyBalanceResponse or its failure event.
		/// </summary>
		public static void GetCurrencyBalance ()
		{
		}

		internal static void EarnCurrency (string currencyName, int amount)
		{
			if (OnEarnedCurrency != null) {
				OnEarnedCurrency (currencyName, amount);
			}
		}

		public static void ShowDefaultEarnedCurrencyAlert ()
		{
			Console.WriteLine ("offerwall: you earned coins");
		}
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		readonly string placementName;

		TJPlacement (string placementName)
		{
			this.placementName = placementName;
		}

		public static TJPlacement CreatePlacement (string placementName)
		{
			return new TJPlacement (placementName);
		}

		public void RequestContent ()
		{
			Console.WriteLine ("offerwall " + placementName + ": no content");
			if (OnRequestSuccess != null) {
				OnRequestSuccess (this);
			}
		}

		/// <summary>
		/// Content is never available in this stub, unlike a filled Tapjoy placement.
		/// </summary>
		public bool IsContentAvailable ()
		{
			return false;
		}

		public void ShowContent ()
		{
		}
	}

	public class TJActionRequest
	{
		public void Completed ()
		{
		}
	}
}
