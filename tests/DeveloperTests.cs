/*
 * Runs the developer build tool with totalLevel lowered to 2 and checks that exactly level_1 and
 * level_2 are written to the data folder, each forming one consistent grid. It then restores
 * totalLevel and checks that NewGame draws a crossword other than shipped level 1, with a matching
 * tile count and clue list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeveloperTests
{
	[Fact]
	public void TheDevelopersToolWritesLevelsAndNewGameDrawsAFreshCrossword ()
	{
		using Game game = new Game ();
		int totalLevel = GameController.gamecontroller.totalLevel;
		// The lowered count bounds how many files the tool writes; 106 checks that no third file
		// appears.
		GameController.gamecontroller.totalLevel = 2;
		game.Do ("BuildDataForDeveloper.ButtonBuildData");
		foreach (string level in new[] { "level_1.bytes", "level_2.bytes" }) {
			LevelTests.AssertReadsAsOne (Game.Crossword (File.ReadAllBytes (Path.Combine (game.DataPath, level))), CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile);
		}
		Assert.False (File.Exists (Path.Combine (game.DataPath, "level_3.bytes")));

		GameController.gamecontroller.totalLevel = totalLevel;
		game.Play ("Level").Do ("CrosswordsAlgorithm.ClearDraw", "CrosswordsAlgorithm.NewGame");
		List<CrossedWord> drawn = CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow;
		Assert.NotEqual (Game.Level (1), drawn.Select (w => w.Word));
		// Distinct tiles are counted because crossing words share a tile.
		Assert.Equal (drawn.SelectMany (Game.Tiles).Distinct ().Count (), GameObject.FindGameObjectsWithTag ("Tile").Length);
		Assert.StartsWith ("1 - " + drawn [0].Clue, MenuQuestion.menuQuestion.txtQuestionList.GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Empty (game.Errors);
	}
}
