/*
 * Runs the earn-coins menu, which offers four rewards: play a daily puzzle, open an offerwall,
 * share a link, or open the store page. startMenuEarnCoin must run each time the menu opens,
 * because it fills the coin labels from GameController and PlayerPrefs and decides which reward
 * buttons to show. The share and rate rewards each run a coroutine chain: processCoin grants the
 * coins, sumCoin counts the total label up, and a PlayerPrefs key is written to block that reward
 * later. These keys ("dayNowCheckShare" and "dayNowCheckRateCount") are what startMenuEarnCoin and
 * the button handlers read to decide whether the reward is still open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MenuEarnCoin: MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach this menu through the class. If several instances
    /// exist, the last one to wake wins.
    /// </summary>
    public static MenuEarnCoin menuEarnCoin;
	public GameObject btnClose;
	public GameObject btnBack;

	public GameObject btnEarnCoin1;
	public GameObject btnEarnCoin2;
	public GameObject btnEarnCoin3;
	public GameObject btnEarnCoin4;

	public GameObject coinIcon;
	public GameObject totalCoin;

	public GameObject iconProcessBtnEarnCoin2;
	public Button objectEarnCoin2;

	public Text txtTotalCoin;
	public Text txtcoinDailyReward;
	public Text txtcoinShareReward;
	public Text txtcoinRateReward;

	public ParticleSystem coinRewardAnimation1;
	public ParticleSystem coinRewardAnimation2;
	public ParticleSystem coinRewardAnimation3;
	public ParticleSystem coinRewardAnimation4;

	private void Awake() {
		menuEarnCoin = this;
	}

	public void startMenuEarnCoin() {
		// When "totalCoin" has never been saved, this shows 0. The format puts in thousands
		// separators and wraps negative values in brackets, so 12345 shows as "12,345" and -50 as
		// "(50)".
		txtTotalCoin.text = (PlayerPrefs.GetFloat ("totalCoin", 0)).ToString ("#,0;(#,0)");

		txtcoinDailyReward.text = GameController.gamecontroller.coinDailyCrossword.ToString ();
		txtcoinShareReward.text = GameController.gamecontroller.coinShareReward.ToString ();
		txtcoinRateReward.text = GameController.gamecontroller.coinRateReward.ToString ();

		StartCoroutine (GameController.gamecontroller.RestartButtonID (btnEarnCoin1, "RotateBtnDailyReward", 1f, 4f));

		btnEarnCoin1.SetActive (true);
		iconProcessBtnEarnCoin2.SetActive (false);
		btnEarnCoin2.SetActive (true);
		StartCoroutine (GameController.gamecontroller.RestartButtonID (btnEarnCoin2, "RotateBtnViewAdsReward", 1f, 2f));

		// The share button shows only while checkDateReward rejects the date saved by
		// DelaybtnEarnCoin3. With no saved key, GetString returns an empty string.
		if (!GameController.gamecontroller.checkDateReward (PlayerPrefs.GetString ("dayNowCheckShare"))) {
			btnEarnCoin3.SetActive (true);
			StartCoroutine (GameController.gamecontroller.RestartButtonID (btnEarnCoin3, "RotateBtnShareReward", 1f, 4f));
		} else {
			btnEarnCoin3.SetActive (false);
		}

		// The rate reward is one-time: once DelaybtnEarnCoin4 stores 1, this branch hides the
		// button. Otherwise only its animation is restarted, and its active state is left as it
		// was.
		if (PlayerPrefs.GetInt ("dayNowCheckRateCount") > 0) {
			btnEarnCoin4.SetActive (false);
		} else {
			StartCoroutine (GameController.gamecontroller.RestartButtonID (btnEarnCoin4, "RotateBtnRateReward", 1f, 4f));
		}

		// Copies the saved screen index into both of GameController's temp fields before asking
		// Tapjoy for an offer.
		GameController.gamecontroller.ScreenCurrentTemp1 = PlayerPrefs.GetInt ("ScreenCurrent");
		GameController.gamecontroller.ScreenCurrentTemp2 = GameController.gamecontroller.ScreenCurrentTemp1;
		TapjoyManager.tapjoyManager.waitRequestOffer ();
	}



	/// <summary>
	/// The 0.1 s wait in DelayButtonClose lets DelayButton start on the pressed button before the
	/// menu is hidden. The other button handlers in these menus use the same pattern.
	/// </summary>
	public void ButtonClose() {
		StartCoroutine (GameController.gamecontroller.DelayButton (btnClose));
		StartCoroutine (DelayButtonClose ());
	}
	IEnumerator DelayButtonClose() {
		yield return new WaitForSeconds (0.1f);

		GameController.gamecontroller.MenuEarnCoin_Hide ();
	}
	public void ButtonBackToSetting() {
		StartCoroutine (GameController.gamecontroller.DelayButton (btnBack));
		StartCoroutine (DelayButtonBackToSetting ());
	}
	IEnumerator DelayButtonBackToSetting() {
		yield return new WaitForSeconds (0.1f);

		GameController.gamecontroller.MenuEarnCoin_Hide();
		GameController.gamecontroller.MenuSetting_Show ();
	}
	/// <summary>
	/// The banner is hidden at once, and the menu switch to mode selection happens after the short
	/// delay. The switch also clears any crossword drawing.
	/// </summary>
	public void ButtonEarnCoin1() {
		GameServices.gameservices.HiddenBannerAd_LowerCenter ();
		StartCoroutine (GameController.gamecontroller.DelayButton (btnEarnCoin1));
		StartCoroutine (DelaybtnEarnCoin1 ());
	}
	IEnumerator DelaybtnEarnCoin1() {
		yield return new WaitForSeconds (0.1f);

		GameController.gamecontroller.MenuEarnCoin_Hide ();
		GameController.gamecontroller.MenuSetting_Hide ();
		GameController.gamecontroller.MenuPlay_Hide ();
		GameController.gamecontroller.MenuModePlay_Show ();
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw ();
	}
	/// <summary>
	/// Without a connection, this only shows an alert. With a connection, it opens the offerwall
	/// and swaps the button for a spinning icon for 3 s, which blocks repeat taps during that time.
	/// </summary>
	public void ButtonEarnCoin2() {
		if (!GameController.gamecontroller.checkConnection ()) {
			GameController.gamecontroller.MenuShowAlert_Show ();
			MenuShowAlert.menuShowAlert.startMenuShowAlert (LanguageController.languageController.noconnectionStr);
		} else {
			TapjoyManager.tapjoyManager.ShowOfferwall ();
			StartCoroutine (GameController.gamecontroller.DelayButton (btnEarnCoin2));
			btnEarnCoin2.SetActive (false);
			iconProcessBtnEarnCoin2.SetActive (true);
			iconProcessBtnEarnCoin2.GetComponent<DOTweenAnimation> ().DORestart ();
			StartCoroutine (btnEarnCoin2ActiveTrue ());
		}
	}
	IEnumerator btnEarnCoin2ActiveTrue() {
		yield return new WaitForSeconds (3f);
		iconProcessBtnEarnCoin2.SetActive (false);
		btnEarnCoin2.SetActive (true);
	}
	/// <summary>
	/// Public so other code can start it. It shows the no-content text for 2 s, then puts back the
	/// normal reward text.
	/// </summary>
	public IEnumerator processNoContentOffer() {
		LanguageController.languageController.txtVideoReward_EarnCoin.text = LanguageController.languageController.temptxtVideoRewardNoContent_EarnCoin;
		yield return new WaitForSeconds (2f);
		LanguageController.languageController.txtVideoReward_EarnCoin.text = LanguageController.languageController.temptxtVideoReward_EarnCoin;
	}
	/// <summary>
	/// The share link opens every time the button is pressed. Coins are granted only while the
	/// saved share date still fails checkDateReward.
	/// </summary>
	public void ButtonEarnCoin3() {
		if (!GameController.gamecontroller.checkConnection ()) {
			GameController.gamecontroller.MenuShowAlert_Show ();
			MenuShowAlert.menuShowAlert.startMenuShowAlert (LanguageController.languageController.noconnectionStr);
		} else {
			StartCoroutine (GameController.gamecontroller.DelayButton (btnEarnCoin3));
			GameServices.gameservices.shareFBLink ();
			if (!GameController.gamecontroller.checkDateReward (PlayerPrefs.GetString ("dayNowCheckShare"))) {
				StartCoroutine (DelaybtnEarnCoin3 ());
			}
		}
	}
	IEnumerator DelaybtnEarnCoin3() {
		yield return new WaitForSeconds (1f);
		// The total is read before processCoin runs, so the count-up starts from the value held
		// before the reward.
		float tempCoint = PlayerPrefs.GetFloat ("totalCoin");
		// If processCoin returns false, nothing else happens here. The button stays visible and no
		// date is stored, so the reward stays open.
		if (GameController.gamecontroller.processCoin (GameController.gamecontroller.coinShareReward, "sum")) {
			btnEarnCoin3.SetActive (false);
			coinRewardAnimation3.GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.2f);
			StartCoroutine (sumCoin (tempCoint, GameController.gamecontroller.coinShareReward));
			yield return new WaitForSeconds (0.1f);
			coinRewardAnimation3.GetComponent<ParticleSystem> ().Stop ();
			yield return new WaitForSeconds (0.8f);

			// The date is saved as "yyyy/MM/dd". This string is later passed to checkDateReward by
			// startMenuEarnCoin and ButtonEarnCoin3.
			string dayNow = System.DateTime.Now.ToString("yyyy/MM/dd");
			PlayerPrefs.SetString ("dayNowCheckShare", dayNow);
		}
	}
	public void ButtonEarnCoin4() {
		if (!GameController.gamecontroller.checkConnection ()) {
			GameController.gamecontroller.MenuShowAlert_Show ();
			MenuShowAlert.menuShowAlert.startMenuShowAlert (LanguageController.languageController.noconnectionStr);
		} else {
			Application.OpenURL (GameController.gamecontroller.getPathPlatForm (GameController.gamecontroller.androidAppUrlQuick, GameController.gamecontroller.iOSAppUrl));

			StartCoroutine (GameController.gamecontroller.DelayButton (btnEarnCoin4));
			// A stored value of 1 means the rate reward was already granted, so the store page
			// still opens but no coins are added.
			if (PlayerPrefs.GetInt ("dayNowCheckRateCount") != 1) {
				StartCoroutine (DelaybtnEarnCoin4 ());
			}
		}
	}
	IEnumerator DelaybtnEarnCoin4() {
		yield return new WaitForSeconds (1f);
		float tempCoint = PlayerPrefs.GetFloat ("totalCoin");
		if (GameController.gamecontroller.processCoin (GameController.gamecontroller.coinRateReward, "sum")) {
			btnEarnCoin4.SetActive (false);

			coinRewardAnimation4.GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.2f);
			StartCoroutine (sumCoin (tempCoint, GameController.gamecontroller.coinRateReward));
			yield return new WaitForSeconds (0.1f);
			coinRewardAnimation4.GetComponent<ParticleSystem> ().Stop ();

			// Written only after processCoin succeeds. startMenuEarnCoin treats any value above 0
			// as already claimed.
			PlayerPrefs.SetInt ("dayNowCheckRateCount", 1);
		}
	}
	/// <summary>
	/// Counts the label up in steps of 10, waiting at least one frame per step. The end value may
	/// not be a multiple of 10, so the loop can stop short of it. For example, start 100 and add
	/// 25: the label shows 100, 110 and 120, then the loop exits at 130. Lines after the loop then
	/// set both this label and MenuPlay's label to the saved total.
	/// </summary>
	public IEnumerator sumCoin(float coinStart, float coinAdd) {
		SoundController.soundcontroller.playSoundCoinAdd ();
		float coinEnd = coinStart + coinAdd;

		while (coinStart <= coinEnd) {
			txtTotalCoin.text = coinStart.ToString ("#,0;(#,0)");
			coinStart += 10;
			yield return new WaitForSeconds (0.001f);
		}
		txtTotalCoin.text = (PlayerPrefs.GetFloat ("totalCoin", 0)).ToString ("#,0;(#,0)");
		MenuPlay.menuPlay.txtTotalCoin.text = (PlayerPrefs.GetFloat ("totalCoin", 0)).ToString ("#,0;(#,0)");
		// Plays the coin icon and total tweens forward, then after 0.2 s plays them backwards to
		// pulse them once.
		coinIcon.GetComponent<DOTweenAnimation> ().DOPlayForward ();
		totalCoin.GetComponent<DOTweenAnimation> ().DOPlayForward ();
		yield return new WaitForSeconds (0.2f);
		coinIcon.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
		totalCoin.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
	}
}
