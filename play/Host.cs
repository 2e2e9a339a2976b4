// The player's commands, one a line: what a button, a tap, the keyboard, the back key or the rate dialog
// would do, waiting game time, and `show` to print the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// One command per line. Blank lines and lines starting with # do nothing, and any failure
	/// prints "cannot do" so the following lines still run.
	/// </summary>
	public void Run (string line)
	{
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#")) {
			return;
		}
		try {
			switch (words [0]) {
			case "tap":
				Tap (int.Parse (words [1]), int.Parse (words [2]));
				break;
			case "input":
				// Split into at most three parts so the typed text keeps its spaces. With no text
				// after the name, the field is emptied.
				string[] input = line.Trim ().Split (' ', 3);
				Find (input [1], true).GetComponent<Text> ().text = input.Length > 2 ? input [2] : string.Empty;
				break;
			case "key":
				UnityEngine.Input.Press (Enum.Parse<KeyCode> (words [1]));
				break;
			case "answer":
				MNDialogResult result = Enum.Parse<MNDialogResult> (words [1]);
				Handler (() => {
					if (!MobileNativeRateUs.Answer (result)) {
						Console.WriteLine ("no rate dialog is open");
					}
				});
				break;
			case "wait":
				// Invariant culture so "0.5" reads the same whatever the machine's locale.
				Engine.Wait (double.Parse (words [1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show ();
				break;
			default:
				Call (words);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("cannot do '" + line.Trim () + "': " + e.Message);
		}
	}

	// runs the game's own code as Unity runs a button's handler: an exception is logged and the game goes on
	static void Handler (Action action)
	{
		try {
			action ();
		} catch (TargetInvocationException e) {
			Engine.LogException (e.InnerException);
		} catch (Exception e) {
			Engine.LogException (e);
		}
	}

	// a button wired to Type.method, or to Type[n].method for the n-th of several as `show` numbers them
	void Call (string[] words)
	{
		int dot = words [0].LastIndexOf ('.');
		string typeName = words [0].Substring (0, dot);
		// Zero means no index was given.
		int number = 0;
		if (typeName.EndsWith ("]")) {
			number = int.Parse (typeName.Substring (typeName.IndexOf ('[') + 1).TrimEnd (']'));
			typeName = typeName.Substring (0, typeName.IndexOf ('['));
		}
		Type type = typeof (GameController).Assembly.GetType (typeName, true);
		List<Component> instances = Components ().Where (c => c.GetType () == type).ToList ();
		// Without an index an active instance is preferred, but an inactive one is still taken so
		// the message below can name its hidden screen. With an index only active instances count,
		// as `show` numbers them: Foo[2] is the second active Foo in tree order.
		Component target = number == 0 ? instances.OrderBy (c => !c.gameObject.activeInHierarchy).First () : instances.Where (c => c.gameObject.activeInHierarchy).ElementAt (number - 1);
		if (!target.gameObject.activeInHierarchy) {
			Console.WriteLine (Hidden (target.gameObject).name + " is not on screen");
			return;
		}
		string[] arguments = words.Skip (1).ToArray ();
		// Overloads are told apart by argument count only, and the first match wins.
		MethodInfo method = type.GetMethods ().First (m => m.Name == words [0].Substring (dot + 1) && m.GetParameters ().Length == arguments.Length);
		object[] values = method.GetParameters ().Select ((p, i) => Argument (p.ParameterType, arguments [i])).ToArray ();
		Handler (() => {
			object result = method.Invoke (target, values);
			// Invoking an iterator method only builds the iterator, so it is started as a
			// coroutine on the target to run.
			if (result is IEnumerator) {
				((MonoBehaviour)target).StartCoroutine ((IEnumerator)result);
			}
		});
	}

	// the outermost hidden object that holds this one: the screen that isn't showing
	static GameObject Hidden (GameObject gameObject)
	{
		// The parent is resolved first so the outermost inactive ancestor wins over nearer ones.
		GameObject outer = gameObject.transform.parent == null ? null : Hidden (gameObject.transform.parent.gameObject);
		return outer ?? (gameObject.activeSelf ? null : gameObject);
	}

	object Argument (Type type, string word)
	{
		if (type == typeof (GameObject)) {
			return Find (word, false);
		}
		if (type.IsEnum) {
			return Enum.Parse (type, word);
		}
		return Convert.ChangeType (word, type, CultureInfo.InvariantCulture);
	}

	// the object of that name, an active one first
	GameObject Find (string name, bool activeOnly)
	{
		// With activeOnly false an inactive object still qualifies but comes after active ones.
		// This throws when nothing has the name.
		return Engine.sceneObjects.Where (o => o.name == name && (o.activeInHierarchy || !activeOnly)).OrderBy (o => !o.activeInHierarchy).First ();
	}

	void Tap (int x, int y)
	{
		float size = CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile;
		// Grid coordinates are the local position over the tile size, compared exactly. A tile at
		// (240, 120) with size 60 answers `tap 4 2`.
		GameObject tile = GameObject.FindGameObjectsWithTag ("Tile").First (t => t.transform.localPosition.x / size == x && t.transform.localPosition.y / size == y);
		Handler (tile.GetComponent<TileClick> ().clickTile);
	}

	// the scene's objects in the order of their tree, roots in creation order
	static IEnumerable<GameObject> Tree (GameObject gameObject)
	{
		yield return gameObject;
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			foreach (GameObject inner in Tree (gameObject.transform.GetChild (i).gameObject)) {
				yield return inner;
			}
		}
	}

	static IEnumerable<GameObject> Objects ()
	{
		return Engine.sceneObjects.Where (o => o.transform.parent == null).ToList ().SelectMany (Tree);
	}

	static IEnumerable<Component> Components ()
	{
		return Objects ().SelectMany (o => o.GetComponents<Component> ());
	}

	// the active objects as a tree with their texts and sprites, then the crossword grid
	void Show ()
	{
		Dictionary<Component, int> numbers = new Dictionary<Component, int> ();
		// Only game types with more than one active instance get numbers, counted in tree order,
		// so they match the index Call counts.
		foreach (IGrouping<Type, Component> instances in Components ().Where (c => c.gameObject.activeInHierarchy && c.GetType ().Assembly == typeof (GameController).Assembly).GroupBy (c => c.GetType ())) {
			if (instances.Count () > 1) {
				int number = 1;
				foreach (Component instance in instances) {
					numbers [instance] = number++;
				}
			}
		}
		foreach (GameObject gameObject in Objects ().Where (o => o.activeInHierarchy)) {
			// Two spaces per level of depth.
			StringBuilder line = new StringBuilder (new string (' ', 2 * Depth (gameObject)) + gameObject.name);
			foreach (Component component in gameObject.GetComponents<Component> ()) {
				if (numbers.ContainsKey (component)) {
					line.Append (" " + component.GetType ().Name + "[" + numbers [component] + "]");
				}
			}
			Text text = gameObject.GetComponent<Text> ();
			if (text != null && text.text != string.Empty) {
				// Inner line breaks become " / " so each object stays on one output line.
				line.Append (" \"" + text.text.TrimEnd ('\n').Replace ("\n", " / ") + "\"");
			}
			Image image = gameObject.GetComponent<Image> ();
			if (image != null && image.sprite != null) {
				line.Append (" <" + (image.sprite.name ?? "picture") + ">");
			}
			Button button = gameObject.GetComponent<Button> ();
			if (button != null && !button.interactable) {
				line.Append (" (disabled)");
			}
			Console.WriteLine (line);
		}
		ShowGrid ();
	}

	static int Depth (GameObject gameObject)
	{
		return gameObject.transform.parent == null ? 0 : 1 + Depth (gameObject.transform.parent.gameObject);
	}

	// rows from the top; [A] the active tile, (A) the chosen word, {A} a solved word, _ an empty tile
	static void ShowGrid ()
	{
		CrosswordsAlgorithm crosswords = CrosswordsAlgorithm.crosswordsAlgorithm;
		Dictionary<(int, int), GameObject> tiles = new Dictionary<(int, int), GameObject> ();
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag ("Tile")) {
			// The cast truncates to a cell, and a later tile on the same cell replaces the earlier
			// one.
			tiles [((int)(tile.transform.localPosition.x / crosswords.sizeTile), (int)(tile.transform.localPosition.y / crosswords.sizeTile))] = tile;
		}
		if (tiles.Count == 0) {
			return;
		}
		Console.WriteLine ("grid: [A] active, (A) chosen word, {A} solved");
		// Each header is three characters wide to line up with the three-character cells below.
		Console.WriteLine ("    " + string.Concat (Enumerable.Range (0, crosswords.maxCountTile).Select (x => x.ToString ().PadLeft (2).PadRight (3))));
		// Counting y down prints the top row first. Rows without any tile are skipped, and gaps
		// inside a row print ".".
		for (int y = crosswords.maxCountTile - 1; y >= 0; y--) {
			if (!tiles.Keys.Any (position => position.Item2 == y)) {
				continue;
			}
			StringBuilder row = new StringBuilder (y.ToString ().PadLeft (3) + " ");
			for (int x = 0; x < crosswords.maxCountTile; x++) {
				GameObject tile;
				if (!tiles.TryGetValue ((x, y), out tile)) {
					row.Append (" . ");
					continue;
				}
				string letter = tile.transform.GetChild (0).GetComponent<Text> ().text;
				Sprite image = tile.GetComponent<Button> ().image.sprite;
				string sprite = image == null ? string.Empty : image.name;
				// Any sprite other than these three gets blank marks.
				string marks = sprite == "TileActive" ? "[]" : sprite == "TileChoose" ? "()" : sprite == "TileDone" ? "{}" : "  ";
				row.Append (marks [0] + (letter == string.Empty ? "_" : letter) + marks [1]);
			}
			Console.WriteLine (row.ToString ().TrimEnd ());
		}
	}
}
