// The scenes of the town, the races and their results as the tests build them (the scripts' own
// object names), with the host's taps and finish-line contacts. Race scenes are named
// "race_<town>_<n>"; the result scene RunChecker opens is "raceresult".
using System;
using System.Collections.Generic;
using System.Linq;
using SVGImporter;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for town tests; each instance hooks SceneLoaded so that loading a scene by name builds the
/// objects its scripts look up by name, before the test steps any frames.
/// </summary>
public abstract class TownTest : GameTest
{
	/// <summary>
	/// The order sets the popup's children. Each stat gets its own child with a "Number" Text,
	/// which the tests reach by paths such as "Duck Status Popup/Running/Number".
	/// </summary>
	protected static readonly string[] Stats = { "Running", "Swimming", "Flying", "Climbing", "Jumping", "Intelligence", "Energy" };

	protected TownTest()
	{
		Engine.SceneLoaded += scene =>
		{
			// "raceresult" starts with neither "town" nor "race_", so it falls through to the last
			// check. Any other scene name gets nothing built here.
			if (scene.StartsWith("town")) BuildTown(scene);
			else if (scene.StartsWith("race_")) BuildRace(scene);
			else if (scene == "raceresult") BuildResult();
		};
	}

	/// <summary>
	/// The tests read a local y of 800 as the hidden place and an anchored 0 as shown, so panels
	/// start at 800 unless a parent needs another value, as the race HUD's -800 does.
	/// </summary>
	protected static GameObject Panel(string name, GameObject parent = null, float y = 800)
	{
		GameObject g = Make(name, parent, typeof(RectTransform));
		g.transform.localPosition = new Vector3(0, y, 0);
		return g;
	}

	/// <summary>
	/// Makes one map per race, each with the given number of rival ducks, all running at rivalRun
	/// and with every other stat at 1. For example, Fields(1, 2, 1.5f) gives a single race with two
	/// rivals.
	/// </summary>
	protected static tournamentducksetting.mapparam[] Fields(int races, int ducks, float rivalRun)
	{
		var maps = new tournamentducksetting.mapparam[races];
		for (int i = 0; i < races; i++)
		{
			maps[i] = new tournamentducksetting.mapparam { duck = new tournamentducksetting.duckparam[ducks] };
			for (int d = 0; d < ducks; d++)
				maps[i].duck[d] = new tournamentducksetting.duckparam { run = rivalRun, swim = 1, climb = 1, fly = 1, jump = 1, intel = 1 };
		}
		return maps;
	}

	/// <summary>
	/// ScrollByPointer is put first in the component list, and that is the component returned, so
	/// callers can set price or npcxml on it straight away.
	/// </summary>
	static ScrollByPointer Tappable(string name, GameObject front, params Type[] more)
		=> Make(name, front, more.Prepend(typeof(ScrollByPointer)).ToArray()).GetComponent<ScrollByPointer>();

	static void BuildTown(string scene)
	{
		MainCamera();
		Make("Town", null, typeof(TownUI), typeof(questdetector));
		for (int i = 1; i <= 10; i++) Make("Tutorial " + i, null, typeof(RectTransform));
		foreach (string p in new[] { "keybg", "No Ticket", "Unlocked Crown", "Unlocked Improved Trainer", "Unlocked Arcade" }) Panel(p);
		Make<Text>("Text", Make("Im Coin"));
		Make<Text>("moretext");
		Make<Button>("B Open");
		for (int i = 1; i <= 3; i++) Make<SVGImage>("k" + i + "ok").enabled = false;
		for (int i = 1; i <= 5; i++) Make("quest" + i, null, typeof(Image), typeof(uifollow));
		GameObject popup = Make("Duck Status Popup", null, typeof(RectTransform), typeof(uifollow));
		Make<Text>("Duck Name", popup);
		foreach (string stat in Stats) Make<Text>("Number", Make(stat, popup));
		Make<Text>("Text", Make("EN Lv Up", null, typeof(Image)));

		GameObject front = Make("front layer start at 9000", null, typeof(ScrollByPointer));
		// The town layer scrolls only sideways.
		front.GetComponent<ScrollByPointer>().lockY = true;
		foreach (string n in new[] { "far layer start at 8000", "very far layer start at 7000", "tl", "br", "turbine", "map6_bg_ground4_1", "map6_bg_ground4_2" }) Make(n);
		Make("goright", front).transform.localPosition = new Vector3(-20, 0, 0);
		Make("goleft", front).transform.localPosition = new Vector3(20, 0, 0);
		// The food renderer starts hidden.
		Make("food", front, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(townfoodScript)).GetComponent<SpriteRenderer>().enabled = false;
		Make("foodStand", front, typeof(BoxCollider2D));
		Make("wait food trigger", front).transform.localPosition = new Vector3(5, 0, 0);
		Make("floor2", front).transform.localPosition = new Vector3(0, -1, 0);
		// The feed tests depend on this price of 15: with 20 coins the first tap leaves 5.
		Tappable("feed", front).price = 15;
		foreach (string n in new[] { "shop", "training", "town7", "Box", "finalrace" }) Tappable(n, front);
		// Takes the character right after "town", so "town2" gives '2'. That makes npcxml
		// "area2_npc1", the race "race_2_1" and the item "ticket2". Only one-digit town numbers
		// fit.
		char town = scene[4];
		ScrollByPointer race = Tappable("race", front, typeof(tournamentlist), typeof(tournamentducksetting), typeof(itemlist));
		race.npcxml = "area" + town + "_npc1";
		race.GetComponent<tournamentlist>().runlist = new[] { "race_" + town + "_1" };
		race.GetComponent<tournamentducksetting>().map = Fields(1, 2, 1.5f);
		race.GetComponent<itemlist>().item = new[] { "key1", "ticket" + town, "150" };
		ScrollByPointer cup = Tappable("tournament", front, typeof(tournamentlist), typeof(tournamentducksetting));
		cup.GetComponent<tournamentlist>().runlist = new[] { "race_" + town + "_4", "race_" + town + "_5", "race_" + town + "_6" };
		// The tournament runs three races, each with four rivals.
		cup.GetComponent<tournamentducksetting>().map = Fields(3, 4, 1.5f);
		// The player duck is placed only when save slot 0 exists, and it is tagged Player.
		if (DuckCreator.hasIndexSave(0))
		{
			GameObject duck = Make("p0", front, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(AttachImage), typeof(townDuckAI), typeof(ScrollByPointer));
			duck.tag = "Player";
			duck.GetComponent<AttachImage>().image = Duck("0");
		}
	}

