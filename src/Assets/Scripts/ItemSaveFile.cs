/*
 * One row of the save list. Loading copies the row's mode to PlayerPrefs, clears the board,
 * switches from the menus to the play screen and then opens the named save, so a failed open shows
 * its alert over the play screen. Deleting only stores the file name and a pending action, then
 * asks for confirmation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSaveFile : MonoBehaviour
{
	public static ItemSaveFile itemSaveFile;

	public Text txtFileName;
	public Text txtMode;

	void Awake()
	{
		itemSaveFile = this;
	}

	public void ButtonLoad()
	{
		PlayerPrefs.SetString ("ItemSelectedMode", txtMode.text);

		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw ();
		CrosswordsAlgorithm.crosswordsAlgorithm.setSettingForPlay (string.Empty);

		GameController.gamecontroller.MenuLoadSave_Hide ();
		GameController.gamecontroller.MenuHome_Hide ();
		GameController.gamecontroller.MenuSetting_Hide ();
		GameController.gamecontroller.MenuPlay_Show ();

		if (!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame (txtFileName.text))
		{
			GameController.gamecontroller.MenuShowAlert_Show ();
		}
	}

	public void ButtonDelete()
	{
		GameController.gamecontroller.fileNameDeleteTemp = txtFileName.text;
		GameController.gamecontroller.ActionCurrentTemp = "DeleteFileSave";

		GameController.gamecontroller.MenuShowConfirm_Show ();
		MenuShowConfirm.menuShowConfirm.startMenuShowConfirm (LanguageController.languageController.tempConfirmDelete);
	}
}
