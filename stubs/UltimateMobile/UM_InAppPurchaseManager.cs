// Stand-in for Ultimate Mobile's in-app billing. There is no store here: a purchase is answered unpaid.
// Only a test's own call (paid, internal) makes it answer paid.
using System;

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	internal bool paid;

	public event Action<bool> OnPurchaseFinished;

	public void Purchase (string productId)
	{
		Console.WriteLine ("purchase asked: " + productId + " - " + (paid ? "paid" : "not paid"));
		if (OnPurchaseFinished != null) {
			OnPurchaseFinished (paid);
		}
	}
}
