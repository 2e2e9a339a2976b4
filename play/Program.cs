// Starts the game: dotnet run --project play -- [--data DIR] [--offline] [--seed N], then one command a line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		string dataPath = Path.Combine (Environment.CurrentDirectory, "data");
		bool offline = false;
		int seed = Environment.TickCount;
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--data") {
				dataPath = Path.GetFullPath (args [++i]);
			} else if (args [i] == "--offline") {
				offline = true;
			} else if (args [i] == "--seed") {
				seed = int.Parse (args [++i]);
			}
		}
		GameScene.Load (dataPath, offline, seed);
		Host host = new Host ();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			host.Run (line);
		}
	}
}
