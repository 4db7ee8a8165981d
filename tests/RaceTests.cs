/*
 * Drives whole race flows through the test engine: a town race from the tap to its rewards, a
 * three-race tournament, the boss race, the track pads, the boost and quit panels, and the NPC
 * dialog. Tests share state through static fields of the game classes, such as
 * DuckManagement.selectSaveIndex, tournamentlist.readrunlist and raceres.town, and these are set
 * before a scene loads because the scene reads them as it starts. Objects each scene needs are
 * created in Engine.SceneLoaded handlers or with Engine.Build before the load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : TownTest
{
	[Fact]
	public void Single_race_from_the_town_tap_to_its_rewards_and_back_and_a_repeat_win_pays_60()
	{
		SaveDuck("Izzy");
		Engine.LoadScene("town2");
		Engine.Frame();
		WinTownRace();
		Assert.Equal("1ST", TextOf("Text Position"));
		Assert.Equal("pass", PlayerPrefs.GetString("town2Quest1"));
		Assert.Equal("ok", PlayerPrefs.GetString("key1"));
		Assert.Equal("ok", PlayerPrefs.GetString("ticket2"));
		// The first win leaves a balance of 150 and the label shows 150; the repeat win below
		// raises the balance to 210, so the label then shows the 60 earned by that race, not the
		// balance.
		Assert.Equal(150f, CoinSystem.balance());
		Assert.Equal("150", GameObject.Find("Coin/Text").GetComponent<UnityEngine.UI.Text>().text);
		GameObject.Find("Result").GetComponent<raceres>().conclick();
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
		Engine.Frame();
		// A second frame after returning to town2 is needed before keybg2 sits at y 0.
		Assert.Equal(0f, GameObject.Find("keybg2").transform.localPosition.y);
		WinTownRace();
		Assert.Equal(210f, CoinSystem.balance());
		Assert.Equal("60", GameObject.Find("Coin/Text").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Empty(errors);
	}

	/// <summary>
	/// Walks one town race from the race tap to the result screen, loading the duck select and the
	/// chosen slot's next scene by hand; it expects race_2_1, so it only serves town2.
	/// </summary>
	static void WinTownRace()
	{
		Tap("race");
		Engine.Frame();
		Assert.Equal("UI Talk with NPC_Remaster", Application.loadedLevelName);
		// The NPC talk is skipped by loading the duck select directly.
		Application.LoadLevel("UI Duck Select");
		Engine.Frame();
		// The slot screen (DuckManagement, job 5) picks slot 0 and opens its next scene.
		DuckManagement.selectSaveIndex = "0";
		Application.LoadLevel(DuckManagement.nextScene);
		Engine.Frame();
		Assert.Equal("race_2_1", Application.loadedLevelName);
		RunRace();
		Assert.Equal("raceresult", Application.loadedLevelName);
		Engine.Frame();
	}

	/// <summary>
	/// Creates what the tournament and tournamentname scenes need: both get the team name field,
	/// three page objects and the button handler. Only tournament also gets the start button hidden
	/// with a zero x scale, six duck focus points with masters under the first three, and for each
	/// of three slots a select target 200 units apart plus a drag image tied to its shown duck
	/// image.
	/// </summary>
	static void BuildTournament(string scene)
	{
		if (scene != "tournament" && scene != "tournamentname") return;
		MainCamera();
		Make<InputField>("teamname");
		for (int i = 1; i <= 3; i++) Make("pg" + i);
		Make<tournamentbotton>("Buttons");
		if (scene != "tournament") return;
		Make("B Start").transform.localScale = new Vector3(0, 1, 1);
		for (int i = 1; i <= 6; i++)
		{
			GameObject focus = Make("Camera Focus Duck " + i);
			if (i <= 3) Make("DuckMaster" + i, focus);
			Make<SpriteRenderer>("BG_Duck_Available_Shadow" + i);
		}
		for (int i = 0; i < 3; i++)
		{
			Make<Image>("select" + i).transform.localPosition = new Vector3(200 * i, 0, 0);
			RawImage shown = Make<RawImage>("Duck Image " + i);
			shown.texture = new Texture2D(1, 1) { name = "duck" + i };
			RawImage drag = Make<RawImage>("Drag Duck " + i);
			drag.gameObject.AddComponent<TournamentDuckImageMove>().duckM = shown.gameObject;
			drag.transform.localPosition = new Vector3(0, -300, 0);
		}
	}

	[Fact]
	public void Tournament_of_three_races_won_unlocks_the_next_town()
	{
		// Three saved ducks fill the three slots, and ticket2 is set here as a won town2 race
		// would set it.
		for (int i = 0; i < 3; i++) SaveDuck("Duck" + i);
		PlayerPrefs.SetString("ticket2", "ok");
		Engine.SceneLoaded += BuildTournament;
		Engine.SceneLoaded += scene =>
		{
			if (scene != "tournamentresult") return;
			for (int i = 1; i <= 4; i++) Make<Text>("Text Team " + i);
			Make<tournamentres>("Result");
		};
		Engine.LoadScene("town2");
		Engine.Frame();
		Tap("tournament");
		Engine.Frames(2);
		for (int i = 0; i < 3; i++)
		{
			// With the pointer at slot i's select target, 200 times i along x, drag and drop place
			// image i in slot i; after all three, duckindex reads 1, 2, 3 and the start button is
			// scaled back to 1.
			Input.mousePosition = new Vector3(200 * i, 0, 0);
			var drag = GameObject.Find("Drag Duck " + i).GetComponent<TournamentDuckImageMove>();
			drag.Drag();
			drag.DropOn();
		}
		Assert.Equal(1f, GameObject.Find("B Start").transform.localScale.x);
		Assert.Equal(new[] { 1, 2, 3 }, TournamentDuckImageMove.duckindex);
		// After teamname() and two frames the field holds a name, which the result screen must
		// later show as team 1.
		GameObject.Find("Buttons").GetComponent<tournamentbotton>().teamname();
		Engine.Frames(2);
		string team = GameObject.Find("teamname").GetComponent<InputField>().text;
		GameObject.Find("Buttons").GetComponent<tournamentbotton>().startrace();
		// The tournament runs race_2_4 to race_2_6 in turn, each with the next saved duck, Duck0
		// to Duck2, and each result click leads on to the next race.
		for (int race = 4; race <= 6; race++)
		{
			Engine.Frames(2);
			Assert.Equal("race_2_" + race, Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("Duck" + (race - 4)));
			RunRace();
			Engine.Frame();
			Assert.Equal("1ST", TextOf("Text Position"));
			GameObject.Find("Result").GetComponent<raceres>().conclick();
		}
		Engine.Frames(2);
		Assert.Equal("tournamentresult", Application.loadedLevelName);
		Assert.Equal(team, TextOf("Text Team 1"));
		// Winning all three races passes town2Quest4, and leaving the result goes to the map with
		// unlockmap3 set to true.
		Assert.Equal("pass", PlayerPrefs.GetString("town2Quest4"));
		GameObject.Find("Result").GetComponent<tournamentres>().backtotown();
		Engine.Frame();
		Assert.Equal("map", Application.loadedLevelName);
		Assert.Equal("true", PlayerPrefs.GetString("unlockmap3"));
		Assert.Empty(errors);
	}

	/// <summary>
	/// With bossRun 1.5 the player finishes 1ST, earns key3 and goes on to town6; with 0.5 it
	/// finishes 2ND, gets no key3 and returns to town5.
	/// </summary>
	[Theory]
	[InlineData(1.5f, "1ST", "town6")]
	[InlineData(0.5f, "2ND", "town5")]
	public void Boss_race_won_leads_to_town6_and_lost_back_to_town5(float bossRun, string place, string town)
	{
		SaveDuck("Izzy");
		OpenBossRace(bossRun);
		DuckManagement.selectSaveIndex = "0";
		Application.LoadLevel(DuckManagement.nextScene);
		Engine.Frames(2);
		// The rival racer takes the boss object as its picture.
		Assert.Same(GameObject.Find("boss"), GameObject.Find("NPC").GetComponent<PlayerClass>().picture);
		RunRace();
		Engine.Frame();
		Assert.Equal(place, TextOf("Text Position"));
		GameObject.Find("Result").GetComponent<raceres>().conclick();
		Engine.Frame();
		Assert.Equal(town, Application.loadedLevelName);
		Assert.Equal(place == "1ST", PlayerPrefs.HasKey("key3"));
		Assert.Empty(errors);
	}

	[Fact]
	public void A_boss_race_left_at_its_duck_select_leaves_a_later_town_race_as_it_is()
	{
		SaveDuck("Izzy");
		OpenBossRace(1.5f);
		// Leaving through backScene returns to town5, and the later town2 result must still return
		// to town2, so leaving the boss race does not carry its route into later races.
		Application.LoadLevel(DuckManagement.backScene);
		Engine.Frame();
		Assert.Equal("town5", Application.loadedLevelName);
		Application.LoadLevel("town2");
		Engine.Frame();
		WinTownRace();
		GameObject.Find("Result").GetComponent<raceres>().conclick();
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
		Assert.Empty(errors);
	}

	/// <summary>
	/// Builds the boss race object with the run list race_5_9, its race data and key3 as the prize,
	/// loads bossrace and runs eight frames, by which point the duck select must be open.
	/// </summary>
	static void OpenBossRace(float bossRun)
	{
		Engine.Build(() =>
		{
			GameObject boss = Make("Boss Race", null, typeof(extrarace), typeof(tournamentlist), typeof(tournamentducksetting), typeof(itemlist));
			boss.GetComponent<tournamentlist>().runlist = new[] { "race_5_9" };
			boss.GetComponent<tournamentducksetting>().map = Fields(1, 2, bossRun);
			boss.GetComponent<itemlist>().item = new[] { "key3" };
		});
		Engine.LoadScene("bossrace");
		Engine.Frames(8);
		Assert.Equal("UI Duck Select", Application.loadedLevelName);
	}

	[Fact]
	public void Race_pads_stop_the_racer_for_its_stat_delay_then_jump_warp_and_climb()
	{
		StartRace();
		JumpTrigger jumpPad = null;
		WarpTrigger warpPad = null;
		WallTigger wall = null;
		Engine.Build(() =>
		{
			jumpPad = Make<JumpTrigger>("jump pad");
			jumpPad.transform.position = new Vector3(2, 0, 0);
			jumpPad.jumpDelay = 100; jumpPad.jumpPower = 6; jumpPad.jumpSpeed = 3; jumpPad.jumpSpeedDuration = 0.5f;
			warpPad = Make<WarpTrigger>("warp pad");
			warpPad.warpDelay = 200;
			warpPad.warpTo = Make("warp exit");
			warpPad.warpTo.transform.position = new Vector3(50, 4, 0);
			wall = Make<WallTigger>("wall");
		});
		Engine.Seconds(3.1f);
		GameObject you = GameObject.Find("Izzy");
		PlayerClass racer = you.GetComponent<PlayerClass>();
		Rigidbody2D body = you.GetComponent<Rigidbody2D>();
		Assert.InRange(you.transform.position.x, 0.05f, 1f);

		// With jumpDelay 100 the racer is held at the pad's x of 2 past 0.9 s, and by 1.1 s it
		// moves at jumpSpeed 3 along x with an upward velocity.
		jumpPad.SendMessage("OnTriggerEnter2D", you.GetComponent<Collider2D>());
		Assert.Equal(2f, you.transform.position.x);
		Engine.Seconds(0.9f);
		Assert.Equal(2f, you.transform.position.x);
		Engine.Seconds(0.2f);
		Assert.Equal(3f, body.velocity.x);
		Assert.True(body.velocity.y > 0);

		// With warpDelay 200 the racer is still away from the exit at 1.9 s while two teleport
		// effects play, and by 2.1 s it stands at the exit's x of 50.
		warpPad.SendMessage("OnTriggerEnter2D", you.GetComponent<Collider2D>());
		Engine.Seconds(1.9f);
		Assert.Equal(2, Object.FindObjectsOfType<Animator>().Count(a => a.name == "VFX_teleport(Clone)"));
		Assert.NotEqual(50f, you.transform.position.x);
		Engine.Seconds(0.2f);
		Assert.InRange(you.transform.position.x, 50f, 50.5f);

		// The wall sets a straight climb of 3 upward; leaving it gives a gravity scale of 2 and a
		// roll between 300 and 359 degrees that the picture mirrors, and 0.6 s later the roll is
		// back to 0.
		wall.SendMessage("OnTriggerEnter2D", you.GetComponent<Collider2D>());
		Engine.Frame();
		Assert.Equal(new Vector2(0, 3), body.velocity);
		wall.SendMessage("OnTriggerExit2D", you.GetComponent<Collider2D>());
		Engine.Frame();
		Assert.Equal(2f, body.gravityScale);
		Assert.InRange(racer.roll, 300f, 359f);
		Assert.Equal(racer.roll, racer.picture.transform.eulerAngles.z, 2);
		Engine.Seconds(0.6f);
		Assert.Equal(0f, racer.roll);
		Assert.Empty(errors);
	}

	/// <summary>A race as the town starts it: town1's first race, with duck slot 0 against one rival.</summary>
	static void StartRace()
	{
		// Every static is set before LoadScene because the race scene reads them as it starts;
		// raceres.town is where leaving the race goes, as the exit to town1 in the boost test
		// shows.
		SaveDuck("Izzy");
		tournamentducksetting.currentmapdata = Fields(1, 2, 1);
		tournamentlist.readrunlist = new[] { "race_1_1" };
		tournamentlist.currentindex = 1;
		ScrollByPointer.comefromtown = true;
		DuckManagement.selectSaveIndex = "0";
		raceres.town = "town1";
		Engine.LoadScene("race_1_1");
	}

	[Fact]
	public void Race_boost_doubles_the_pace_for_a_second_and_spends_energy_until_the_duck_is_sent_home()
	{
		StartRace();
		Engine.Frame();
		raceui hud = GameObject.Find("HUD").GetComponent<raceui>();
		// A boost before the race has started leaves racespeedup at 1.
		hud.pndown();
		Assert.Equal(1f, raceui.racespeedup);
		Engine.Seconds(3.1f);
		// townClick opens the quit panel and pauses the race, so five frames leave the racer's x
		// unchanged until cancelClick resumes it.
		hud.townClick();
		Assert.Equal(Vector3.zero, GameObject.Find("Quit Comfirmation Panel").transform.localPosition);
		Transform you = GameObject.Find("Izzy").transform;
		float x = you.position.x;
		Engine.Frames(5);
		Assert.Equal(x, you.position.x);
		hud.cancelClick();
		Engine.Frame();
		x = you.position.x;
		// A boost moves the racer 5 further within 0.5 s, racespeedup is back to 1 after one
		// second, and the duck's energy then stands at 75.
		hud.pndown();
		Assert.NotNull(GameObject.Find("boost"));
		Engine.Seconds(0.5f);
		Assert.Equal(x + 5f, you.position.x, 3);
		Engine.Seconds(0.5f);
		Assert.Equal(1f, raceui.racespeedup);
		Assert.Equal(75f, tournamentducksetting.currentmapdata[0].duck[0].en, 0);
		// Three more boosts one second apart use up the energy: time stops at timeScale 0 and the
		// out-of-energy panel shows, and ok restores timeScale 1 and sends the duck to town1.
		for (int i = 0; i < 3; i++)
		{
			hud.pndown();
			Engine.Seconds(1f);
		}
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Vector3.zero, GameObject.Find("Out of Energy Panel").transform.localPosition);
		hud.ok();
		Engine.Frame();
		Assert.Equal("town1", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(errors);
	}

	[Fact]
	public void Race_npc_says_its_lines_shows_its_picture_and_leads_to_the_duck_select_or_back()
	{
		// raceres.town is where back() returns, and the xmltag area2_npc3 picks the NPC's two
		// lines from the npc strings and its picture npc_map_2_3.
		raceres.town = "town2";
		Engine.SceneLoaded += scene =>
		{
			if (scene != "UI Talk with NPC_Remaster") return;
			Make<Text>("xmltext");
			Make<Text>("xmltext2");
			Make<SVGImporter.SVGImage>("NPC");
			Make<DialogNPCRead>("Talk").xmlfile = Strings("npc");
		};
		DialogNPCRead.xmltag = "area2_npc3";
		Engine.LoadScene("UI Talk with NPC_Remaster");
		Engine.Frame();
		Assert.Equal("Race me!", TextOf("xmltext"));
		Assert.Equal("Win and the prize is yours.", TextOf("xmltext2"));
		Assert.Equal("npc_map_2_3", GameObject.Find("NPC").GetComponent<SVGImporter.SVGImage>().vectorGraphics.name);
		// go() leads to the duck select; reloading the talk scene and calling back() returns to
		// the town held in raceres.town.
		GameObject.Find("Talk").GetComponent<DialogNPCRead>().go();
		Engine.Frame();
		Assert.Equal("UI Duck Select", Application.loadedLevelName);

		Application.LoadLevel("UI Talk with NPC_Remaster");
		Engine.Frames(2);
		GameObject.Find("Talk").GetComponent<DialogNPCRead>().back();
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
	}
}
