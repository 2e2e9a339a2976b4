/*
 * Runs a three-reel coin bonus: each reel counts up for 30 frames and then lands on a value drawn
 * from a weighted table. The three values are summed, shown after the localized "youReceive"
 * prefix, and credited through GameController. startLuckyCoins resets the panel, ButtonLucky
 * starts the timed sequence, and ButtonClose hides the panel and re-enables the win screen's
 * next-level button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LuckyCoins : MonoBehaviour {
	public static LuckyCoins luckyCoins;
	public Text txtLucky1;
	public Text txtLucky2;
	public Text txtLucky3;
	public Text txtTotal;
	public ParticleSystem coinAddAnimation;
	public GameObject coinLucky1;
	public GameObject coinLucky2;
	public GameObject coinLucky3;
	public GameObject btnLucky;
	public GameObject btnClose;

	private int numCoin1;
	private int numCoin2;
	private int numCoin3;

	int totalCoin;

	/// <summary>
	/// 21 equally likely slots: sixteen 5s, three 10s, one 15 and one 20, so each reel gives 5 with
	/// chance 16/21, and the three-reel total ranges from 15 to 60.
	/// </summary>
	int[] randomArr = { 5, 10, 5, 5, 5,15, 5, 5,20, 5, 5,
						5, 5, 10, 5, 5,10, 5, 5, 5, 5,};

	void Awake(){
		luckyCoins = this;
	}

	public void startLuckyCoins(){
		txtLucky1.text = "?";
		txtLucky2.text = "?";
		txtLucky3.text = "?";
		txtTotal.text = string.Empty;
		coinLucky1.SetActive (false);
		coinLucky2.SetActive (false);
		coinLucky3.SetActive (false);
		btnClose.SetActive (false);
		btnLucky.SetActive (true);

		GameController.gamecontroller.chooseTypeAds ();
	}

	public void ButtonLucky(){
		StartCoroutine (GameController.gamecontroller.DelayButton (btnLucky));
		StartCoroutine (DelayButtonLucky ());
	}

	IEnumerator DelayButtonLucky(){
		// Reset before the reels run, because each displayNumber adds to it. The reels start 0.7 s
		// apart, and the 1.5 s wait gives the third reel time to finish before the total is shown
		// and credited.
		totalCoin = 0;
		yield return new WaitForSeconds (0.5f);
		btnLucky.SetActive (false);
		StartCoroutine (displayNumber (txtLucky1, coinLucky1));
		yield return new WaitForSeconds (0.7f);
		StartCoroutine (displayNumber (txtLucky2, coinLucky2));
		yield return new WaitForSeconds (0.7f);
		StartCoroutine (displayNumber (txtLucky3, coinLucky3));
		yield return new WaitForSeconds (1.5f);
		txtTotal.text = LanguageController.languageController.tempYouReceive_Coins + "  " + totalCoin + " Coins";
		yield return new WaitForSeconds (0.5f);
		coinAddAnimation.GetComponent<ParticleSystem> ().Play ();
		SoundController.soundcontroller.playSoundCoinAdd ();
		yield return new WaitForSeconds (0.5f);
		coinAddAnimation.GetComponent<ParticleSystem> ().Stop ();
		coinLucky1.SetActive (false);
		coinLucky2.SetActive (false);
		coinLucky3.SetActive (false);
		//Coin
		if (GameController.gamecontroller.processCoin (totalCoin, "sum")) {
			MenuPlay.menuPlay.txtTotalCoin.text = PlayerPrefs.GetFloat ("totalCoin", 0).ToString ("#,0;(#,0)");
		}
		btnClose.SetActive (true);
	}

	IEnumerator displayNumber(Text txtDisplay, GameObject coinDisplay){
		int luckyNumb = 0;
		for (int i = 0; i < 30; i++) {
			txtDisplay.text = i.ToString ();
			// Each wait lasts at least one frame, so the count-up takes about 30 frames.
			yield return new WaitForSeconds (0.001f);
		}
		int random = Random.Range (0, randomArr.Length);
		luckyNumb = randomArr [random];
		totalCoin += luckyNumb;
		txtDisplay.text = luckyNumb.ToString ();
		coinDisplay.SetActive (true);
		SoundController.soundcontroller.playSoundCoin ();
	}

	public void ButtonClose(){
		StartCoroutine (GameController.gamecontroller.DelayButton (btnClose));
		StartCoroutine (DelayButtonClose ());
	}

	IEnumerator DelayButtonClose(){
		yield return new WaitForSeconds (0.5f);
		GameController.gamecontroller.LuckyCoins_Hide ();
		MenuWin.menuWin.btnNextLevel.SetActive (true);
	}
}
