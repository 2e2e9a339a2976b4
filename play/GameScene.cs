// The game's scene as Unity would load it: an object for each controller and each screen with its component,
// the prefabs, the inspector values and the resources; one generic pass fills every other reference.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in code and starts it. Load makes an object for each screen and each
/// controller, builds the prefabs, and sets the inspector values and the links the scripts expect
/// by name. FillReferences then gives each public reference still null a child object, a blank
/// sprite or an empty array. Scripts such as BuildDataForDeveloper use their fields in Awake, which
/// Engine.StartScene calls, so every assignment has to come before that call; RunFrame then runs
/// Start and the first Update.
/// </summary>
public static class GameScene
{
	// the screens that GameController shows and hides, each under its field's name, with its menu's component
	static readonly (string field, Type menu)[] screens = {
		("MenuHome", typeof (MenuHome)),
		("MenuModePlays", typeof (MenuModePlay)),
		("MenuPlays", typeof (MenuPlay)),
		("MenuQuestions", typeof (MenuQuestion)),
		("MenuWin", typeof (MenuWin)),
		("MenuSettings", typeof (MenuSetting)),
		("MenuStores", typeof (MenuStore)),
		("MenuEarnCoins", typeof (MenuEarnCoin)),
		("MenuLoadSave", typeof (MenuLoadGame)),
		("MenuShowAlert", typeof (MenuShowAlert)),
		("MenuShowConfirms", typeof (MenuShowConfirm)),
		("MenuLanguages", typeof (MenuLanguage)),
		("LuckyCoins", typeof (LuckyCoins)),
	};

	// LanguageController's texts sit under the screens that they label, as the ends of their names group them
	static readonly (string group, string screen)[] labels = {
		("_Home", "MenuHome"), ("_ModePlay", "MenuModePlays"), ("txtModeFreeStyle", "MenuModePlays"), ("txtModeLevel", "MenuModePlays"),
		("txtDailyPuzzle", "MenuModePlays"), ("_Play", "MenuPlays"), ("_Win", "MenuWin"), ("txtButtonShareFriends", "MenuWin"),
		("txtButtonLucky", "MenuWin"), ("_Setting", "MenuSettings"), ("_MenuSave", "MenuLoadSave"), ("_Store", "MenuStores"),
		("_EarnCoin", "MenuEarnCoins"), ("_Language", "MenuLanguages"), ("txtErrorAlert", "MenuShowAlert"),
	};

	/// <summary>
	/// Each type gets an object of its own, named after the type; made after the screens, these
	/// come after them in Awake order and in FindObjectOfType's creation-order search.
	/// </summary>
	static readonly Type[] controllers = {
		typeof (GameController), typeof (CrosswordsAlgorithm), typeof (TileController), typeof (LanguageController),
		typeof (SoundController), typeof (SpriteController), typeof (GameServices), typeof (Payment_Controller),
		typeof (TapjoyManager), typeof (PopUpController), typeof (RateAppController), typeof (MenuHeaderAlert),
		typeof (ChooseRandomLevel), typeof (BuildDataForDeveloper),
	};

