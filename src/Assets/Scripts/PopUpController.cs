/*
 * Fetches a JSON config from URL at startup and uses its entries to drive a full-screen promo
 * popup, a rotating push icon, ad settings on GameController and an app-update prompt. Start
 * downloads the config and passes it to ProcessJSON, which reads each entry of the JaldeTra array
 * by its type and starts the matching coroutine. The parsed jsonResult stays in a field because
 * the popup and icon coroutines later index back into it by each entry's ids value. The popup's
 * rotation position and a launch counter persist in PlayerPrefs, so the behaviour carries across
 * app launches.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class PopUpController : MonoBehaviour {

	public static PopUpController popupcontroller;

	public GameObject PopUp_Full;
	public GameObject PushIcon;

	public Image ImageContent_Full;

	public string URL;
	/// <summary>
	/// Position of the popupfull entry within JaldeTra, read from its ids field;
	/// Show_StartGame_Full uses it as an array index, so ids must equal the entry's place in the
	/// array.
	/// </summary>
	private int id_Ads_Full;
	private int id_Ads_PushIcon;

	private string action_Ads_Full;
	private string action_PushIcon;

	private int time_Ads_Full;
	private int timestart_Ads_Full;

	private int timeLoop_PushIcon;
	private int timestart_PushIcon;

	private int count_Ad_Full;
	private int count_PushIcon;

	private string txt_Image_Full;
	private string txt_Url_Full;

	private string txt_Image_PushIcon;
	private string txt_Url_PushIcon;

    /// <summary>
    /// Maps each push icon target URL to its downloaded sprite; a URL repeated across ads keeps a
    /// single entry holding the last sprite, and the display loop cycles over these entries.
    /// </summary>
    private Dictionary<string, Sprite> arrDataPushIcon = new Dictionary<string, Sprite>();


	private Sprite sprite_Full = new Sprite();
    private Sprite sprite_PushIcon = new Sprite();

    WWW www;
    WWW www1;


    public bool flagDestroyPushIcon;

    private JsonData jsonResult;

    void Awake()
	{
		popupcontroller = this;
	}

    IEnumerator Start()
    {
		// Both panels start hidden so nothing shows while the config downloads.
		PopUp_Full.SetActive(false);
		PushIcon.SetActive (false);

        if (GameController.gamecontroller.checkConnection()) {

            www = new WWW(URL);
            yield return www;

            if (www.error == null)
            {
                ProcessJSON(www.text);
            }
            else
            {
                // On a download error the panel objects are destroyed rather than kept hidden.
                Destroy(PopUp_Full);
                Destroy(PushIcon);
            }
        } else {
            Destroy(PopUp_Full);
            Destroy(PushIcon);
            flagDestroyPushIcon = true;
        }

    }
    public void ProcessJSON(string jsonStringIn) {

        jsonResult = JsonMapper.ToObject(jsonStringIn);

        // Entries are handled in array order and each branch overwrites its fields, so if a type
        // appears twice the later entry wins for the stored values, though the earlier one may
        // already have started its coroutine.
        for (int i = 0; i < jsonResult["JaldeTra"].Count; i++)
        {
            if (jsonResult["JaldeTra"][i]["type"].ToString() == "popupfull")
            {
                // Convert.ToInt16 throws if the text is not a whole number or falls outside the
                // short range.
                id_Ads_Full = Convert.ToInt16(jsonResult["JaldeTra"][i]["ids"].ToString());
                action_Ads_Full = jsonResult["JaldeTra"][i]["action"].ToString();
                time_Ads_Full = Convert.ToInt16(jsonResult["JaldeTra"][i]["time"].ToString());
                timestart_Ads_Full = Convert.ToInt16(jsonResult["JaldeTra"][i]["timestart"].ToString());
                count_Ad_Full = jsonResult["JaldeTra"][i]["ads"]["ad"].Count;

                // Stores the last valid ad index, not the count: with 3 ads it stores 2, the bound
                // Show_StartGame_Full wraps at.
                PlayerPrefs.SetInt("count_Ad_Full", count_Ad_Full - 1);

                if(action_Ads_Full == "startgame") {
                    // checkInstall counts launches that reach here. From the default 0 it climbs
                    // to 5 over five launches and the sixth shows the popup; after the reset to 1
                    // the popup shows on every fifth launch.
                    if (PlayerPrefs.GetInt("checkInstall") >= 5)
                    {
                        Show_StartGame_Full_TimeStart();
                        PlayerPrefs.SetInt("checkInstall", 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("checkInstall", PlayerPrefs.GetInt("checkInstall") + 1);
                    }
				}
            }
            if (jsonResult["JaldeTra"][i]["type"].ToString() == "pushIcon")
            {

                id_Ads_PushIcon = Convert.ToInt16(jsonResult["JaldeTra"][i]["ids"].ToString());
                action_PushIcon = jsonResult["JaldeTra"][i]["action"].ToString();
                timeLoop_PushIcon = Convert.ToInt16(jsonResult["JaldeTra"][i]["time"].ToString());
                timestart_PushIcon = Convert.ToInt16(jsonResult["JaldeTra"][i]["timestart"].ToString());
                count_PushIcon = jsonResult["JaldeTra"][i]["ads"]["ad"].Count;

                // Only the everyTimes action starts the icon sequence; any other action hides the
                // icon.
                if (action_PushIcon == "everyTimes")
                {
                    Process_PushIcon();
                }
                else
                {
                    PushIcon.SetActive(false);
                    flagDestroyPushIcon = true;
                }
            }
            if (jsonResult["JaldeTra"][i]["type"].ToString() == "setTypeAds")
            {
                string action = jsonResult["JaldeTra"][i]["action"].ToString();
                // time is parsed as a short and delay as a float, both copied onto GameController.
                GameController.gamecontroller.timeOfAds = Convert.ToInt16(jsonResult["JaldeTra"][i]["time"].ToString());
                GameController.gamecontroller.timeDelayAds = float.Parse(jsonResult["JaldeTra"][i]["delay"].ToString());

                if (action == "AdMob")
                {
                    GameController.gamecontroller.typeAds = "AdMob";
                }
                else
                {
                    GameController.gamecontroller.typeAds = "AdMob";
                }
            }
            if (jsonResult["JaldeTra"][i]["type"].ToString() == "checkUpdate")
            {
                string action = jsonResult["JaldeTra"][i]["action"].ToString();
                if (action == "update")
                {
                    string versions = jsonResult["JaldeTra"][i]["version"].ToString();
                    string description = jsonResult["JaldeTra"][i]["description"].ToString();
                    int timestart = Convert.ToInt16(jsonResult["JaldeTra"][i]["timestart"].ToString());

                    // The update check starts only on local-area reachability, meaning Wi-Fi or
                    // cable, not mobile data.
                    if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                    {
                        StartCoroutine(checkUpdate(versions, description, timestart));
                    }
                }
            }
        }
        
    }

    IEnumerator checkUpdate(string versions, string description, int timestart)
    {

        yield return new WaitForSeconds(timestart);

        string currentAppVersion = Application.version;

        // Any difference in the version string triggers the prompt, whether the server value is
        // newer or older.
        if (currentAppVersion != versions)
        {
            // The action name and current screen are recorded on GameController before the confirm
            // menu opens with the description text.
            GameController.gamecontroller.ActionCurrentTemp = "UpdateApp";
            GameController.gamecontroller.ScreenCurrentTemp1 = PlayerPrefs.GetInt("ScreenCurrent");
            GameController.gamecontroller.ScreenCurrentTemp2 = GameController.gamecontroller.ScreenCurrentTemp1;

            GameController.gamecontroller.MenuShowConfirm_Show();

            MenuShowConfirm.menuShowConfirm.startMenuShowConfirm(description);
        }
    }


    /***************************** POPUP FULL *****************************/



    public void Show_StartGame_Full_TimeStart()
    {
        StartCoroutine(Delay_Full_TimeStart());
    }
    IEnumerator Delay_Full_TimeStart()
    {
        yield return new WaitForSeconds(timestart_Ads_Full);

        Show_StartGame_Full();
    }


    public void Show_StartGame_Full()
    {
        // Reads the ad at the saved id_Ad_Full index (default 0) before advancing it, so each call
        // shows the current ad and leaves the next one queued.
        txt_Image_Full = jsonResult["JaldeTra"][id_Ads_Full]["ads"]["ad"][PlayerPrefs.GetInt("id_Ad_Full")]["image"].ToString();
        txt_Url_Full = jsonResult["JaldeTra"][id_Ads_Full]["ads"]["ad"][PlayerPrefs.GetInt("id_Ad_Full")]["url"].ToString();

        // With 3 ads the bound is 2: the index goes 0 to 1, 1 to 2, then 2 back to 0.
        if (PlayerPrefs.GetInt("id_Ad_Full") < PlayerPrefs.GetInt("count_Ad_Full"))
        {
            PlayerPrefs.SetInt("id_Ad_Full", PlayerPrefs.GetInt("id_Ad_Full") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("id_Ad_Full", 0);
        }

        StartCoroutine(Display_StartGame_Full());
    }
    public IEnumerator Display_StartGame_Full()
    {
        string url = txt_Image_Full;

        www = new WWW(url);
        yield return www;

        if (www.texture != null)
        {
			// The sprite rect is a fixed size taken from the texture's origin, not the texture's
			// own size. If no texture arrives, the image keeps its previous sprite, but the popup
			// still opens.
			sprite_Full = Sprite.Create(www.texture, new Rect(0, 0, 970, 1380), Vector2.zero);
			ImageContent_Full.sprite = sprite_Full;

        }

        PopUp_Full.SetActive(true);
    }



    public void ShowPopUpFull()
    {
        PopUp_Full.SetActive(true);
    }
    public void ChooseCancel_Full()
    {
        PopUp_Full.SetActive(false);
    }

    public void ChooseOK_Full()
    {
        PopUp_Full.SetActive(false);
        // Opens the link of the ad last picked by Show_StartGame_Full.
        Application.OpenURL(txt_Url_Full);
    }


    /***************************** PUSH ICON *****************************/
    public void Process_PushIcon()
    {

        StartCoroutine(Delay_Process_PushIcon());
    }


    IEnumerator Delay_Process_PushIcon()
    {
        // After the start delay, each ad image is downloaded in turn and shown at once, with
        // timeLoop_PushIcon seconds between ads.
        yield return new WaitForSeconds(timestart_PushIcon);

        PushIcon.SetActive(true);

        for (int i = 0; i < count_PushIcon; i++)
        {
            txt_Image_PushIcon = jsonResult["JaldeTra"][id_Ads_PushIcon]["ads"]["ad"][i]["image"].ToString();
            txt_Url_PushIcon = jsonResult["JaldeTra"][id_Ads_PushIcon]["ads"]["ad"][i]["url"].ToString();

            www1 = new WWW(txt_Image_PushIcon);
            yield return www1;

            if (www1.texture != null)
            {
                sprite_PushIcon = Sprite.Create(www1.texture, new Rect(0, 0, 513, 164), Vector2.zero);
                arrDataPushIcon[txt_Url_PushIcon] = sprite_PushIcon;
            }
            // If a download gave no texture, the previous sprite stays on the icon.
            PushIcon.GetComponent<Image>().sprite = sprite_PushIcon;

            if (i == 0)
            {
                // The slide-in tween plays only for the first ad; later ads only swap the sprite.
                PushIcon.transform.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
            }

            if (i == count_PushIcon - 1)
            {
                // After the last ad, the endless display loop takes over cycling through the
                // stored sprites.
                StartCoroutine(Display_PushIcon());
            }

            yield return new WaitForSeconds(timeLoop_PushIcon);
        }
    }


    public IEnumerator Display_PushIcon()
    {
        while(true)
        {
            foreach (KeyValuePair<string, Sprite> item in arrDataPushIcon)
            {
                // Updating txt_Url_PushIcon with each shown sprite makes ChooseOK_PushIcon open
                // the link of the icon on screen.
                txt_Url_PushIcon = item.Key;
                PushIcon.GetComponent<Image>().sprite = item.Value;

                yield return new WaitForSeconds(timeLoop_PushIcon);

                // Only screens 0 and 7 keep the icon; on any other screen it is hidden after each
                // interval and stays inactive until PushIcon_Show runs.
                if (PlayerPrefs.GetInt("ScreenCurrent") == 0 || PlayerPrefs.GetInt("ScreenCurrent") == 7)
                {

                }
                else
                {
                    PushIcon_Hidden();
                }
            }

        }
    }

    public void PushIcon_Show()
    {
        // Shows the icon only once at least one sprite has been stored.
        if (arrDataPushIcon.Count != 0)
        {
            PushIcon.SetActive(true);
            PushIcon.transform.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
        }
    }

    public void PushIcon_Hidden()
    {
        
        // The reverse tween starts first, and the object is deactivated one second later, after
        // the tween has had time to play.
        PushIcon.transform.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();

        StartCoroutine(Delay_PushIcon_Hidden());
    }

    IEnumerator Delay_PushIcon_Hidden()
    {
        yield return new WaitForSeconds(1);

        PushIcon.SetActive(false);
    }

    public void ChooseOK_PushIcon()
    {
        // Closes the full popup, not the icon, then opens the link of the icon currently shown.
        PopUp_Full.SetActive(false);
        Application.OpenURL(txt_Url_PushIcon);
    }
}
