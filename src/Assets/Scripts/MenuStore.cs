/*
 * Runs the in-game coin store screen: it shows the saved coin balance, turns store button presses
 * into purchase requests to Payment_Controller, and animates the balance when Payment_Controller
 * reports a finished purchase through ActionAfterBuy. The static menuStore reference is set in
 * Awake and is how Payment_Controller calls back into the store. Each button handler starts
 * GameController's DelayButton on the pressed button, then waits 0.1 s before acting. The
 * free-coin button opens the Tapjoy offerwall and is swapped for a progress icon for three
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuStore : MonoBehaviour 
{
	public static MenuStore menuStore;

	#region Private Property

	#endregion

	#region Public Property
	
	public GameObject btnClose;
	public GameObject btnBackToSetting;

	public GameObject iconCoin;
	public GameObject btnFreeCoin;
	public GameObject iconProcessBtnFreeCoin;

	public Text totalCoin;

	#endregion

	void Awake()
	{
		menuStore = this;
	}

	public void startMenuStore()
	{
		// The format "#,0;(#,0)" adds thousands separators and shows a negative balance in
		// parentheses; the same format is used wherever this file writes a coin total.
		totalCoin.text = PlayerPrefs.GetFloat("totalCoin").ToString("#,0;(#,0)");

		StartCoroutine(GameController.gamecontroller.RestartButtonID(btnFreeCoin,"RotateBtnFreeCoinMenuStore",1f,4f));

		TapjoyManager.tapjoyManager.waitRequestOffer();

		// This resets the free-coin button to its idle state each time the store opens, in case
		// the menu was left while the progress icon was showing.
		iconProcessBtnFreeCoin.SetActive(false);
		btnFreeCoin.SetActive(true);
	}

	public void ButtonClose()
	{	
		StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));

		StartCoroutine(DelayButtonClose());
	}
	
	IEnumerator DelayButtonClose()
	{
		yield return new WaitForSeconds(0.1f);
		
		GameController.gamecontroller.MenuStore_Hide();
		
	}

	public void ButtonBackToSetting()
	{	
		StartCoroutine(GameController.gamecontroller.DelayButton(btnBackToSetting));
		
		StartCoroutine(DelayButtonBackToSetting());
	}
	
	IEnumerator DelayButtonBackToSetting()
	{
		yield return new WaitForSeconds(0.1f);
		
		GameController.gamecontroller.MenuStore_Hide();	
		GameController.gamecontroller.MenuSetting_Show();
		
	}

	public void ButtonBuyStore(GameObject  btnBuyStore)
	{	
		StartCoroutine(GameController.gamecontroller.DelayButton(btnBuyStore));	
		
		StartCoroutine(DelayButtonBuyStore(btnBuyStore));
	}
	
	IEnumerator DelayButtonBuyStore(GameObject  btnBuyStore)
	{
		yield return new WaitForSeconds(0.1f);

		// The button's GameObject name picks the store item: "btnBuy1" to "btnBuy4" map to IDs 1
		// to 4, and any other name makes no purchase request.
		switch (btnBuyStore.name)
		{
			case "btnBuy1":
				Payment_Controller.paymentController.IapBuyStore(1);
			break;

			case "btnBuy2":
				Payment_Controller.paymentController.IapBuyStore(2);
			break;

			case "btnBuy3":
				Payment_Controller.paymentController.IapBuyStore(3);
			break;
			
			case "btnBuy4":
				Payment_Controller.paymentController.IapBuyStore(4);
			break;
		}
	}

	public void ActionAfterBuy(int ID)
	{
		// The balance is read before processCoin runs, so sumCoin can count up from the old total.
		float tempCoint = PlayerPrefs.GetFloat("totalCoin");

		switch (ID)
		{
		   case 1:
			{
				// The coins are added and animated only when processCoin with "sum" returns true;
				// each ID takes its amount from the matching LanguageController field.
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin1_Store,"sum"))
				{
					StartCoroutine(sumCoin(tempCoint,LanguageController.languageController.tempBuyCoin1_Store));
				}
			}

			break;
		   
			case 2:
			{
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin2_Store,"sum"))
				{
					StartCoroutine(sumCoin(tempCoint,LanguageController.languageController.tempBuyCoin2_Store));
				}
			}
			
			break;
			
			case 3:
			{
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin3_Store,"sum"))
				{
					StartCoroutine(sumCoin(tempCoint,LanguageController.languageController.tempBuyCoin3_Store));
				}
			}
			break;
			
			case 4:
			{
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin4_Store,"sum"))
				{
					StartCoroutine(sumCoin(tempCoint,LanguageController.languageController.tempBuyCoin4_Store));
				}
			}
			break;
		}
		
		
		// This runs right after the coroutine starts, so the play menu's counter gets the stored
		// total at once while the store counter is still animating.
		MenuPlay.menuPlay.txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin").ToString("#,0;(#,0)");
		
	}
	
	IEnumerator sumCoin(float coinStart,float coinAdd) 
	{
		SoundController.soundcontroller.playSoundCoinAdd();

		iconCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		
		yield return new WaitForSeconds(0.2f);
		
		iconCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		
		float coinEnd;
		
		coinEnd = coinStart+coinAdd;
		
		// The counter climbs by 50 per step. For example, from 1000 with 100 added it shows 1000,
		// 1050 and 1100, and the loop ends when the value reaches 1150.
		while (coinStart <= coinEnd) 
		{		
			totalCoin.text = coinStart.ToString("#,0;(#,0)");
			
			coinStart += 50;
			
			// A wait this short still gives at least one frame, so the count moves forward about
			// 50 coins per frame.
			yield return new WaitForSeconds(0.001f);
		}
		
		iconCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();

		iconCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();

		SoundController.soundcontroller.stopSoundCoinAdd();
	}


	public void ButtonFreeCoin()
	{
		// With no connection, an alert with the no-connection text is shown and the offerwall is
		// not opened.
		if (!GameController.gamecontroller.checkConnection())
		{
			GameController.gamecontroller.MenuShowAlert_Show();
			MenuShowAlert.menuShowAlert.startMenuShowAlert(LanguageController.languageController.noconnectionStr);
		} 
		else
		{
			TapjoyManager.tapjoyManager.ShowOfferwall();
			
			StartCoroutine(GameController.gamecontroller.DelayButton(btnFreeCoin));	
			
			btnFreeCoin.SetActive(false);
			iconProcessBtnFreeCoin.SetActive(true);
			iconProcessBtnFreeCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DORestart(false);
			
			
			StartCoroutine(btnFreeCoinActiveTrue());
		}
	}

	/// <summary>
	/// This restores the free-coin button after a fixed three seconds, whether or not the offerwall
	/// has closed.
	/// </summary>
	IEnumerator btnFreeCoinActiveTrue()
	{
		yield return new WaitForSeconds(3f);
		
		iconProcessBtnFreeCoin.SetActive(false);
		btnFreeCoin.SetActive(true);
	}

	/// <summary>
	/// This is public and returns an IEnumerator, so the caller has to run it with StartCoroutine.
	/// It shows the no-content text for two seconds, then puts back the normal reward text.
	/// </summary>
	public IEnumerator processNoContentOffer ()
	{
		LanguageController.languageController.txtFreeCoin_Store.text = LanguageController.languageController.temptxtVideoRewardNoContent_EarnCoin;
		yield return new WaitForSeconds (2f);
		LanguageController.languageController.txtFreeCoin_Store.text = LanguageController.languageController.temptxtVideoReward_EarnCoin;
		
	}
}
