using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//Class process menu show alert
public class MenuShowAlert : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so other scripts can reach this menu only after it has awoken.
	/// </summary>
	public static MenuShowAlert menuShowAlert;
	public GameObject btnOK;			//Button ok
	public Text txtErrorAlert; 			//Text for alert

	void Awake(){
		//Class instance
		menuShowAlert = this;
	}
	
	//=======================Method handle event===========================
	//Start Menu Show Alert
	public void startMenuShowAlert(string txtAlertIn){
		//Get text menu mode play
		txtErrorAlert.text = txtAlertIn;
	}
	
	//Process button 'ok'
	public void ButtonOK(){
		StartCoroutine(GameController.gamecontroller.DelayButton(btnOK));
		
		StartCoroutine(DelayButtonOK());
	}
	
	//Coroutine process ButtonOK
	IEnumerator DelayButtonOK(){
		yield return new WaitForSeconds(0.1f);
		
		// Only the "WinAllLevel" action resets progress to level 1 and reloads. The action is then
		// cleared, so a later OK only hides the menu.
		if(GameController.gamecontroller.ActionCurrentTemp == "WinAllLevel"){
			//Start level 1
			PlayerPrefs.SetInt("levelSave", 1);
			
			//Start load
			GameController.gamecontroller.startGameController();
			
			//Clear data
			GameController.gamecontroller.ActionCurrentTemp = string.Empty;
		}
				
		//Hide menu
		GameController.gamecontroller.MenuShowAlert_Hide();
	}
}
