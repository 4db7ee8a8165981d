/*
 * Covers the mini-game HUD with its tutorial panel open and then closed, and the developers' scene
 * picker driven by numbered buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 17: the mini-game HUD with its tutorial panel; job 32: the developers' mini-game select.</summary>
public class MinigameMenuTests : MinigameTest
{
	static Text Label(string name, GameObject parent = null) => Make<Text>(name, parent);

	[Fact]
	public void Tutorial_shows_the_keyboard_lines_and_pauses_until_closed_while_the_HUD_shows_score_and_coins()
	{
		// With keyboard control on, the lines come from tutorial_keyboard rather than the touch
		// table.
		AssignControl.keyboard = true;
		MinigameInformationUI hud = null;
		ReadTutorial tutorial = null;
		Engine.Build(() =>
		{
			hud = Hud();
			GameObject panel = GameObject.Find("Minigame UI/protect touch");
			tutorial = Make<ReadTutorial>("Tutorial", panel);
			tutorial.gameObject.AddComponent<SceneAnalytics>();
			tutorial.tutorialName = "tut_climb4";
			tutorial.xml = Strings("tutorial_touch");
			tutorial.xml2 = Strings("tutorial_keyboard");
			tutorial.xmlMinigameName = Strings("minigame_names");
			tutorial.minigameName = Label("Title", panel).gameObject;
			tutorial.line1 = Label("line1", panel).gameObject;
			tutorial.line2 = Label("line2", panel).gameObject;
			tutorial.line3 = Label("line3", panel).gameObject;
			tutorial.line4 = Label("line4", panel).gameObject;
		});
		Engine.Frame();
		// While the tutorial is open, time stands still and the bottom HUD group is parked at y
		// -500. The title comes from minigame_names, and logData is the tutorial name without
		// "tut_", giving "climb4".
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(-500, hud.bottomGroup.transform.position.y);
		Assert.Equal("Climb 4", tutorial.minigameName.GetComponent<Text>().text);
		Assert.Equal("Catch the coins", tutorial.line2.GetComponent<Text>().text);
		Assert.True(tutorial.line3.activeSelf);
		Assert.False(tutorial.line4.activeSelf);
		Assert.Equal("climb4", tutorial.GetComponent<SceneAnalytics>().logData);

		// Return closes the tutorial and restarts time. The top score shows a tenth of 123 without
		// its fraction, 12, and the coin 3.5 shows as 3.
		MinigameInformationUI.score = 123;
		MinigameInformationUI.coin = 3.5f;
		Input.PressKey(KeyCode.Return);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameObject.Find("Minigame UI/protect touch") != null);
		Assert.Equal("12", hud.scoreNumberTop.GetComponent<Text>().text);
		Assert.Equal("3", hud.coinNumberBottom.GetComponent<Text>().text);
	}

	[Fact]
	public void Developer_select_loads_the_mini_game_of_the_numbered_button()
	{
		GameObject canvas = null;
		Engine.Build(() =>
		{
			canvas = Make("Canvas");
			// Thirty buttons named 1 to 30; button 11 is expected disabled and moved far off
			// screen, and button 19 loads fly4.
			for (int i = 1; i <= 30; i++) Make<Button>(i.ToString(), canvas);
			Make<selectminigamescene>("Select");
		});
		Engine.Frame();
		Button empty = canvas.transform.Find("11").GetComponent<Button>();
		Assert.False(empty.enabled);
		Assert.Equal(-10000000, empty.transform.position.x);
		canvas.transform.Find("19").GetComponent<Button>().onClick.Invoke();
		Engine.Frame();
		Assert.Equal("fly4", Application.loadedLevelName);
	}
}
