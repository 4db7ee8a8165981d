/*
 * Plays the story scenes end to end: the opening cutscene into duck creation and the tutorial
 * race, the town6 box and its cutscene, the ending, and the area 6 hazards. The constructor hooks
 * scene loading so each cutscene, TutorialRace or creation scene gets the objects its scripts
 * need. Tests then advance panels with Play, drive the race with clicks, drags and trigger
 * messages, and check scenes, preferences and positions.
 */
using UnityEngine;
using Xunit;

/// <summary>The opening and tutorial race, the town6 box and ending cutscenes, area 6.</summary>
public class StoryTests : TownTest
{
	public StoryTests()
	{
		// Runs on every scene load in these tests. Every cutscene gets the same cutscene_town6
		// script and four panels named "1" to "4".
		Engine.SceneLoaded += scene =>
		{
			if (scene.StartsWith("cutscene_"))
			{
				Make<cutscene_town6>("Cutscene");
				for (int i = 1; i <= 4; i++) Make("" + i);
			}
			if (scene == "TutorialRace") BuildTutorial();
			if (scene == "UI Duck Creation") BuildCreation();
		};
	}

	/// <summary>
	/// Advances one panel per call, then waits 0.6 seconds before the next.
	/// </summary>
	static void Play(int panels)
	{
		var cut = GameObject.Find("Cutscene").GetComponent<cutscene_town6>();
		for (int i = 0; i < panels; i++)
		{
			cut.downdelay(500);
			Engine.Seconds(0.6f);
		}
	}

	static void BuildTutorial()
	{
		MainCamera();
		TutorialRace race = Make<TutorialRace>("EventSystem");
		race.txt1 = Make("txt1"); race.txt2 = Make("txt2"); race.txt3 = Make("txt3"); race.txt4 = Make("txt4");
		race.board = Make("board");
		race.button = Make("button");
		race.countDown = Make<Animator>("countdown").gameObject;
		race.enegy = Make<Animator>("energy").gameObject;
		race.fader = Make("Fader", null, typeof(SpriteRenderer), typeof(Fader)).GetComponent<Fader>();
		GameObject stand = Make("foodStand", null, typeof(BoxCollider2D));
		GameObject duck = race.duck = Duck("0", "duck");
		// The duck stands on the ground throughout: no gravity pulls it.
		duck.AddComponent<Rigidbody2D>().isKinematic = true;
		var handle = Make<TutorialRaceClicked>("drag");
		handle.target = duck;
		race.DragButton = handle.gameObject;
		var runner = duck.AddComponent<TutorialRaceDuck>();
		runner.buttonDrag = handle.gameObject;
		runner.foodStand = stand;
		GameObject food = race.food = Make("food", null, typeof(Rigidbody2D), typeof(Animator), typeof(BoxCollider2D), typeof(TutorialRaceFood));
		// The food starts at x 4, away from the duck at the origin.
		food.transform.position = new Vector3(4, 0, 0);
		food.GetComponent<TutorialRaceFood>().foodStand1 = stand;
		Make("fall trigger", null, typeof(BoxCollider2D));
		Make("win trigger", null, typeof(BoxCollider2D));
	}

	/// <summary>
	/// Delivers a trigger entry to the duck from the named object's collider, standing in for a
	/// physics contact.
	/// </summary>
	static void Touch(GameObject duck, string trigger) => duck.SendMessage("OnTriggerEnter2D", GameObject.Find(trigger).GetComponent<Collider2D>());

