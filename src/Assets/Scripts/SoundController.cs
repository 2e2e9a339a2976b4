/*
 * Plays game sound effects and background music, and keeps the sound and music toggle buttons in
 * step with two PlayerPrefs flags, soundOnOFF and musicOnOFF, each defaulting to 1 for on. Each
 * effect plays only while soundOnOFF is 1. The home and settings menus each have their own copy of
 * both buttons, so every change updates both sprites from SpriteController and runs
 * GameController's DelayButton on both objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {

	public static SoundController soundcontroller;

	public GameObject musicGame;
	/// <summary>
	/// Each sound GameObject must carry an AudioSource, which the play methods fetch on every call.
	/// </summary>
	public GameObject soundButton;
	public GameObject soundFail;
	public GameObject soundWin;
	public GameObject soundTrue;
	public GameObject soundKey;
	public GameObject soundFireWork;
	public GameObject soundCoin;
	public GameObject SoundCoinAdd;

	public GameObject ObjectButtonSound_MenuHome;
	public GameObject ObjectButtonSound_MenuSetting;
	public GameObject ObjectButtonMusic_MenuHome;
	public GameObject ObjectButtonMusic_MenuSetting;

	public Button ButtonSound_MenuHome;
	public Button ButtonMusic_MenuHome;
	public Button ButtonSound_MenuSetting;
	public Button ButtonMusic_MenuSetting;
	
	void Awake()
	{
		// Static instance assigned in Awake so other scripts can call it; the last instance to
		// wake wins.
		soundcontroller = this;
	}

	// Use this for initialization
	void Start () {
		// Start only syncs the button sprites to the saved flags; music starts here only when
		// enabled.
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 0) {
			soundcontroller.ButtonSound_MenuHome.image.sprite = SpriteController.spritecontroller.btnSoundOFF;
			soundcontroller.ButtonSound_MenuSetting.image.sprite = SpriteController.spritecontroller.btnSoundOFF;
		}
		else {
			soundcontroller.ButtonSound_MenuHome.image.sprite = SpriteController.spritecontroller.btnSoundON;
			soundcontroller.ButtonSound_MenuSetting.image.sprite = SpriteController.spritecontroller.btnSoundON;
		}

		if (PlayerPrefs.GetInt("musicOnOFF" , 1) == 0) {
			soundcontroller.ButtonMusic_MenuHome.image.sprite = SpriteController.spritecontroller.btnMusicOFF;
			soundcontroller.ButtonMusic_MenuSetting.image.sprite = SpriteController.spritecontroller.btnMusicOFF;
		}
		else {
			playMusicGame();
			soundcontroller.ButtonMusic_MenuHome.image.sprite = SpriteController.spritecontroller.btnMusicON;
			soundcontroller.ButtonMusic_MenuSetting.image.sprite = SpriteController.spritecontroller.btnMusicON;
		}
	}

	public void ButtonSoundOnOFF() {
		// The click plays before the flag flips, so it sounds when turning sound off and stays
		// silent when turning it on.
		playSoundButton();
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 0) {
			PlayerPrefs.SetInt("soundOnOFF" , 1);
			soundcontroller.ButtonSound_MenuHome.image.sprite = SpriteController.spritecontroller.btnSoundON;
			soundcontroller.ButtonSound_MenuSetting.image.sprite = SpriteController.spritecontroller.btnSoundON;
		}
		else {
			PlayerPrefs.SetInt("soundOnOFF" , 0);
			soundcontroller.ButtonSound_MenuHome.image.sprite = SpriteController.spritecontroller.btnSoundOFF;
			soundcontroller.ButtonSound_MenuSetting.image.sprite = SpriteController.spritecontroller.btnSoundOFF;
		}
		StartCoroutine(GameController.gamecontroller.DelayButton(ObjectButtonSound_MenuHome));
		StartCoroutine(GameController.gamecontroller.DelayButton(ObjectButtonSound_MenuSetting));
	}

	public void ButtonMusicOnOFF() {
		playSoundButton();
		if (PlayerPrefs.GetInt("musicOnOFF" , 1) == 0) {
			PlayerPrefs.SetInt("musicOnOFF", 1);
			soundcontroller.ButtonMusic_MenuHome.image.sprite = SpriteController.spritecontroller.btnMusicON;
			soundcontroller.ButtonMusic_MenuSetting.image.sprite = SpriteController.spritecontroller.btnMusicON;
		}
		else {
			PlayerPrefs.SetInt("musicOnOFF", 0);
			soundcontroller.ButtonMusic_MenuHome.image.sprite = SpriteController.spritecontroller.btnMusicOFF;
			soundcontroller.ButtonMusic_MenuSetting.image.sprite = SpriteController.spritecontroller.btnMusicOFF;
		}
		// Runs after the flip, so turning music on starts the track and turning it off stops it.
		playMusicGame();
		StartCoroutine(GameController.gamecontroller.DelayButton(ObjectButtonMusic_MenuHome));
		StartCoroutine(GameController.gamecontroller.DelayButton(ObjectButtonMusic_MenuSetting));
	}

	public void playSoundButton() {
		// Effects check for exactly 1, so any other stored value keeps them silent.
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundButton.transform.GetComponent<AudioSource>().Play();
		}
	}

	public void playSoundFail() {
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundFail.transform.GetComponent<AudioSource>().Play();
		}
	}

	public void playSoundWin() {
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundWin.transform.GetComponent<AudioSource>().Play();
		}
	}

	public void playSoundTrue() {
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundTrue.transform.GetComponent<AudioSource>().Play();
		}
	}

	public void playSoundKey() {
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundKey.transform.GetComponent<AudioSource>().Play();
		}
	}

	public void playSoundFireWork() {
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundFireWork.transform.GetComponent<AudioSource>().Play();
		}
	}

	public void playSoundCoin() {
		if (PlayerPrefs.GetInt("soundOnOFF" , 1) == 1) {
			soundCoin.transform.GetComponent<AudioSource>().Play();
		}
	}

    public void playSoundCoinAdd()
    {
        if (PlayerPrefs.GetInt("soundOnOFF", 1) == 1)
        {
            SoundCoinAdd.transform.GetComponent<AudioSource>().Play();
        }
    }

    public void stopSoundCoinAdd()
    {
        // Stops regardless of the sound flag, so it also halts a clip started before sound was
        // turned off.
        SoundCoinAdd.transform.GetComponent<AudioSource>().Stop();
    }

    public void playMusicGame() {
		// Both branches act, so this call also stops the music when the flag is 0.
		if (PlayerPrefs.GetInt("musicOnOFF" , 1) == 1) {
			musicGame.transform.GetComponent<AudioSource>().Play();
		}
		else {
			musicGame.transform.GetComponent<AudioSource>().Stop();
		}
	}

}