	// builds the scene, starts it and runs its first frame
	public static void Load (string dataPath, bool offline, int seed)
	{
		// Destroys the objects of any earlier Load and resets coroutines, frame count, input and
		// quit state, so Load can be called again.
		Engine.NewScene ();
		Directory.CreateDirectory (dataPath);
		Application.persistentDataPath = dataPath;
		Application.version = "1.0";
		Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		// Seeds UnityEngine.Random, so the same --seed gives the same draws, such as
		// ChooseRandomLevel's pick.
		UnityEngine.Random.InitState (seed);

		Dictionary<string, GameObject> screenObjects = new Dictionary<string, GameObject> ();
		foreach ((string field, Type menu) in screens) {
			screenObjects [field] = new GameObject (field);
			screenObjects [field].AddComponent (menu);
		}
		GameObject playScreen = screenObjects ["MenuPlays"];
		// With the question screen under the play screen, hiding the play screen also makes it
		// inactive in the hierarchy, which stops its coroutines and its Update.
		screenObjects ["MenuQuestions"].transform.parent = playScreen.transform;
		screenObjects ["MenuQuestions"].AddComponent<DOTweenAnimation> ();
		GameObject wrapTile = Child (playScreen, "WrapTile");
		for (int i = 1; i <= 4; i++) {
			Control (screenObjects ["MenuStores"], "btnBuy" + i);
		}
		MenuHome menuHome = screenObjects ["MenuHome"].GetComponent<MenuHome> ();
		// The screen keeps the list object that ThemeList returns, not the dropdown component, in
		// its ComboBoxTheme field.
		menuHome.ComboBoxTheme = ThemeList<ComboBoxTheme> (menuHome.gameObject);
		MenuSetting menuSetting = screenObjects ["MenuSettings"].GetComponent<MenuSetting> ();
		menuSetting.ComboBoxTheme = ThemeList<ComboBoxThemeSetting> (menuSetting.gameObject);
		MenuLoadGame menuLoadGame = screenObjects ["MenuLoadSave"].GetComponent<MenuLoadGame> ();
		menuLoadGame.NoSavedGame = Control (menuLoadGame.gameObject, "NoSavedGame");
		menuLoadGame.txtNoSavedGame = Control (menuLoadGame.NoSavedGame, "txtNoSavedGame").GetComponent<Text> ();

		foreach (Type controller in controllers) {
			new GameObject (controller.Name).AddComponent (controller);
		}

		// Instantiate copies tags, so clones of these prefabs can be found with
		// FindGameObjectsWithTag, while the prefabs themselves, which MakeAsset takes out of the
		// scene, cannot.
		GameObject tile = new GameObject ("Tile") { tag = "Tile" };
		tile.AddComponent<Image> ();
		tile.AddComponent<Button> ();
		tile.AddComponent<TileClick> ();
		Child (tile, "Text").AddComponent<Text> ();
		GameObject numOrderLeft = new GameObject ("numOrderLeft") { tag = "NumberOrder" };
		GameObject numOrderRight = new GameObject ("numOrderRight") { tag = "NumberOrder" };
		GameObject itemDaily = new GameObject ("ItemDaily") { tag = "DailyItemInList" };
		itemDaily.AddComponent<Image> ();
		itemDaily.AddComponent<Button> ();
		itemDaily.AddComponent<ItemDailyPuzzle> ();
		GameObject itemSaveFile = new GameObject ("ItemFileSave") { tag = "FileItemInList" };
		itemSaveFile.AddComponent<ItemSaveFile> ();

		GameController gameController = UnityEngine.Object.FindObjectOfType<GameController> ();
		foreach ((string field, Type menu) in screens) {
			// Each name in screens must match a public field of GameController; otherwise GetField
			// returns null and SetValue throws, stopping Load.
			typeof (GameController).GetField (field).SetValue (gameController, screenObjects [field]);
		}
		// FillReferences only sets null fields of a few reference types, so these strings and
		// numbers stay as given here.
		gameController.androidAppUrl = "https://store.example/apps/crossword-de";
		gameController.androidAppUrlQuick = "https://store.example/apps/crossword-de?review";
		gameController.androidMoreAppUrl = "https://store.example/developer/crossword";
		gameController.androidAppEnglish = "https://store.example/apps/crossword-en";
		gameController.androidAppGerman = "https://store.example/apps/crossword-de";
		gameController.androidAppRussia = "https://store.example/apps/crossword-ru";
		gameController.androidAppNorway = "https://store.example/apps/crossword-no";
		gameController.androidAppSpainish = "https://store.example/apps/crossword-es";
		gameController.leaderBoardIDHighScore = "crossword_highscore";
		gameController.leaderBoardIDTopLevel = "crossword_toplevel";
		gameController.TapjoyPlacementName = "Offerwall";
		gameController.IAPBuy5000Coins = "coins_5000";
		gameController.IAPBuy1500Coins = "coins_1500";
		gameController.IAPBuy500Coins = "coins_500";
		gameController.IAPBuy100Coins = "coins_100";
		gameController.totalCoin = 100;
		gameController.scorePerTile = 10;
		gameController.totalLevel = 100;
		gameController.coinDailyCrossword = 50;
		gameController.coinWinReward = 50;
		gameController.coinPerHint = 20;
		gameController.coinShareReward = 100;
		gameController.coinRateReward = 200;
		gameController.coinHintAll = 150;
		gameController.typeAds = "AdMob";
		gameController.timeDelayAds = 2;

		LanguageController languageController = UnityEngine.Object.FindObjectOfType<LanguageController> ();
		CrosswordsAlgorithm crosswordsAlgorithm = UnityEngine.Object.FindObjectOfType<CrosswordsAlgorithm> ();
		// one clue line on the play screen: the clue, the prompt when a crossword starts, shown again after a win
		crosswordsAlgorithm.txtQuestion = Control (playScreen, "txtQuestion").GetComponent<Text> ();
		// Sharing this one Text before the label loop matters: txtQuestion_Play ends with _Play
		// and, left null, would get a second control under the play screen.
		languageController.txtQuestion_Play = crosswordsAlgorithm.txtQuestion;
		playScreen.GetComponent<MenuPlay> ().txtQuestion = crosswordsAlgorithm.txtQuestion.gameObject;
		// For each public Text field of LanguageController still null, the first labels entry
		// whose group ends the field's name picks the screen; e.g. a field ending in _Home becomes
		// the Text of a control named after it under MenuHome. A field matching no group stays
		// null until FillReferences puts it under LanguageController's own object.
		foreach (FieldInfo field in typeof (LanguageController).GetFields ().Where (f => f.FieldType == typeof (Text) && f.GetValue (languageController) == null)) {
			string screen = labels.Where (label => field.Name.EndsWith (label.group)).Select (label => label.screen).FirstOrDefault ();
			if (screen != null) {
				field.SetValue (languageController, Control (screenObjects [screen], field.Name).GetComponent<Text> ());
			}
		}
		// Reads the Text the loop made under MenuShowAlert, so this has to follow the loop.
		screenObjects ["MenuShowAlert"].GetComponent<MenuShowAlert> ().txtErrorAlert = languageController.txtErrorAlert;
		// an object shown and hidden as a whole holds what is inside it
		MenuHeaderAlert menuHeaderAlert = UnityEngine.Object.FindObjectOfType<MenuHeaderAlert> ();
		menuHeaderAlert.ObjectMenuHeaderAlert = Control (menuHeaderAlert.gameObject, "ObjectMenuHeaderAlert");
		languageController.txtAlertMissionHeader = Control (menuHeaderAlert.ObjectMenuHeaderAlert, "txtAlertMissionHeader").GetComponent<Text> ();
		PopUpController popUpController = UnityEngine.Object.FindObjectOfType<PopUpController> ();
		popUpController.PopUp_Full = Control (popUpController.gameObject, "PopUp_Full");
		popUpController.ImageContent_Full = Control (popUpController.PopUp_Full, "ImageContent_Full").GetComponent<Image> ();
		popUpController.URL = Path.Combine (AppContext.BaseDirectory, "promo", "promo.json");

		crosswordsAlgorithm.WrapTile = wrapTile;
		crosswordsAlgorithm.Tile = tile;
		crosswordsAlgorithm.numOrderLeft = numOrderLeft.AddComponent<Text> ();
		crosswordsAlgorithm.numOrderRight = numOrderRight.AddComponent<Text> ();
		crosswordsAlgorithm.sizeTile = 100;
		crosswordsAlgorithm.maxCountTile = 12;
		crosswordsAlgorithm.numberOfWord = 12;
		screenObjects ["MenuModePlays"].GetComponent<MenuModePlay> ().prefabItemDaily = itemDaily;
		screenObjects ["MenuLoadSave"].GetComponent<MenuLoadGame> ().prefabItemFileSave = itemSaveFile;
		languageController.languageXml = (TextAsset)Resources.Load ("strings");
		BuildDataForDeveloper buildData = UnityEngine.Object.FindObjectOfType<BuildDataForDeveloper> ();
		// BuildDataForDeveloper's Awake writes dataWords.text to persistentDataPath under
		// nameFileData, so both must be set before StartScene.
		buildData.dataWords = (TextAsset)Resources.Load ("words");
		buildData.nameFileData = "words.txt";

		// Iterates over a copy because FillReferences creates objects, which adds them to the
		// scene list; the new objects are not filled themselves. Prefabs are still in the scene
		// here, so their scripts get filled too.
		foreach (GameObject gameObject in new List<GameObject> (Engine.sceneObjects)) {
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour> ()) {
				FillReferences (behaviour);
			}
		}
		// Done after filling, so children that FillReferences hung under a prefab leave the scene
		// with it and become part of the asset.
		foreach (GameObject prefab in new[] { tile, numOrderLeft, numOrderRight, itemDaily, itemSaveFile }) {
			Engine.MakeAsset (prefab);
		}

