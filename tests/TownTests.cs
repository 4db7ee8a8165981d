/*
 * Drives the town, shop links and world map through the TownTest scene host. Each test sets
 * PlayerPrefs and static fields first, then loads a scene and steps frames with Engine. It then
 * taps objects or calls handlers directly, and asserts on the saved prefs, the loaded scene name,
 * panel positions and the static fields other scenes read. Most tests end by checking that nothing
 * was logged to errors.
 */
using SVGImporter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests : TownTest
{
	/// <summary>
	/// The three key images come from the canvas prefab, under keybg2, and not from BuildTown.
	/// </summary>
	static SVGImage Key(int n) => GameObject.Find("key" + n).GetComponent<SVGImage>();
	static Vector2 At(string panel) => GameObject.Find(panel).GetComponent<RectTransform>().anchoredPosition;

	[Fact]
	public void Town_arrival_unlocks_its_map_fades_the_new_key_and_sets_the_quest_board()
	{
		var canvas = (GameObject)Resources.Load("town prf/Canvas");
		// Gives each key its own color, so that after the fade the test can check key2 kept its
		// red and lost only alpha.
		canvas.transform.Find("keybg2/key1").GetComponent<SVGImage>().color = new Color(1, 1, 0, 1);
		canvas.transform.Find("keybg2/key2").GetComponent<SVGImage>().color = new Color(1, 0, 0, 1);
		canvas.transform.Find("keybg2/key3").GetComponent<SVGImage>().color = new Color(0, 0, 1, 1);
		GameObject leftover = null;
		// Makes a duck left over from a race and puts it in RunChecker.ducklist. The test expects
		// arrival in town to destroy it.
		Engine.Build(() => leftover = Duck("9999"));
		RunChecker.ducklist = new[] { leftover, null };
		// A present key of "2" should show only key2, and the value is reset to "-1" once the fade
		// is done.
		raceres.presentkey = "2";
		PlayerPrefs.SetInt("minigame5", 1);
		PlayerPrefs.SetString("town2Quest1", "pass");
		PlayerPrefs.SetString("ticket2", "ok");
		PlayerPrefs.SetString("EndSinglePlayerMode", "yes");
		// This handler is added after the one from the TownTest constructor, so it runs once the
		// town has been built and TownUI can be found. With relock on and slot 3 unlocked,
		// minigame3 is expected to be saved and minigame5 removed.
		Engine.SceneLoaded += scene =>
		{
			TownUI ui = GameObject.Find("Town").GetComponent<TownUI>();
			ui.relockAllMinigame = true;
			ui.minigameunlock[3] = true;
		};
		Engine.LoadScene("town2");
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("unlockmap2"));
		Assert.True(PlayerPrefs.HasKey("minigame3"));
		Assert.False(PlayerPrefs.HasKey("minigame5"));
		Assert.True(leftover == null);
		Assert.Equal(0f, At("keybg2").y);
		Assert.Equal(new[] { false, true, false }, new[] { Key(1).enabled, Key(2).enabled, Key(3).enabled });

		// After 3.6 seconds every key has faded below 0.05 alpha, and keybg2 is back at 800.
		Engine.Seconds(3.6f);
		for (int n = 1; n <= 3; n++) Assert.True(Key(n).color.a < 0.05f, "key" + n + " faded");
		Assert.Equal(new Color(1, 0, 0, Key(2).color.a), Key(2).color);
		Assert.Equal(800f, At("keybg2").y);
		Assert.Equal("-1", raceres.presentkey);

		// Of the quest markers checked, only quest4 is shown, at full alpha and at (640, 360).
		Assert.Equal(Vector3.zero, GameObject.Find("quest1").transform.localScale);
		Assert.Equal(Vector3.one, GameObject.Find("quest4").transform.localScale);
		Assert.Equal(1f, GameObject.Find("quest4").GetComponent<Image>().color.a);
		Assert.Equal(new Vector3(640, 360, 0), GameObject.Find("quest4").transform.position);
		Assert.Equal(Vector3.zero, GameObject.Find("quest5").transform.localScale);

		Assert.Equal(Vector2.zero, At("Unlocked Crown"));
		// Each hidecw call hides the current unlock panel and shows the next one: Crown, then
		// Improved Trainer, then Arcade.
		questdetector board = GameObject.Find("Town").GetComponent<questdetector>();
		board.hidecw();
		Assert.Equal(800f, At("Unlocked Crown").y);
		Assert.Equal(Vector2.zero, At("Unlocked Improved Trainer"));
		board.hidecw();
		Assert.Equal(Vector2.zero, At("Unlocked Arcade"));
		board.hidecw();
		Assert.Equal(800f, At("Unlocked Arcade").y);
		Assert.Empty(errors);
	}

	/// <summary>
	/// Each tap target should load the scene named next to it. The race tap goes to the NPC talk
	/// scene, not to a race.
	/// </summary>
	[Theory]
	[InlineData("shop", "shop")]
	[InlineData("training", "UI Duck Select")]
	[InlineData("race", "UI Talk with NPC_Remaster")]
	[InlineData("town7", "town7")]
	public void Town_tap_opens_its_scene(string tapped, string scene)
	{
		Engine.LoadScene("town2");
		Engine.Frame();
		Tap(tapped);
		Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Empty(errors);
	}

	[Fact]
	public void Town_feed_takes_15_coins_when_there_are_enough_and_leaving_refunds_uneaten_food()
	{
		// With 20 coins and a price of 15, the first feed tap leaves 5. The second tap is short of
		// coins, so the text stays "5".
		PlayerPrefs.SetFloat("GlobalSave.coin", 20);
		Engine.LoadScene("town2");
		Engine.Frame();
		Tap("feed");
		Tap("feed");
		Engine.Frame();
		Assert.Equal("5", TextOf("Im Coin/Text"));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Coin").Length);
		// Leaving by the map click goes to "map" with backTo set to town2. The balance returns to
		// 20, which means uneaten food is refunded.
		GameObject.Find("front layer start at 9000").GetComponent<ScrollByPointer>().mapClick();
		Engine.Frame();
		Assert.Equal("map", Application.loadedLevelName);
		Assert.Equal("town2", maplinkto.backTo);
		Assert.Equal(20f, CoinSystem.balance());
	}

	[Fact]
	public void Town_tournament_needs_the_town_ticket()
	{
		Engine.LoadScene("town2");
		Engine.Frame();
		Tap("tournament");
		Engine.Frame();
		// Without ticket2 the No Ticket panel moves to 0. While it is shown, tapping shop does not
		// leave the town.
		Assert.Equal(Vector2.zero, At("No Ticket"));
		Tap("shop");
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
		GameObject.Find("Town").GetComponent<questdetector>().hideself("No Ticket");
		PlayerPrefs.SetString("ticket2", "ok");
		Tap("tournament");
		Engine.Frame();
		Assert.Equal("tournament", Application.loadedLevelName);
		Assert.Equal("town2", tournamentbotton.backto);
		// Opening the tournament saves town2 as the way back and resets raceres.index to "-1".
		Assert.Equal("-1", raceres.index);
	}

	[Fact]
	public void Town6_final_race_needs_three_keys()
	{
		// This pref removes the Box from town6.
		PlayerPrefs.SetString("t6removebg41", "true");
		PlayerPrefs.SetString("key2", "ok");
		Engine.LoadScene("town6");
		Engine.Frame();
		Assert.Null(GameObject.Find("Box"));
		Tap("finalrace");
		Engine.Frame();
		// Only key2 is owned, so the message asks for 2 more keys and k2ok is lit.
		Assert.Equal("YOU NEED 2 KEYS TO UNLOCK", TextOf("moretext"));
		Assert.Equal(Vector3.one, GameObject.Find("keybg").transform.localScale);
		Assert.True(GameObject.Find("k2ok").GetComponent<SVGImage>().enabled);
		Assert.Equal("town6", Application.loadedLevelName);
		GameObject.Find("Town").GetComponent<questdetector>().hidekey();
		PlayerPrefs.SetString("key1", "ok");
		PlayerPrefs.SetString("key3", "ok");
		Tap("finalrace");
		Engine.Frame();
		Assert.Equal("UI Talk with NPC_Remaster", Application.loadedLevelName);
		// With all three keys saved, the final race goes through the NPC talk scene and queues
		// "area_6_final".
		Assert.Equal("area_6_final", DuckManagement.nextScene);
		Assert.Empty(errors);
	}

	[Fact]
	public void Town_duck_tapped_shows_its_status_and_eating_gives_energy_exp_and_a_level_up_badge()
	{
		SaveDuck("Izzy", 250, 80);
		PlayerPrefs.SetFloat("GlobalSave.coin", 15);
		Engine.LoadScene("town2");
		Engine.Frame();
		Tap("p0");
		Assert.Equal("Izzy", TextOf("Duck Status Popup/Duck Name"));
		Assert.Equal("3", TextOf("Duck Status Popup/Running/Number"));
		Assert.Equal("1", TextOf("Duck Status Popup/Energy/Number"));

		GameObject duck = GameObject.Find("p0");
		// Touching the food stand should set waitfood within 200 steps. Feeding only reaches the
		// duck after that.
		duck.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("foodStand")));
		Assert.True(Engine.RunUntil(() => duck.GetComponent<townDuckAI>().waitfood, 200));
		Tap("feed");
		// townfoodScript.havefood holds the food that was just spawned. Its trigger with the stand
		// lets the waiting duck claim it as eater.
		GameObject food = townfoodScript.havefood;
		food.SendMessage("OnTriggerEnter2D", GameObject.Find("foodStand").GetComponent<Collider2D>());
		Engine.Frames(2);
		Assert.Same(duck, food.GetComponent<townfoodScript>().eater);
		Assert.Equal("eat", duck.GetComponent<AttachImage>().image.GetComponent<Animator>().state);
		food.SendMessage("EatFinish");
		// Eating saves 110 Energy for save 1, raises the shown Energy level from 1 to 2, and pops
		// up the EN Lv Up badge.
		Assert.Equal(110f, PlayerPrefs.GetFloat("1.Energy"));
		Assert.Equal("2", TextOf("Duck Status Popup/Energy/Number"));
		Assert.Equal(Vector3.one, GameObject.Find("EN Lv Up").transform.localScale);
		// Remove destroys the food, and the duck's eat reference is cleared.
		food.SendMessage("Remove");
		Engine.Frame();
		Assert.True(food == null);
		Assert.Null(duck.GetComponent<townDuckAI>().eat);
		Assert.Empty(errors);
	}

	[Fact]
	public void World_map_locks_unvisited_planets_gates_town4_and_links_back_settings_and_the_code()
	{
		Engine.SceneLoaded += scene =>
		{
			// Builds the objects of the map scene only.
			if (scene != "map") return;
			Make<Canvas>("Buy Now");
			Make("lock", null, typeof(RectTransform));
			for (int i = 1; i <= 6; i++) Make("B Planet 0" + i, null, typeof(Image), typeof(Button));
			Make<mapscript>("Map");
			foreach (string link in new[] { "back", "town4" }) Make<maplinkto>(link).linkTo = link;
		};
		// unlockmap1 is set here and arriving in town2 sets unlockmap2, so planets 1 and 2 keep
		// their buttons. Planets 3 to 6 lose theirs, and planet 3 gets a lock clone.
		PlayerPrefs.SetInt("unlockmap1", 1);
		Engine.LoadScene("town2");
		Engine.Build(() => Make<maplinkto>("Map Button").linkTo = "map");
		Engine.Frame();
		GameObject.Find("Map Button").GetComponent<maplinkto>().GO();
		Engine.Frames(2);
		Assert.Equal("map", Application.loadedLevelName);
		for (int i = 1; i <= 6; i++)
			Assert.Equal(i > 2, GameObject.Find("B Planet 0" + i).GetComponent<Button>() == null);
		Assert.NotNull(GameObject.Find("B Planet 03/lock(Clone)"));

		// On Android, the town4 link shows the Buy Now canvas as an overlay and stays on the map.
		Application.platform = RuntimePlatform.Android;
		GameObject.Find("town4").GetComponent<maplinkto>().GO();
		Engine.Frame();
		Assert.Equal(RenderMode.ScreenSpaceOverlay, GameObject.Find("Buy Now").GetComponent<Canvas>().renderMode);
		Assert.Equal("map", Application.loadedLevelName);

		mapscript map = GameObject.Find("Map").GetComponent<mapscript>();
		// This set sequence of left and right calls is expected to load DeveloperMode.
		foreach (char c in "LLLRRRLRLRRRRLLL") if (c == 'L') map.l(); else map.r();
		Engine.Frame();
		Assert.Equal("DeveloperMode", Application.loadedLevelName);
		Application.LoadLevel("map");
		Engine.Frames(2);
		GameObject.Find("back").GetComponent<maplinkto>().GO();
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);

		Engine.Build(() => Make<maplinkto>("Settings Button").linkTo = "setting");
		Engine.Frame();
		GameObject.Find("Settings Button").GetComponent<maplinkto>().GO();
		Engine.Frame();
		Assert.Equal("UI Setting", Application.loadedLevelName);
		// The settings link saves town2 as the scene to go back to.
		Assert.Equal("town2", setting_control.backScene);
		Assert.Empty(errors);
	}
}
