// Stand-in for what Unity asks of the device: Application, Screen, Input, PlayerPrefs (kept in a file in
// persistentDataPath) and Resources (the files under Resources/ beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; set; }

		public static string version { get; set; }

		public static NetworkReachability internetReachability { get; set; }

		public static bool hasQuit { get; internal set; }

		public static void OpenURL (string url)
		{
			// Only prints the link, where Unity opens it in the device's browser or handler.
			Console.WriteLine ("open URL: " + url);
		}

		public static void Quit ()
		{
			// Only prints and sets hasQuit, while Unity's Application.Quit ends the running
			// player.
			Console.WriteLine ("the game quits");
			hasQuit = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed portrait size in this stub, unlike Unity, where these give the real screen or
		/// window size.
		/// </summary>
		public static int width {
			get { return 1080; }
		}

		public static int height {
			get { return 1920; }
		}
	}

	// a key pressed by the host is down during the next frame
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		internal static void BeginFrame ()
		{
			down.UnionWith (pressed);
			pressed.Clear ();
		}

		internal static void EndFrame ()
		{
			down.Clear ();
		}

		internal static void Clear ()
		{
			pressed.Clear ();
			down.Clear ();
		}
	}

	public static class PlayerPrefs
	{
		class Prefs
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float> ();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string> ();
		}

		static Prefs prefs;
		static string loadedFrom;

		static string FilePath {
			get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Prefs Data {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					prefs = File.Exists (FilePath) ? JsonSerializer.Deserialize<Prefs> (File.ReadAllText (FilePath)) : new Prefs ();
				}
				return prefs;
			}
		}

		static void Save ()
		{
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Data));
		}

		static T Get<T> (Dictionary<string, T> values, string key, T defaultValue)
		{
			T value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		static void Set<T> (Dictionary<string, T> values, string key, T value)
		{
			Data.ints.Remove (key);
			Data.floats.Remove (key);
			Data.strings.Remove (key);
			values [key] = value;
			// Each set writes the file at once, whereas Unity keeps changes in memory until
			// PlayerPrefs.Save or a normal quit.
			Save ();
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Get (Data.ints, key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			Set (Data.ints, key, value);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return Get (Data.floats, key, defaultValue);
		}

		public static void SetFloat (string key, float value)
		{
			Set (Data.floats, key, value);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get (Data.strings, key, defaultValue);
		}

		public static void SetString (string key, string value)
		{
			Set (Data.strings, key, value);
		}
	}

	public static class Resources
	{
		// the TextAsset of the resource file of that name, whatever its extension; null when there is none
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			string[] files = Directory.Exists (folder) ? Directory.GetFiles (folder, path + ".*") : new string[0];
			if (files.Length == 0) {
				return null;
			}
			return new TextAsset (File.ReadAllBytes (files [0])) { name = path };
		}
	}

	public class TextAsset : Object
	{
		public readonly byte[] bytes;

		public TextAsset (byte[] bytes)
		{
			this.bytes = bytes;
		}

		public string text {
			get { return new StreamReader (new MemoryStream (bytes)).ReadToEnd (); }
		}
	}
}
