/*
 * Checks how the coin balance grows: store purchases, the offerwall's free coins, and the
 * earn-coins menu's rewards for sharing and rating, plus what happens offline. The test flips the
 * paid field on the UM_InAppPurchaseManager singleton to turn an unpaid request into a paid one,
 * and calls the TapjoyManager and Tapjoy callbacks directly to act as the offerwall. Balances are
 * read from totalCoin in PlayerPrefs and from the menu labels, starting from 100 coins.
 */
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void APurchaseAddsThePacksCoinsOnlyWhenPaid ()
	{
		using Game game = new Game ();
		game.Play ("Level").Do ("MenuPlay.ButtonCoinStore", "wait 0.2");
		Assert.True (Game.Shows ("MenuStores"));
		Assert.Equal ("100", MenuStore.menuStore.totalCoin.text);

		// An unpaid request is logged but leaves the balance at 100.
		Assert.Contains ("purchase asked: coins_1500 - not paid", game.Next ("MenuStore.ButtonBuyStore btnBuy2", "wait 2"));
		Assert.Equal (100f, PlayerPrefs.GetFloat ("totalCoin"));

		// Purchases made from here on are logged as paid.
		SA_Singleton<UM_InAppPurchaseManager>.instance.paid = true;
		Assert.Contains ("purchase asked: coins_5000 - paid", game.Next ("MenuStore.ButtonBuyStore btnBuy1", "wait 3"));
		// The 5000-coin pack brings 100 to 5100, shown with a thousands separator as 5,100 in both
		// the store and the play menu.
		Assert.Equal (100f + LanguageController.languageController.tempBuyCoin1_Store, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Equal ("5,100", MenuStore.menuStore.totalCoin.text);
		Assert.Equal ("5,100", MenuPlay.menuPlay.txtTotalCoin.text);
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void FreeCoinsShowTheOfferwallsNoContentInTheStoreForTwoSeconds ()
	{
		using Game game = new Game ();
		game.Play ("Level").Do ("MenuPlay.ButtonCoinStore", "wait 0.2", "MenuStore.ButtonFreeCoin");
		Assert.Equal ("Gerade keine Angebote", Game.Text ("txtFreeCoin_Store"));
		// The no-offers text lasts about two seconds, so 2.1 seconds is just past it.
		game.Do ("wait 2.1");
		Assert.Equal ("Gratis-Münzen", Game.Text ("txtFreeCoin_Store"));

		// the offerwall closed twice, then it pays once
		TapjoyManager.tapjoyManager.HandlePlacementContentDismiss (null);
		TapjoyManager.tapjoyManager.HandlePlacementContentDismiss (null);
		// Dismissals add nothing; only the earned 50 counts, taking 100 to 150 once the short wait
		// lets it apply.
		Tapjoy.EarnCurrency ("coins", 50);
		game.Do ("wait 0.3");
		Assert.Equal (150f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void EarnCoinsGoesToTheDailyPuzzlesAsksTheOfferwallAndPaysForShareAndRateOnce ()
	{
		using Game game = new Game ();
		game.Play ("Level").Do ("MenuPlay.ButtonEarnCoin", "wait 0.2");
		Assert.True (Game.Shows ("MenuEarnCoins"));

		// The second button shows the no-offers text when there is nothing to offer.
		game.Do ("MenuEarnCoin.ButtonEarnCoin2", "wait 0.1");
		Assert.Equal ("Gerade keine Angebote", Game.Text ("txtVideoReward_EarnCoin"));

		// Sharing pays 100 once, taking 100 to 200, and hides its button; the second press pays
		// nothing.
		Assert.Contains ("share sheet (Facebook): https://store.example/apps/crossword-de", game.Next ("MenuEarnCoin.ButtonEarnCoin3", "wait 2.5"));
		Assert.Equal (200f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.False (MenuEarnCoin.menuEarnCoin.btnEarnCoin3.activeSelf);
		game.Do ("MenuEarnCoin.ButtonEarnCoin3", "wait 2.5");
		Assert.Equal (200f, PlayerPrefs.GetFloat ("totalCoin"));

		// Rating pays 200 once, taking 200 to 400, and the play menu's label follows.
		Assert.Contains ("open URL: https://store.example/apps/crossword-de?review", game.Next ("MenuEarnCoin.ButtonEarnCoin4", "wait 2.5"));
		Assert.Equal (400f, PlayerPrefs.GetFloat ("totalCoin"));
		game.Do ("MenuEarnCoin.ButtonEarnCoin4", "wait 2.5");
		Assert.Equal (400f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Equal ("400", MenuPlay.menuPlay.txtTotalCoin.text);

		// The first button leaves both the earn-coins and play menus for the mode menu.
		game.Do ("MenuEarnCoin.ButtonEarnCoin1", "wait 0.2");
		Assert.True (Game.Shows ("MenuModePlays"));
		Assert.False (Game.Shows ("MenuEarnCoins") || Game.Shows ("MenuPlays"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void EarningCoinsWithoutConnectionSaysSo ()
	{
		using Game game = new Game (offline: true);
		game.Play ("Level").Do ("MenuPlay.ButtonEarnCoin", "wait 0.2");
		foreach (string button in new[] { "ButtonEarnCoin2", "ButtonEarnCoin3", "ButtonEarnCoin4" }) {
			string seen = game.Next ("MenuEarnCoin." + button, "wait 1.5");
			Assert.True (Game.Shows ("MenuShowAlert"));
			Assert.Equal ("Keine Internetverbindung", MenuShowAlert.menuShowAlert.txtErrorAlert.text);
			Assert.DoesNotContain ("offerwall", seen);
			Assert.DoesNotContain ("share sheet", seen);
			Assert.DoesNotContain ("open URL", seen);
			game.Do ("MenuShowAlert.ButtonOK", "wait 0.2");
			Assert.False (Game.Shows ("MenuShowAlert"));
		}
		Assert.Equal (100f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Empty (game.Errors);
	}
}
