/*
 * MinigameTest gives each mini-game test a scene kit: a main camera, box-collider objects, bodies,
 * the score HUD, and Floor, which keeps a body above a floor height and left of a wall. Scene
 * builds the HUD with the game's objects, runs one frame and closes the tutorial so play runs
 * unpaused. Tests press keys, run frames and raise contacts by sending OnTriggerEnter2D or
 * OnCollisionEnter2D by hand. Most end with EndsWithResults; Climb5 and Fly2 build without the HUD
 * and skip it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The host's part of a mini-game scene: camera, duck, bodies, and the end of a round.</summary>
public abstract class MinigameTest : GameTest
{
	/// <summary>The main camera at z -10 (moved by a kinematic body when the game scrolls it).</summary>
	protected static Camera Cam(bool body = false)
	{
		GameObject g = MainCamera();
		if (body) g.AddComponent<Rigidbody2D>().isKinematic = true;
		return g.GetComponent<Camera>();
	}

	/// <summary>An object with a box collider of this size at (x, y).</summary>
	protected static GameObject Box(string name, float x, float y, float w = 1, float h = 1, GameObject parent = null)
	{
		GameObject g = Make(name, parent, typeof(BoxCollider2D));
		g.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		// The position is set after parenting and in world space, so a child box lands at (x, y)
		// wherever its parent is.
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>The host's collisions with a floor and a wall: the body's centre stops at y from
	/// above and at x from the left.</summary>
	protected class Floor : MonoBehaviour
	{
		public Rigidbody2D body;
		/// <summary>
		/// The defaults MinValue and MaxValue leave the body free until a test sets y or x.
		/// </summary>
		public float y = float.MinValue, x = float.MaxValue;
		void Update()
		{
			if (body == null) return;
			// Speed into the limit is dropped first so the body does not push on past it next
			// step; the clamp then puts it back exactly on the limit, which lets tests compare y
			// with == 0 or == -2.
			if (body.position.y < y) body.velocity = new Vector2(body.velocity.x, 0);
			if (body.position.x > x) body.velocity = new Vector2(0, body.velocity.y);
			// E.g. with y 0, a body falling at (1, -0.3) ends at (1, 0) with no vertical speed.
			body.position = new Vector2(System.Math.Min(body.position.x, x), System.Math.Max(body.position.y, y));
		}
	}

	protected static Rigidbody2D Body(GameObject g, float gravity)
	{
		var rig = g.AddComponent<Rigidbody2D>();
		rig.gravityScale = gravity;
		return rig;
	}

	/// <summary>The scene's score and coin HUD with its tutorial panel, in a town paying a tenth
	/// of the score as exp.</summary>
	protected static MinigameInformationUI Hud()
	{
		TownUI.sexpmultipier = 0.1f;
		var hud = Make<MinigameInformationUI>("Minigame UI");
		hud.topGroup = Make("Top", hud.gameObject);
		hud.bottomGroup = Make("Bottom", hud.gameObject);
		hud.scoreNumberTop = Make<Text>("Score", hud.topGroup).gameObject;
		hud.coinNumberTop = Make<Text>("Coin", hud.topGroup).gameObject;
		hud.scoreNumberBottom = Make<Text>("Score", hud.bottomGroup).gameObject;
		hud.coinNumberBottom = Make<Text>("Coin", hud.bottomGroup).gameObject;
		// The tutorial hangs from this "protect touch" child, which closing the tutorial is
		// expected to remove.
		Make("protect touch", hud.gameObject);
		return hud;
	}

	/// <summary>Builds a mini-game scene with its HUD, runs its first frame and closes the tutorial.</summary>
	protected static void Scene(System.Action build)
	{
		MinigameInformationUI hud = null;
		Engine.Build(() => { hud = Hud(); build(); });
		Engine.Frame();
		// Closing comes after the first frame, once the tutorial has opened and stopped time, so
		// the game runs from the next frame.
		hud.onClick("closeTutorial");
	}

	/// <summary>
	/// Parses a top HUD figure; the invariant culture set for each test keeps the decimal point
	/// readable.
	/// </summary>
	protected static float Shown(string figure) => float.Parse(GameObject.Find("Minigame UI/Top/" + figure).GetComponent<Text>().text);

	/// <summary>The round pays the exp its HUD shows to the end once and AutoFade brings up the
	/// results scene after its 2 s fade.</summary>
	protected void EndsWithResults(string type)
	{
		float? hud = null;
		int paidAt = 0;
		Assert.True(Engine.RunUntil(() =>
		{
			// The HUD is read before the payment check, so figures are sampled from the step after
			// payment until the HUD leaves with the scene, and the last one is what the round
			// ended showing.
			if (paidAt > 0 && GameObject.Find("Minigame UI") != null) hud = Shown("Score");
			// paidAt keeps the frame at which the exp key of this type first appears under the
			// current save.
			if (paidAt == 0 && PlayerPrefs.HasKey(AccessData.currentsave + "." + type)) paidAt = Engine.frameCount;
			return Application.loadedLevelName == "minigame_endscene";
		}, 1500));
		// About 100 frames, one more or fewer, must pass between payment and the results scene.
		Assert.InRange(Engine.frameCount - paidAt, 99, 101);
		Assert.Equal(type, AccessData.typeToString(AccessData.lastAddExp));
		// gained is the exp the round added; it must be positive, equal the stored exp of the type
		// and equal the last score the HUD showed.
		float gained = AccessData.currentExp - AccessData.oldExp;
		Assert.True(gained > 0);
		Assert.Equal(gained, AccessData.getExp(type), 3);
		// hud.Value throws if the HUD was never read after payment.
		Assert.Equal(hud.Value, gained, 3);
		// Any exception caught in a game callback fails the round, with its stack in the message.
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}
}

public class ClimbTests : MinigameTest
{
	/// <summary>
	/// The round timer is 3 s and obstacles wait 1500 s, so none appear. After one frame plus 2 s
	/// the timer still runs, and after 1.1 s more it has stopped.
	/// </summary>
	[Fact]
	public void Climb2_climbing_scores_until_the_round_timer_ends_it()
	{
		GameObject player = null;
		TomAPI_Timer timer = null;
		Scene(() =>
		{
			Cam();
			Make("Button In");
			Make("Button Out");
			// The ground pieces and the cave template lie far below play, at y -50 and -100.
			for (int i = 43; i <= 45; i++) Box("map4_bg_ground" + i, 0, -50);
			GameObject cave = Box("cave template", 1, -100, 2, 2);
			Make("seat", cave);
			GameObject sys = Make("EventSystem", null, typeof(Climb2System), typeof(TomAPI_Timer));
			timer = sys.GetComponent<TomAPI_Timer>();
			timer.roundTime = 3;
			var climb = sys.GetComponent<Climb2System>();
			climb.genarateObsTime = 1500;
			climb.caveDistanceMin = climb.caveDistanceMax = 3;
			climb.snowDistanceMin = climb.snowDistanceMax = 6;
			climb.exp = 1;
			climb.genarateCoinsTime = 1;
			climb.canvas = Make("Canvas");
			climb.cavePref = cave;
			climb.snowPref = Make("snow template", null, typeof(Climb2SnowDeleteSign));
			climb.signPref = Make("sign template");
			climb.caveGroup = Make("Cave Group");
			climb.cloudGroup = Make("Cloud Group");
			climb.coinMaster = Box("coin template", 0, -100);
			player = climb.player = Box("Player", 0, -3);
			Body(player, 0);
			var control = player.AddComponent<Climb2Control>();
			control.duck = Duck("9999");
			control.cloudGroup = climb.cloudGroup;
		});
		Engine.Frame();
		Input.PressKey(KeyCode.UpArrow);
		Engine.Seconds(2);
		// Holding up for 2 s lifts the duck from -3 to above 0.8, and the camera's y follows to
		// one decimal.
		Assert.True(player.transform.position.y > 0.8f);
		Assert.Equal(player.transform.position.y, Camera.main.transform.position.y, 1);
		Assert.True(timer.isActive);
		Engine.Seconds(1.1f);
		Assert.False(timer.isActive);
		// When the round ends, gravity is switched on for the duck.
		Assert.Equal(1, player.GetComponent<Rigidbody2D>().gravityScale);
		EndsWithResults(AccessData.typeEXP.expClimb);
	}

	[Fact]
	public void Climb3_a_slow_zone_drops_the_duck_below_the_rising_view_and_ends_the_round()
	{
		GameObject player = null, duck = null;
		Scene(() =>
		{
			Cam(true);
			for (int i = 1; i <= 13; i++)
			{
				// Thirteen templates, mg1 to mg13, parked at x 100, each with a coin c1 and entry
				// and exit points 3 below and 3 above its centre.
				GameObject mg = Box("mg" + i, 100, 0, 4, 6);
				mg.AddComponent<Climb3Coins>();
				Box("c1", 0, 0, 0.5f, 0.5f, mg);
				Make("in_point", mg).transform.localPosition = new Vector3(-1, -3, 0);
				Make("out_point", mg).transform.localPosition = new Vector3(1, 3, 0);
			}
			Make("Terrain", null, typeof(Climb3Terrain));
			var sys = Make<Climb3System>("EventSystem");
			sys.sceneSpeed = 2;
			sys.reduceSpeed = 0.1f;
			sys.exp = 1;
			sys.chanceSpownCoin = 100;
			sys.canvas = Make("Canvas");
			player = Make("Player", null, typeof(CircleCollider2D));
			Body(player, 0);
			duck = player.AddComponent<Climb3Control>().duck = Duck("9999");
		});
		Engine.Seconds(1);
		// After a second the terrain holds three pieces and the duck has risen above 0.3.
		Assert.Equal(3, GameObject.Find("Terrain").transform.childCount);
		Assert.True(player.transform.position.y > 0.3f);
		// Left flips the rig through a negative x scale.
		Input.PressKey(KeyCode.LeftArrow);
		Engine.Frame();
		Assert.True(duck.transform.localScale.x < 0);
		// A hand-made "Slow L" trigger slows the duck so the view rising at scene speed 2 leaves
		// it below; the player object is expected destroyed within 500 steps.
		player.SendMessage("OnTriggerEnter2D", Box("Slow L", 0, 0).GetComponent<Collider2D>());
		Assert.True(Engine.RunUntil(() => player == null, 500));
		EndsWithResults(AccessData.typeEXP.expClimb);
	}

	/// <summary>
	/// Built without Scene, so there is no HUD and no results check; the test only demands that no
	/// exception was caught.
	/// </summary>
	[Fact]
	public void Climb5_duck_sinks_climbs_on_space_and_falls_once_an_obstacle_hits()
	{
		GameObject player = null;
		Engine.Build(() =>
		{
			Cam();
			Make("Cliffs", null, typeof(Climb5Terrain)).GetComponent<Climb5Terrain>().cliffPref = Box("cliff", 100, 0, 4, 10);
			var sys = Make<Climb5System>("EventSystem");
			sys.climbUpSpeed = sys.climbDownSpeed = 0.05f;
			sys.timeSpawnObstacle = 0.5f;
			sys.obstaclePref = Box("obstacle", 100, 0);
			player = sys.player = Make("Player", null, typeof(CircleCollider2D));
			Body(player, 0);
		});
		Engine.Seconds(1);
		// With no input the duck sinks below -2, and the camera's y matches it exactly.
		Assert.Equal(3, GameObject.Find("Cliffs").transform.childCount);
		float sunk = player.transform.position.y;
		Assert.True(sunk < -2);
		Assert.Equal(sunk, Camera.main.transform.position.y);
		Input.PressKey(KeyCode.Space);
		Engine.Frames(10);
		// Ten frames of space lift it by more than 0.4.
		Assert.True(player.transform.position.y > sunk + 0.4f);
		Input.ReleaseKey(KeyCode.Space);

		// Spawned obstacles are named "obs" and carry Climb5Obstacle.
		GameObject obstacle = GameObject.Find("obs");
		Assert.NotNull(obstacle.GetComponent<Climb5Obstacle>());
		// After a hit the camera holds still while the duck drops more than 4 below it within a
		// second.
		obstacle.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		float camY = Camera.main.transform.position.y;
		Engine.Seconds(1);
		Assert.True(player.transform.position.y < camY - 4);
		Assert.Equal(camY, Camera.main.transform.position.y);
		Assert.Empty(errors);
	}

	static GameObject Tagged(GameObject g, string tag) { g.tag = tag; return g; }

	[Fact]
	public void Climb1_duck_walks_climbs_a_ladder_picks_a_coin_and_the_rising_dead_bar_ends_the_round()
	{
		GameObject player = null, floors = null, deadBar = null, checkBar = null;
		miniGameDuckClimbOne.ButtonController buttons = null;
		Scene(() =>
		{
			Camera cam = Cam();
			var follow = cam.gameObject.AddComponent<miniGameDuckClimbOne.CameraController>();
			follow.startTime = 0.2f;
			follow.cameraSpeed = 0.05f;
			cam.gameObject.AddComponent<miniGameDuckClimbOne.aspectset>();
			// The dead bar is a child of the camera, 5 below it, so it rises as the camera climbs.
			deadBar = Box("Dead Bar", 0, -5, 20, 0.5f, cam.gameObject);
			deadBar.AddComponent<miniGameDuckClimbOne.DeadBar>();
			checkBar = Make("CheckFloorBar", null, typeof(miniGameDuckClimbOne.CheckFloorBar));
			Duck("9999");
			player = Tagged(Box("Player", 0, 0), "Player");
			Body(player, 1);
			player.AddComponent<miniGameDuckClimbOne.PlayerController>().climbSpeed = 3;
			player.AddComponent<miniGameDuckClimbOne.PlayerData>().scoreIncreaseRate = 1;
			buttons = Make<miniGameDuckClimbOne.ButtonController>("Buttons");
			floors = Make("Floors");
			var gen = floors.AddComponent<miniGameDuckClimbOne.FloorGenerator>();
			// Templates sit at y -100, out of play, and carry the tags the game looks for;
			// CoinRespawnPercent 100 asks for a coin every time.
			gen.groundPrefab = Tagged(Box("ground template", 0, -100, 12, 0.5f), "Ground");
			gen.coinPrefab = Tagged(Box("coin template", 0, -100), "Coin");
			gen.coinPrefab.AddComponent<miniGameDuckClimbOne.Collectible>();
			gen.CoinRespawnPercent = 100;
			gen.fencePrefab = Box("fence template", 0, -100);
			gen.endBarPrefab = Box("end bar template", 0, -100);
			gen.endBarPrefab.AddComponent<miniGameDuckClimbOne.EndLadderBar>();
			gen.ladderPrefab = Tagged(Box("ladder template", 0, -100, 1, 3.5f), "Ladder");
			gen.ladderPrefab.AddComponent<miniGameDuckClimbOne.LadderZone>();
			gen.groundholder = floors;
			gen.itemHolder = Make("Items");
			var bg = Make<miniGameDuckClimbOne.BGGenerator>("Backgrounds");
			bg.BG1Prefab = bg.BG2Prefab = bg.BG3Prefab = Make("bg template");
			bg.BGHolder = bg.gameObject;
		});
		Engine.Frame();
		// Five frames of right and then a release move the duck past x 0.5, and the Duck("9999")
		// rig follows its x.
		buttons.OnClickRight();
		Engine.Frames(5);
		buttons.DeSelect();
		Engine.Frame();
		Assert.True(player.transform.position.x > 0.5f);
		Assert.Equal(player.transform.position.x, GameObject.Find("DuckMaster").transform.position.x, 3);

		GameObject ladder = GameObject.Find("ladder");
		// Entering the ladder starts climbing: ten frames lift the duck more than 0.5 and its
		// collider turns into a trigger.
		ladder.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		float y = player.transform.position.y;
		Engine.Frames(10);
		Assert.True(player.transform.position.y > y + 0.5f);
		Assert.True(player.GetComponent<Collider2D>().isTrigger);

		GameObject coin = GameObject.Find("coin template(Clone)");
		// Both sides of the contact are sent by hand; next frame the coin is gone and the coin
		// count is 1.
		player.SendMessage("OnTriggerEnter2D", coin.GetComponent<Collider2D>());
		coin.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		Engine.Frame();
		Assert.True(coin == null);
		Assert.Equal(1, MinigameInformationUI.coin);

		// A ground reaching the check bar makes the generator add floors, ten tagged Ground
		// besides the template, which the - 1 leaves out.
		checkBar.SendMessage("OnTriggerEnter2D", GameObject.Find("ground").GetComponent<Collider2D>());
		Engine.Frames(2);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Ground").Length - 1);

		// After leaving the ladder, the camera and its dead bar rise until the bar reaches the
		// duck; the collision then ends the round.
		ladder.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
		Assert.True(Engine.RunUntil(() => deadBar.transform.position.y >= player.transform.position.y, 300));
		Assert.True(Camera.main.transform.position.y > 0);
		deadBar.SendMessage("OnCollisionEnter2D", new Collision2D(player));
		EndsWithResults(AccessData.typeEXP.expClimb);
	}

	[Fact]
	public void Climb4_duck_changes_lane_catches_a_coin_and_a_falling_snowball_ends_the_round_paying_once()
	{
		GameObject character = null, fallers = null;
		Scene(() =>
		{
			var floors = Make<miniGameDuckClimbFour.FloorGenerator>("Floors");
			floors.polePrefab = Box("pole template", 0, -100);
			floors.endBarPrefab = Box("end bar template", 0, -100);
			floors.groundHolder = floors.gameObject;
			Cam().gameObject.AddComponent<miniGameDuckClimbFour.CameraController>().startTime = 0.2f;
			Make("CheckFloorBar", null, typeof(miniGameDuckClimbFour.CheckFloorBar));
			Duck("9999");
			character = Box("Character", 0, 0);
			Body(character, 0);
			var climber = character.AddComponent<miniGameDuckClimbFour.PlayerController>();
			// Four lanes 3 apart. The duck starts in the second, at x -1.5, and twenty frames of
			// left bring it to -4.5.
			climber.pos1 = -4.5f; climber.pos2 = -1.5f; climber.pos3 = 1.5f; climber.pos4 = 4.5f;
			climber.climbSpeed = climber.scoreRate = 1;
			var sky = Make<miniGameDuckClimbFour.FallFromSky>("Sky");
			sky.fallEveryN = 0.5f;
			sky.percCoin = 0;
			fallers = sky.fallerHolder = Make("Fallers");
			sky.SnowBallPrefab = Box("snowball template", 0, -100);
			sky.SnowBallPrefab.AddComponent<miniGameDuckClimbFour.Deadball>();
			Body(sky.SnowBallPrefab, 1);
			sky.coinPrefab = Box("coin template", 0, -100);
			// Both warning kinds share one prefab made through Engine.Prefab.
			sky.redWarnPrefab = sky.greenWarnPrefab = Engine.Prefab(() => Make("warning template", null, typeof(miniGameDuckClimbFour.shower)));
			var bg = Make<miniGameDuckClimbFour.BGGenerator>("Backgrounds");
			bg.BG1Prefab = bg.BG2Prefab = bg.BG3Prefab = Make("bg template");
			bg.BGHolder = bg.gameObject;
		});
		// The score is read before any frame runs, so it starts at 0.
		Assert.Equal(0, character.GetComponent<miniGameDuckClimbFour.PlayerController>().score);
		Engine.Frame();
		Assert.Equal(-1.5f, character.transform.position.x);
		Input.PressKey(KeyCode.LeftArrow);
		Engine.Frames(20);
		Assert.Equal(-4.5f, character.transform.position.x);
		GameObject ball = null;
		// Finds a faller in the duck's lane at -4.5 whose y is below the duck's plus 0.5, that is
		// level with the duck or under it.
		bool inLane()
		{
			foreach (Transform b in fallers.transform)
				if (b.position.x == -4.5f && b.position.y < character.transform.position.y + 0.5f) ball = b.gameObject;
			return ball != null;
		}
		Assert.True(Engine.RunUntil(inLane, 1000));
		Assert.True(Camera.main.transform.position.y > 0);
		GameObject coin = Box("coin", 0, 0);
		coin.AddComponent<miniGameDuckClimbFour.Collectible>();
		// A hand-made coin hit by the duck is removed, and the HUD's top coin figure reads 1.
		coin.SendMessage("OnCollisionEnter2D", new Collision2D(character));
		Engine.Frames(2);
		Assert.True(coin == null);
		Assert.Equal(1f, Shown("Coin"));
		// The first hit only plays the fall animation; the second ends the round, and
		// EndsWithResults then checks the exp paid.
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(character));
		Assert.Equal("fall", GameObject.Find("DuckMaster").GetComponent<DuckSpriteAnimationControl>().currentActingName);
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(character));
		EndsWithResults(AccessData.typeEXP.expClimb);
	}
}

public class FlyTests : MinigameTest
{
	/// <summary>The fly_1 scene with its duck at y -2, tutorial closed.</summary>
	static GameObject Fly1()
	{
		GameObject duck = null;
		Scene(() =>
		{
			// The overbox is a wide box hung 6 below the camera, so it moves with the view.
			Box("overbox", 0, -6, 20, 0.5f, Cam().gameObject);
			for (int i = 1; i <= 6; i++) Make("foodzone" + i);
			for (int i = 1; i <= 3; i++) Box("cloud" + i, 0, -100);
			Make<Fly_1_Cloud>("Cloud Group 1").cloundName = "cloud";
			Make("Cloud Group 2");
			// fly_food1 is Air's first child; food the game adds comes after it.
			Box("fly_food1", 0, 0, 0.5f, 0.5f, Make("Air"));
			var sys = Make<Fly_1_GameSystem>("EventSystem");
			sys.food1Speed = 0.1f;
			sys.reduceSpeed = 0.002f;
			sys.rotateSpeed = 90;
			// Food every 3 units, a food speed of 0.1 with 0.002 reduction, turning at 90 and 20
			// exp a second.
			sys.distanceFoodMin = sys.distanceFoodMax = 3;
			sys.countCreateFood2 = sys.countCreateCoin = 1;
			sys.expPerSecond = 20;
			sys.canvas = Make("Canvas");
			sys.food1Pref = Box("food template", 0, 100, 0.5f, 0.5f);
			sys.food1Pref.AddComponent<Fly_1_Food>();
			duck = Duck("9999");
			duck.transform.position = new Vector3(0, -2, 0);
			duck.AddComponent<BoxCollider2D>();
			duck.AddComponent<Fly_1_Properties>().type = "player";
			duck.AddComponent<Fly_1_Contro>().speed_x = 0.05f;
		});
		return duck;
	}

	[Fact]
	public void Fly1_duck_eats_food_steers_runs_out_of_speed_and_the_fall_pays_exp_once()
	{
		GameObject duck = Fly1();
		Engine.Seconds(1);
		Assert.True(duck.transform.position.y > -1);
		Assert.Equal(5, GameObject.Find("Cloud Group 1").transform.childCount);
		// Child 0 is the fly_food1 made at build, so index 1 is food added while running; eating
		// it sets the speed to food1Speed, 0.1.
		GameObject food = GameObject.Find("Air").transform.GetChild(1).gameObject;
		food.SendMessage("OnTriggerEnter2D", duck.GetComponent<Collider2D>());
		Assert.Equal(0.1f, duck.GetComponent<Fly_1_Contro>().speed);
		// Ten frames of left move the duck left of x 0, while the camera has climbed above 2.
		Input.PressKey(KeyCode.LeftArrow);
		Engine.Frames(10);
		Assert.True(duck.transform.position.x < 0);
		Assert.True(Camera.main.transform.position.y > 2);
		EndsWithResults(AccessData.typeEXP.expFly);
	}

	[Fact]
	public void Fly1_duck_climbs_as_far_in_the_same_time_at_twice_the_frame_rate()
	{
		// Each run resets the engine, builds fly_1 again and waits for food to give speed. It then
		// runs the same game time at the given scale: (int)(20 / 0.5) = 40 frames at half scale
		// against 20 at full. The two climbs may differ by at most 0.05.
		float Climb(float timeScale)
		{
			Engine.Reset();
			GameObject duck = Fly1();
			Assert.True(Engine.RunUntil(() => duck.GetComponent<Fly_1_Contro>().speed > 0));
			Time.timeScale = timeScale;
			float from = duck.transform.position.y;
			Engine.Frames((int)(20 / timeScale));
			return duck.transform.position.y - from;
		}
		Assert.InRange(Climb(0.5f) - Climb(1), -0.05f, 0.05f);
	}

	/// <summary>
	/// Built without the HUD. The camera is expected at x 2.94 after a second at speed 3, and at
	/// 7.9 after another at speed 5, so a new sceneSpeed takes hold within that second.
	/// </summary>
	[Fact]
	public void Fly2_camera_scrolls_at_the_scene_speed()
	{
		Fly2System sys = null;
		Engine.Build(() =>
		{
			Cam(true).gameObject.AddComponent<Fly2Camera>();
			sys = Make<Fly2System>("EventSystem");
			sys.sceneSpeed = 3;
		});
		Engine.Seconds(1);
		Assert.Equal(2.94f, Camera.main.transform.position.x, 2);
		sys.sceneSpeed = 5;
		Engine.Seconds(1);
		Assert.Equal(7.9f, Camera.main.transform.position.x, 2);
	}

	[Fact]
	public void Fly4_duck_follows_the_pointer_past_scrolling_obstacles_until_the_over_bar()
	{
		GameObject character = null, obsGroup = null, tile = null;
		Fly4Destroyer recycler = null, overBar = null;
		Scene(() =>
		{
			var spawner = Cam().gameObject.AddComponent<miniGameDuckFlyFour.Fly4Camera>();
			spawner.obsSpeed = 30;
			spawner.coinRespawnPercent = 0;
			// Five obstacle templates, each with one 1 by 3 box child named "part".
			spawner.objs = new GameObject[5];
			for (int i = 0; i < 5; i++) Box("part", 0, 0, 1, 3, spawner.objs[i] = Make("obstacle template"));
			spawner.coin = Make("coin template");
			character = Box("Character", -5, 0);
			Body(character, 0);
			character.AddComponent<miniGameDuckFlyFour.Fly4Player>();
			Duck("9999");
			obsGroup = Make("ObsGroup");
			Body(obsGroup, 0);
			var background = Make<DorvoTra_Background>("town 3 minigame background");
			// Two 20 by 10 background tiles; the second is put at x 20.
			for (int i = 0; i < 2; i++) Make<MeshRenderer>("tile", background.gameObject).size = new Vector3(20, 10, 0);
			tile = background.transform.GetChild(1).gameObject;
			tile.transform.position = new Vector3(20, 0, 0);
			recycler = Make<Fly4Destroyer>("left strip");
			overBar = Make<Fly4Destroyer>("over bar");
			overBar.isOverBar = true;
		});
		Engine.Frame();
		// The first frame fills the obstacle group with 8.
		Assert.Equal(8, obsGroup.transform.childCount);
		var player = character.GetComponent<miniGameDuckFlyFour.Fly4Player>();
		player.Down();
		// Holding the pointer down at screen (640, 600) for 1.5 s draws the duck above y 3.
		// Meanwhile the group scrolls past -3 and the tile more than 6, 0.3 of its width, left of
		// 20.
		Input.mousePosition = new Vector3(640, 600, 0);
		Engine.Seconds(1.5f);
		player.Up();
		Assert.True(character.transform.position.y > 3);
		Assert.True(obsGroup.transform.position.x < -3);
		Assert.True(tile.transform.position.x < 20 - 0.3f * 20);
		Transform back = tile.transform.parent.GetChild(0);
		// The back tile must wrap round to the right of the other, exactly one tile width, 20,
		// away.
		Assert.True(Engine.RunUntil(() => back.position.x > tile.transform.position.x, 200));
		Assert.Equal(20, back.position.x - tile.transform.position.x, 3);

		Transform first = obsGroup.transform.GetChild(0);
		// The left strip's trigger gets the first obstacle's part; that obstacle is destroyed and
		// replaced, keeping 8.
		recycler.SendMessage("OnTriggerEnter2D", first.GetChild(0).GetComponent<Collider2D>());
		Engine.Frames(2);
		Assert.True(first == null);
		Assert.Equal(8, obsGroup.transform.childCount);

		overBar.SendMessage("OnTriggerEnter2D", character.GetComponent<Collider2D>());
		EndsWithResults(AccessData.typeEXP.expFly);
	}
}

public class JumpTests : MinigameTest
{
	[Fact]
	public void Jump1_duck_runs_and_jumps_until_a_falling_box_crushes_it()
	{
		GameObject player = null;
		Scene(() =>
		{
			Cam();
			var sys = Make<Jump1System>("EventSystem");
			sys.duckSpeed = 3;
			sys.duckJump = 300;
			sys.delaySpawnBox = 1;
			sys.delayBoxFall = 0.3f;
			sys.delaySpawnCoin = 1;
			sys.exp = 1;
			sys.canvas = Make("Canvas");
			Make("Box Group");
			Body(Make("UI Coin", null, typeof(CircleCollider2D)), 0);
			Make("Sign Master");
			Make("Sign Coin Master");
			Box("ground", 0, -1, 20, 1);
			for (int i = 1; i <= 11; i++)
			{
				// Eleven kinematic box templates at (2, 8), each with the two look children b1 and
				// b2.
				GameObject box = Box("box" + i, 2, 8);
				Body(box, 1).isKinematic = true;
				var look = box.AddComponent<Jump1RandomBox>();
				look.b1 = Make("b1", box);
				look.b2 = Make("b2", box);
			}
			// Floor holds the player at y 0, so it lands back on exactly 0.
			var floor = Make<Floor>("floor");
			player = Make("Player", null, typeof(BoxCollider2D), typeof(CircleCollider2D));
			player.transform.position = new Vector3(-2, 0, 0);
			floor.body = Body(player, 1);
			floor.y = 0;
			player.AddComponent<Jump1Control>();
			Duck("9999");
		});
		Engine.Frame();
		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(25);
		Input.ReleaseKey(KeyCode.RightArrow);
		// 25 frames of right take the duck from -2 to -0.56, 1.44 along; the 40 frames later add
		// 2.4, reaching 1.84.
		Assert.Equal(-0.56f, player.transform.position.x, 2);
		Assert.Equal("run", GameObject.Find("DuckMaster").GetComponent<DuckSpriteAnimationControl>().currentActingName);
		Input.PressKey(KeyCode.Space);
		Engine.Frames(10);
		Assert.True(player.transform.position.y > 0.5f);
		Assert.True(Engine.RunUntil(() => player.transform.position.y == 0, 100));

		// The spawn warning appears at (2, 5), above the boxes' x of 2.
		Assert.Equal(new Vector3(2, 5, 0), GameObject.Find("Sign Master(Clone)").transform.position);
		Engine.Frames(10);
		Assert.Equal("stand", GameObject.Find("DuckMaster").GetComponent<DuckSpriteAnimationControl>().currentActingName);
		// Ten frames standing must leave the stand animation more than a tenth of the way through.
		Assert.True(GameObject.Find("DuckMaster").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.1f);
		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(40);
		Input.ReleaseKey(KeyCode.RightArrow);
		Assert.Equal(1.84f, player.transform.position.x, 2);
		GameObject falling = null;
		// Waits for a box between y 0.5 and 1.5, level with the duck, then sends its collision by
		// hand.
		Assert.True(Engine.RunUntil(() => (falling = System.Array.Find(Object.FindObjectsOfType<Jump1Box>(),
			b => b.transform.position.y < 1.5f && b.transform.position.y > 0.5f)?.gameObject) != null, 200));
		falling.SendMessage("OnCollisionEnter2D", new Collision2D(player));
		Engine.Frame();
		// The hit removes the controller and turns the duck's box collider into a trigger.
		Assert.Null(player.GetComponent<Jump1Control>());
		Assert.True(player.GetComponent<BoxCollider2D>().isTrigger);
		EndsWithResults(AccessData.typeEXP.expJump);
	}

	[Fact]
	public void Jump2_duck_bounces_along_its_tilt_and_a_tilted_landing_ends_the_round()
	{
		GameObject duck = null;
		Scene(() =>
		{
			Cam();
			var sys = Make<Jump2System>("EventSystem");
			sys.speedScene = 0.02f;
			sys.platformDistance = 1;
			sys.rotationSpeed = 3;
			sys.jumpPower = 300;
			sys.platformPref = Make("platform template");
			sys.platformPref.AddComponent<MeshRenderer>().size = new Vector3(4, 1, 0);
			// The 4 by 1 platform template starts at (-6, -3).
			sys.platformPref.transform.position = new Vector3(-6, -3, 0);
			sys.coinsPref = Make("coins template");
			sys.timeSpawnCoins = 1;
			sys.exp = 1;
			sys.canvas = Make("Canvas");
			Make("Platform");
			Make("wall1");
			Make("wall2");
			duck = Make("Duck", null, typeof(Jump2Duck));
			Body(duck, 1);
		});
		Engine.Frames(3);
		// After three frames wall1 is at -8.89 and the three platforms p1, p2 and p3 are under
		// Platform.
		Assert.Equal(-8.89f, GameObject.Find("wall1").transform.position.x, 2);
		Assert.Equal(new[] { "p1", "p2", "p3" }, new[] { 0, 1, 2 }.Select(i => GameObject.Find("Platform").transform.GetChild(i).name));
		var rig = duck.GetComponent<Rigidbody2D>();
		// land zeroes the vertical speed and sends a collision with p1 carrying one contact point.
		void land()
		{
			rig.velocity = new Vector2(rig.velocity.x, 0);
			duck.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("p1"), new ContactPoint2D()));
		}
		Engine.RunUntil(() => duck.transform.position.y < -2, 100);
		// A level landing bounces straight up: no sideways speed and more than 4 upward.
		land();
		Assert.Equal(0, rig.velocity.x, 3);
		Assert.True(rig.velocity.y > 4);

		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(10);
		Input.ReleaseKey(KeyCode.RightArrow);
		// After ten frames of right the tilt sends the next bounce right, faster than 2.
		land();
		Engine.Frame();
		Assert.True(rig.velocity.x > 2);

		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(20);
		// Twenty more frames turn the duck past quaternion z -0.6, a clockwise tilt of about 74
		// degrees; landing so tilted ends the round.
		Assert.True(duck.transform.rotation.z < -0.6f);
		land();
		EndsWithResults(AccessData.typeEXP.expJump);
	}
}

public class RunSwimTests : MinigameTest
{
	/// <summary>Obstacle templates name1..nameN, each with coins c1 and c2.</summary>
	static void Obstacles(string name, int n, float y)
	{
		for (int i = 1; i <= n; i++)
		{
			// Templates lie at x -100 and the given height, with coins 1 and 2 above.
			GameObject obs = Box(name + i, -100, y);
			Box("c1", 0, 1, 0.5f, 0.5f, obs);
			Box("c2", 0, 2, 0.5f, 0.5f, obs);
		}
	}

	[Fact]
	public void Run4_duck_jumps_and_slides_until_an_obstacle_holds_it_behind_the_view()
	{
		GameObject player = null, obsGroup = null;
		Floor floor = null;
		Scene(() =>
		{
			Cam(true);
			Obstacles("obst", 4, -2);
			var sys = Make<Run4System>("EventSystem");
			sys.sceneSpeed = 3;
			sys.chanceSpawnCoins = 100;
			sys.distanceObstacleMin = sys.distanceObstacleMax = 6;
			sys.slideSpeed = 3;
			sys.jumpPower = 300;
			sys.exp = 1;
			sys.everyXsecondsIncrease = 1;
			obsGroup = sys.obsGroup = Make("Obstacle Group");
			floor = Make<Floor>("floor");
			player = Make("Player", null, typeof(CircleCollider2D));
			player.transform.position = new Vector3(-2, -2, 0);
			floor.body = Body(player, 1);
			// Floor keeps the player's centre at y -2 or above.
			floor.y = -2;
			player.AddComponent<Run4Control>().duck = Duck("9999");
		});
		Engine.Frames(5);
		// Five frames in, five obstacles are out with five coins between them.
		Assert.Equal(5, obsGroup.transform.childCount);
		Assert.Equal(5, obsGroup.transform.Cast<Transform>().Sum(o => o.childCount));
		var duck = GameObject.Find("DuckMaster").GetComponent<DuckSpriteAnimationControl>();

		Input.PressKey(KeyCode.UpArrow);
		Engine.Frames(10);
		Input.ReleaseKey(KeyCode.UpArrow);
		Assert.True(player.transform.position.y > -1.5f);
		// The jump rises above -1.5 in ten frames, and Floor returns it to exactly -2; the floor
		// contact then brings back the run animation.
		Assert.True(Engine.RunUntil(() => player.transform.position.y == -2, 100));
		player.SendMessage("OnCollisionEnter2D", new Collision2D(Make("floor1")));
		Engine.Frame();
		Assert.Equal("run", duck.currentActingName);

		Input.PressKey(KeyCode.DownArrow);
		Engine.Frame();
		// Down shrinks the collider radius to 0.5 for the slide; it is back to 1 within 50 steps.
		Assert.Equal(0.5f, player.GetComponent<CircleCollider2D>().radius);
		Assert.Equal("slide_down", duck.currentActingName);
		Assert.True(Engine.RunUntil(() => player.GetComponent<CircleCollider2D>().radius == 1, 50));

		Transform first = obsGroup.transform.GetChild(0);
		// Floor's x now acts as a wall 1 left of the first obstacle, holding the duck back while
		// the view scrolls on. The player is expected destroyed, then the obstacle.
		floor.x = first.position.x - 1;
		Assert.True(Engine.RunUntil(() => player == null, 1000));
		Assert.True(Engine.RunUntil(() => first == null, 100));
		EndsWithResults(AccessData.typeEXP.expRun);
	}

	[Fact]
	public void Swim1_duck_swims_on_the_water_line_dives_and_is_left_behind_at_a_log()
	{
		GameObject player = null, obsGroup = null;
		Floor log = null;
		Scene(() =>
		{
			Cam(true);
			Obstacles("Obs", 7, -1);
			// Obs98 and Obs99 are extra templates, each with explosion and head children.
			for (int i = 98; i <= 99; i++) { GameObject head = Box("Obs" + i, -100, -1); Make("explosion", head); Make("head", head); }
			var sys = Make<Swim1System>("EventSystem");
			sys.sceneSpeed = 2;
			sys.obstacleDistanceMin = sys.obstacleDistanceMax = 5;
			sys.chanceSpawnCoins = 100;
			sys.exp = 1;
			sys.canvas = Make("Canvas");
			obsGroup = Make("Obstacle Group");
			Make("Water Line1").transform.position = new Vector3(0, -1, 0);
			Make("Water Line2");
			// The log's Floor has no limits yet, and the player's body has gravity 0.
			log = Make<Floor>("log");
			player = Make("Player", null, typeof(CircleCollider2D));
			log.body = Body(player, 0);
			player.AddComponent<Swim1Control>();
			Duck("9999");
		});
		Engine.Seconds(1);
		Assert.Equal(5, obsGroup.transform.childCount);
		// After a second the duck rides the water line at y -1 in its swim animation.
		Assert.Equal(-1, player.transform.position.y, 1);
		Assert.Equal("swim", GameObject.Find("DuckMaster").GetComponent<DuckSpriteAnimationControl>().currentActingName);
		float x = player.transform.position.x;
		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(10);
		Input.ReleaseKey(KeyCode.RightArrow);
		// Ten frames of right move it between 0.7 and 0.8.
		Assert.InRange(player.transform.position.x - x, 0.7f, 0.8f);

		Input.PressKey(KeyCode.DownArrow);
		Engine.Frames(10);
		Assert.True(player.transform.position.y < -2);
		Assert.True(Engine.RunUntil(() => player.transform.position.y > -1, 200));
		Engine.Frames(50);
		Assert.Equal(-1, player.transform.position.y, 1);

		Transform first = obsGroup.transform.GetChild(0);
		// A wall 1 left of the first obstacle holds the duck back. Once that obstacle is
		// destroyed, the player is expected gone as well.
		log.x = first.position.x - 1;
		Assert.True(Engine.RunUntil(() => first == null, 1000));
		Assert.True(player == null);
		EndsWithResults(AccessData.typeEXP.expSwim);
	}
}
