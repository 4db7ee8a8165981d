/*
 * Checks the start-up sequence: the logo handing over to the main menu, the preloader's progress
 * labels and the loading overlay's timing across a scene load.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void Logo_animation_end_loads_the_main_menu()
	{
		GameObject logo = null;
		// The logo carries SceneAnalytics with no analytic object in the scene, so the log is
		// expected to report that.
		Engine.Build(() => logo = Make("Logo", null, typeof(LogoProcess), typeof(SceneAnalytics)));
		Engine.Frames(3);
		logo.SendMessage("gotoMainMenu");
		Engine.Frame();
		Assert.Equal("UI Main Menu", Application.loadedLevelName);
		// Loading the menu is expected to destroy the logo, so the held reference compares equal
		// to null.
		Assert.True(logo == null);
		Assert.Contains("can't find analytic object", log);
	}

	[Fact]
	public void Preloader_shows_percent_progress_until_duckMonitor_loads()
	{
		Engine.Build(() => Make("Preloader", null, typeof(Preloader)));
		var shown = new System.Collections.Generic.List<string>();
		// Labels are gathered at every step, so each progress line can still be checked after
		// duckMonitor has loaded; the run stops at its limit of 20.
		Assert.True(Engine.RunUntil(() =>
		{
			shown.AddRange(GUILayout.labels);
			return Application.loadedLevelName == "duckMonitor";
		}, 20));
		Assert.Contains("Loading 0% (1)", shown);
		Assert.Contains("Loading 50% (3)", shown);
		Assert.Contains("Loading 90% (5)", shown);
	}

	[Fact]
	public void Loading_overlay_hides_itself_shows_for_its_delay_and_survives_loads()
	{
		LoadingScene overlay = null;
		Engine.Build(() => { overlay = Make<LoadingScene>("Loading"); overlay.timeDelay = 1f; });
		Engine.Frame();
		Assert.False(overlay.gameObject.activeSelf);

		LoadingScene.show();
		Application.LoadLevel("map");
		// With a 1 s delay the overlay is still up after 0.5 s, having outlived the load, and
		// hidden after 1.1 s, with delayHide back at -99.
		Engine.Seconds(0.5f);
		Assert.True(overlay.gameObject.activeSelf);
		Assert.Equal("map", Application.loadedLevelName);
		Engine.Seconds(0.6f);
		Assert.False(overlay.gameObject.activeSelf);
		Assert.Equal(-99f, LoadingScene.delayHide);
	}
}
