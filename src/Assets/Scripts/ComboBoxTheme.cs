/*
 * Toggles a theme list and applies a picked theme. ButtonItemTheme saves "Theme N" in PlayerPrefs,
 * lets GameController apply it, then calls AddItem. AddItem flips MenuHome's open flag through
 * showComboBoxTheme, which shows or hides the list and its transparent object together.
 */
using UnityEngine;
using UnityEngine.UI;

//The list of themes on the home screen
public class ComboBoxTheme : MonoBehaviour {

	public static ComboBoxTheme comboBoxTheme;

	public Text txtItemTheme1;
	public Text txtItemTheme2;
	public Text txtItemTheme3;

	void Awake() {
		comboBoxTheme = this;
	}

	void Start() {
		GameController.gamecontroller.changeTheme ();
	}

	//opens the list when it is closed, closes it when it is open
	public virtual void AddItem() {
		MenuHome.menuHome.flagComboBoxTheme = showComboBoxTheme (!MenuHome.menuHome.flagComboBoxTheme, MenuHome.menuHome.ComboBoxTheme, MenuHome.menuHome.ComboBoxTheme_Transparent);
		PlayerPrefs.SetInt ("ScreenCurrent", MenuHome.menuHome.flagComboBoxTheme ? 9 : 0);
	}

	protected bool showComboBoxTheme(bool flagComboBoxTheme, GameObject objComboBoxTheme, GameObject objComboBoxTheme_Transparent) {
		// The item labels are rebuilt from tempTheme on every toggle, so they follow the current
		// language when opening and when closing.
		txtItemTheme1.text = LanguageController.languageController.tempTheme + " 1";
		txtItemTheme2.text = LanguageController.languageController.tempTheme + " 2";
		txtItemTheme3.text = LanguageController.languageController.tempTheme + " 3";

		objComboBoxTheme.SetActive (flagComboBoxTheme);
		objComboBoxTheme_Transparent.SetActive (flagComboBoxTheme);

		return flagComboBoxTheme;
	}

	public void ButtonItemTheme(int numberTheme) {
		PlayerPrefs.SetString ("ItemSelectedTheme", "Theme " + numberTheme);
		GameController.gamecontroller.changeTheme ();
		AddItem ();
	}
}
