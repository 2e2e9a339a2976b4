/*
 * Connects the game to Tapjoy offerwall placements and virtual-currency callbacks through one
 * scene-wide instance. ShowOfferwall requests content for the placement named by GameController.
 * The placement handlers then either show the content when it is ready or start the no-content
 * routines on the earn-coin and store menus. On dismissal, waitRequestOffer attaches the currency
 * handlers and asks for the balance. Only earned currency changes game state: its amount goes to
 * GameController.processCoin, and on success the coin labels and tweens in three menus are
 * refreshed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TapjoyUnity;
using UnityEngine;

public class TapjoyManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other classes reach.
	/// </summary>
	public static TapjoyManager tapjoyManager;

	public TJPlacement directPlayPlacement;

	public TJPlacement offerwallPlacement;

	private void Awake()
	{
		TapjoyManager.tapjoyManager = this;
	}

	/// <summary>
	/// Detaches every placement and currency handler that enableOffer and waitRequestOffer attach.
	/// </summary>
	public void disableRequestOffer()
	{
		TJPlacement.OnRequestSuccess -= this.HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure -= this.HandlePlacementRequestFailure;
		TJPlacement.OnContentReady -= this.HandlePlacementContentReady;
		TJPlacement.OnContentShow -= this.HandlePlacementContentShow;
		TJPlacement.OnContentDismiss -= this.HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest -= this.HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest -= this.HandleOnRewardRequest;
		Tapjoy.OnAwardCurrencyResponse -= this.HandleAwardCurrencyResponse;
		Tapjoy.OnAwardCurrencyResponseFailure -= this.HandleAwardCurrencyResponseFailure;
		Tapjoy.OnSpendCurrencyResponse -= this.HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure -= this.HandleSpendCurrencyResponseFailure;
		Tapjoy.OnGetCurrencyBalanceResponse -= this.HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure -= this.HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency -= this.HandleEarnedCurrency;
	}

	/// <summary>
	/// Attaches only the placement handlers. Unlike waitRequestOffer, it does not remove them
	/// first, so each call adds another subscription and every handler then runs once per call.
	/// </summary>
	public void enableOffer()
	{
		TJPlacement.OnRequestSuccess += this.HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure += this.HandlePlacementRequestFailure;
		TJPlacement.OnContentReady += this.HandlePlacementContentReady;
		TJPlacement.OnContentShow += this.HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += this.HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest += this.HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest += this.HandleOnRewardRequest;
	}

	/// <summary>
	/// Removing before adding keeps one subscription per currency handler, even though this runs
	/// after every dismissed placement; removing a handler that is not attached does nothing. The
	/// balance request at the end is answered through the handlers just attached.
	/// </summary>
	public void waitRequestOffer()
	{
		Tapjoy.OnAwardCurrencyResponse -= this.HandleAwardCurrencyResponse;
		Tapjoy.OnAwardCurrencyResponseFailure -= this.HandleAwardCurrencyResponseFailure;
		Tapjoy.OnSpendCurrencyResponse -= this.HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure -= this.HandleSpendCurrencyResponseFailure;
		Tapjoy.OnGetCurrencyBalanceResponse -= this.HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure -= this.HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency -= this.HandleEarnedCurrency;
		Tapjoy.OnAwardCurrencyResponse += this.HandleAwardCurrencyResponse;
		Tapjoy.OnAwardCurrencyResponseFailure += this.HandleAwardCurrencyResponseFailure;
		Tapjoy.OnSpendCurrencyResponse += this.HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure += this.HandleSpendCurrencyResponseFailure;
		Tapjoy.OnGetCurrencyBalanceResponse += this.HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure += this.HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency += this.HandleEarnedCurrency;
		Tapjoy.GetCurrencyBalance();
	}

	public void ShowOfferwall()
	{
		// A new placement object is created on every call and replaces the previous reference;
		// nothing is requested if creation returns null.
		this.offerwallPlacement = TJPlacement.CreatePlacement(GameController.gamecontroller.TapjoyPlacementName);
		if (this.offerwallPlacement != null)
		{
			this.offerwallPlacement.RequestContent();
		}
	}

	public void HandlePlacementRequestSuccess(TJPlacement placement)
	{
		if (placement.IsContentAvailable())
		{
		}
		else
		{
			// Both coroutines run on this component, so they stop if this object is disabled or
			// destroyed.
			base.StartCoroutine(MenuEarnCoin.menuEarnCoin.processNoContentOffer());
			base.StartCoroutine(MenuStore.menuStore.processNoContentOffer());
		}
	}

	public void HandlePlacementRequestFailure(TJPlacement placement, string error)
	{
	}

	public void HandlePlacementContentReady(TJPlacement placement)
	{
		if (placement.IsContentAvailable())
		{
			// Content is shown as soon as it is ready, with no further check by the game.
			placement.ShowContent();
		}
	}

	public void HandlePlacementContentShow(TJPlacement placement)
	{
	}

	public void HandlePlacementContentDismiss(TJPlacement placement)
	{
		// Closing any placement re-arms the currency handlers and triggers a balance request.
		this.waitRequestOffer();
	}

	private void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId)
	{
		// The request is completed without granting anything.
		request.Completed();
	}

	private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
	{
		request.Completed();
	}

	public void HandleAwardCurrencyResponse(string currencyName, int balance)
	{
	}

	public void HandleAwardCurrencyResponseFailure(string error)
	{
	}

	public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
	{
	}

	public void HandleGetCurrencyBalanceResponseFailure(string error)
	{
	}

	public void HandleSpendCurrencyResponse(string currencyName, int balance)
	{
	}

	public void HandleSpendCurrencyResponseFailure(string error)
	{
	}

	public void HandleEarnedCurrency(string currencyName, int amount)
	{
		// The amount is passed on as received, with no check of the currency name.
		Tapjoy.ShowDefaultEarnedCurrencyAlert();
		base.StartCoroutine(this.processEarnedOffer(amount));
	}

	public IEnumerator processEarnedOffer(int amountReward)
	{
		// Menus are updated only when processCoin reports success.
		if (GameController.gamecontroller.processCoin(amountReward, "sum"))
		{
			// The stored total uses digit grouping and shows negatives in parentheses; with a
			// comma group separator, 12345 shows as 12,345 and -500 as (500).
			MenuEarnCoin.menuEarnCoin.txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");
			MenuPlay.menuPlay.txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");
			MenuStore.menuStore.totalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");
			SoundController.soundcontroller.playSoundCoinAdd();
			// Each tween plays forward, holds for 0.2 seconds, then plays back, giving a short
			// pulse on the coin displays.
			MenuEarnCoin.menuEarnCoin.totalCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
			MenuStore.menuStore.totalCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
			MenuStore.menuStore.iconCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
			yield return new WaitForSeconds(0.2f);
			MenuEarnCoin.menuEarnCoin.totalCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
			MenuStore.menuStore.totalCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
			MenuStore.menuStore.iconCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		}
		yield break;
	}
}
