/*
 * Drives a header banner that appears 120 s after startMenuHeaderAlert runs, and only on screen
 * index 2. Its text comes from a '/'-separated localized string. Slot 0 is used while the daily
 * list is not all complete; otherwise a random later slot is used. Show plays the tween forward
 * and hides after 7 s. Hide plays it backwards and deactivates the object 1 s later, so the
 * reverse tween can finish first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MenuHeaderAlert: MonoBehaviour {
    public static MenuHeaderAlert menuHeaderAlert;
    public GameObject ObjectMenuHeaderAlert;
    private string[] ArrTextAlertMissionHeader;

    /// <summary>
    /// Read only after the 120 s wait, so setting it false during that time stops the banner from
    /// showing.
    /// </summary>
    public bool flagShowMenuHeaderAlert;

    private void Awake() {
        menuHeaderAlert = this;
    }
    public void startMenuHeaderAlert() {
        ObjectMenuHeaderAlert.SetActive(true);
        flagShowMenuHeaderAlert = true;

        ArrTextAlertMissionHeader = LanguageController.languageController.tempAlertMissionHeader.Split('/');

        StartCoroutine(Delay_ShowMenuHeaderAlert());
    }
    IEnumerator Delay_ShowMenuHeaderAlert() {

        yield return new WaitForSeconds(120f);

        if (flagShowMenuHeaderAlert) {
            if (MenuModePlay.menuModePlay.checkCompeleAllInListDaily()) {
                // Random.Range with ints leaves out the upper bound. For "A/B/C" it picks index 1
                // or 2, never 0.
                LanguageController.languageController.txtAlertMissionHeader.text = ArrTextAlertMissionHeader[Random.Range(1, ArrTextAlertMissionHeader.Length)];
            } else {
                LanguageController.languageController.txtAlertMissionHeader.text = ArrTextAlertMissionHeader[0];
            }

            // The screen index is read when the wait ends, not when the alert started. If another
            // screen is active at that moment, nothing is shown.
            if(PlayerPrefs.GetInt ("ScreenCurrent") == 2) {
                MenuHeaderAlert_Show();
            }
        }
        
    }


    public void MenuHeaderAlert_Show() {
        ObjectMenuHeaderAlert.SetActive(true);
        ObjectMenuHeaderAlert.transform.GetComponent<DOTweenAnimation>().DOPlayForward();
        StartCoroutine(Delay_MenuHeaderAlert_HiddenWhenShow());
    }
    IEnumerator Delay_MenuHeaderAlert_HiddenWhenShow() {
        yield return new WaitForSeconds(7f);
        MenuHeaderAlert_Hidden();
    }

    public void MenuHeaderAlert_Hidden() {
        ObjectMenuHeaderAlert.transform.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        StartCoroutine(Delay_MenuHeaderAlert_Hidden());
    }
    IEnumerator Delay_MenuHeaderAlert_Hidden() {
        yield return new WaitForSeconds(1f);
        ObjectMenuHeaderAlert.SetActive(false);
    }
}
