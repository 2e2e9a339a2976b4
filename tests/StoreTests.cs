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

		Assert.Contains ("purchase asked: coins_1500 - not paid", game.Next ("MenuStore.ButtonBuyStore btnBuy2", "wait 2"));
		Assert.Equal (100f, PlayerPrefs.GetFloat ("totalCoin"));

		SA_Singleton<UM_InAppPurchaseManager>.instance.paid = true;
		Assert.Contains ("purchase asked: coins_5000 - paid", game.Next ("MenuStore.ButtonBuyStore btnBuy1", "wait 3"));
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
		game.Do ("wait 2.1");
		Assert.Equal ("Gratis-Münzen", Game.Text ("txtFreeCoin_Store"));
		Assert.Empty (game.Errors);
	}
}
