/*
 * Plays crosswords through the Game host and checks what a player meets: tiles, the clue line and
 * clue list, typing, deleting, hints, score, coins, the win flow, menus and the mission alert.
 * Tile finds a tile object by the same (x, y) numbering that Game.Tiles and the tap command use.
 * Letter and Sprite read its letter and its button sprite. The sprite shows the tile's state:
 * TileActive for the cursor, TileChoose for the rest of the selected word, TileDone for a solved
 * letter. Several tests rely on Game.Select and Game.Type moving the cursor exactly as a player's
 * taps would.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
	static CrosswordsAlgorithm Crosswords {
		get { return CrosswordsAlgorithm.crosswordsAlgorithm; }
	}

	static GameObject Tile ((int x, int y) tile)
	{
		// A tile is found when its local position equals the grid coordinates times sizeTile;
		// First throws when no tile is there, which fails the test.
		return GameObject.FindGameObjectsWithTag ("Tile").First (t => t.transform.localPosition.x == tile.x * Crosswords.sizeTile && t.transform.localPosition.y == tile.y * Crosswords.sizeTile);
	}

	static string Letter ((int x, int y) tile)
	{
		// The letter is the Text on the tile's first child; an empty tile shows an empty string.
		return Tile (tile).transform.GetChild (0).GetComponent<Text> ().text;
	}

	static string Sprite ((int x, int y) tile)
	{
		return Tile (tile).GetComponent<Button> ().image.sprite.name;
	}

	// a word that crosses another at its first tile, and that other word
	static (CrossedWord, CrossedWord) Crossing ()
	{
		// Words are tried in CrToShow order, and the first whose first tile is shared with a word
		// of the other direction wins; (null, null) means the crossword has no such pair.
		foreach (CrossedWord word in Crosswords.CrToShow) {
			CrossedWord other = Crosswords.CrToShow.FirstOrDefault (o => o.WordDirection != word.WordDirection && Game.Tiles (o).Contains (Game.Tiles (word) [0]));
			if (other != null) {
				return (word, other);
			}
		}
		return (null, null);
	}

	[Fact]
	public void LevelModeOpensTheSavedLevel ()
	{
		using Game game = new Game ();
		int last = GameController.gamecontroller.totalLevel;
		// levelSaveLevel picks the level that Level mode opens; using the last level checks the
		// upper end.
		PlayerPrefs.SetInt ("levelSaveLevel", last);
		game.Play ("Level");

		Assert.True (Game.Shows ("MenuPlays"));
		Assert.False (Game.Shows ("MenuModePlays"));
		Assert.Equal (Game.Level (last), Crosswords.CrToShow.Select (w => w.Word));
		Assert.Equal (Crosswords.CrToShow.SelectMany (Game.Tiles).Distinct ().Count (), GameObject.FindGameObjectsWithTag ("Tile").Length);
		// Clues are listed as "number - clue (size)", one per line.
		Assert.StartsWith ("1 - " + Crosswords.CrToShow [0].Clue + " (" + Crosswords.CrToShow [0].Size + ")\n2 - ", MenuQuestion.menuQuestion.txtQuestionList.GetComponent<Text> ().text);
		Assert.Equal (last.ToString (), MenuPlay.menuPlay.txtLevel.text);
		Assert.Equal ("0", MenuPlay.menuPlay.txtScore.text);
		// Opening a level writes the save slot file into DataPath.
		Assert.True (File.Exists (Path.Combine (game.DataPath, "saveLevel_1.bytes")));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void FreeStyleOpensALevelNotWonYet ()
	{
		using Game game = new Game ();
		// With levels 1 to 10 won, FreeStyle can only open a level from 11 up to totalLevel, which
		// it stores in levelSaveFreeStyle.
		for (int level = 1; level <= 10; level++) {
			PlayerPrefs.SetInt ("level_" + level, 1);
		}
		game.Play ("FreeStyle");

		int opened = PlayerPrefs.GetInt ("levelSaveFreeStyle");
		Assert.InRange (opened, 11, GameController.gamecontroller.totalLevel);
		Assert.Equal (Game.Level (opened), Crosswords.CrToShow.Select (w => w.Word));
		Assert.NotEmpty (GameObject.FindGameObjectsWithTag ("Tile"));
		// FreeStyle hides the score.
		Assert.False (MenuPlay.menuPlay.scoreObject.activeSelf);
		Assert.True (File.Exists (Path.Combine (game.DataPath, "saveFreeStyle_1.bytes")));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void ATapSelectsAWordAndASecondTapTheOtherDirection ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		(CrossedWord word, CrossedWord other) = Crossing ();
		(int x, int y) tile = Game.Tiles (word) [0];

		game.Select (word);
		Assert.Equal (word.Clue + " (" + word.Size + ")", Crosswords.txtQuestion.text);
		Assert.Equal ("TileActive", Sprite (tile));
		// The cursor tile is skipped here; only the rest of the word shows as chosen.
		Assert.All (Game.Tiles (word).Skip (1), t => Assert.Equal ("TileChoose", Sprite (t)));

		// A second tap on the shared tile switches the selection to the crossing word.
		game.Do ("tap " + tile.x + " " + tile.y);
		Assert.Equal (other.Clue + " (" + other.Size + ")", Crosswords.txtQuestion.text);
		// The shared tile is left out, because it holds the cursor rather than the chosen look.
		Assert.All (Game.Tiles (other).Where (t => t != tile), t => Assert.Equal ("TileChoose", Sprite (t)));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void TypedLettersFillTheWordAndARightWordIsDone ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		CrossedWord word = Crosswords.CrToShow [0];
		(int x, int y)[] tiles = Game.Tiles (word);

		game.Select (word).Do ("TileController.processTile " + char.ToUpper (word.Word [0]));
		Assert.Equal (char.ToUpper (word.Word [0]).ToString (), Letter (tiles [0]));
		// Typing fills the active tile and moves the cursor to the next one.
		Assert.Equal ("TileActive", Sprite (tiles [1]));

		// Next returns only what these commands print, so a wrong letter must not play the
		// right-word sound.
		string heard = game.Next ("TileController.processTile X");
		Assert.Equal ("X", Letter (tiles [1]));
		Assert.DoesNotContain ("soundTrue", heard);

		// Selecting again puts the cursor back on the first tile, so Type overwrites every letter,
		// the wrong X included.
		game.Select (word).Type (word);
		Assert.All (tiles, t => Assert.Equal ("TileDone", Sprite (t)));
		Assert.Contains ("sound: soundTrue", game.Output);
		// The score is 10 per letter of the word: a 5-letter word gives 50.
		Assert.Equal (10f * word.Size, PlayerPrefs.GetFloat ("totalScore"));
		Assert.Equal ((10 * word.Size).ToString (), MenuPlay.menuPlay.txtScore.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsSaveGame"));
		// One finished word does not end the crossword, so no win screen follows.
		game.Do ("wait 0.5");
		Assert.False (Game.Shows ("MenuWin"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void DeleteClearsTheActiveLetterAndStepsBack ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		// At least four letters are needed, so that after A, B and C the cursor sits on a fourth
		// tile.
		CrossedWord word = Crosswords.CrToShow.First (w => w.Size >= 4);
		(int x, int y)[] tiles = Game.Tiles (word);
		game.Select (word).Do ("TileController.processTile A", "TileController.processTile B", "TileController.processTile C");

		// On the empty fourth tile, Delete only steps back onto C and leaves it in place.
		game.Do ("MenuPlay.ButtonDelete");
		Assert.Equal ("C", Letter (tiles [2]));
		Assert.Equal ("TileActive", Sprite (tiles [2]));
		// A second Delete clears C, including its entry in the input array, and steps back to B.
		game.Do ("MenuPlay.ButtonDelete");
		Assert.Equal (string.Empty, Letter (tiles [2]));
		Assert.Equal (' ', Crosswords.ArrayTileCharacterTempInput [tiles [2].x, tiles [2].y]);
		Assert.Equal ("TileActive", Sprite (tiles [1]));
		Assert.Equal ("B", Letter (tiles [1]));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void KeysTypeOnlyWhileTheKeyboardIsOn ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		CrossedWord word = Crosswords.CrToShow [0];
		(int x, int y)[] tiles = Game.Tiles (word);

		// Before any word is selected, a key press does nothing.
		Assert.DoesNotContain ("soundTrue", game.Next ("TileController.processTile A"));
		game.Select (word).Type (word).Do ("wait 0.4");
		// The save file is deleted so that 520 can show the keys below save nothing again.
		File.Delete (Path.Combine (game.DataPath, "saveLevel_1.bytes"));
		// A key press after the word is done, and one after tapping its done tile, change nothing.
		string heard = game.Next ("TileController.processTile X", "tap " + tiles [1].x + " " + tiles [1].y, "TileController.processTile X");
		Assert.DoesNotContain ("soundTrue", heard);
		Assert.False (File.Exists (Path.Combine (game.DataPath, "saveLevel_1.bytes")));
		Assert.Equal (word.Word.ToUpper (), string.Concat (tiles.Select (Letter)));
		Assert.All (tiles, t => Assert.Equal ("TileDone", Sprite (t)));

		game.Solve ();
		Assert.True (Game.Shows ("MenuWin"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void DeleteAfterAHintClearsTheLetterThatItTakesOff ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		// A horizontal word of five or more letters leaves room for the hint, three typed letters
		// and a fifth tile.
		CrossedWord word = Crosswords.CrToShow.First (w => w.WordDirection == CrossedWord.Direction.Horizontal && w.Size >= 5);
		(int x, int y)[] tiles = Game.Tiles (word);
		// The hint reveals tile 0 and the cursor moves to tile 1, where typing fills tiles 1 to 3.
		game.Select (word).Do ("MenuPlay.ButtonHint", "wait 0.2");
		for (int i = 1; i <= 3; i++) {
			game.Do ("TileController.processTile " + char.ToUpper (word.Word [i]));
		}

		// The first Delete steps back from the empty tile 4 onto tile 3, and the second clears it;
		// filling tile 4 then leaves a gap, so the word is not done.
		game.Do ("MenuPlay.ButtonDelete", "MenuPlay.ButtonDelete", "tap " + tiles [4].x + " " + tiles [4].y, "TileController.processTile " + char.ToUpper (word.Word [4]));
		Assert.Equal (string.Empty, Letter (tiles [3]));
		Assert.All (tiles.Skip (1), t => Assert.NotEqual ("TileDone", Sprite (t)));
		Assert.Equal ("0", MenuPlay.menuPlay.txtScore.text);

		// Filling the gap completes the word, and every tile turns done.
		game.Do ("tap " + tiles [3].x + " " + tiles [3].y, "TileController.processTile " + char.ToUpper (word.Word [3]));
		Assert.All (tiles, t => Assert.Equal ("TileDone", Sprite (t)));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void AHintCostsCoinsAndRevealsTheActiveTileOrOpensTheStore ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		CrossedWord word = Crosswords.CrToShow [0];
		(int x, int y)[] tiles = Game.Tiles (word);

		game.Select (word).Do ("MenuPlay.ButtonHint", "wait 0.2");
		// A fresh game holds enough coins for a hint, which leaves 80.
		Assert.Equal (80f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Equal (char.ToUpper (word.Word [0]).ToString (), Letter (tiles [0]));
		Assert.Equal ("TileDone", Sprite (tiles [0]));
		Assert.Equal ("TileActive", Sprite (tiles [1]));

		// With only 10 coins the hint opens the store instead, reveals nothing and takes no coins.
		PlayerPrefs.SetFloat ("totalCoin", 10);
		game.Do ("MenuPlay.ButtonHint", "wait 0.2");
		Assert.True (Game.Shows ("MenuStores"));
		Assert.Equal (string.Empty, Letter (tiles [1]));
		Assert.Equal (10f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void HintAllAsksFirstThenFillsTheGridAndWins ()
	{
		using Game game = new Game ();
		game.Play ("Level");
		PlayerPrefs.SetFloat ("totalCoin", 200);

		// Revealing all asks first; No costs nothing and leaves every tile empty.
		game.Do ("MenuPlay.ButtonHintAll", "wait 0.2");
		Assert.True (Game.Shows ("MenuShowConfirms"));
		Assert.Equal ("Alle Felder aufdecken?", MenuShowConfirm.menuShowConfirm.txtConfirmAlert.text);
		game.Do ("MenuShowConfirm.ButtonNo", "wait 0.2");
		Assert.False (Game.Shows ("MenuShowConfirms"));
		Assert.Equal (200f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.All (Crosswords.CrToShow.SelectMany (Game.Tiles), t => Assert.Equal (string.Empty, Letter (t)));

		game.Do ("MenuPlay.ButtonHintAll", "wait 0.2", "MenuShowConfirm.ButtonYes", "wait 0.5");
		// From 200, Yes leaves 50, so revealing all costs 150; it fills every word and wins.
		Assert.Equal (50f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.All (Crosswords.CrToShow, w => Assert.Equal (w.Word.ToUpper (), string.Concat (Game.Tiles (w).Select (Letter))));
		Assert.True (Game.Shows ("MenuWin"));

		// On the next level, 50 coins are too few, so Yes opens the store and the coins stay as
		// they were.
		game.Do ("MenuWin.ButtonNextLevel", "wait 0.2", "MenuPlay.ButtonHintAll", "wait 0.2", "MenuShowConfirm.ButtonYes", "wait 0.2");
		Assert.True (Game.Shows ("MenuStores"));
		Assert.Equal (50f, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void ALevelWinShowsTheWinScreenAndNextLevelOpensTheNextOne ()
	{
		using Game game = new Game ();
		game.Play ("Level").Solve ();

		Assert.True (Game.Shows ("MenuWin"));
		// The headline is one of five phrases, so the check accepts any of them.
		Assert.Contains (LanguageController.languageController.txtWin_Win.text, "SUPER!/TOLL GEMACHT!/GLÜCKWUNSCH!/AUSGEZEICHNET!/SPITZE!".Split ('/'));
		Assert.Equal ("NÄCHSTES LEVEL", LanguageController.languageController.txtButtonNextLevel_Win.text);
		// A win moves levelSaveLevel to the next level and clears the IsSaveGame flag.
		Assert.Equal (2, PlayerPrefs.GetInt ("levelSaveLevel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("IsSaveGame"));

		game.Do ("MenuWin.ButtonNextLevel", "wait 0.2");
		Assert.False (Game.Shows ("MenuWin"));
		Assert.Equal (Game.Level (2), Crosswords.CrToShow.Select (w => w.Word));
		Assert.Equal ("2", MenuPlay.menuPlay.txtLevel.text);

		// Going home and back reopens level 2; the coins are set to 300 so that revealing all is
		// affordable, and its win can test the back-to-home button.
		game.Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonHome", "wait 0.2", "MenuModePlay.ButtonLevelMode", "wait 0.2");
		PlayerPrefs.SetFloat ("totalCoin", 300);
		game.Do ("MenuPlay.ButtonHintAll", "wait 0.2", "MenuShowConfirm.ButtonYes", "wait 0.5", "MenuWin.ButtonWinBackToHome", "wait 0.2");
		Assert.True (Game.Shows ("MenuModePlays"));
		Assert.False (Game.Shows ("MenuPlays"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void AFreeStyleWinMarksItsLevelWon ()
	{
		using Game game = new Game ();
		game.Play ("FreeStyle").Solve ();
		int level = PlayerPrefs.GetInt ("levelSaveFreeStyle");

		Assert.True (Game.Shows ("MenuWin"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_" + level));
		// countTotalLevelTrue counts levels not yet won, so one FreeStyle win in a fresh game
		// leaves total - 1.
		Assert.Equal (GameController.gamecontroller.totalLevel - 1, PlayerPrefs.GetInt ("countTotalLevelTrue"));
		Assert.Equal ("NEUES RÄTSEL", LanguageController.languageController.txtButtonNextLevel_Win.text);

		game.Do ("MenuWin.ButtonNextLevel", "wait 0.2");
		// The next puzzle is a different level from the one just won.
		Assert.NotEqual (level, PlayerPrefs.GetInt ("levelSaveFreeStyle"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void LuckyCoinsAddThreeAmountsAfterAWin ()
	{
		using Game game = new Game ();
		// About four seconds after a win the lucky-coins panel opens, and the next-level button
		// stays hidden while it is open.
		game.Play ("Level").Solve ().Do ("wait 4");
		Assert.True (Game.Shows ("LuckyCoins"));
		Assert.False (MenuWin.menuWin.btnNextLevel.activeSelf);
		float coins = PlayerPrefs.GetFloat ("totalCoin");

		game.Do ("LuckyCoins.ButtonLucky", "wait 5");
		// The three amounts shown are added up; the game credits exactly their sum.
		int sum = new[] { "txtLucky1", "txtLucky2", "txtLucky3" }.Sum (name => int.Parse (Game.Text (name)));
		Assert.InRange (sum, 15, 60);
		// The text has two spaces before the number, as the game writes it.
		Assert.Equal ("Du erhältst  " + sum + " Coins", LuckyCoins.luckyCoins.txtTotal.text);
		Assert.Equal (coins + sum, PlayerPrefs.GetFloat ("totalCoin"));
		Assert.Equal ((coins + sum).ToString (), MenuPlay.menuPlay.txtTotalCoin.text);

		game.Do ("LuckyCoins.ButtonClose", "wait 0.6");
		Assert.False (Game.Shows ("LuckyCoins"));
		Assert.True (MenuWin.menuWin.btnNextLevel.activeSelf);
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void TheClueListShowsAndHides ()
	{
		using Game game = new Game ();
		game.Play ("Level").Do ("MenuQuestion.ButtonHide", "wait 0.2");
		Assert.False (Game.Shows ("MenuQuestions"));

		game.Do ("MenuPlay.ButtonQuestion", "wait 0.2");
		Assert.True (Game.Shows ("MenuQuestions"));
		// ScreenCurrent is 12 while the clue list is open and goes back to 2 for the play screen.
		Assert.Equal (12, PlayerPrefs.GetInt ("ScreenCurrent"));
		// There is one line per word once the trailing newline is trimmed.
		Assert.Equal (Crosswords.CrToShow.Count, MenuQuestion.menuQuestion.txtQuestionList.GetComponent<Text> ().text.TrimEnd ('\n').Split ('\n').Length);

		game.Do ("MenuQuestion.ButtonHide", "wait 0.2");
		Assert.False (Game.Shows ("MenuQuestions"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ScreenCurrent"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void TheSettingsMenuClosesContinuesAndGoesHome ()
	{
		using Game game = new Game ();
		game.Play ("Level").Do ("MenuPlay.ButtonMenu", "wait 0.2");
		Assert.True (Game.Shows ("MenuSettings"));
		// The settings menu sets ScreenCurrent to 3; in Level mode its New button is hidden.
		Assert.Equal (3, PlayerPrefs.GetInt ("ScreenCurrent"));
		Assert.False (MenuSetting.menuSetting.btnNew.activeSelf);
		Assert.True (MenuSetting.menuSetting.btnSave.activeSelf && MenuSetting.menuSetting.btnLoad.activeSelf && MenuSetting.menuSetting.btnHome.activeSelf);
		game.Do ("MenuSetting.ButtonClose", "wait 0.2");
		Assert.False (Game.Shows ("MenuSettings"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ScreenCurrent"));

		CrossedWord word = Crosswords.CrToShow [0];
		// Pressing New in Level mode closes the menu and keeps the typed Q.
		game.Select (word).Do ("TileController.processTile Q", "MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonNew", "wait 0.2");
		Assert.False (Game.Shows ("MenuSettings"));
		Assert.Equal ("Q", Letter (Game.Tiles (word) [0]));

		game.Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonHome", "wait 0.2");
		Assert.True (Game.Shows ("MenuModePlays"));
		Assert.False (Game.Shows ("MenuPlays"));
		// Going home clears the crossword and removes its tiles.
		Assert.Empty (Crosswords.CrToShow);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Tile"));
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void NewPutsThePromptOnTheClueLine ()
	{
		using Game game = new Game ();
		// In FreeStyle, New puts the prompt back on the clue line in place of the selected clue.
		game.Play ("FreeStyle").Select (Crosswords.CrToShow [0]);
		game.Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonNew", "wait 0.2");
		Assert.Equal ("Tippe auf ein Feld, um die Frage zu sehen", Crosswords.txtQuestion.text);
		Assert.Empty (game.Errors);
	}

	[Fact]
	public void TheMissionAlertShowsAfterTwoMinutesOfPlay ()
	{
		using Game game = new Game ();
		// A confirm that appears in the first seconds is answered No; about two minutes of play
		// then bring up the alert.
		game.Play ("Level").Do ("wait 5", "MenuShowConfirm.ButtonNo", "wait 116");
		Assert.Equal ("Heute warten noch Tagesrätsel auf dich!", LanguageController.languageController.txtAlertMissionHeader.text);
		Assert.True (Game.Shows ("ObjectMenuHeaderAlert"));
		// The alert hides again within 8.1 s.
		game.Do ("wait 8.1");
		Assert.False (Game.Shows ("ObjectMenuHeaderAlert"));

		// all daily puzzles done since the list was last read
		string list = Path.Combine (game.DataPath, "ListDailyMisson.xml");
		File.WriteAllText (list, File.ReadAllText (list).Replace ("\"download\"", "\"done\""));
		// The 120.5 s wait starts from a freshly opened level, which reads the edited list.
		game.Do ("MenuPlay.ButtonMenu", "wait 0.2", "MenuSetting.ButtonHome", "wait 0.2", "MenuModePlay.ButtonLevelMode", "wait 120.5");
		Assert.NotEqual ("Heute warten noch Tagesrätsel auf dich!", LanguageController.languageController.txtAlertMissionHeader.text);
		Assert.Empty (game.Errors);
	}
}
