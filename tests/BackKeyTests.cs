/*
 * Drives the game through the host with the back key. After each press the test checks which
 * screen PlayerPrefs records in ScreenCurrent and which menus still show.
 */
using UnityEngine;
using Xunit;

public class BackKeyTests
{
	// presses the back key and returns the screen the game is on then
	static int Back (Game game)
	{
		game.Do ("key Escape", "wait 0.2");
		return PlayerPrefs.GetInt ("ScreenCurrent");
	}

	[Fact]
	public void TheBackKeyLeavesEachScreenAndQuitsAtHome ()
	{
		using Game game = new Game ();
		// After about five seconds a confirm dialog is up, and the back key closes it on the home
		// screen, 0.
		game.Do ("wait 5.1");
		Assert.True (Game.Shows ("MenuShowConfirms"));
		Assert.Equal (0, Back (game));
		Assert.False (Game.Shows ("MenuShowConfirms"));

		// From a level the key first opens settings, 3, then returns to play, 2.
		game.Play ("Level");
		Assert.Equal (3, Back (game));
		Assert.True (Game.Shows ("MenuSettings"));
		Assert.Equal (2, Back (game));
		Assert.False (Game.Shows ("MenuSettings"));

		game.Do ("MenuPlay.ButtonQuestion", "wait 0.2");
		Assert.Equal (2, Back (game));
		Assert.False (Game.Shows ("MenuQuestions"));

		game.Do ("MenuPlay.ButtonCoinStore", "wait 0.2");
		Assert.Equal (3, Back (game));
		Assert.False (Game.Shows ("MenuStores"));
		Assert.True (Game.Shows ("MenuSettings"));
		game.Do ("MenuSetting.ButtonEarnCoin", "wait 0.2");
		Assert.Equal (3, Back (game));
		Assert.False (Game.Shows ("MenuEarnCoins"));

		// After leaving the load list, the test checks only that the list closes, not which screen
		// comes next.
		game.Do ("MenuSetting.ButtonLoad", "wait 0.2");
		Back (game);
		Assert.False (Game.Shows ("MenuLoadSave"));
		// An open theme list records screen 10 (see ComboBoxThemeSetting.AddItem), and one press
		// closes it back to settings, 3.
		game.Do ("ComboBoxThemeSetting.AddItem");
		Assert.Equal (3, Back (game));
		Assert.False (MenuSetting.menuSetting.ComboBoxTheme.activeSelf);
		game.Do ("MenuSetting.ButtonHome", "wait 0.2");
		Assert.Equal (0, Back (game));
		Assert.True (Game.Shows ("MenuHome"));
		game.Do ("ComboBoxTheme.AddItem");
		Assert.Equal (0, Back (game));
		Assert.False (MenuHome.menuHome.ComboBoxTheme.activeSelf);
		game.Do ("MenuHome.ButtonLanguage", "wait 0.2");
		Assert.Equal (0, Back (game));
		Assert.False (Game.Shows ("MenuLanguages"));

		// At home with nothing open the key quits, and no error may have been logged along the
		// way.
		Assert.Contains ("the game quits", game.Next ("key Escape", "wait 0.1"));
		Assert.True (Application.hasQuit);
		Assert.Empty (game.Errors);
	}
}
