/*
 * Launches a fresh game and checks the start state: only the home menu is visible, the texts are
 * German, the screen index is 0, the start-up output and the first theme are in place, and no
 * errors were logged.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void TheGameOpensOnTheHomeScreenInGerman ()
	{
		using Game game = new Game ();
		game.Do ("wait 0.1");

		Assert.True (Game.Shows ("MenuHome"));
		// Each menu name is passed as the failure message, so a failing check names the visible
		// menu.
		foreach (string menu in new[] { "MenuModePlays", "MenuPlays", "MenuWin", "MenuSettings", "MenuStores", "MenuEarnCoins", "MenuLoadSave", "MenuShowAlert", "MenuShowConfirms", "MenuLanguages", "LuckyCoins" }) {
			Assert.False (Game.Shows (menu), menu);
		}
		Assert.Equal ("SPIELEN", Game.Text ("txtButtonPlay_Home"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ScreenCurrent"));
		Assert.Contains ("sound: musicGame", game.Output);
		// 86400 s is 24 hours after launch.
		Assert.Contains ("notification scheduled in 86400 s: Kreuzworträtsel - Dein Tagesrätsel wartet auf dich!", game.Output);
		Assert.Contains ("ads initialised", game.Output);
		Assert.Equal ("background_theme1", GameController.gamecontroller.background.sprite.name);
		Assert.Equal (1, GameController.gamecontroller.timeDelayAds);
		Assert.Empty (game.Errors);
	}
}
