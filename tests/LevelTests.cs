/*
 * Checks crossword layout and level choice. Grid places each word's letters on a size-by-size
 * board and fails on any clash. AssertReadsAsOne then reads every row and column back and requires
 * that the runs found are exactly the words. The two tests apply this to generated and shipped
 * crosswords, and drive ChooseRandomLevel through the per-level won flags and its counter.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	// the letters as DrawGameTest lays them out; fails on two letters in one tile
	static Dictionary<(int, int), char> Grid (List<CrossedWord> words, int size)
	{
		Dictionary<(int, int), char> grid = new Dictionary<(int, int), char> ();
		foreach (CrossedWord word in words) {
			for (int i = 0; i < word.Size; i++) {
				bool horizontal = word.WordDirection == CrossedWord.Direction.Horizontal;
				(int, int) tile = horizontal ? (word.StartingPosition.X + i, size - 1 + word.StartingPosition.Y) : (word.StartingPosition.X, size - 1 + word.StartingPosition.Y - i);
				Assert.InRange (tile.Item1, 0, size - 1);
				Assert.InRange (tile.Item2, 0, size - 1);
				// Using the letter itself as the default lets an empty tile pass, while a tile
				// that is already filled must hold the same letter, as a crossing needs.
				Assert.Equal (grid.GetValueOrDefault (tile, char.ToUpper (word.Word [i])), char.ToUpper (word.Word [i]));
				grid [tile] = char.ToUpper (word.Word [i]);
			}
		}
		return grid;
	}

	// every run of two or more letters in a row (left to right) or a column (top down) is one of the words
	internal static void AssertReadsAsOne (List<CrossedWord> words, int size)
	{
		Dictionary<(int, int), char> grid = Grid (words, size);
		List<string> runs = new List<string> ();
		for (int line = 0; line < size; line++) {
			foreach (bool horizontal in new[] { true, false }) {
				// Rows are read left to right. Columns are read from row size-1 downward, the
				// direction vertical words are placed in. Empty tiles become spaces, so splitting
				// on spaces yields the runs.
				string letters = string.Concat (Enumerable.Range (0, size).Select (i => grid.GetValueOrDefault (horizontal ? (i, line) : (line, size - 1 - i), ' ')));
				// Single letters are dropped, because where a word crosses a line it leaves a
				// one-letter run there.
				runs.AddRange (letters.Split (' ').Where (run => run.Length > 1).Select (run => (horizontal ? "H " : "V ") + run));
			}
		}
		// The sorted lists must be equal, so an extra run, such as two parallel words touching
		// side by side, fails the check.
		Assert.Equal (words.Select (w => (w.WordDirection == CrossedWord.Direction.Horizontal ? "H " : "V ") + w.Word.ToUpper ()).OrderBy (r => r), runs.OrderBy (r => r));
	}

	[Fact]
	public void GeneratedAndShippedCrosswordsReadAsOne ()
	{
		using Game game = new Game ();
		CrosswordsAlgorithm crosswords = CrosswordsAlgorithm.crosswordsAlgorithm;
		for (int i = 0; i < 3; i++) {
			crosswords.NewGameDev ();
			Assert.True (crosswords.CrToShow.Count > 1);
			AssertReadsAsOne (crosswords.CrToShow, crosswords.maxCountTile);
		}
		for (int level = 1; level <= GameController.gamecontroller.totalLevel; level++) {
			AssertReadsAsOne (Game.Crossword (((TextAsset)Resources.Load ("level_" + level)).bytes), crosswords.maxCountTile);
		}
	}

	[Fact]
	public void ChooseRandomLevelSkipsWonLevelsAndStartsAgainOnceAllAreWon ()
	{
		using Game game = new Game ();
		int total = GameController.gamecontroller.totalLevel;
		for (int level = 1; level <= total; level++) {
			// Only levels that are multiples of 5 are left not won, so each of the 50 picks below
			// must be one of them.
			PlayerPrefs.SetInt ("level_" + level, level % 5 == 0 ? 0 : 1);
		}
		for (int i = 0; i < 50; i++) {
			Assert.Equal (0, ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel () % 5);
		}

		for (int level = 1; level <= total; level++) {
			PlayerPrefs.SetInt ("level_" + level, 1);
		}
		// With every level won, one call clears all the flags and sets countTotalLevelTrue to
		// total; the counter tracks levels not yet won.
		ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
		Assert.All (Enumerable.Range (1, total), level => Assert.Equal (0, PlayerPrefs.GetInt ("level_" + level)));
		Assert.Equal (total, PlayerPrefs.GetInt ("countTotalLevelTrue"));

		PlayerPrefs.SetInt ("level_3", 1);
		PlayerPrefs.SetInt ("countTotalLevelTrue", 0);
		// A counter of 0 makes the call reset again, even though only level_3 is marked won.
		ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
		Assert.Equal (0, PlayerPrefs.GetInt ("level_3"));
	}
}
