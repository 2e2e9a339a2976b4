/*
 * Handles the language menu. Each language button opens the store page of that language's separate
 * app for the current platform, chosen by getPathPlatForm. Awake stores the instance for other
 * scripts and calls startMenuLanguage, which turns off the German button, so that button's handler
 * cannot be reached through its Button component. Close waits 0.1 s, the same as the other
 * handlers, before hiding the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuLanguage: MonoBehaviour {
    public static MenuLanguage menuLanguage;
    public GameObject btnLangEnglish;
    public GameObject btnLangGerman;
    public GameObject btnLangRussia;
    public GameObject btnLangNorway;
    public GameObject btnLangSpanish;
    public GameObject btnClose;

    private void Awake() {
        menuLanguage = this;
        startMenuLanguage();
    }
    public void startMenuLanguage() {

        btnLangGerman.GetComponent<Button>().interactable = false;
    }

    public void ButtonClose() {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
        StartCoroutine(DelayButtonClose());
    }
    IEnumerator DelayButtonClose() {
        yield return new WaitForSeconds(0.1f);

        GameController.gamecontroller.MenuLanguage_Hide();
    }



    /// <summary>
    /// The handlers all follow one pattern: DelayButton runs on the pressed button, then after 0.1
    /// s a URL opens. Only the pair of GameController URL fields differs from one language to the
    /// next.
    /// </summary>
    public void btnLanguageEnglish() {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangEnglish));
        StartCoroutine(DelaybtnLanguageEnglish());
    }
    IEnumerator DelaybtnLanguageEnglish() {
        yield return new WaitForSeconds(0.1f);
        
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppEnglish, GameController.gamecontroller.iOSAppEnglish));
    }



    /// <summary>
    /// Its Button is made non-interactable in startMenuLanguage, so clicks on btnLangGerman do not
    /// reach this handler.
    /// </summary>
    public void btnLanguageGerman() {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangGerman));
        StartCoroutine(DelaybtnLanguageGerman());
    }
    IEnumerator DelaybtnLanguageGerman() {
        yield return new WaitForSeconds(0.1f);
        
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppGerman, GameController.gamecontroller.iOSAppGerman));
    }



    public void btnLanguageRussia() {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangRussia));
        StartCoroutine(DelaybtnLanguageRussia());
    }
    IEnumerator DelaybtnLanguageRussia() {
        yield return new WaitForSeconds(0.1f);
        
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppRussia, GameController.gamecontroller.iOSAppRussia));
    }



    public void btnLanguageNorway() {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangNorway));
        StartCoroutine(DelaybtnLanguageNorway());
    }
    IEnumerator DelaybtnLanguageNorway() {
        yield return new WaitForSeconds(0.1f);
        
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppNorway, GameController.gamecontroller.iOSAppNorway));
    }


    public void btnLanguageSpainish() {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangSpanish));
        StartCoroutine(DelaybtnLanguageSpainish());
    }
    IEnumerator DelaybtnLanguageSpainish() {
        yield return new WaitForSeconds(0.1f);
        
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppSpainish, GameController.gamecontroller.iOSAppSpainish));
    }
}
