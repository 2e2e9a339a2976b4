/*
 * Checks the actions that reach outside the game: posting score and level to the leaderboards,
 * sharing, rating and the more-games page. Each test searches the text returned by game.Next for
 * the line the action produced, so results are checked in the logged output rather than on screen.
 * Values such as totalScore and totalCoin are written straight to PlayerPrefs to set up each case.
 */
using UnityEngine;
using Xunit;

public class SocialTests
{
	[Fact]
	public void ScoreAndLevelGoToTheLeaderboards ()
	{
		using Game game = new Game ();
		PlayerPrefs.SetFloat ("totalScore", 120);
		PlayerPrefs.SetInt ("levelSaveLevel", 3);
		// The posted values are read at press time, so they match what was just written to
		// PlayerPrefs.
		Assert.Contains ("leaderboards: crossword_highscore 120, crossword_toplevel 3", game.Next ("MenuHome.ButtonHighScore", "wait 1.2"));

		game.Play ("Level").Do ("MenuPlay.ButtonMenu", "wait 0.2");
		// Raising the score between presses shows the second post carries 180 while the level
		// stays 3.
		PlayerPrefs.SetFloat ("totalScore", 180);
		Assert.Contains ("leaderboards: crossword_highscore 180, crossword_toplevel 3", game.Next ("MenuSetting.ButtonHighScore", "wait 1.2"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void SharingShowsTheStoreLinkAndFromPlayAScreenshot ()
	{
		using Game game = new Game ();
		Assert.Contains ("share sheet (any app): https://store.example/apps/crossword-de\n", game.Next ("MenuHome.ButtonShare", "wait 0.2"));
		game.Play ("Level");
		// Only sharing from play attaches a picture; sharing from home sends just the link.
		Assert.Contains ("share sheet (Facebook): https://store.example/apps/crossword-de [picture attached]", game.Next ("MenuPlay.ButtonFacebook", "wait 0.2"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void RatingOpensTheStorePageAndTheDialogsAnswerIsKept ()
	{
		using Game game = new Game ();
		Assert.Contains ("open URL: https://store.example/apps/crossword-de?review", game.Next ("MenuHome.ButtonRate", "wait 0.2"));
		game.Play ("Level").Do ("MenuPlay.ButtonMenu", "wait 0.2");
		// The settings menu's rate button opens the plain store page, unlike the home button's
		// review page.
		Assert.Contains ("open URL: https://store.example/apps/crossword-de\n", game.Next ("MenuSetting.ButtonRateMe", "wait 0.2"));

		// Coins are given so the hint-all purchase can be confirmed and the level finished, which
		// leads to the next-level button.
		PlayerPrefs.SetFloat ("totalCoin", 300);
		game.Do ("MenuSetting.ButtonClose", "wait 0.2", "MenuPlay.ButtonHintAll", "wait 0.2", "MenuShowConfirm.ButtonYes", "wait 0.5");
		Assert.Contains ("rate dialog: Gefällt dir das Spiel? - Dann bewerte es bitte im Store. Danke!", game.Next ("MenuWin.ButtonNextLevel", "wait 0.2"));
		// Answering RATED opens the review page and updates both rate counters checked below.
		Assert.Contains ("open URL: https://store.example/apps/crossword-de?review", game.Next ("answer RATED"));
		Assert.Equal (10, PlayerPrefs.GetInt ("checkRate"));
		Assert.Equal (1, PlayerPrefs.GetInt ("countForRate"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void MoreGamesOpensTheMoreAppsPage ()
	{
		using Game game = new Game ();
		string seen = game.Next ("MenuHome.ButtonMoreGame", "MenuHome.ButtonPlayGame", "wait 0.2", "MenuModePlay.ButtonMoreGame", "MenuModePlay.ButtonLevelMode", "wait 0.2", "MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonMore", "wait 0.2");
		// Splitting on the page's log line and subtracting one counts how often it was opened:
		// three openings give four pieces, one per more-games button.
		Assert.Equal (3, seen.Split ("open URL: https://store.example/developer/crossword\n").Length - 1);
		Assert.Empty (game.Errors);
	}
}
