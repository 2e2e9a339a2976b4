using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class GameController : MonoBehaviour {

	public static GameController gamecontroller = null;

	[Header ("Android")]
	public string androidAppUrl;
	public string androidAppUrlQuick;
	public string androidMoreAppUrl;
	public string androidAppEnglish;
	public string androidAppGerman;
	public string androidAppRussia;
	public string androidAppNorway;
	public string androidAppSpainish;
	[Header ("iOS")]
	public string iOSAppUrl;
	public string iOSGameID;
	public string iOSMoreAppUrl;
	public string iOSAppEnglish;
	public string iOSAppGerman;
	public string iOSAppRussia;
	public string iOSAppNorway;
	public string iOSAppSpainish;

	//LeaderBoard
	public string leaderBoardIDHighScore;
	public string leaderBoardIDTopLevel;

	public string TapjoyPlacementName;

	//IAP
	public string IAPBuy5000Coins;
	public string IAPBuy1500Coins;
	public string IAPBuy500Coins;
	public string IAPBuy100Coins;

	//Menu
	public GameObject MenuHome;
	public GameObject MenuModePlays;
	public GameObject MenuPlays;
	public GameObject MenuQuestions;
	public GameObject MenuWin;
	public GameObject MenuSettings;
	public GameObject MenuStores;
	public GameObject MenuEarnCoins;
	public GameObject MenuLoadSave;
	public GameObject MenuShowAlert;
	public GameObject MenuShowConfirms;
	public GameObject MenuLanguages;
	public GameObject LuckyCoins;

	//background
	public Image background;

	//tempt
	public int ScreenCurrentTemp1;
	public int ScreenCurrentTemp2;
	public string ActionCurrentTemp;

	//tempt2
	public string fileNameDeleteTemp;

	//Meta
	public float totalCoin;
	public float scorePerTile;
	public int totalLevel;
	public float coinDailyCrossword;
	public float coinWinReward;
	public float coinPerHint;
	public float coinShareReward;
	public float coinRateReward;
	public float coinHintAll;

	//Ads
	int countToViewAdsFull;
	public string typeAds;
	public float timeDelayAds;
	public int timeOfAds = 4;

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 0) {
			Application.Quit ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 1) {
			MenuModePlay.menuModePlay.ButtonHome ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 2) {
			MenuPlay.menuPlay.ButtonMenu ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 3) {
			MenuSetting.menuSetting.ButtonClose ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 4) {
			MenuStore.menuStore.ButtonBackToSetting ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 5) {
			MenuEarnCoin.menuEarnCoin.ButtonBackToSetting ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 6) {
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 7) {
			MenuShowConfirm_Hide ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 8) {
			MenuLoadGame.menuLoadGame.ButtonClose ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 9) {
			ComboBoxTheme.comboBoxTheme.AddItem ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 10) {
			ComboBoxThemeSetting.comboBoxThemeSetting.AddItem ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 11) {
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 12) {
			MenuQuestion_Hide ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetInt ("ScreenCurrent") == 13) {
			MenuLanguage.menuLanguage.ButtonClose ();
		}
	}

	void Awake()
	{
		gamecontroller = this;
	}

	// Use this for initialization
	void Start () {

		startGameController();

	}

	public void startGameController(){

		MenuHome_Show ();
		MenuModePlay_Hide ();
		MenuPlay_Hide ();
		MenuQuestions.SetActive (true);
		MenuWin_Hide ();
		MenuSetting_Hide ();
		MenuStore_Hide ();
		MenuShowAlert_Hide ();
		MenuEarnCoin_Hide ();
		MenuShowConfirm_Hide ();
		MenuLoadSave_Hide ();
		MenuLanguage_Hide ();
		LuckyCoins_Hide ();
	}

	public void MenuQuestion_Show()
	{
		MenuQuestions.SetActive (true);
		MenuQuestions.transform.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayForward ();
		PlayerPrefs.SetInt("ScreenCurrent", 12);
	}

	public void MenuQuestion_Hide()
	{
		GameServices.gameservices.ShowBannerAd_LowerCenter ();
		StartCoroutine (DelayMenuQuestion_Hide ());
	}

	IEnumerator DelayMenuQuestion_Hide()
	{
		MenuQuestions.transform.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayBackwards ();
		yield return new WaitForSeconds (0.1f);
		MenuQuestions.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", 2);
	}

	public void MenuWin_Show()
	{
		MenuWin.SetActive (true);
	}

	public void MenuWin_Hide()
	{
		MenuWin.SetActive (false);
	}

	public void MenuHome_Show()
	{
		MenuHome.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 0);
		ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
		ScreenCurrentTemp2 = ScreenCurrentTemp1;
		if (!PopUpController.popupcontroller.flagDestroyPushIcon) {
			PopUpController.popupcontroller.PushIcon_Show ();
		}
		GameServices.gameservices.HiddenBannerAd_LowerCenter ();
	}

	public void MenuHome_Hide()
	{
		MenuHome.SetActive (false);
		if (!PopUpController.popupcontroller.flagDestroyPushIcon) {
			PopUpController.popupcontroller.PushIcon_Hidden ();
		}
	}

	public void MenuModePlay_Hide()
	{
		MenuModePlays.SetActive (false);
	}

	public void MenuModePlay_Show()
	{
		MenuModePlays.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 1);
		ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
		ScreenCurrentTemp2 = ScreenCurrentTemp1;
		MenuModePlay.menuModePlay.startMenuModePlay ();
		GameServices.gameservices.HiddenBannerAd_LowerCenter ();
	}

	public void MenuPlay_Show()
	{
		MenuPlays.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 2);
		GameServices.gameservices.ShowBannerAd_LowerCenter ();
	}

	public void MenuPlay_Hide()
	{
		MenuPlays.SetActive (false);
		MenuHeaderAlert.menuHeaderAlert.flagShowMenuHeaderAlert = false;
		if (MenuHeaderAlert.menuHeaderAlert.ObjectMenuHeaderAlert.activeSelf) {
			MenuHeaderAlert.menuHeaderAlert.MenuHeaderAlert_Hidden ();
		}
	}

	public void MenuSetting_Show()
	{
		ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
		ScreenCurrentTemp2 = ScreenCurrentTemp1;
		MenuSettings.SetActive(true);
		MenuSetting.menuSetting.startMenuSetting ();
	}

	public void MenuSetting_Hide()
	{
		MenuSettings.SetActive(false);
		PlayerPrefs.SetInt ("ScreenCurrent", 2);
	}

	public void MenuStore_Show()
	{
		MenuStores.SetActive (true);
		MenuStore.menuStore.startMenuStore ();
		PlayerPrefs.SetInt ("ScreenCurrent", 4);
		TapjoyManager.tapjoyManager.enableOffer ();
	}

	public void MenuStore_Hide()
	{
		MenuStores.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", 2);
		TapjoyManager.tapjoyManager.disableRequestOffer ();
	}

	public void MenuEarnCoin_Show()
	{
		MenuEarnCoins.SetActive (true);
		MenuEarnCoin.menuEarnCoin.startMenuEarnCoin ();
		PlayerPrefs.SetInt ("ScreenCurrent", 5);
		ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
		TapjoyManager.tapjoyManager.enableOffer ();
	}

	public void MenuEarnCoin_Hide()
	{
		MenuEarnCoins.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", 2);
		TapjoyManager.tapjoyManager.disableRequestOffer ();
	}

	public void MenuLoadSave_Show()
	{
		MenuLoadSave.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 8);
		ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
	}

	public void MenuLoadSave_Hide()
	{
		MenuLoadSave.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", ScreenCurrentTemp2);
	}

	public void MenuLanguage_Show()
	{
		MenuLanguages.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 13);
		ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
	}

	public void MenuLanguage_Hide()
	{
		MenuLanguages.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", ScreenCurrentTemp2);
	}

	public void MenuShowAlert_Show()
	{
		MenuShowAlert.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 6);
	}

	public void MenuShowAlert_Hide()
	{
		MenuShowAlert.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", ScreenCurrentTemp1);
	}

	public void MenuShowConfirm_Show()
	{
		MenuShowConfirms.SetActive (true);
		PlayerPrefs.SetInt ("ScreenCurrent", 7);
	}

	public void MenuShowConfirm_Hide()
	{
		MenuShowConfirms.SetActive (false);
		PlayerPrefs.SetInt ("ScreenCurrent", ScreenCurrentTemp1);
	}

	public void LuckyCoins_Hide()
	{
		LuckyCoins.SetActive (false);
	}

	public void LuckyCoins_Show()
	{
		LuckyCoins.SetActive (true);
	}

	//current theme
	public void changeTheme()
	{
		if (PlayerPrefs.GetString ("ItemSelectedTheme", "Theme 1") == "Theme 1") {
			background.sprite = SpriteController.spritecontroller.background_theme1;
		} else if (PlayerPrefs.GetString ("ItemSelectedTheme", "Theme 1") == "Theme 2") {
			background.sprite = SpriteController.spritecontroller.background_theme2;
		} else if (PlayerPrefs.GetString ("ItemSelectedTheme", "Theme 1") == "Theme 3") {
			background.sprite = SpriteController.spritecontroller.background_theme3;
		} else {
			background.sprite = SpriteController.spritecontroller.background_theme1;
		}
	}

	//check connection
	public bool checkConnection()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			return true;
		}else{
			return false;
		}
	}

	public IEnumerator DelayButton (GameObject btnObject){
		SoundController.soundcontroller.playSoundButton ();
		btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayForward ();
		yield return new WaitForSeconds (0.05f);
		btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayBackwards ();
		yield return new WaitForSeconds (0.05f);
	}

	public IEnumerator RestartButtonID (GameObject btnObject, string ID, float timeStart, float timeRestart){
		while (true) {
			yield return new WaitForSeconds (timeStart);
			btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById (ID);
			yield return new WaitForSeconds (timeRestart);
		}
	}

	public IEnumerator RestartButton (GameObject btnObject, float timeStart, float timeRestart){
		while (true) {
			yield return new WaitForSeconds (timeStart);
			btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayForward ();
			yield return new WaitForSeconds (0.05f);
			btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayBackwards ();
			yield return new WaitForSeconds (timeRestart);
		}
	}


	public IEnumerator PlayButton (GameObject btnObject){
		btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayForward ();
		yield return new WaitForSeconds (0.1f);
		btnObject.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlayBackwards ();
	}

	//processCoin
	public bool processCoin(float coinInput, string calculation)
	{
		bool isCoin = true;
		if (calculation == "sum") {
			PlayerPrefs.SetFloat ("totalCoin", PlayerPrefs.GetFloat ("totalCoin") + coinInput);
			isCoin = true;
		}else if(calculation == "sub"){
			if (PlayerPrefs.GetFloat ("totalCoin") < coinInput) {
				isCoin = false;
			} else {
				PlayerPrefs.SetFloat ("totalCoin", PlayerPrefs.GetFloat ("totalCoin") - coinInput);
				isCoin = true;
			}
		}
		return isCoin;
	}

	public bool checkDateReward(string dayCheck){
		string today_time = DateTime.Now.ToString("yyyy/MM/dd");
		bool flag_result = true;
		if (today_time == dayCheck) {
			flag_result = true;
		} else {
			flag_result = false;
		}
		return flag_result;
	}

	//get path
	public string getPath(){
		return Application.persistentDataPath;
	}

	public string getPathPlatForm(string pathAndroid, string pathiOS){
#if UNITY_IOS
		return pathiOS;
#else
		return pathAndroid;
#endif
	}

	//process display type ads
	public void processDisplayTypeAds()
	{
		if (countToViewAdsFull == 0) {
			chooseTypeAds ();
		}else{
			if (PlayerPrefs.GetString ("ItemSelectedMode") == "FreeStyle" && countToViewAdsFull >= timeOfAds) {
				chooseTypeAds ();
				countToViewAdsFull = 0;
			}
			if (PlayerPrefs.GetString ("ItemSelectedMode") == "Level" && countToViewAdsFull >= timeOfAds / 2) {
				chooseTypeAds ();
				countToViewAdsFull = 0;
			}
		}
		countToViewAdsFull++;
	}

	public void chooseTypeAds()
	{
		StartCoroutine (DelayChooseTypeAds());
	}

	IEnumerator DelayChooseTypeAds()
	{
		yield return new WaitForSeconds (timeDelayAds);
		if (typeAds == "AdMob") {
			GameServices.gameservices.ShowInterstitialAd ();
		} else {
			GameServices.gameservices.ShowInterstitialAd ();
		}
	}
}
