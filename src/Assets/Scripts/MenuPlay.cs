using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//Class handle process Play

public class MenuPlay : MonoBehaviour {
	/// <summary>
	/// Set in Awake and used by other scripts to reach this menu, so only one MenuPlay should be
	/// awake at a time. If there are several, the last one to wake wins.
	/// </summary>
	public static MenuPlay menuPlay; 						//Menu play instance
	public GameObject btnCoinStore; 						//Button coin store
	public GameObject btnEarnCoin; 							//Button earn coin
	public GameObject btnShare; 							//Button facebook
	public GameObject btnMenu; 								//Button menu
	public GameObject btnQuestion; 							//Button question
	public GameObject btnHint; 								//Button Hint
	public GameObject btnHintAll; 							//Button Hint for all tile
	public GameObject btnDelete; 							//Button Delete
	public GameObject coinIcon; 							//Icon coint
	public GameObject totalCoin; 							//Total coin
	public GameObject scoreObject; 							//Score object
	public GameObject levelObject; 							//Level object
	public GameObject keyboardWrap; 						//Keyboard wrap
	public GameObject txtQuestion; 							//Text question
	public Text txtTotalCoin; 								//Text total coin
	public Text txtScore; 									//Text score
	public Text txtLevel; 									//Text level
	public ParticleSystem coinRewardAnimation; 				//Script effect particle
	
	/// <summary>
	/// Seeds the coin balance on first run only. With no key it stores 100, and an existing balance
	/// such as 250 is written back unchanged.
	/// </summary>
	void Awake(){
		//Menu play
		menuPlay = this;
		
		//Init value
		PlayerPrefs.SetFloat("totalCoin", PlayerPrefs.GetFloat("totalCoin", 100f));
	}
	//=======================Method handle event===========================
	//Start menu play
	public void startMenuPlay(){
		//Save screen current
		PlayerPrefs.SetInt("ScreenCurrent", 2);
		
		//Start tile controller
		TileController.tileController.startTileController();
	
		//Hint Wiggle
		StartCoroutine(GameController.gamecontroller.RestartButtonID(this.btnEarnCoin, "RotateBtnEarnCoin", 3f, 10f));
		
		//Share Wiggle
		StartCoroutine(GameController.gamecontroller.RestartButton(btnShare, UnityEngine.Random.Range(4, 10), UnityEngine.Random.Range(5, 20)));
	
		//Get and display total coin
		txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0).ToString("#,0;(#,0)");
			
		//Process item selected
		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle"){
			//Process free style
			//Hide score object
			scoreObject.SetActive(false); 
			//Hide level object
			levelObject.SetActive(false);
			//Show button 'hint all'
			btnHintAll.SetActive(true);
			
			//Check banner is enable or not
			GameController.gamecontroller.processDisplayTypeAds();
			
