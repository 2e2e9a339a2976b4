using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using LitJson;					//JSON library
using System.Xml;				//Simple XML api
using System.Xml.Serialization;	//Official .NET 

//Class handle process menu setting
public class MenuSetting : MonoBehaviour {
	/// <summary>
	/// Set in Awake; other scripts reach the settings menu through it.
	/// </summary>
	public static MenuSetting menuSetting; 					//Menu setting instance
	public bool flagComboBoxTheme;							//Flag process action on combobox theme
	
	public GameObject btnClose; 							//Button close
	public GameObject btnStore; 							//Button store
	public GameObject btnEarnCoin;							//Button earn coin
	public GameObject btnHighScore; 						//Button highscore
	public GameObject btnRateMe; 							//Button rate me
	public GameObject btnMore; 								//Button more
	public GameObject btnHome; 								//Button Home
	public GameObject btnNew; 								//Button new
	public GameObject btnSave; 								//Button save
	public GameObject btnMusic;								//Button Music
	public GameObject btnLanguage; 							//Button language
	public GameObject btnSound; 							//Button sound
	public GameObject btnLoad; 								//Button load
	public GameObject ComboBoxTheme; 						//Combobox Theme
	public GameObject wrapMenuSetting; 						//Wrap menu setting
	public GameObject ComboBoxTheme_Transparent;			//Transparent combobox theme

	void Awake(){
		//Menu setting
		menuSetting = this;
	}
	
	/// <summary>
	/// The theme combobox starts closed, with its transparent overlay hidden.
	/// </summary>
	void Start(){
		//Init value
		flagComboBoxTheme = false;
		ComboBoxTheme_Transparent.SetActive(false);
	}

	//=======================Method handle event===========================
	//Start menu setting
	public void startMenuSetting(){
		//Save screen current
		PlayerPrefs.SetInt("ScreenCurrent", 3);
		
		//Process item selected
		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle"){
			//Active button 'New'
			btnNew.SetActive(true);
			
			//Active button 'Home'
			btnHome.SetActive(true);
			
			//Active button 'Load'
			btnLoad.SetActive(true);

			//Active button 'Save'
			btnSave.SetActive(true);
			
			//Change parent of button 'Home'
			btnHome.transform.parent = wrapMenuSetting.transform;
			
			//Set position
			btnHome.transform.localPosition = new Vector3(107f, 213f);
			
			//Set position
			btnLoad.transform.localPosition = new Vector2(-107f, 213f);
		}

		//Process item selected
		if(PlayerPrefs.GetString("ItemSelectedMode") == "Level"){
			//Hide button 'New'
			btnNew.SetActive(false);
			
			//Active button 'Home'
			btnHome.SetActive(true);
			
			//Active button 'Load'
			btnLoad.SetActive(true);

			//Active button 'Save'
			btnSave.SetActive(true);
			
			//Change parent of button 'Home'
			btnHome.transform.parent = wrapMenuSetting.transform;
			
			//Set position
			btnHome.transform.localPosition = new Vector3(320f, 213f);
			
			//Set position
			btnLoad.transform.localPosition = new Vector2(0f, 213f);
		}
		
