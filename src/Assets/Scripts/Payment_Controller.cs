/*
 * Links store item IDs to in-app product IDs stored on GameController and reports finished
 * purchases back to MenuStore.
 */
using UnityEngine;


public class Payment_Controller : MonoBehaviour 
{
	public static Payment_Controller paymentController;
	
	[HideInInspector]
	private int ItemIDTemp;
	void Awake ()
	{
		
		paymentController = this;
		// The handler is registered once, in Awake, and calls BuyDone only when the purchase
		// result is true.
		SA_Singleton<UM_InAppPurchaseManager>.instance.OnPurchaseFinished += paid => { if (paid) BuyDone (); };
	}
	
	
	public void IapBuyStore(int ItemID)
	{	
		ItemIDTemp = ItemID;
	
		// IDs outside 1 to 4 still overwrite ItemIDTemp but start no purchase.
		switch (ItemID)
		{
			case 1:
				SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(GameController.gamecontroller.IAPBuy5000Coins);
			break;
			
			case 2:
				SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(GameController.gamecontroller.IAPBuy1500Coins);
			break;
			
			case 3:
				SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(GameController.gamecontroller.IAPBuy500Coins);
			break;
			
			case 4:
				SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(GameController.gamecontroller.IAPBuy100Coins);
			break;
		}
		
	}
	
	public void BuyDone()
	{
		MenuStore.menuStore.ActionAfterBuy(ItemIDTemp);
	}
	
	
}
