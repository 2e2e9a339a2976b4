/*
 * Holds the sound and music button sprites and three theme backgrounds, reachable through a static
 * instance set in Awake.
 */
using UnityEngine;

public class SpriteController : MonoBehaviour {

	public static SpriteController spritecontroller;

	public Sprite btnSoundON, btnSoundOFF;

	public Sprite btnMusicON, btnMusicOFF;

	public Sprite background_theme1 , background_theme2 , background_theme3;

	void Awake()
	{
		spritecontroller = this;
	}

}
