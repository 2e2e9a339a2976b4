using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//Class process menu show confirm
public class MenuShowConfirm : MonoBehaviour {
	/// <summary>
	/// Set in Awake; other scripts open the dialog through it.
	/// </summary>
	public static MenuShowConfirm menuShowConfirm;
	public GameObject btnYes;			//Button yes
	public GameObject btnNo;			//Button no
	public GameObject iconMenuConfirm;	//Icon menu confirm
	public Text txtConfirmAlert; 		//Text for alert
	public Sprite iconUpdate;			//Icon update
	public Sprite iconHint;				//Icon hint
	public Sprite iconTrash;			//Icon trash

	void Awake(){
		//Class instance
		menuShowConfirm = this;
	}
	
	//=======================Method handle event===========================
	//Start Menu Show Confirm
	public void startMenuShowConfirm(string txtComfirmIn){
		//Get text confirm
		txtConfirmAlert.text = txtComfirmIn;
		
		// The icon follows ActionCurrentTemp. Any other value leaves the icon exactly as the
		// previous dialog set it.
		if(GameController.gamecontroller.ActionCurrentTemp == "HintAll"){
			//Show icon hint
			iconMenuConfirm.SetActive(true);
			iconMenuConfirm.GetComponent<Image>().sprite = iconHint;
		}
		
		if(GameController.gamecontroller.ActionCurrentTemp == "DeleteFileSave"){
			//Show icon trash
			iconMenuConfirm.SetActive(true);
			iconMenuConfirm.GetComponent<Image>().sprite = iconTrash;
		}
		
		//Show icon update
		if(GameController.gamecontroller.ActionCurrentTemp == "UpdateApp"){
			//Show icon update
			iconMenuConfirm.SetActive(true);
			iconMenuConfirm.GetComponent<Image>().sprite = iconUpdate;
		}
	}
	
	//Process button 'Yes'
	public void ButtonYes(){
		StartCoroutine(GameController.gamecontroller.DelayButton(btnYes));
		
		StartCoroutine(DelayButtonYes());
	}
	
	//Coroutine process ButtonYes
	IEnumerator DelayButtonYes(){
		yield return new WaitForSeconds(0.1f);
		
		//Hide Menu Confirm
		GameController.gamecontroller.MenuShowConfirm_Hide();
		
		//Check action
		if(GameController.gamecontroller.ActionCurrentTemp == "HintAll"){
			//Process hint all
			MenuPlay.menuPlay.processHintAll();

			//Clear
			GameController.gamecontroller.ActionCurrentTemp = string.Empty;
		}
		
		// Each handled action clears ActionCurrentTemp, so only one branch runs per Yes press.
		if(GameController.gamecontroller.ActionCurrentTemp == "DeleteFileSave"){
			//Process delete file
			MenuLoadGame.menuLoadGame.DeleteFile(GameController.gamecontroller.fileNameDeleteTemp);
			
			//Clear
			GameController.gamecontroller.ActionCurrentTemp = string.Empty;
		}
		
		if(GameController.gamecontroller.ActionCurrentTemp == "UpdateApp"){
			//Process update app
			Application.OpenURL(GameController.gamecontroller.androidAppUrlQuick);
			
			//Clear
			GameController.gamecontroller.ActionCurrentTemp = string.Empty;
		}
	}
	
	//Process button 'No'
	public void ButtonNo(){
		StartCoroutine(GameController.gamecontroller.DelayButton(btnNo));
		
		StartCoroutine(DelayButtonNo());
	}
	
	//Coroutine process ButtonNo
	IEnumerator DelayButtonNo(){
		// No only closes the dialog and leaves ActionCurrentTemp set until the next action
		// overwrites it.
		yield return new WaitForSeconds(0.1f);
		
		//Hide Menu Confirm
		GameController.gamecontroller.MenuShowConfirm_Hide();
	}
}
