using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

// The game as a player runs it: the scene the host builds, driven by the host's commands, with what the
// game prints (and the errors it logs) kept for the test to read.
public sealed class Game : IDisposable
{
	public readonly string DataPath;
	readonly Host host = new Host ();
	readonly StringWriter output = new StringWriter ();
	readonly StringWriter errors = new StringWriter ();
	readonly TextWriter consoleOut = Console.Out;
	readonly TextWriter consoleError = Console.Error;

	public Game (bool offline = false, string dataPath = null, int seed = 1)
	{
		DataPath = dataPath ?? Directory.CreateTempSubdirectory ("crossword").FullName;
		// Output is caught before the scene loads, so what launch prints is kept.
		Console.SetOut (output);
		Console.SetError (errors);
		// The seed is 1 unless given, so every run draws the same crosswords.
		GameScene.Load (DataPath, offline, seed);
	}

	// the same data on the next launch
	public Game Relaunch (bool offline = false)
	{
		// The new Game saves Console.Out as its own; restoring first makes it save the real
		// console, not this game's writer.
		RestoreConsole ();
		return new Game (offline, DataPath);
	}

	public string Output {
		get { return output.ToString (); }
	}

	public string Errors {
		get { return errors.ToString (); }
	}

	public Game Do (params string[] commands)
	{
		foreach (string command in commands) {
			host.Run (command);
		}
		return this;
	}

	// from the home screen into a crossword of that mode: Level or FreeStyle
	public Game Play (string mode)
	{
		return Do ("MenuHome.ButtonPlayGame", "wait 0.2", "MenuModePlay.Button" + mode + "Mode", "wait 0.2");
	}

	// the tiles of a word of the crossword on show, as `tap` numbers them
	public static (int x, int y)[] Tiles (CrossedWord word)
	{
		// With maxCountTile 12, a word starting at (2,-3) has its first tile at (2,8).
		int top = CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile - 1 + word.StartingPosition.Y;
		return Enumerable.Range (0, word.Size).Select (i => word.WordDirection == CrossedWord.Direction.Horizontal ? (word.StartingPosition.X + i, top) : (word.StartingPosition.X, top - i)).ToArray ();
	}

	// taps the word's first tile (twice when the first tap takes the other direction)
	public Game Select (CrossedWord word)
	{
		(int x, int y) first = Tiles (word) [0];
		Do ("tap " + first.x + " " + first.y);
		// The first tap may choose the crossing direction; a second tap on the same tile turns to
		// this word, known by its clue and size in the question.
		if (CrosswordsAlgorithm.crosswordsAlgorithm.txtQuestion.text != word.Clue + " (" + word.Size + ")") {
			Do ("tap " + first.x + " " + first.y);
		}
		return this;
	}

	// types the letters of the word's tiles that are not solved yet
	public Game Type (CrossedWord word)
	{
		(int x, int y)[] tiles = Tiles (word);
		for (int i = 0; i < word.Size; i++) {
			// A tile that is already filled, as from a crossing word solved earlier, is skipped.
			if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterHint [tiles [i].x, tiles [i].y] == ' ') {
				Do ("TileController.processTile " + char.ToUpper (word.Word [i]));
			}
		}
		return this;
	}

	// solves the crossword on show word by word, as a player who knows the answers
	public Game Solve ()
	{
		foreach (CrossedWord word in CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow.ToArray ()) {
			// The 0.4 s wait lets the solved word finish before the next is picked.
			Select (word).Type (word).Do ("wait 0.4");
		}
		return this;
	}

	// what the player sees from now on
	public string Next (params string[] commands)
	{
		int seen = Output.Length;
		Do (commands);
		// Only what these commands print, from where the output stood before them.
		return Output.Substring (seen);
	}

	// a crossword as OpenData reads it from a level file
	public static List<CrossedWord> Crossword (byte[] data)
	{
		return (List<CrossedWord>)new BinaryFormatter ().Deserialize (new MemoryStream (data));
	}

	public static IEnumerable<string> Level (int level)
	{
		return Crossword (((TextAsset)Resources.Load ("level_" + level)).bytes).Select (w => w.Word);
	}

	public static GameObject Object (string name)
	{
		// Throws when no object has that name.
		return Engine.sceneObjects.First (o => o.name == name);
	}

	public static string Text (string name)
	{
		return Object (name).GetComponent<Text> ().text;
	}

	public static bool Shows (string name)
	{
		// A hidden parent makes its children count as not shown.
		return Engine.sceneObjects.Any (o => o.name == name && o.activeInHierarchy);
	}

	void RestoreConsole ()
	{
		Console.SetOut (consoleOut);
		Console.SetError (consoleError);
	}

	public void Dispose ()
	{
		RestoreConsole ();
		// Removes the whole data folder, which a relaunched game shares, so only one of the two is
		// disposed.
		Directory.Delete (DataPath, true);
	}
}
