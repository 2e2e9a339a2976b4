/*
 * Decides whether the native rate-us dialog may show, using two PlayerPrefs counters: countForRate
 * counts launches and checkRate is the threshold it must reach. The dialog's result resets the
 * count and sets the next threshold.
 */
using UnityEngine;

public class RateAppController : MonoBehaviour {

	public static RateAppController rateAppController;

    public bool showRate;

	void Awake()
	{
		rateAppController = this;
	}

	// Use this for initialization
	void Start () {

        // On first launch the count is 0, so the dialog is allowed and the threshold is set to 1.
        if (PlayerPrefs.GetInt("countForRate", 0) == 0)
        {
            showRate = true;
            PlayerPrefs.SetInt("checkRate", 1);
        }

		if (PlayerPrefs.GetInt("countForRate", 0) >= PlayerPrefs.GetInt("checkRate", 0))
		{
			showRate = true;
		}

		PlayerPrefs.SetInt("countForRate", (PlayerPrefs.GetInt("countForRate") + 1));
	}

	public void RatePopUp()
	{
		if (showRate) {
            MobileNativeRateUs rateApp = new MobileNativeRateUs(LanguageController.languageController.ratetitleStr, LanguageController.languageController.ratedescripbeStr);
            rateApp.SetAndroidAppUrl(GameController.gamecontroller.androidAppUrlQuick);
            rateApp.Start();

            rateApp.OnComplete += OnRatePopUpClose;
		}
	}
	public void OnRatePopUpClose (MNDialogResult result) {
		switch (result) {
		case MNDialogResult.RATED:
			PlayerPrefs.SetInt("checkRate" , 10);
			PlayerPrefs.SetInt("countForRate" , 1);
			break;
		case MNDialogResult.REMIND:
			PlayerPrefs.SetInt("checkRate" , 1);
			PlayerPrefs.SetInt("countForRate" , 1);
			break;
		case MNDialogResult.DECLINED:
			// After a decline the count restarts at 1, so the dialog is allowed again on the third
			// launch: 1, then 2, then 3 reaches the threshold.
			PlayerPrefs.SetInt("checkRate" , 3);
			PlayerPrefs.SetInt("countForRate" , 1);
			break;
		}
	}
}
