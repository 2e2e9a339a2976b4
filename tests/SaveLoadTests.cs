/*
 * Drives the running game through its menus to check saving, loading and deleting a saved game.
 * Each test creates a Game, steps through named button commands with short waits so screens can
 * change, then checks the menus, the save list, and the files under the game's data path.
 * SaveFreeStyle is the shared setup for the load and delete tests: it leaves one Free-style save
 * named Sonntag, with the save menu still open so the next steps can close it or use its list.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	static string[] SavedNames ()
	{
		// Reads the name shown on each save-list entry, one per object tagged FileItemInList, so
		// an empty array means nothing is listed.
		return GameObject.FindGameObjectsWithTag ("FileItemInList").Select (o => o.GetComponent<ItemSaveFile> ().txtFileName.text).ToArray ();
	}

	// a Free-style crossword with one letter typed, saved as Sonntag
	static CrossedWord SaveFreeStyle (Game game)
	{
		game.Play ("FreeStyle");
		// The first shown word is returned so the caller can find its tiles after loading; typing
		// Q into it gives the save a letter to check.
		CrossedWord word = CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow [0];
		game.Select (word).Do ("TileController.processTile Q", "MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonSave", "wait 0.2");
		game.Do ("input txtInputFileName Sonntag", "MenuLoadGame.ButtonSave", "wait 0.5");
		return word;
	}

	[Fact]
	public void AGameIsSavedUnderItsNameAndABadNameShowsTheError ()
	{
		using Game game = new Game ();
		// Opens the save menu from a Level game, which is why the mode shown in the list later is
		// Level.
		game.Play ("Level").Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonSave", "wait 0.2");
		Assert.True (Game.Shows ("MenuLoadSave"));
		Assert.True (Game.Shows ("InputFileName"));

		// Each name must be rejected: "Ein sehr langer Name" has 20 characters, one over the
		// limit, while "level" fits the length yet is still refused.
		foreach (string name in new[] { "", "level", "Ein sehr langer Name" }) {
			game.Do ("input txtInputFileName " + name, "MenuLoadGame.ButtonSave", "wait 0.2");
			Assert.Equal ("Bitte gib einen anderen Namen ein (1 bis 19 Zeichen)", MenuLoadGame.menuLoadGame.txtErrorFileName.text);
			Assert.Empty (SavedNames ());
			// The error text clears itself after about two seconds, and each loop pass relies on
			// that before trying the next name.
			game.Do ("wait 2");
			Assert.Equal (string.Empty, MenuLoadGame.menuLoadGame.txtErrorFileName.text);
		}

		game.Do ("input txtInputFileName Sonntag", "MenuLoadGame.ButtonSave", "wait 0.5");
		Assert.Equal (new[] { "Sonntag" }, SavedNames ());
		Assert.Equal ("Level", GameObject.FindGameObjectsWithTag ("FileItemInList") [0].GetComponent<ItemSaveFile> ().txtMode.text);
		// One save writes five files, Sonntag_1.bytes to Sonntag_5.bytes.
		Assert.All (Enumerable.Range (1, 5), i => Assert.True (File.Exists (Path.Combine (game.DataPath, "Sonntag_" + i + ".bytes"))));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void ALoadedGameOpensInItsModeWithTheLettersAsSaved ()
	{
		using Game game = new Game ();
		CrossedWord word = SaveFreeStyle (game);
		// The word list is captured before leaving, to compare against what the load restores.
		string[] saved = CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow.Select (w => w.Word).ToArray ();
		// Switching to Level mode first makes the load prove it restores Free-style mode.
		game.Do ("MenuLoadGame.ButtonClose", "wait 0.2", "MenuSetting.ButtonHome", "wait 0.2", "MenuModePlay.ButtonLevelMode", "wait 0.2");
		game.Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonLoad", "wait 0.2", "ItemSaveFile.ButtonLoad", "wait 0.2");

		Assert.True (Game.Shows ("MenuPlays"));
		Assert.False (Game.Shows ("MenuLoadSave") || Game.Shows ("MenuSettings"));
		Assert.Equal ("FreeStyle", PlayerPrefs.GetString ("ItemSelectedMode"));
		Assert.Equal (saved, CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow.Select (w => w.Word));
		// Crossing words share a grid cell, so the tile count is the number of distinct cells: a
		// 3-letter and a 4-letter word crossing once give 6 tiles, not 7.
		Assert.Equal (CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow.SelectMany (Game.Tiles).Distinct ().Count (), GameObject.FindGameObjectsWithTag ("Tile").Length);
		(int x, int y) first = Game.Tiles (word) [0];
		Assert.Equal ('Q', CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput [first.x, first.y]);
		// After loading, the algorithm's working save name is saveFreeStyle, not the name the
		// player typed.
		Assert.Equal ("saveFreeStyle", CrosswordsAlgorithm.crosswordsAlgorithm.fileNameSave);
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void DeletingASavedGameAsksFirstThenRemovesItAndItsFiles ()
	{
		using Game game = new Game ();
		SaveFreeStyle (game);
		// Delete only asks for confirmation; the entry stays listed until the player answers.
		game.Do ("ItemSaveFile.ButtonDelete", "wait 0.2");
		Assert.True (Game.Shows ("MenuShowConfirms"));
		Assert.Equal ("Diesen Spielstand löschen?", MenuShowConfirm.menuShowConfirm.txtConfirmAlert.text);
		Assert.Equal (new[] { "Sonntag" }, SavedNames ());

		game.Do ("MenuShowConfirm.ButtonYes", "wait 0.2");
		Assert.Empty (SavedNames ());
		Assert.True (Game.Shows ("NoSavedGame"));
		// A confirmed delete removes both the Sonntag files and the entry in SaveLoadFileList.xml.
		Assert.Empty (Directory.GetFiles (game.DataPath, "Sonntag*"));
		Assert.DoesNotContain ("Sonntag", File.ReadAllText (Path.Combine (game.DataPath, "SaveLoadFileList.xml")));
		Assert.Equal (8, PlayerPrefs.GetInt ("ScreenCurrent"));
		Assert.Empty (game.Errors);
	}
}