		// Objects left inactive, such as the theme lists, get no Awake here; Engine.Awaken runs it
		// when SetActive(true) later activates them.
		Engine.StartScene ();
		Engine.RunFrame ();
	}

	static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	// a theme list, closed at launch; its component sits on the screen's theme button, its item texts inside the list
	static GameObject ThemeList<T> (GameObject screen) where T : ComboBoxTheme, new ()
	{
		GameObject list = Child (screen, "ComboBoxTheme");
		// The component goes on btnTheme, outside this inactive list, so it still gets Awake and
		// Start.
		list.SetActive (false);
		T comboBox = Control (screen, "btnTheme").AddComponent<T> ();
		comboBox.txtItemTheme1 = Control (list, "txtItemTheme1").GetComponent<Text> ();
		comboBox.txtItemTheme2 = Control (list, "txtItemTheme2").GetComponent<Text> ();
		comboBox.txtItemTheme3 = Control (list, "txtItemTheme3").GetComponent<Text> ();
		return list;
	}

	// an object with what the scripts ask of such an object
	static GameObject Control (GameObject parent, string name)
	{
		// Every control carries all six components, so a caller can chain GetComponent for Text,
		// Image, Button or ParticleSystem on it without getting null.
		GameObject control = Child (parent, name);
		control.AddComponent<Image> ();
		control.AddComponent<Button> ();
		control.AddComponent<DOTweenAnimation> ();
		control.AddComponent<AudioSource> ();
		control.AddComponent<Text> ();
		control.AddComponent<ParticleSystem> ();
		return control;
	}

	// each reference left empty becomes a child object named after its field; sprites are blank placeholders
	// named after theirs; public arrays of objects start empty, as Unity's serializer leaves them
	static void FillReferences (MonoBehaviour behaviour)
	{
		// Only public instance fields are seen, and a field already set, by Load or otherwise, is
		// skipped.
		foreach (FieldInfo field in behaviour.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType;
			if (field.GetValue (behaviour) != null) {
				continue;
			}
			if (type == typeof (Sprite)) {
				field.SetValue (behaviour, new Sprite { name = field.Name });
			} else if (type.IsArray && typeof (UnityEngine.Object).IsAssignableFrom (type.GetElementType ())) {
				field.SetValue (behaviour, Array.CreateInstance (type.GetElementType (), 0));
			} else if (type == typeof (GameObject)) {
				// A null GameObject field becomes a new control under the script's own object,
				// named after the field and carrying all of Control's components.
				field.SetValue (behaviour, Control (behaviour.gameObject, field.Name));
			} else if (type == typeof (Text) || type == typeof (Image) || type == typeof (Button) || type == typeof (ParticleSystem)) {
				field.SetValue (behaviour, Control (behaviour.gameObject, field.Name).GetComponent (type));
			}
		}
	}
}
