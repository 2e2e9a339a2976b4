/*
 * Drives the daily-puzzle list through the Game host and checks what its entries show: dates,
 * names and a status that goes from download to play to done. It also checks how the list moves on
 * when its saved dates are shifted back two days, and what a download does offline. Items re-reads
 * the tagged entries on each call, so every assertion sees the list as it is after the last
 * command. MoveDatesTwoDaysBack edits the list file on disk, so its effect shows only once the
 * menu is reopened or the game is relaunched.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;
using Xunit;

public class DailyTests
{
	/// <summary>
	/// Entries come in the order FindGameObjectsWithTag yields them; the date assertion at 28 pins
	/// that order, so index 0 is today's puzzle.
	/// </summary>
	static ItemDailyPuzzle[] Items ()
	{
		return GameObject.FindGameObjectsWithTag ("DailyItemInList").Select (o => o.GetComponent<ItemDailyPuzzle> ()).ToArray ();
	}

	static void MoveDatesTwoDaysBack (Game game)
	{
		string list = Path.Combine (game.DataPath, "ListDailyMisson.xml");
		// Each date="..." value is parsed and written back two days earlier, both in the current
		// culture, so the file reads as if it had been saved two days ago; nothing else in the
		// file changes.
		File.WriteAllText (list, Regex.Replace (File.ReadAllText (list), "date=\"([^\"]+)\"", m => "date=\"" + DateTime.Parse (m.Groups [1].Value).AddDays (-2).ToShortDateString () + "\""));
	}

	[Fact]
	public void DailyPuzzlesAreDownloadedPlayedAndDoneAndMoveOnWithTheDays ()
	{
		using Game game = new Game ();
		game.Do ("MenuHome.ButtonPlayGame", "wait 0.2");
		// Seven entries, newest first: index 0 shows today and index 6 shows six days ago.
		Assert.Equal (Enumerable.Range (0, 7).Select (i => DateTime.Now.AddDays (-i).ToString ("MMM. d, yyyy")), Items ().Select (item => item.txtDailyDate.text));
		Assert.All (Items (), item => Assert.Equal ("download", item.dailyPuzzleStatus));

		game.Do ("ItemDailyPuzzle[1].ButtonDailyPuzzle", "wait 2.1");
		Assert.Equal ("play", Items () [0].dailyPuzzleStatus);
		// The name has the form "level_N", so Substring(6) drops the six-character prefix:
		// "level_42" gives 42 for Game.Level.
		string level = Items () [0].fileNameDataForDaily;

		game.Do ("ItemDailyPuzzle[1].ButtonDailyPuzzle", "wait 0.1");
		Assert.True (Game.Shows ("MenuPlays"));
		Assert.Equal ("Daily", PlayerPrefs.GetString ("ItemSelectedMode"));
		Assert.Equal (Game.Level (int.Parse (level.Substring (6))), CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow.Select (w => w.Word));
		game.Solve ().Do ("wait 3.5");
		Assert.True (Game.Shows ("MenuWin"));
		Assert.Equal (150f, PlayerPrefs.GetFloat ("totalCoin"));
		// The win is stored under the level's file name as key, the same key that marks a level as
		// won for ChooseRandomLevel.
		Assert.Equal (1, PlayerPrefs.GetInt (level));

		game.Do ("MenuWin.ButtonWinBackToHome", "wait 0.2");
		Assert.Equal ("done", Items () [0].dailyPuzzleStatus);
		Assert.Equal ("iconDailyDone", Items () [0].iconStatusDaily.sprite.name);

		MoveDatesTwoDaysBack (game);
		game.Do ("MenuModePlay.ButtonHome", "wait 0.2", "MenuHome.ButtonPlayGame", "wait 0.2");
		// Names are numbered 1 to 7 down the list, whatever day each entry holds.
		Assert.Equal (Enumerable.Range (1, 7).Select (i => "Tagesrätsel #" + i), Items ().Select (item => item.txtDailyName.text));
		Assert.Equal (Enumerable.Range (0, 7).Select (i => DateTime.Now.AddDays (-i).ToString ("MMM. d, yyyy")), Items ().Select (item => item.txtDailyDate.text));
		// The puzzle played today is now two days old, so it sits at index 2 and keeps its done
		// status.
		Assert.Equal (new[] { "download", "download", "done", "download", "download", "download", "download" }, Items ().Select (item => item.dailyPuzzleStatus));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void ANewDaysPuzzleDiffersFromThoseInTheListOnTheNextLaunch ()
	{
		// No using here, because Relaunch replaces game at 68 and the using block there disposes
		// the new instance.
		Game game = new Game ();
		game.Do ("MenuHome.ButtonPlayGame", "wait 0.2");
		string[] levels = Items ().Select (item => item.fileNameDataForDaily).ToArray ();
		// only the list's levels are not won yet, so the new days can only take the two that drop out
		for (int level = 1; level <= GameController.gamecontroller.totalLevel; level++) {
			// Setting the flags for every level means the level chooser sees exactly the seven
			// list levels as not yet won.
			PlayerPrefs.SetInt ("level_" + level, levels.Contains ("level_" + level) ? 0 : 1);
		}
		MoveDatesTwoDaysBack (game);

		// Relaunch keeps DataPath, so startup reads the rewritten list, drops the two oldest days
		// and adds two new ones.
		using (game = game.Relaunch ()) {
			game.Do ("MenuHome.ButtonPlayGame", "wait 0.2");
			Assert.Equal (7, Items ().Length);
			// The sorted sets must match, so the two new days took exactly the two levels that
			// dropped out, and no other level.
			Assert.Equal (levels.OrderBy (l => l), Items ().Select (item => item.fileNameDataForDaily).OrderBy (l => l));
			Assert.Empty (game.Errors);
		}
	}

	[Fact]
	public void ADownloadWithoutConnectionSaysSo ()
	{
		using Game game = new Game (offline: true);
		// The tap starts a download and the 2.1 s wait runs past the point where it would have
		// finished.
		game.Do ("MenuHome.ButtonPlayGame", "wait 0.2", "ItemDailyPuzzle[1].ButtonDailyPuzzle", "wait 2.1");
		Assert.True (Game.Shows ("MenuShowAlert"));
		Assert.Equal ("Keine Internetverbindung", MenuShowAlert.menuShowAlert.txtErrorAlert.text);
		// A failed download leaves the entry ready to be downloaded again.
		Assert.Equal ("download", Items () [0].dailyPuzzleStatus);
		Assert.Empty (game.Errors);
	}
}
