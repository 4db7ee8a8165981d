/*
 * Tests the small per-scene scripts one at a time: touch zones, the mouse cursor, arrow-key
 * tracking, animator pausing, the warp effect, a rotation helper, XML readers and the duck monitor
 * button. Each test builds its objects, drives input or sends messages, steps frames, and checks
 * public fields or scene objects.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Job 43: the small scripts scenes attach, each run from its start.</summary>
public class SceneHelperTests : GameTest
{
	/// <summary>
	/// Replaces all current touches with a single finger, then runs one frame so scripts see it.
	/// </summary>
	static void Finger(int id, TouchPhase phase, float x, float y)
	{
		Input.touches.Clear();
		Input.touches.Add(new Touch { fingerId = id, phase = phase, position = new Vector2(x, y) });
		Engine.Frame();
	}

	[Fact]
	public void Multitouch_zone_is_taken_by_a_touch_that_begins_in_it_and_freed_by_end_cancel_or_moving_out()
	{
		multitouchzone zone = null;
		Engine.Build(() =>
		{
			// Centred at (640, 360) and 200 units wide, the zone spans x 540 to 740 and y 260 to
			// 460. So (100, 100) lies outside it and (600, 300) inside.
			zone = Make("zone", null, typeof(RectTransform), typeof(multitouchzone)).GetComponent<multitouchzone>();
			var rt = zone.GetComponent<RectTransform>();
			rt.position = new Vector3(640, 360, 0);
			rt.sizeDelta = new Vector2(200, 200);
		});
		Finger(1, TouchPhase.Began, 100, 100);
		Assert.Equal(-1, zone.touchindex);
		Assert.Empty(multitouchzone.touchlist);

		// Each pass takes the zone with finger 3 and frees it a different way: moving out to x
		// 100, ending while still inside at x 650, or cancelling.
		foreach (var (phase, x) in new[] { (TouchPhase.Moved, 100f), (TouchPhase.Ended, 650f), (TouchPhase.Canceled, 100f) })
		{
			Finger(3, TouchPhase.Began, 600, 300);
			Assert.Equal(3, zone.touchindex);
			// touchlist is static and keyed by finger id. It must be empty again after each
			// release, or the next pass would start with a stale entry.
			Assert.Same(zone, multitouchzone.touchlist[3]);
			Finger(3, phase, x, 300);
			Assert.Equal(-1, zone.touchindex);
			Assert.Empty(multitouchzone.touchlist);
		}
	}

	[Fact]
	public void Mouse_cursor_changes_over_its_object_and_survives_scene_loads()
	{
		var texture = new Texture2D(32, 32);
		GameObject cursor = null;
		Engine.Build(() =>
		{
			cursor = Make("cursor", null, typeof(BoxCollider2D), typeof(NewMouseCursor));
			cursor.GetComponent<NewMouseCursor>().cursorTexture = texture;
		});
		Engine.Frame();
		SceneManager.LoadScene("town");
		Engine.Frame();
		// Unity's overloaded equality reports a destroyed object as null, so this checks that the
		// cursor object outlived the scene load.
		Assert.True(cursor != null);

		cursor.SendMessage("OnMouseEnter");
		Assert.Same(texture, Cursor.current);
		cursor.SendMessage("OnMouseExit");
		Assert.Null(Cursor.current);
	}

	[Fact]
	public void Keyboard_tracks_arrow_keys_down_and_up()
	{
		KeyBoardCtrl keys = null;
		Engine.Build(() => keys = Make<KeyBoardCtrl>("keys"));
		Input.PressKey(KeyCode.RightArrow);
		Engine.Frame();
		Assert.True(keys.key[KeyCode.RightArrow]);
		Assert.False(keys.key[KeyCode.LeftArrow]);

		Input.ReleaseKey(KeyCode.RightArrow);
		// The release and the press land in the same frame, so both changes must be seen together.
		Input.PressKey(KeyCode.LeftArrow);
		Engine.Frame();
		Assert.False(keys.key[KeyCode.RightArrow]);
		Assert.True(keys.key[KeyCode.LeftArrow]);
	}

	[Fact]
	public void Animators_freeze_on_start_and_play_or_pause_on_call()
	{
		GameObject frozen = null, npc = null, free = null, clip = null;
		Engine.Build(() =>
		{
			frozen = Make("frozen", null, typeof(Animator), typeof(AnimationManage));
			npc = Make("npc", null, typeof(Animator), typeof(testNPC));
			free = Make("free", null, typeof(Animator), typeof(AnimationManage));
			// stopFirstFrame is left on for "frozen" and turned off here, making "free" a control
			// animator that must advance.
			free.GetComponent<AnimationManage>().stopFirstFrame = false;
			clip = Make("clip", null, typeof(Animator), typeof(BasicAnimationScript));
		});
		// Pause is sent before any frame runs, so the clip stays at normalized time 0.
		clip.SendMessage("Pause");
		Engine.Frames(5);
		float At(GameObject g) => g.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime;
		Assert.Equal(0f, At(frozen));
		Assert.Equal(0f, At(npc));
		Assert.Equal(0f, At(clip));
		Assert.True(At(free) > 0);

		// The clip starts halfway through, so a single frame after Play must move it past 0.5.
		clip.GetComponent<Animator>().Play("spin", 0, 0.5f);
		clip.SendMessage("Play");
		Engine.Frame();
		Assert.Equal("spin", clip.GetComponent<Animator>().state);
		Assert.True(At(clip) > 0.5f);
	}

	[Fact]
	public void Warp_effect_removes_its_object()
	{
		GameObject warp = null;
		Engine.Build(() => warp = Make("VFX_teleport", null, typeof(WarpAnimate)));
		Engine.Frame();
		warp.SendMessage("RemoveSelfEX");
		// Destroy takes effect at the end of the frame, which is why the test steps one more frame
		// before the null check.
		Engine.Frame();
		Assert.True(warp == null);
	}

	[Fact]
	public void Easy_access_sets_a_rotation_rather_than_adding_to_it()
	{
		GameObject target = Make("target");
		EA.G0_setRotation(target, 30);
		// A second call with the same angle must leave z at 30, not 60. The comparison uses three
		// decimal places.
		EA.G0_setRotation(target, 30);
		Assert.Equal(30, target.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void String_example_logs_the_ids_and_tut_climb4()
	{
		Engine.Build(() => Make<StringExample>("strings").xml = Strings("tutorial_keyboard"));
		Engine.Frame();
		Assert.Contains("tut_climb4", log);
		// The last two log lines must be "3" and "Dodge the snowballs".
		Assert.Equal(new[] { "3", "Dodge the snowballs" }, log.TakeLast(2));
	}

	[Fact]
	public void Test_read_xml_reads_the_npc_from_information_xml()
	{
		TestReadXml reader = null;
		Engine.Build(() => reader = Make<TestReadXml>("reader"));
		Engine.Frame();
		Assert.Empty(log);
		// npcName and npcType are private instance fields, so the test reads them through
		// reflection.
		string Field(string name) => (string)typeof(TestReadXml).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reader);
		Assert.Equal("Coach", Field("npcName"));
		Assert.Equal("trainer", Field("npcType"));
	}

	[Fact]
	public void Duck_monitor_button_makes_a_duck_from_the_saved_ducks_as_json()
	{
		SaveDuck("Izzy", dressed: true);
		DuckSpriteMonitorButton button = null;
		Engine.Build(() => button = Make<DuckSpriteMonitorButton>("monitor"));
		Engine.Frame();

		button.onClick();
		// The duck appears after a short wait. The test then checks that its hat sprite and body
		// tint come from the saved dressed duck.
		Engine.Seconds(0.3f);
		GameObject duck = GameObject.Find("FB_IDXXXXXXXX1");
		Assert.Equal("duck_hat2", duck.transform.Find("DuckAll/body/hat").GetComponent<SpriteRenderer>().sprite.texture.name);
		Assert.Equal(new Color(0.5f, 0.25f, 1, 255), duck.transform.Find("DuckAll/body").GetComponent<SpriteRenderer>().color);
	}
}
