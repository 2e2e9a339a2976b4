using UnityEngine;

//Class handle the list of themes in the menu setting
public class ComboBoxThemeSetting : ComboBoxTheme {
	public static ComboBoxThemeSetting comboBoxThemeSetting;

	void Awake(){
		//Combobox theme setting
		comboBoxThemeSetting = this;
	}

	//Open the list when it is closed, close it when it is open
	public override void AddItem(){
		MenuSetting.menuSetting.flagComboBoxTheme = showComboBoxTheme(!MenuSetting.menuSetting.flagComboBoxTheme, MenuSetting.menuSetting.ComboBoxTheme, MenuSetting.menuSetting.ComboBoxTheme_Transparent);
		// ScreenCurrent is 10 while the theme list is open and 3 once it is closed.
		PlayerPrefs.SetInt("ScreenCurrent", MenuSetting.menuSetting.flagComboBoxTheme ? 10 : 3);
	}
}