			//Run spinup alert
			MenuHeaderAlert.menuHeaderAlert.startMenuHeaderAlert();
		}else if(PlayerPrefs.GetString ("ItemSelectedMode") == "Level"){
			//Process choose 'Level'
			//Show score object
			scoreObject.SetActive(true); 
			//Show name of level object
			levelObject.SetActive(true);
			//Show button 'hint all'
			btnHintAll.SetActive(true);
			
			//Get and show name of level
			txtLevel.text = PlayerPrefs.GetInt("levelSaveLevel" , 1).ToString();
			
			//Display total score
			txtScore.text = PlayerPrefs.GetFloat("totalScore", 0).ToString("#,0;(#,0)");
			
			//Check banner and interstitial is enable or not
			GameController.gamecontroller.processDisplayTypeAds();
			
			//Run spinup alert
			MenuHeaderAlert.menuHeaderAlert.startMenuHeaderAlert();
		}else if(PlayerPrefs.GetString("ItemSelectedMode") == "Daily"){
			//Hide score object
			scoreObject.SetActive(false); 
			//Hide level object
			levelObject.SetActive(false); 
			//Hide button 'hint all'
			btnHintAll.SetActive(false);

			//Play
			GameController.gamecontroller.chooseTypeAds();
		}

		//Save data
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
		
		//Set flag you're currently in game
		PlayerPrefs.SetInt("IsSaveGame", 1);
		
		//Enable button hint
		btnHint.GetComponent<Button>().interactable = true;
		
		//Lenguage
		LanguageController.languageController.resetQuestion_Play();
		
		//Update size list question
		MenuQuestion.menuQuestion.ResizeListQuestion();
		
		//Show keyboard
		keyboardWrap.SetActive(true);
		
		//Check win
		StartCoroutine(TileController.tileController.checkWin());
	}
	
	//Process button 'CoinStore' click
	public void ButtonCoinStore(){
		//Hide question menu
		GameController.gamecontroller.MenuQuestion_Hide();
		
		//Active Particle effect
		StartCoroutine(GameController.gamecontroller.DelayButton(btnCoinStore));
		
		// The effect starts at once and the store opens 0.1 s later. Every button handler below
		// follows this pattern.
		StartCoroutine(DelayButtonCoinStore());
	}
	
	//Coroutine process ButtonCoinStore
	IEnumerator DelayButtonCoinStore(){
		yield return new WaitForSeconds(0.1f);
		
		//Show store
		GameController.gamecontroller.MenuStore_Show();
		MenuStore.menuStore.startMenuStore();
	}
	
	//Process button 'EarnCoin' click
	public void ButtonEarnCoin(){
		//Hide question menu
		GameController.gamecontroller.MenuQuestion_Hide();
		
		//Active Particle effect
		StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin));
		
		StartCoroutine(DelayButtonEarnCoin());
	}
	
	//Coroutine process ButtonEarnCoin
	IEnumerator DelayButtonEarnCoin(){
		yield return new WaitForSeconds(0.1f);
		
		//Show menu "ShowEarnCoin"
		GameController.gamecontroller.MenuEarnCoin_Show();
	}

	//Process button 'Facebook' click
	public void ButtonFacebook(){
		//Active Particle effect
		StartCoroutine(GameController.gamecontroller.DelayButton(btnShare));
		
		StartCoroutine(DelayButtonFacebook());
	}
	
	//Coroutine process ButtonFacebook
	IEnumerator DelayButtonFacebook(){
		yield return new WaitForSeconds(0.1f);
	
		//Process screen shoot
		StartCoroutine(GameServices.gameservices.shareFBScreenShoot());
	}

	//Process button 'Menu' click
	public void ButtonMenu(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnMenu));
		
		//Hide question menu
		GameController.gamecontroller.MenuQuestion_Hide();
		
		//Coroutine process ButtonMenu
		StartCoroutine(DelayButtonMenu());
		
		//Save save current
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
	}
	
	//Coroutine process ButtonMenu
	IEnumerator DelayButtonMenu(){
		yield return new WaitForSeconds(0.1f);
		
		//Show Menu Setting
		GameController.gamecontroller.MenuSetting_Show();
	}
	
	//Process button 'Question' click
	public void ButtonQuestion(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnQuestion));
		
		//Coroutine process ButtonQuestion
		StartCoroutine(DelayButtonQuestion());
	}
	
	//Coroutine process ButtonQuestion
	IEnumerator DelayButtonQuestion(){
		yield return new WaitForSeconds(0.1f);
		
		//Show Menu Question
		GameController.gamecontroller.MenuQuestion_Show();
	}
	
	//Process button 'Hint' click
	public void ButtonHint(){
		//Play sound button
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHint));
		
		StartCoroutine(DelayButtonHint());
	}
	
	//Coroutine process ButtonHint
	IEnumerator DelayButtonHint(){
		yield return new WaitForSeconds(0.1f);
	
		// The balance is read before processCoin runs, so subCoin animates down from the old value
		// rather than the reduced one.
		float tempCoin;
		//Get coin current
		tempCoin = PlayerPrefs.GetFloat("totalCoin");
		
		//Check position current available
		if(TileController.tileController.posXCurrent != -1 
				&& TileController.tileController.posYCurrent != -1
				&& TileController.tileController.flagClickOnTile
				&& TileController.tileController.stageOfKeyboard){
			//Set flag process click event on tile
			TileController.tileController.flagClickOnTile = false;
				
			//Check coin
			if(GameController.gamecontroller.processCoin(GameController.gamecontroller.coinPerHint , "sub")){
				//Display effect sub coin
				StartCoroutine (this.subCoin(tempCoin, GameController.gamecontroller.coinPerHint));
				
				//Process hint 1 tile
				TileController.tileController.Hint1Tile(TileController.tileController.posXCurrent, TileController.tileController.posYCurrent);
			}else{
				//Show menu store
				GameController.gamecontroller.MenuStore_Show();
			}
		
			//Set flag
			TileController.tileController.flagClickOnTile = true;
		}
	}
	
	//Process button 'HintAll' click
	public void ButtonHintAll(){
		// The current screen and the "HintAll" action are stored so MenuShowConfirm knows which
		// icon to show and what its Yes button runs.
		GameController.gamecontroller.ScreenCurrentTemp1 = PlayerPrefs.GetInt("ScreenCurrent");
		GameController.gamecontroller.ScreenCurrentTemp2 = GameController.gamecontroller.ScreenCurrentTemp1;
		GameController.gamecontroller.ActionCurrentTemp = "HintAll";
		
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHintAll));
		
		StartCoroutine(DelayButtonHintAll());
	}
	
	//Coroutine process ButtonHintAll
	IEnumerator DelayButtonHintAll(){
		yield return new WaitForSeconds(0.1f);
	
		//Show menu confirm
		GameController.gamecontroller.MenuShowConfirm_Show();
		MenuShowConfirm.menuShowConfirm.startMenuShowConfirm(LanguageController.languageController.temptxtHintAll_Play);
	}
	
	//Process show all tile
	public void processHintAll(){
		// Runs from the confirm dialog's Yes button. As with a single hint, the balance is read
		// before processCoin so the animation starts from the old value.
		float tempCoin;
		
		//Get coin current
		tempCoin = PlayerPrefs.GetFloat("totalCoin");
		
		//Check coin
		if(GameController.gamecontroller.processCoin(GameController.gamecontroller.coinHintAll , "sub")){
			//Display effect sub coin
			StartCoroutine (this.subCoin(tempCoin, GameController.gamecontroller.coinHintAll));
			
			//Process hint all tile
			TileController.tileController.HintAllTile();
		}else{
			//Show menu store
			GameController.gamecontroller.MenuStore_Show();
		}
	}
	
	//Process button 'delete' click
	public void ButtonDelete(){
		//Check keyboard is active
		if(TileController.tileController.stageOfKeyboard){
			// Any exception from the delete is discarded, and the press then has no further
			// effect.
			try{
				//Delete text input forcus
				TileController.tileController.deleteTextTileActive();
			}catch{}
		}
	}
	
	/// <summary>
	/// Counts the shown total up in steps of 10, starting 10 below coinStart. For example,
	/// coinStart 100 and coinAdd 30 show 90, 100, 110, 120, 130, then the stored balance.
	/// </summary>
	IEnumerator sumCoin(float coinStart, float coinAdd){
		SoundController.soundcontroller.playSoundCoinAdd();
		this.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		this.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		
		float targetVal = coinStart + coinAdd;
		for(coinStart -= 10f; coinStart <= targetVal; coinStart += 10f){
			txtTotalCoin.text = coinStart.ToString("#,0;(#,0)");
			// A 0.001 s wait still lasts at least one frame, so the count moves about one step per
			// frame. Adding 500 coins takes about 50 frames.
			yield return new WaitForSeconds(0.001f);
		}
		
		// The final text comes from the stored balance, so it is correct even when the amount is
		// not a multiple of 10.
		txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0).ToString("#,0;(#,0)");
		this.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		this.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		this.totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		this.totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		SoundController.soundcontroller.stopSoundCoinAdd();
	}
	
	/// <summary>
	/// Counts the shown total down in steps of 10 while it stays at or above the target. For
	/// example, coinStart 100 and coinSub 25 show 100, 90, 80, and then the stored balance replaces
	/// the last step.
	/// </summary>
	IEnumerator subCoin(float coinStart, float coinSub){
		SoundController.soundcontroller.playSoundCoin();
		this.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		this.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		
		float targetVal = coinStart - coinSub;
		while(coinStart >= targetVal){
			txtTotalCoin.text = coinStart.ToString("#,0;(#,0)");
			coinStart -= 10f;
			yield return new WaitForSeconds(0.001f);
		}
		
		// Resyncs the text with the saved balance, since the loop stops on a multiple of 10 from
		// coinStart.
		txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0).ToString("#,0;(#,0)");
	}
}