	protected static void Tap(string name)
	{
		// Sends the mouse-down and then the mouse-up message, in that order, to the object found
		// by name, just as a real tap would arrive.
		GameObject g = GameObject.Find(name);
		g.SendMessage("OnMouseDown");
		g.SendMessage("OnMouseUp");
	}

	static void BuildRace(string scene)
	{
		// The camera looks at itself, and its limits at ±1000 stay well outside the course.
		CameraClass cam = MainCamera(typeof(CameraClass)).GetComponent<CameraClass>();
		cam.m_look = cam.gameObject;
		(cam.limitTopLeft = Make("limit tl")).transform.position = new Vector3(-1000, 1000, 0);
		(cam.limitBottomRight = Make("limit br")).transform.position = new Vector3(1000, -1000, 0);
		Make("player");
		// Only this one race scene gets a boss duck.
		if (scene == "race_5_9") Duck("9999", "boss");
		Make("Race", null, typeof(tournamentMultiduck));
		// The finish line sits at x 20. RunRace reads its position each step.
		Make("finish", null, typeof(BoxCollider2D), typeof(RunChecker)).transform.position = new Vector3(20, 0, 0);
		GameObject hud = Make("HUD", null, typeof(RectTransform), typeof(raceui));
		Panel("Quit Comfirmation Panel", hud, -800);
		Panel("Out of Energy Panel", hud, -800);
	}

	/// <summary>Runs the race, the host telling the finish line of each racer that reaches it,
	/// until a scene loads.</summary>
	protected static void RunRace()
	{
		string scene = Application.loadedLevelName;
		// Holds the racers already reported, so that each one gets OnTriggerEnter2D at most once,
		// even while it stays past the line.
		var crossed = new HashSet<PlayerClass>();
		Engine.RunUntil(() =>
		{
			// Returning true ends the loop once any scene change happens, which is usually
			// RunChecker opening the result scene. Otherwise the loop goes on until the 1000 limit
			// passed to RunUntil.
			if (Application.loadedLevelName != scene) return true;
			GameObject line = GameObject.Find("finish");
			foreach (PlayerClass p in UnityEngine.Object.FindObjectsOfType<PlayerClass>())
				if (p.transform.position.x >= line.transform.position.x && crossed.Add(p))
					line.SendMessage("OnTriggerEnter2D", p.GetComponent<Collider2D>());
			return false;
		}, 1000);
	}

	static void BuildResult()
	{
		// The sound and coin objects are put straight into raceres fields rather than found by
		// name.
		raceres res = Make<raceres>("Result");
		res.winsound = Make("win sound");
		res.losesound = Make("lose sound");
		res.coin = Make("Coin");
		Make<Text>("Text", res.coin);
		// The coin panel starts inactive. Its Text child is made first, so it is there once the
		// panel is shown.
		res.coin.SetActive(false);
		Make<Text>("Text Position");
		Make<Text>("Text Result");
		// Makes six camera objects, "Camera (0)" to "Camera (5)".
		for (int i = 0; i < 6; i++) Make("Camera (" + i + ")");
	}

	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
