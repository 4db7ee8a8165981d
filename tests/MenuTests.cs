/*
 * Tests the main menu's scene choices and links, and the settings screen's toggles, save wipe and
 * quit flow on desktop and on Android. BuildSettings builds the settings objects with both
 * confirmation panels parked off screen and runs one frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 2 and 3: the main menu and the settings screen.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Runs one frame after the click so the chosen scene has loaded before its name is returned.
	/// </summary>
	static string Play(mainmenu menu)
	{
		menu.playClick();
		Engine.Frame();
		return Application.loadedLevelName;
	}

	[Fact]
	public void Main_menu_play_goes_to_the_opening_then_to_the_saved_town()
	{
		mainmenu menu = null;
		// A new menu object is made on every scene load and stored in menu, so each Play uses the
		// menu of the scene loaded last.
		Engine.SceneLoaded += scene => menu = Make<mainmenu>("Menu");
		Engine.LoadScene("UI Main Menu");
		// With no saved duck, play opens the cutscene. With a duck it opens town1, unless
		// PlayerPrefs "town" names another town.
		Assert.Equal("cutscene_opening", Play(menu));

		SaveDuck("Izzy");
		Assert.Equal("town1", Play(menu));
		PlayerPrefs.SetString("town", "town3");
		Assert.Equal("town3", Play(menu));

		menu.settingClick();
		Engine.Frame();
		Assert.Equal("UI Setting", Application.loadedLevelName);
		// Settings keep the town play would open as the scene to return to.
		Assert.Equal("town3", setting_control.backScene);

		menu.facebook();
		menu.emailUS();
		Assert.StartsWith("https://www.facebook.com/", Application.openedURLs[0]);
		// The mail link must carry a subject and a body that holds the URL-encoded device model.
		Assert.Matches("^mailto:[^?]+\\?subject=[^ ]+&body=[^ ]*Model%3A%20Stand-in%20device", Application.openedURLs[1]);

		menu.deleteAllSave();
		Assert.False(PlayerPrefs.HasKey("duckGroupData"));
	}

	setting_control settings;

	void BuildSettings()
	{
		Engine.Build(() =>
		{
			settings = Make<setting_control>("EventSystem");
			settings.checking1 = Make("check effects");
			settings.checking2 = Make("check music");
			settings.checking3 = Make("check keyboard");
			settings.backbutton_pc = Make("back");
			settings.quitbutton_pc = Make("quit");
			settings.okaybutton = Make("okay");
			settings.kb_text = Make<Text>("keyboard text").gameObject;
			// The panels start off screen at y 1000 and 1700; showing one moves it to 0.
			Make<RectTransform>("Comfirmation Panel").anchoredPosition = new Vector2(0, 1000);
			Make<RectTransform>("Comfirmation Quit").anchoredPosition = new Vector2(0, 1700);
			Make<LoadingScene>("Loading");
		});
		Engine.Frame();
	}

	[Fact]
	public void Settings_toggles_are_stored_and_shown()
	{
		AssignControl.keyboard = false;
		BuildSettings();
		Assert.False(settings.okaybutton.activeSelf);
		// Each click flips one setting: effects and music go to "false" and keyboard control to
		// "true", and the check marks follow.
		settings.onClick("sound effects");
		settings.onClick("sound music");
		settings.onClick("keyboard control");
		Engine.Frame();
		Assert.Equal("false", PlayerPrefs.GetString("setting_sound_effects"));
		Assert.Equal("false", PlayerPrefs.GetString("setting_sound_music"));
		Assert.Equal("true", PlayerPrefs.GetString("useKeyboardControl"));
		Assert.False(settings.checking1.activeSelf || settings.checking2.activeSelf);
		Assert.True(settings.checking3.activeSelf);

		setting_control.backScene = "town2";
		// Okay returns to the scene held in backScene.
		settings.onClick("okay");
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
	}

	[Fact]
	public void Settings_on_mobile_ignore_the_keyboard_and_offer_only_okay()
	{
		Application.platform = RuntimePlatform.Android;
		AssignControl.keyboard = false;
		BuildSettings();
		// On Android the keyboard toggle is ignored and only okay is offered.
		settings.onClick("keyboard control");
		Assert.False(AssignControl.keyboard);
		Assert.False(settings.backbutton_pc.activeSelf || settings.quitbutton_pc.activeSelf);
		Assert.True(settings.okaybutton.activeSelf);
	}

	[Fact]
	public void Delete_save_removes_every_duck_keeps_the_purchase_and_okay_returns_to_the_menu()
	{
		SaveDuck("Izzy");
		SaveDuck("Mo");
		PlayerPrefs.SetString("buyinapp", "ok");
		PlayerPrefs.SetFloat("GlobalSave.coin", 300);
		BuildSettings();

		// The wipe removes ducks and coins and puts the panel back at y 1000, while the purchase
		// flag stays, read back as "true".
		settings.onClick("show delete save");
		Assert.Equal(0, GameObject.Find("Comfirmation Panel").GetComponent<RectTransform>().anchoredPosition.y);
		settings.onClick("delete save");
		Assert.Equal(1000, GameObject.Find("Comfirmation Panel").GetComponent<RectTransform>().anchoredPosition.y);
		DuckCreator.loadData();
		Assert.Empty(DuckCreator.duckGroupData);
		Assert.False(PlayerPrefs.HasKey("duckData1_name") || PlayerPrefs.HasKey("GlobalSave.coin"));
		Assert.Equal("true", PlayerPrefs.GetString("buyinapp"));

		settings.onClick("show quit");
		// Quit only records the request.
		settings.onClick("quit");
		Assert.True(Application.quitRequested);
		settings.onClick("okay");
		Engine.Frame();
		Assert.Equal("UI Main Menu", Application.loadedLevelName);
	}
}
