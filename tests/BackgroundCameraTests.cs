/*
 * Builds background and camera scenes from hand-made objects, runs engine frames and checks
 * positions. The scrolling tests count tiles by their generated names through Tile. The parallax
 * tests move the camera between frames. The camera test drives a target so the follow camera, view
 * corner, sky limit, rope and attached picture can each be checked against values built from the
 * offsets 8.889 across and 5 up that the expected numbers use.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 31: scrolling and parallax backgrounds, the follow camera and the helpers that track the view.</summary>
public class BackgroundCameraTests : GameTest
{
	/// <summary>
	/// Each call makes a new main camera object through MainCamera and returns its Camera, so a
	/// scene should call it once.
	/// </summary>
	static Camera Cam() => MainCamera().GetComponent<Camera>();

	/// <summary>A 4 x 3 tile: a sprite, or a vector-art prefab drawn by a mesh.</summary>
	static Sprite Sprite() => UnityEngine.Sprite.Create(new Texture2D(400, 300), new Rect(0, 0, 400, 300), Vector2.zero);
	static GameObject Mesh() { var m = Make<MeshRenderer>("tile template"); m.size = new Vector3(4, 3, 0); return m.gameObject; }

	/// <summary>
	/// Passes when the two vectors lie less than 0.01 apart; the failure message prints both.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

	/// <summary>
	/// Looks a tile up by its path, e.g. Tile(1, 1) searches "backgroundLayer1/bg1_1"; returns null
	/// once that tile object is gone.
	/// </summary>
	static Transform Tile(int layer, int n) => GameObject.Find("backgroundLayer" + layer + "/bg" + layer + "_" + n)?.transform;

	/// <summary>
	/// Runs once with the sprite background and once with the mesh variant, both scrolling layer 1
	/// at speed 0.5.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Scrolling_background_moves_its_layer_and_replaces_the_tile_that_leaves_the_view(bool svg)
	{
		Engine.Build(() =>
		{
			Cam();
			if (svg) { var bg = Make<AnimationBG_SVG>("Background"); bg.BG1Sprite = Mesh(); bg.layer1Speed = 0.5f; }
			else { var bg = Make<AnimationBG>("Background"); bg.BG1Sprite = Sprite(); bg.layer1Speed = 0.5f; }
		});
		Engine.Frame();
		Transform layer = GameObject.Find("backgroundLayer1").transform;
		Assert.Equal(5, layer.childCount);
		// The expected height is written as -5 plus 1.5, half of the 3-unit tile height.
		Assert.Equal(-5 + 1.5f, Tile(1, 1).position.y, 3);
		Engine.Frames(10);
		// One frame plus ten more make 11 frames; at 0.5 a frame the layer is expected 5.5 left of
		// -8.889, about -14.389.
		Assert.Equal(-8.889f - 11 * 0.5f, layer.position.x, 2);
		Assert.Null(Tile(1, 1));
		// The first tile is gone and a sixth sits 4 units, one tile width, right of the fifth, so
		// the layer still holds five tiles.
		Assert.Equal(Tile(1, 5).position.x + 4, Tile(1, 6).position.x, 3);
		Assert.Equal(5, layer.childCount);
	}

	/// <summary>
	/// Moving the camera to x 10, y 2 at a rate of 0.5 puts layer 2 at x 5 and y 1; the mesh
	/// variant adds its shiftx of 1, giving x 6.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Parallax_background_layers_follow_the_camera_at_their_rate(bool svg)
	{
		Camera cam = null;
		Engine.Build(() =>
		{
			cam = Cam();
			if (svg) { var bg = Make<ExtraAnimationBG_SVG>("Background"); bg.BG2Sprite = Mesh(); bg.ParallaxMul2 = 0.5f; bg.shiftx = 1; }
			else { var bg = Make<ExtraAnimationBG>("Background"); bg.BG2Sprite = Sprite(); bg.ParallaxMul2 = 0.5f; }
		});
		Engine.Frame();
		cam.transform.position = new Vector3(10, 2, -10);
		Engine.Frame();
		Transform layer = GameObject.Find("backgroundLayer2").transform;
		Assert.Equal(svg ? 6 : 5, layer.position.x, 3);
		Assert.Equal(1, layer.position.y, 3);
		// A jump to x 40 takes the first tile out of view, so within two frames bg2_1 is expected
		// gone and bg2_6 made.
		cam.transform.position = new Vector3(40, 2, -10);
		Engine.Frames(2);
		Assert.Null(Tile(2, 1));
		Assert.NotNull(Tile(2, 6));
	}

	[Fact]
	public void Camera_eases_after_its_target_inside_the_limits_and_the_view_helpers_follow()
	{
		GameObject cam = null, duck = null, corner = null, sky = null, rope = null, picture = null;
		Engine.Build(() =>
		{
			cam = Cam().gameObject;
			var follow = cam.AddComponent<CameraClass>();
			// The duck's body has gravity off, so it stays where the test places it.
			follow.m_look = duck = Make("Duck", null, typeof(Rigidbody2D));
			duck.GetComponent<Rigidbody2D>().gravityScale = 0;
			(follow.limitTopLeft = Make("Top Left")).transform.position = new Vector3(-20, 10, 0);
			(follow.limitBottomRight = Make("Bottom Right")).transform.position = new Vector3(20, -10, 0);
			var view = Make<aspectset>("View");
			view.tl = corner = Make("tl");
			view.br = Make("br");
			var limit = Make<xLimit>("Sky");
			sky = limit.gameObject;
			limit.lookat = duck;
			limit.leftlimit = follow.limitTopLeft;
			limit.rightlimit = follow.limitBottomRight;
			rope = Make("Rope", null, typeof(LineRenderer), typeof(DistanceJoint2D), typeof(drawLineAToB));
			rope.GetComponent<DistanceJoint2D>().connectedBody = duck.GetComponent<Rigidbody2D>();
			var attach = Make<AttachImage>("Duck Body", duck);
			attach.gameObject.AddComponent<SpriteRenderer>();
			attach.image = picture = Make("Duck Picture");
			attach.shiftY = 0.5f;
		});
		duck.transform.position = new Vector3(5, 3, 0);
		Engine.Seconds(2);
		// Inside the limits the camera settles on the duck's x and half a unit below its y, and
		// the picture sits 0.5 above the duck through shiftY.
		Near(new Vector3(5, 2.5f, -10), cam.transform.position);
		Near(new Vector3(5, 3.5f, 0), picture.transform.position);
		// The body object that carries the picture is expected to have its own sprite made fully
		// transparent.
		Assert.Equal(0, duck.transform.Find("Duck Body").GetComponent<SpriteRenderer>().color.a);

		duck.transform.position = new Vector3(30, -20, 0);
		Engine.Seconds(2);
		// The duck is now past both limits, so the camera stops 8.889 left of the right limit 20
		// and 5 above the bottom limit -10.
		Near(new Vector3(20 - 8.889f, -10 + 5, -10), cam.transform.position);
		// The tl corner sits a further 8.889 left of the camera's x and 5 above its y of -5,
		// giving (2.222, 0).
		Near(new Vector3(20 - 2 * 8.889f, -5 + 5, 0), corner.transform.position);
		Assert.Equal(20 - 8.889f, sky.transform.position.x, 2);
		// Point 1 of the rope's line is expected on the duck, the body its joint connects to.
		Near(duck.transform.position, rope.GetComponent<LineRenderer>().positions[1]);

		// Destroying the picture makes its AttachImage body object go too within two frames.
		Object.Destroy(picture);
		Engine.Frames(2);
		Assert.Null(duck.transform.Find("Duck Body"));
	}
}