		//Process item selected
		if(PlayerPrefs.GetString("ItemSelectedMode") == "Daily"){
			//Hide button 'Load'
			btnLoad.SetActive(false);

			//Hide button 'Save'
			btnSave.SetActive(false);
			
			//Hide button 'New'
			btnNew.SetActive(false);
			
			//Active button 'Home'
			btnHome.SetActive(true);
			
			//Change parent of button 'Home'
			btnHome.transform.parent = wrapMenuSetting.transform;
			
			//Set position
			btnHome.transform.localPosition = new Vector3(0f, 213f);
		}
	}
	
	//Process button 'Close' click
	public void ButtonClose(){
		// Each button plays its effect immediately and runs its action after 0.1 s.
		StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
		
		StartCoroutine(DelayButtonClose());
	}
	
	//Coroutine process ButtonClose
	IEnumerator DelayButtonClose(){
		yield return new WaitForSeconds(0.1f);
		
		//Hide menu setting
		GameController.gamecontroller.MenuSetting_Hide();
	}
	
	//Process button 'Store' click
	public void ButtonStore(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnStore));
		
		//Coroutine process ButtonStore
		StartCoroutine(DelayButtonStore());
	}
	
	//Coroutine process ButtonStore
	IEnumerator DelayButtonStore(){
		yield return new WaitForSeconds(0.1f);
		
		//Hide Menu Setting
		GameController.gamecontroller.MenuSetting_Hide();
		
		//Show Store
		GameController.gamecontroller.MenuStore_Show();
		MenuStore.menuStore.startMenuStore();
	}
	
	//Process button 'HighScore' click
	public void ButtonHighScore(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHighScore));
		
		//Coroutine process ButtonHighScore
		StartCoroutine(DelayButtonHighScore());
	}
	
	//Coroutine process ButtonHighScore
	IEnumerator DelayButtonHighScore(){
		yield return new WaitForSeconds(0.1f);
		
		//Submit high score
		GameServices.gameservices.submitScoreLeaderBoard();
	}
	
	//Process button 'RateMe' click
	public void ButtonRateMe(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnRateMe));
		
		StartCoroutine(DelayButtonRateMe());
	}
	
	//Coroutine process ButtonRateMe
	IEnumerator DelayButtonRateMe(){
		yield return new WaitForSeconds(0.1f);
		
		//Process check platform
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl, GameController.gamecontroller.iOSAppUrl));
	}
	
	//Process button 'EarnCoin' click
	public void ButtonEarnCoin(){
		StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin));
		
		StartCoroutine(DelayButtonEarnCoin());
	}
	
	//Coroutine process ButtonEarnCoin
	IEnumerator DelayButtonEarnCoin(){
		yield return new WaitForSeconds(0.1f);
		
		//Hide menu setting
		GameController.gamecontroller.MenuSetting_Hide();
		
		//Show menu "ShowEarnCoin"
		GameController.gamecontroller.MenuEarnCoin_Show();
	}
	
	//Process button 'More' click
	public void ButtonMore(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnMore));
		
		StartCoroutine(DelayButtonMore());
	}
	
	//Coroutine process ButtonMore
	IEnumerator DelayButtonMore(){
		yield return new WaitForSeconds(0.1f);
		
		//Show more apps
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidMoreAppUrl, GameController.gamecontroller.iOSMoreAppUrl));
	}
	
	//Process button 'Language' click
	public void ButtonLanguage(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnLanguage));
		
		StartCoroutine(DelayButtonLanguage());
	}
	
	//Coroutine process ButtonLanguage
	IEnumerator DelayButtonLanguage(){
		yield return new WaitForSeconds(0.1f);
		
		//Process show menu language
		GameController.gamecontroller.MenuLanguage_Show();
	}
	
	//Process button 'Load' click
	public void ButtonLoad(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnLoad));
		
		StartCoroutine(DelayButtonLoad());
	}
	
	//Coroutine process ButtonLoad
	IEnumerator DelayButtonLoad(){
		yield return new WaitForSeconds(0.1f);
		
		//Show menu load save game
		GameController.gamecontroller.MenuLoadSave_Show();
		MenuLoadGame.menuLoadGame.startMenuLoadGame();
	}
	
	//Process button 'Home' click
	public void ButtonHome(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHome));
		
		StartCoroutine(DelayButtonHome());
	}
	
	//Coroutine process ButtonHome
	IEnumerator DelayButtonHome(){
		yield return new WaitForSeconds(0.1f);
		
		//Hide menu
		GameController.gamecontroller.MenuSetting_Hide();
		// Leaving for Home also hides the play, win and lucky-coins menus. The board is cleared
		// only after the mode menu is shown.
		GameController.gamecontroller.MenuPlay_Hide();
		GameController.gamecontroller.MenuWin_Hide();
		GameController.gamecontroller.LuckyCoins_Hide();
		
		//Show menu mode play
		GameController.gamecontroller.MenuModePlay_Show();
		
		//Clear data
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
	}
	
	//Process button 'New' click
	public void ButtonNew(){
		//Clear data
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnNew));
		
		StartCoroutine(DelayButtonNew());
	}
	
	//Coroutine process ButtonNew
	IEnumerator DelayButtonNew(){
		yield return new WaitForSeconds(0.1f);
	
		//Process item selected
		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle"){
			//New CrosswordsAlgorithm
			CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		}
		
		//Process item selected
		if(PlayerPrefs.GetString("ItemSelectedMode") == "Level"){
			// In Level mode a saved game is tried first, and a fresh puzzle opens when there is no
			// save flag or OpenSaveGame returns false. In Daily mode neither branch runs, and play
			// restarts on the data already loaded.
			if(PlayerPrefs.GetInt("IsSaveGame", 0) == 0){
				//New CrosswordsAlgorithm
				CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
			}else{
				if(!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame()){
					//New CrosswordsAlgorithm
					CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
				}
			}
		}
		
		//Hide MenuSetting
		GameController.gamecontroller.MenuSetting_Hide();
		GameController.gamecontroller.MenuWin_Hide();
		
		//Start menu play
		MenuPlay.menuPlay.startMenuPlay();
	}
	
	//Process button 'Save' click
	public void ButtonSave(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnSave));
		
		StartCoroutine(DelayButtonSave());
	}
	
	//Coroutine process ButtonSave
	IEnumerator DelayButtonSave(){
		yield return new WaitForSeconds(0.1f);
		
		//Show menu load save game
		GameController.gamecontroller.MenuLoadSave_Show();
		MenuLoadGame.menuLoadGame.startMenuSaveGame();
	}
}
