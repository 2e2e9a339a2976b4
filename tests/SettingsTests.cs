/*
 * Checks settings that must outlast a restart, the sound and music switches and the background
 * theme, along with the language menu. The first two tests reassign the game variable from
 * Relaunch inside a using block, so the relaunched instance is the one disposed, and what the
 * first launch wrote to PlayerPrefs is what the new one reads. ScreenCurrent in PlayerPrefs is
 * checked as each menu opens and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void SoundAndMusicFlipAndAreKeptForTheNextLaunch ()
	{
		Game game = new Game ();
		// Music plays on a fresh launch.
		Assert.True (Game.Object ("musicGame").GetComponent<AudioSource> ().isPlaying);
		// One press of each button turns sound and music off.
		game.Do ("SoundController.ButtonSoundOnOFF", "SoundController.ButtonMusicOnOFF");
		Assert.False (Game.Object ("musicGame").GetComponent<AudioSource> ().isPlaying);
		// Sprites are checked on the home menu's sound button but the settings menu's music
		// button, and the reverse after relaunch, so both menus' copies follow the switch.
		Assert.Equal ("btnSoundOFF", SoundController.soundcontroller.ButtonSound_MenuHome.image.sprite.name);
		Assert.Equal ("btnMusicOFF", SoundController.soundcontroller.ButtonMusic_MenuSetting.image.sprite.name);
		// With sound off, pressing Play must log no button sound.
		Assert.DoesNotContain ("sound: soundButton", game.Next ("MenuHome.ButtonPlayGame", "wait 0.2"));

		using (game = game.Relaunch ()) {
			// The saved off state must keep music from starting at launch.
			Assert.DoesNotContain ("sound: musicGame", game.Output);
			Assert.Equal ("btnSoundOFF", SoundController.soundcontroller.ButtonSound_MenuSetting.image.sprite.name);
			Assert.Equal ("btnMusicOFF", SoundController.soundcontroller.ButtonMusic_MenuHome.image.sprite.name);
			// A single press turns music back on after the restart.
			game.Do ("SoundController.ButtonMusicOnOFF");
			Assert.True (Game.Object ("musicGame").GetComponent<AudioSource> ().isPlaying);
			Assert.Empty (game.Errors);
		}
	}

	[Fact]
	public void TheThemeListOpensAndClosesAndTheChosenThemeIsKept ()
	{
		Game game = new Game ();
		// AddItem toggles the home theme list: the first call opens it with its transparent
		// backdrop, the second closes both.
		game.Do ("ComboBoxTheme.AddItem");
		Assert.True (MenuHome.menuHome.ComboBoxTheme.activeSelf && MenuHome.menuHome.ComboBoxTheme_Transparent.activeSelf);
		Assert.Equal ("Thema 2", ComboBoxTheme.comboBoxTheme.txtItemTheme2.text);
		Assert.Equal (9, PlayerPrefs.GetInt ("ScreenCurrent"));
		game.Do ("ComboBoxTheme.AddItem");
		Assert.False (MenuHome.menuHome.ComboBoxTheme.activeSelf || MenuHome.menuHome.ComboBoxTheme_Transparent.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("ScreenCurrent"));

		// Choosing an item closes the list and changes the background in one step.
		game.Do ("ComboBoxTheme.AddItem", "ComboBoxTheme.ButtonItemTheme 2");
		Assert.Equal ("background_theme2", GameController.gamecontroller.background.sprite.name);
		Assert.False (MenuHome.menuHome.ComboBoxTheme.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("ScreenCurrent"));

		// The settings menu has its own theme list, separate from the home one.
		game.Play ("Level").Do ("MenuPlay.ButtonMenu", "wait 0.2", "ComboBoxThemeSetting.AddItem");
		Assert.True (MenuSetting.menuSetting.ComboBoxTheme.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt ("ScreenCurrent"));
		game.Do ("ComboBoxThemeSetting.ButtonItemTheme 3");
		Assert.Equal ("background_theme3", GameController.gamecontroller.background.sprite.name);
		Assert.False (MenuSetting.menuSetting.ComboBoxTheme.activeSelf);
		// The value here differs from the 0 seen after choosing on the home menu, so it depends on
		// which menu opened the list.
		Assert.Equal (3, PlayerPrefs.GetInt ("ScreenCurrent"));

		using (game = game.Relaunch ()) {
			// The theme chosen last, not the first one, is the one restored.
			Assert.Equal ("background_theme3", GameController.gamecontroller.background.sprite.name);
			Assert.Empty (game.Errors);
		}
	}

	[Fact]
	public void TheLanguageMenuOpensTheOtherEditionsStorePages ()
	{
		using Game game = new Game ();
		game.Do ("MenuHome.ButtonLanguage", "wait 0.2");
		Assert.True (Game.Shows ("MenuLanguages"));
		Assert.Equal (13, PlayerPrefs.GetInt ("ScreenCurrent"));
		// The German button cannot be pressed while the English one can.
		Assert.False (MenuLanguage.menuLanguage.btnLangGerman.GetComponent<Button> ().interactable);
		Assert.True (MenuLanguage.menuLanguage.btnLangEnglish.GetComponent<Button> ().interactable);

		// All four presses are gathered in one output string, and each must have opened its own
		// edition's store page.
		string seen = game.Next ("MenuLanguage.btnLanguageEnglish", "MenuLanguage.btnLanguageRussia", "MenuLanguage.btnLanguageNorway", "MenuLanguage.btnLanguageSpainish", "wait 0.2");
		foreach (string edition in new[] { "en", "ru", "no", "es" }) {
			Assert.Contains ("open URL: https://store.example/apps/crossword-" + edition + "\n", seen);
		}

		game.Do ("MenuLanguage.ButtonClose", "wait 0.2");
		Assert.False (Game.Shows ("MenuLanguages"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ScreenCurrent"));
		Assert.Empty (game.Errors);
	}
}
