/*
 * Checks the promotion config and ad timing from the output the game prints. Count tallies how
 * often a line was printed within one stretch of output taken with Next. The first test follows
 * the push icon, the update question and, on a relaunch, the full-screen promotion. The second
 * follows the banner and the interstitials across several level starts and a win.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromotionAndAdsTests
{
	static int Count (string seen, string line)
	{
		// n occurrences split the text into n + 1 pieces; for example, "a|b|a" split on "a" gives
		// three pieces, so a count of 2.
		return seen.Split (line).Length - 1;
	}

	[Fact]
	public void ThePromotionConfigDrivesThePushIconTheFullScreenPromotionAndTheUpdateQuestion ()
	{
		// No using here, because Relaunch replaces game at 765 and the using block there disposes
		// the new instance.
		Game game = new Game ();
		game.Do ("wait 2.1");
		Assert.True (Game.Shows ("PushIcon"));
		Sprite first = Game.Object ("PushIcon").GetComponent<Image> ().sprite;
		// Choosing OK on the push icon opens the promoted store link.
		Assert.Contains ("open URL: https://store.example/apps/wordsearch-de", game.Next ("PopUpController.ChooseOK_PushIcon"));

		game.Do ("wait 3");
		Assert.True (Game.Shows ("MenuShowConfirms"));
		Assert.Equal ("Eine neue Version ist da. Jetzt aktualisieren?", MenuShowConfirm.menuShowConfirm.txtConfirmAlert.text);
		// Yes on the update question opens the review link; afterwards the push icon shows another
		// promotion with a new sprite.
		Assert.Contains ("open URL: https://store.example/apps/crossword-de?review", game.Next ("MenuShowConfirm.ButtonYes", "wait 3"));
		Assert.NotSame (first, Game.Object ("PushIcon").GetComponent<Image> ().sprite);
		Assert.Contains ("open URL: https://store.example/apps/sudoku-de", game.Next ("PopUpController.ChooseOK_PushIcon"));
		Assert.False (Game.Shows ("PopUp_Full"));

		// With checkInstall set to 5, the next launch shows the full-screen promotion after about
		// 3 s.
		PlayerPrefs.SetInt ("checkInstall", 5);
		using (game = game.Relaunch ()) {
			game.Do ("wait 3.1");
			Assert.True (Game.Shows ("PopUp_Full"));
			Assert.NotNull (PopUpController.popupcontroller.ImageContent_Full.sprite);
			Assert.Contains ("open URL: https://store.example/apps/wordsearch-de", game.Next ("PopUpController.ChooseOK_Full"));
			Assert.False (Game.Shows ("PopUp_Full"));
			Assert.Empty (game.Errors);
		}
	}

	[Fact]
	public void TheBannerShowsInPlayAndInterstitialsFollowTheConfigsCadenceAndAWin ()
	{
		using Game game = new Game ();
		string seen = game.Next ("MenuHome.ButtonPlayGame", "wait 0.2", "MenuModePlay.ButtonLevelMode", "wait 1.3");
		Assert.Contains ("ad: banner shown", seen);
		// The first level start shows exactly one interstitial.
		Assert.Equal (1, Count (seen, "ad: interstitial shown"));

		seen = game.Next ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonHome", "wait 0.2");
		Assert.Contains ("ad: banner hidden", seen);
		// The second and third starts show none, and the fourth shows one again, so interstitials
		// come on every third start after the first.
		for (int start = 2; start <= 3; start++) {
			Assert.Equal (0, Count (game.Next ("MenuModePlay.ButtonLevelMode", "wait 1.3"), "ad: interstitial shown"));
			game.Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonHome", "wait 0.2");
		}
		Assert.Equal (1, Count (game.Next ("MenuModePlay.ButtonLevelMode", "wait 1.3"), "ad: interstitial shown"));

		PlayerPrefs.SetFloat ("totalCoin", 300);
		// The early confirm is dismissed, then revealing all wins the level; the win brings an
		// interstitial within 5.5 s.
		game.Do ("wait 2", "MenuShowConfirm.ButtonNo", "wait 0.2");
		game.Do ("MenuPlay.ButtonHintAll", "wait 0.2", "MenuShowConfirm.ButtonYes", "wait 0.5");
		Assert.Equal (1, Count (game.Next ("wait 5.5"), "ad: interstitial shown"));
		Assert.Empty (game.Errors);
	}
}