	[Fact]
	public void Opening_gives_150_coins_then_duck_creation_then_the_tutorial_race_ends_in_town1()
	{
		Engine.LoadScene("cutscene_opening");
		Engine.Frame();
		// Two quick calls leave panel "2" in place. The wait and Play(3) then finish the opening.
		GameObject.Find("Cutscene").GetComponent<cutscene_town6>().downdelay(500);
		GameObject.Find("Cutscene").GetComponent<cutscene_town6>().downdelay(500);
		Assert.NotNull(GameObject.Find("2"));
		Engine.Seconds(0.6f);
		Play(3);
		Assert.Equal("UI Duck Creation", Application.loadedLevelName);
		// The opening grants 150 coins and the yellow duck is free, so the balance is still 150 in
		// the race.
		Assert.Equal(150f, CoinSystem.balance());
		Engine.Frames(2);
		var creation = GameObject.Find("EventSystem").GetComponent<DuckCreation>();
		GameObject.Find("Yellow Duck_Button").GetComponent<ShopItemButton>().onClick();
		creation.onClick("create");
		creation.onClick("add name okay");
		creation.onClick("okay create");
		Engine.Frames(2);
		Assert.Equal("TutorialRace", Application.loadedLevelName);
		Assert.Equal("Izzy", PlayerPrefs.GetString("duckData1_name"));
		Assert.Equal(150f, CoinSystem.balance());

		TutorialRace race = GameObject.Find("EventSystem").GetComponent<TutorialRace>();
		GameObject duck = GameObject.Find("duck");
		// First phase: the duck runs with the energy bar animating at 0.7 until it hits the fall
		// trigger. After 2.1 seconds it is back at the origin behind a mostly opaque fader, and
		// the second text shows.
		race.Clicked();
		Engine.Seconds(1.5f);
		Assert.True(duck.transform.position.x > 0.5f);
		Assert.Equal(0.7f, GameObject.Find("energy").GetComponent<Animator>().speed);
		Touch(duck, "fall trigger");
		Engine.Frame();
		Assert.Equal("fall", duck.GetComponent<Animator>().state);
		Engine.Seconds(2.1f);
		Assert.Equal(Vector3.zero, duck.transform.position);
		Assert.True(GameObject.Find("Fader").GetComponent<SpriteRenderer>().color.a > 0.8f);
		Assert.NotNull(GameObject.Find("txt2"));

		race.Clicked();
		GameObject food = GameObject.Find("food");
		// Second phase: once the food lands on its stand, the duck is dragged to (3, 1). Touching
		// the food starts eating, and FinishEat removes the food and returns the duck to the
		// origin.
		food.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("foodStand")));
		var handle = GameObject.Find("drag").GetComponent<TutorialRaceClicked>();
		handle.Clicked();
		// The drag reads screen coordinates, so the world point is converted through the main
		// camera.
		Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(3, 1, 0));
		handle.Move();
		Assert.True(new Vector3(3, 1, 0) == duck.transform.position);
		Touch(duck, "food");
		Engine.Frames(2);
		Assert.Equal("food_tutorialRace", food.GetComponent<Animator>().state);
		Assert.Equal("eat", duck.GetComponent<Animator>().state);
		food.SendMessage("FinishEat");
		Engine.Frame();
		Assert.True(food == null);
		Assert.Equal(Vector3.zero, duck.transform.position);

		// Third phase: the energy bar slows to 0.3, the win trigger shows the last text, and a
		// final click loads town1.
		race.Clicked();
		Engine.Seconds(1.5f);
		Assert.Equal(0.3f, GameObject.Find("energy").GetComponent<Animator>().speed);
		Touch(duck, "win trigger");
		Assert.NotNull(GameObject.Find("txt4"));
		race.Clicked();
		Engine.Frame();
		Assert.Equal("town1", Application.loadedLevelName);
		Assert.Empty(errors);
	}

	[Fact]
	public void Town6_box_opens_with_three_keys_into_its_cutscene_and_the_ending_returns_to_town6_with_the_crown_once()
	{
		// Only two keys at first, so tapping the box shows the key panel and not the open button.
		// hidekey closes the panel before the third key is added.
		PlayerPrefs.SetString("key1", "ok");
		PlayerPrefs.SetString("key2", "ok");
		Engine.LoadScene("town6");
		Engine.Frame();
		Assert.Null(GameObject.Find("finalrace"));
		Tap("Box");
		Assert.Equal(Vector3.zero, GameObject.Find("B Open").transform.localScale);
		Assert.Equal(Vector3.one, GameObject.Find("keybg").transform.localScale);
		GameObject.Find("Town").GetComponent<questdetector>().hidekey();
		PlayerPrefs.SetString("key3", "ok");
		Tap("Box");
		Assert.Equal(Vector3.one, GameObject.Find("B Open").transform.localScale);
		GameObject.Find("B Open").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Engine.Frames(2);
		Assert.Equal("cutscene_town6", Application.loadedLevelName);
		Play(4);
		Assert.Equal("town6", Application.loadedLevelName);
		// Coming back from the cutscene sets t6removebg41. Town6 then shows no box and shows the
		// final race.
		Assert.Equal("true", PlayerPrefs.GetString("t6removebg41"));
		Engine.Frame();
		Assert.Null(GameObject.Find("Box"));
		Assert.NotNull(GameObject.Find("finalrace"));

		Application.LoadLevel("cutscene_ending");
		Engine.Frames(2);
		Play(2);
		Assert.Equal("town6", Application.loadedLevelName);
		Engine.Frame();
		// After the ending, the crown panel sits at its anchor. Once hidecw has run, a reload
		// leaves it at y 800, so it is shown only once.
		Assert.Equal(Vector2.zero, GameObject.Find("Unlocked Crown").GetComponent<RectTransform>().anchoredPosition);
		GameObject.Find("Town").GetComponent<questdetector>().hidecw();
		Application.LoadLevel("town6");
		Engine.Frames(2);
		Assert.Equal(800f, GameObject.Find("Unlocked Crown").GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Empty(errors);
	}

	[Fact]
	public void Area6_hazards_fall_and_are_cleared_the_platform_turns_at_its_limits_and_the_end_loads_the_ending()
	{
		GameObject player = null, platform = null, left = null, right = null;
		Engine.Build(() =>
		{
			player = Make("player", null, typeof(BoxCollider2D));
			var spawner = Make<area_6_point>("spawner");
			spawner.masterObject = Make("rock");
			spawner.startspeed = new Vector2(1, 0);
			Make<area_6_delete_obj>("pit");
			platform = Make("platform", null, typeof(BoxCollider2D), typeof(Ferr2D_Path), typeof(Ferr2DT_PathTerrain), typeof(area_6_leftright));
			var mover = platform.GetComponent<area_6_leftright>();
			mover.speed = 2;
			mover.ferrPath = platform.GetComponent<Ferr2D_Path>();
			mover.ferrTerr = platform.GetComponent<Ferr2DT_PathTerrain>();
			mover.leftLimit = left = Make("left");
			mover.rightLimit = right = Make("right");
			Make<a6fcheckpoint>("checkpoint_02");
			Make<area6_endhit>("end");
		});
		Engine.Seconds(1.1f);
		GameObject rock = GameObject.Find("killplayer");
		// The spawned copy moves right at speed 1 and has a circle collider. The pit trigger then
		// destroys it.
		Assert.True(rock.GetComponent<Rigidbody2D>().velocity.x == 1 && rock.GetComponent<CircleCollider2D>() != null);
		GameObject.Find("pit").SendMessage("OnTriggerEnter2D", rock.GetComponent<Collider2D>());
		Engine.Frame();
		Assert.True(rock == null);

		Rigidbody2D body = platform.GetComponent<Rigidbody2D>();
		Assert.Equal(new Vector2(2, 0), body.velocity);
		// The platform starts moving right at speed 2 with its terrain colliders rebuilt once.
		// Each limit trigger reverses its direction.
		Assert.Equal(1, platform.GetComponent<Ferr2DT_PathTerrain>().collidersRebuilt);
		right.SendMessage("OnTriggerEnter2D", platform.GetComponent<Collider2D>());
		Assert.Equal(new Vector2(-2, 0), body.velocity);
		left.SendMessage("OnTriggerEnter2D", platform.GetComponent<Collider2D>());
		Assert.Equal(new Vector2(2, 0), body.velocity);

		GameObject.Find("checkpoint_02").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		// The reached checkpoint is kept in a static and written to the log.
		Assert.Equal("checkpoint_02", a6fcheckpoint.checkpoint.name);
		Assert.Contains("Reach >> Check Point2", log);
		GameObject.Find("end").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		Engine.Frame();
		Assert.Equal("cutscene_ending", Application.loadedLevelName);
		Assert.Empty(errors);
	}
}
