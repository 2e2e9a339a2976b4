/*
 * Connects the game to a plugin layer for interstitial and banner ads, local reminders, link and
 * screenshot sharing, and leaderboards. Awake publishes the instance through a static field so
 * other scripts can call these services. Start reschedules the reminder, hooks the interstitial
 * events, initializes the ad manager, then starts and preloads an interstitial. A flag lets only
 * one interstitial load be requested until the next show. Showing clears the flag and schedules a
 * reload, and a stored banner id keeps at most one banner open.
 */
using UnityEngine;
using System.Collections;

public class GameServices : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it holds whichever instance woke most recently.
	/// </summary>
	public static GameServices gameservices;
	Texture2D textureForPost;
	/// <summary>
	/// Set once a load has been requested and cleared only by ShowInterstitialAd, so repeated
	/// LoadInterstitialAd calls between shows request nothing more.
	/// </summary>
	bool InterstitialAdmob = false;
	/// <summary>
	/// Zero or below means no banner exists; a positive value is the id returned by CreateAdBanner.
	/// </summary>
	int bannerId = 0;
	
	
	void Awake(){
		gameservices = this;
	}
	
	void Start () {
		showScheduleLocalNotification();
		// The handlers remove themselves: after the first load success or failure, the loaded and
		// fail handlers are gone, so later reloads reach none of them.
		UM_AdManager.OnInterstitialLoaded 	+= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
		UM_AdManager.OnInterstitialClosed 	+= HandleOnInterstitialClosed;
		
		UM_AdManager.Init();

			
		// Runs after Init so the ad manager is ready before the start and preload calls.
		StartInterstitialAd();	
		LoadInterstitialAd();			
	}	
	
	void  HandleOnInterstitialClosed (){
		UM_AdManager.OnInterstitialClosed 	-= HandleOnInterstitialClosed;	
	}	
	
	
	void HandleOnInterstitialLoadFail (){
		UM_AdManager.OnInterstitialLoaded 	-= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
		UM_AdManager.OnInterstitialClosed 	-= HandleOnInterstitialClosed;
	}
	
	
	void HandleOnInterstitialLoaded () {
		UM_AdManager.OnInterstitialLoaded 	-= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
	}	
	
	public void StartInterstitialAd(){
		UM_AdManager.StartInterstitialAd();
	}	
	
	
	public void LoadInterstitialAd(){
		if(!InterstitialAdmob)
		{
			UM_AdManager.LoadInterstitialAd();
			InterstitialAdmob = true;
		}
	}
	
	/// <summary>
	/// Clearing the flag first lets the reload in DelayLoadInterstitialAd go through; for example,
	/// a show at 0 s requests the next ad at about 0.9 s.
	/// </summary>
	public void ShowInterstitialAd(){
		UM_AdManager.ShowInterstitialAd();
		InterstitialAdmob = false;
		StartCoroutine(DelayLoadInterstitialAd());
	}
	
	IEnumerator DelayLoadInterstitialAd(){
		yield return new WaitForSeconds(0.9f);
		LoadInterstitialAd();
	}
	
	
	public void ShowBannerAd_LowerCenter(){
		// Nothing happens without a connection, and the ad manager is initialized here if Start
		// has not done so yet. A banner is created only when bannerId shows none exists, so
		// repeated calls keep a single banner.
		if(GameController.gamecontroller.checkConnection()){
			if(!UM_AdManager.IsInited)
				UM_AdManager.Init();
			if(bannerId <= 0){
				bannerId  = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter);
				UM_AdManager.ShowBanner(bannerId);
			}
		}
	}
	
	public void HiddenBannerAd_LowerCenter(){
		if(bannerId > 0){
			// Resetting to 0 lets a later ShowBannerAd_LowerCenter create a new banner.
			UM_AdManager.DestroyBanner(bannerId);
			bannerId =0;
		}
	}
	
	public void showScheduleLocalNotification(){
		// Cancelling everything first leaves one pending reminder per call, scheduled 86400
		// seconds (24 hours) later.
		SA_Singleton<UM_NotificationController>.instance.CancelAllLocalNotifications();
		SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification(LanguageController.languageController.remindtitleStr
	                                                                           , LanguageController.languageController.remindscripbeStr, 86400);
	}
	
	public void shareLink(){
		// The same platform-chosen store URL is passed as both arguments.
		UM_ShareUtility.ShareMedia( GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl)
		                           ,GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl));
	}
	
	
	public void shareFBLink(){
		UM_ShareUtility.FacebookShare(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl));
	}
	
	public void shareTwitterLink(){
		UM_ShareUtility.TwitterShare(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl));
	}
	
	/// <summary>
	/// Must be run through StartCoroutine. Waiting for the end of the frame lets ReadPixels copy
	/// the finished frame at full screen size into an RGB24 texture without mipmaps. Apply commits
	/// the pixels before the texture is handed to the share call.
	/// </summary>
	public IEnumerator shareScreenShoot(){
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();
		UM_ShareUtility.ShareMedia(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl)
		                           ,GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl), tex);
		
		Destroy(tex);
	}

	public IEnumerator shareFBScreenShoot(){
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();
		UM_ShareUtility.FacebookShare(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl)
		                           ,tex);
		Destroy(tex);
	}

	public IEnumerator shareTwitterScreenShoot(){
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();
		UM_ShareUtility.TwitterShare(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl,GameController.gamecontroller.iOSAppUrl), tex);
		// The captured texture stays alive for 500 seconds after sharing before it is destroyed.
		yield return new WaitForSeconds(500);
		Destroy(tex);
	}
	public void showLeaderBoard(){
		SA_Singleton<UM_GameServiceManager>.instance.Connect();
		StartCoroutine(DelayshowLeaderBoard());
	}
	
	/// <summary>
	/// Waits 0.8 s after Connect before submitting. The total score is stored as a float and
	/// truncated to int, and the level falls back to 1 when unset. A further 0.2 s passes before
	/// the leaderboard UI opens.
	/// </summary>
	IEnumerator DelayshowLeaderBoard() {
		yield return new WaitForSeconds(0.8f);
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(GameController.gamecontroller.leaderBoardIDHighScore,(int)PlayerPrefs.GetFloat("totalScore", 0));
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(GameController.gamecontroller.leaderBoardIDTopLevel,PlayerPrefs.GetInt("levelSaveLevel", 1));
		yield return new WaitForSeconds(0.2f);
		SA_Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
	}
	
	public void submitScoreLeaderBoard(){
		SA_Singleton<UM_GameServiceManager>.instance.Connect();
		StartCoroutine(DelaysubmitScoreLeaderBoard());
	}

	/// <summary>
	/// Runs the same steps as DelayshowLeaderBoard, including opening the leaderboard UI.
	/// </summary>
	IEnumerator DelaysubmitScoreLeaderBoard() {
		yield return new WaitForSeconds(0.8f);
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(GameController.gamecontroller.leaderBoardIDHighScore,(int)PlayerPrefs.GetFloat("totalScore", 0));
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(GameController.gamecontroller.leaderBoardIDTopLevel,PlayerPrefs.GetInt("levelSaveLevel", 1));
		yield return new WaitForSeconds(0.2f);
		SA_Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
	}
}
