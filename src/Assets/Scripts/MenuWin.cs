/*
 * Drives the win screen shown after a puzzle is solved. startMenuWin resets the screen's buttons,
 * shows a random win message and fireworks, and updates saved progress in PlayerPrefs based on
 * "ItemSelectedMode". In Daily mode it pays coinWinReward after a delay with a counting animation.
 * In Level and FreeStyle modes the fireworks coroutine opens LuckyCoins. The button handlers
 * follow the store's pattern: DelayButton, a 0.1 s wait, then navigation through GameController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuWin : MonoBehaviour 
{
	public static MenuWin menuWin;

	public GameObject btnHighScore;

	public GameObject btnReward;
	public GameObject rewardWin;
	public GameObject btnNextLevel;
	public GameObject btnWinBackToHome;
	public GameObject txtWin;
	public GameObject totalCoin;

	public GameObject btnShareFriends;

	public ParticleSystem fireWorkAnimation;

	public ParticleSystem coinAddAnimation;

	public Text txtNumbCoin;

	void Awake()
	{
		menuWin = this;
	}

	public void startMenuWin()
	{
		txtNumbCoin.text = GameController.gamecontroller.coinWinReward.ToString();
		
		// The next-level, back-home and reward objects start hidden; in Daily mode DelayReward
		// shows the home button only after the reward step.
		btnNextLevel.SetActive(false);

		btnWinBackToHome.SetActive(false);

		rewardWin.SetActive(false);

		MenuPlay.menuPlay.keyboardWrap.SetActive(false);
		MenuPlay.menuPlay.txtQuestion.SetActive(true);

		// tempWin_Win holds several messages separated by '/'. Random.Range with int bounds
		// excludes the upper bound, so any index from 0 to Length-1 can be chosen.
		string[] tempWin_Win = LanguageController.languageController.tempWin_Win.Split('/');

		try
		{
			LanguageController.languageController.txtWin_Win.text = tempWin_Win[Random.Range(0,tempWin_Win.Length)].ToUpper();
		} 
		catch 
		{
			// If picking the random message throws, the second message is used instead.
			LanguageController.languageController.txtWin_Win.text = tempWin_Win[1].ToUpper();
		}

		StartCoroutine(showFireWork());

		if(PlayerPrefs.GetString("ItemSelectedMode") == "Daily")
		{
			MenuModePlay.menuModePlay.WinDailyPuzzle();

			rewardWin.SetActive(true);

			btnHighScore.SetActive(false);

			StartCoroutine(DelayReward());
		}

		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle") 
		{
			// In FreeStyle mode the current level is marked as solved under the key "level_" plus
			// the saved level (default 1), "countTotalLevelTrue" goes down by one, and the saved
			// game is cleared.
			PlayerPrefs.SetInt("level_" + PlayerPrefs.GetInt("levelSaveFreeStyle",1),1);
			PlayerPrefs.SetInt("countTotalLevelTrue",PlayerPrefs.GetInt("countTotalLevelTrue")-1);
			PlayerPrefs.SetInt("IsSaveGame",0);

			LanguageController.languageController.txtButtonNextLevel_Win.text = LanguageController.languageController.tempButtonNewGame_Win.ToUpper();

			btnHighScore.SetActive(false);
		}

		if(PlayerPrefs.GetString("ItemSelectedMode") == "Level")
		{
			// In Level mode the saved level moves forward by one, starting from 1 if nothing is
			// stored. For example, a stored 4 becomes 5, and the next OpenData works from that
			// level.
			PlayerPrefs.SetInt("levelSaveLevel",PlayerPrefs.GetInt("levelSaveLevel",1) + 1);
			PlayerPrefs.SetInt("IsSaveGame",0);
			
			LanguageController.languageController.txtButtonNextLevel_Win.text = LanguageController.languageController.tempButtonNextGame_Win.ToUpper();

			btnHighScore.SetActive(true);
		}

		StartCoroutine(GameController.gamecontroller.RestartButton (txtWin, 1f, 4f));
	}


	IEnumerator showFireWork()
	{
		SoundController.soundcontroller.playSoundWin();
		SoundController.soundcontroller.playSoundFireWork();
	
		fireWorkAnimation.GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds(4f);
		
		fireWorkAnimation.GetComponent<ParticleSystem>().Stop();
		
		// Daily mode is left out here, because its reward is paid by DelayReward instead of
		// LuckyCoins.
		if(PlayerPrefs.GetString("ItemSelectedMode") == "Level" || PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle") 
		{			
			GameController.gamecontroller.LuckyCoins_Show();
			
			LuckyCoins.luckyCoins.startLuckyCoins();
		}
	}

	public void ButtonHighScore()
	{	
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHighScore));
		
		StartCoroutine(DelayButtonHighScore());
	}
	
	IEnumerator DelayButtonHighScore()
	{
		yield return new WaitForSeconds(0.1f);
		
		GameServices.gameservices.submitScoreLeaderBoard();
	}

	public void ButtonShareFriends()
	{	
		StartCoroutine(GameController.gamecontroller.DelayButton(btnShareFriends));
		
		StartCoroutine(DelayButtonShareFriends());
	}
	
	IEnumerator DelayButtonShareFriends()
	{
		yield return new WaitForSeconds(0.1f);

		StartCoroutine(GameServices.gameservices.shareFBScreenShoot());
	}

	public void ButtonNextLevel()
	{	
		// The drawing is cleared right away, before the 0.1 s button delay.
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		StartCoroutine(GameController.gamecontroller.DelayButton(btnNextLevel));
		
		StartCoroutine(DelayButtonNextLevel());
	}
	
	IEnumerator DelayButtonNextLevel()
	{
		yield return new WaitForSeconds(0.1f);

		GameController.gamecontroller.MenuWin_Hide();

		// OpenData runs before startMenuPlay, so the play menu is built from the newly loaded
		// puzzle data.
		CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		MenuPlay.menuPlay.startMenuPlay();

		RateAppController.rateAppController.RatePopUp();
	}
	
	public void ButtonWinBackToHome()
	{	
		StartCoroutine(GameController.gamecontroller.DelayButton(btnWinBackToHome));
		
		StartCoroutine(DelayButtonWinBackToHome());
	}
	
	IEnumerator DelayButtonWinBackToHome()
	{
		yield return new WaitForSeconds(0.1f);
		
		GameController.gamecontroller.MenuPlay_Hide();		
		GameController.gamecontroller.MenuWin_Hide();

		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();

		GameController.gamecontroller.MenuModePlay_Show();

		GameController.gamecontroller.chooseTypeAds();
		
	}

	IEnumerator DelayReward()
	{
		yield return new WaitForSeconds(3f);
		
		float tempCoint = PlayerPrefs.GetFloat("totalCoin");

		// tempCoint is read before processCoin so that the animation starts from the old balance.
		// If processCoin returns false, no coins are animated, but the home button still appears.
		if (GameController.gamecontroller.processCoin(GameController.gamecontroller.coinWinReward,"sum"))
		{
			coinAddAnimation.GetComponent<ParticleSystem>().Play();

			yield return new WaitForSeconds(0.2f);
			
			btnReward.SetActive(false);
			
			StartCoroutine(sumCoin(tempCoint,GameController.gamecontroller.coinWinReward));
			
			yield return new WaitForSeconds(0.1f);
			
			coinAddAnimation.GetComponent<ParticleSystem>().Stop();
			
		}

		yield return new WaitForSeconds(0.01f);

		btnWinBackToHome.SetActive(true);
	}

	
	IEnumerator sumCoin(float scoreStart,float scoreAdd) 
	{
		SoundController.soundcontroller.playSoundCoin();

		MenuPlay.menuPlay.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		
		yield return new WaitForSeconds(0.2f);
		
		MenuPlay.menuPlay.coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		
		float scoreEnd;
		
		scoreEnd = scoreStart+scoreAdd;
		
		// The counter climbs by 5 every 0.03 s. For example, a reward of 20 from 100 shows 100,
		// 105, 110, 115 and 120, which takes about 0.15 s.
		while (scoreStart <= scoreEnd) 
		{		
			MenuPlay.menuPlay.txtTotalCoin.text = scoreStart.ToString("#,0;(#,0)");
			
			scoreStart += 5;
			
			yield return new WaitForSeconds(0.03f);
		}
		
		totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		
		yield return new WaitForSeconds(0.2f);
		
		totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
	}

}
