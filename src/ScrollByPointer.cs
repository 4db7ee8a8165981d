/*
 * Drives a side-scrolling town scene: dragging pans the front scene layer with release momentum
 * and parallax on two farther layers, and tapping an object runs an action picked by its name
 * (buying food, or opening the shop, trainer, tournament, races or a key box). The same component
 * sits on many objects, with target defaulting in Awake to the object itself. OnMouseDown,
 * OnMouseDrag and OnMouseUp share click, delta, beforepos and the static slide, and only a release
 * that stays within cancelclick counts as a tap. In scene "town1" the static tutstep walks a
 * tutorial whose pages each release advances, and input is ignored until it ends. Static fields
 * such as townposition, slide and currenttown keep values across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SVGImporter;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;
using DG.Tweening;



public class ScrollByPointer : MonoBehaviour {
	public bool active = true;
	/// <summary>
	/// Counter used to stagger the sorting order of spawned food; Start resets it to 0 and it wraps
	/// at 100.
	/// </summary>
	static int fdcount = 0;
	private Vector2 delta;
	public GameObject target;
	public bool lockY;
	private float y;
	/// <summary>
	/// Set on press and cleared whenever the gesture turns into a drag, so OnMouseUp only acts when
	/// it is still true.
	/// </summary>
	public bool click = false;
	public Vector3 downpoint;
	public string npcxml;
	public float price;
	public bool cashflow;

	/// <summary>
	/// Static, so it survives the scene load that a tap triggers.
	/// </summary>
	public static bool comefromtown = false;
	/// <summary>
	/// Pairs a duck object with its horizontal distance so the feed action can order ducks by
	/// closeness.
	/// </summary>
	public struct duckdist{
		public GameObject duck;
		public float distance;
	}
	/// <summary>
	/// Non-generic comparer for ArrayList.Sort; both arguments must be boxed duckdist values,
	/// ordered by ascending distance.
	/// </summary>
	public class Asc : IComparer  {
		public Asc() {
			
		}
		public int Compare (object x, object y) {
			duckdist a = (duckdist)x;
			return a.distance.CompareTo(((duckdist)y).distance);
		}
	}
	/// <summary>
	/// Shared threshold: pointer travel in screen pixels in OnMouseUp, and front-layer travel in
	/// world units in OnMouseDrag.
	/// </summary>
	public static float cancelclick = 15f;
	private Vector3 townpositionwhendown;
	/// <summary>
	/// Local position of the front layer saved on a tap, restored by Start when the same town is
	/// reloaded.
	/// </summary>
	public static Vector3 townposition = Vector3.zero;
	private Vector3 beforepos;

	/// <summary>
	/// Horizontal momentum of the front layer, set on release and decayed each frame in Update.
	/// </summary>
	private static float slide;
	public static int currenttown = 0;

	/// <summary>
	/// Every scene change from this component goes through here so that leaving a "town" scene
	/// first deposits the coins on the ground.
	/// </summary>
	public static void LoadLevel(string go)
    {
        try
        {
            if (Application.loadedLevelName.Substring(0, 4) == "town")
            {
                GameObject[] foodlist = GameObject.FindGameObjectsWithTag("Coin");
                Debug.Log("back"+foodlist.Length*15);
                // Counts Coin-tagged objects minus one, since Start tags the template "food"
                // object Coin too; three food items on the ground give (4 - 1) * 15 = 45.
                CoinSystem.coinInPocket = (foodlist.Length-1)*15;
                CoinSystem.deposit2();
                Application.LoadLevel(go);
            }else{
                Application.LoadLevel(go);
            }
        }
        catch (System.ArgumentOutOfRangeException)
        {
            // Substring(0, 4) throws for scene names shorter than four characters, such as "map",
            // which then load without the deposit.
            Application.LoadLevel(go);
        }
    }

	/// <summary>
	/// Records the current scene so the map scene can return here.
	/// </summary>
	public void mapClick()
	{
		maplinkto.backTo = Application.loadedLevelName;
		LoadLevel("map");
	}



	// Use this for initialization
	void Start () {

		// The template food gets the Coin tag so the count in LoadLevel includes it and subtracts
		// it.
		GameObject.Find ("food").tag = "Coin";
		// The tutorial runs only in "town1" and only until the "tutorialOK" key has been saved
		// once.
		if (Application.loadedLevelName == "town1") {
			tutstep = 0;
		} else {
			tutstep = maxstep;
		}

		if (PlayerPrefs.HasKey ("tutorialOK")) {
			tutstep = maxstep;
		}
		GameObject.Find ("Tutorial 1").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 2").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 3").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 4").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 5").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 6").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 7").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 8").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 9").transform.localScale = Vector3.zero;
		GameObject.Find ("Tutorial 10").transform.localScale = Vector3.zero;

		if (cashflow) {
			PlayerPrefs.SetFloat ("GlobalSave.coin", 9000);
		}

		DuckManagement.selectSaveIndex = "99";

		GameObject.Find ("keybg").transform.localScale = Vector3.zero;

		if (Application.loadedLevelName == "town6") {
			// This saved key decides which of two ground versions and which of "Box" or
			// "finalrace" stays in the scene.
			if (PlayerPrefs.HasKey ("t6removebg41")) {
				Destroy (GameObject.Find ("Box"));
				Destroy (GameObject.Find ("map6_bg_ground4_1"));
			} else {
				Destroy (GameObject.Find ("map6_bg_ground4_2"));
				Destroy (GameObject.Find ("finalrace"));
			}
			if (!PlayerPrefs.HasKey ("EndSinglePlayerMode")) {
				Destroy (GameObject.Find ("training"));
			}
		}

		// Must run before the SetString below overwrites "town", or a saved position from another
		// town would be applied here.
		if (PlayerPrefs.HasKey ("town")) {
			if (PlayerPrefs.GetString ("town") != Application.loadedLevelName) {
				townposition = Vector3.zero;
			}
		}

		// Zero means nothing to restore, so the layer keeps its scene position.
		if (townposition != Vector3.zero) {
			
			GameObject.Find ("front layer start at 9000").transform.localPosition = townposition;
		}

		fdcount = 0;

		y = gameObject.transform.position.y;
		slide = 0f;

		Application.targetFrameRate = 60;
		PlayerPrefs.SetString ("town", Application.loadedLevelName);

		Text coiner = GameObject.Find ("Im Coin").transform.Find ("Text").GetComponent<Text> ();
		coiner.text = "" + Mathf.Round (CoinSystem.balance ());

		// Reads the fifth character of the scene name, so "town6" gives 6.
		currenttown = System.Convert.ToInt32 (Application.loadedLevelName [4] + "");

	}

	public static int tutstep = 0;

	/// <summary>
	/// Ten tutorial pages plus one; tutstep equal to maxstep means the tutorial is finished.
	/// </summary>
	public static int maxstep = 10+1;

	/// <summary>
	/// Runs on every object carrying this script: tutorial display, coin label refresh, then either
	/// clamping of the target or front-layer momentum, edge clamps and parallax, depending on
	/// lockY.
	/// </summary>
	void Update()
	{

		if (Application.loadedLevelName == "town1") {
			
			Quaternion q = GameObject.Find ("turbine").transform.localRotation;
			Vector3 et = q.eulerAngles;
			et.z += Time.deltaTime*2;
			q.eulerAngles = et;
			GameObject.Find ("turbine").transform.localRotation = q;

		}


		// X positions the front layer eases toward, indexed by tutstep; only the first entries are
		// reached because the branch below stops at maxstep - 1.
		float[] posx = new float[]{ -5f, -5f, 10f, 10f, -30f, -15f, -15f, -15f, -15f, -15f, -15f, -15f, -15f, 4.590127f };

		// Shows page tutstep + 1 while tutstep is below 10; earlier pages stay shown, as nothing
		// hides them before the tutorial ends.
		if (Application.loadedLevelName == "town1" && tutstep < maxstep-1) {
			GameObject.Find ("Tutorial " + (tutstep+1).ToString()).transform.localScale = new Vector3 (1, 1, 1);
			if (gameObject == GameObject.Find ("front layer start at 9000")) { 
				GameObject frontLayer = GameObject.Find ("front layer start at 9000");
				Vector3 frontPos = frontLayer.transform.localPosition;
				// Moves 1/32 of the remaining gap per frame; from x = 0 toward -5 the first frame
				// lands at -0.15625.
				frontPos.x = frontPos.x + (posx[tutstep] - frontPos.x) / 32f;
				frontLayer.transform.localPosition = frontPos;
			}
		} else {
			// Reached in every other scene as well, so each frame hides all pages and marks the
			// tutorial done.
			PlayerPrefs.SetString ("tutorialOK", "OK");
			GameObject.Find ("Tutorial 1").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 2").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 3").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 4").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 5").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 6").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 7").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 8").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 9").transform.localScale = Vector3.zero;
			GameObject.Find ("Tutorial 10").transform.localScale = Vector3.zero;
			tutstep = maxstep;
		}

		Text coiner = GameObject.Find ("Im Coin").transform.Find ("Text").GetComponent<Text> ();
		coiner.text = "" + CoinSystem.balance ();


		// When lockY is off, a target other than the front layer is held between "goright" x +
		// 0.35 and "goleft" x - 0.35 in local space.
		if (!lockY) {if (target != GameObject.Find ("front layer start at 9000")) { 
			Vector3 newpos = target.transform.localPosition;
			if (target.transform.localPosition.x < GameObject.Find ("goright").transform.localPosition.x + 0.35f) {
				newpos.x = GameObject.Find ("goright").transform.localPosition.x + 0.35f;
			}
			if (target.transform.localPosition.x > GameObject.Find ("goleft").transform.localPosition.x - 0.35f) {
				newpos.x = GameObject.Find ("goleft").transform.localPosition.x - 0.35f;
			}
			target.transform.localPosition = newpos;
		}}
		else{
			if (lockY) {
				Vector3 newpos = target.transform.position;
			  	// Momentum decays by 5% per frame and stops applying below 0.01; a slide of 0.2
			  	// takes about 59 frames to fall under that.
			  	if (Mathf.Abs (slide) > 0.01) {
					slide *= 0.95f;
					newpos.x += slide;
				}

				newpos.y = y;

				if (target == GameObject.Find ("front layer start at 9000")) { 
					// If the "goright" edge has moved right of the "tl" object, the layer is
					// pushed back by the overshoot and momentum stops; goright at 1.2 and tl at
					// 1.0 shift the layer 0.2 left.
					if (GameObject.Find ("goright").transform.TransformPoint (Vector3.zero).x > GameObject.Find ("tl").transform.position.x) {
						newpos.x = target.transform.position.x - (GameObject.Find ("goright").transform.TransformPoint (Vector3.zero).x - GameObject.Find ("tl").transform.position.x);
						slide = 0f;
					}
					// Mirror check for the other side against the "br" object.
					if (GameObject.Find ("goleft").transform.TransformPoint (Vector3.zero).x < GameObject.Find ("br").transform.position.x) {
						newpos.x = target.transform.position.x - (GameObject.Find ("goleft").transform.TransformPoint (Vector3.zero).x - GameObject.Find ("br").transform.position.x);
						slide = 0f;
					}
				}
				target.transform.position = newpos;
				GameObject farLayer = GameObject.Find ("far layer start at 8000");
				newpos = farLayer.transform.position;
				// Parallax: the far layer follows at half and the very far layer at a quarter of
				// the target x.
				newpos.x = target.transform.position.x * 0.5f;
					farLayer.transform.position = newpos;
				GameObject veryFarLayer = GameObject.Find ("very far layer start at 7000");
			        newpos = veryFarLayer.transform.position;
				newpos.x = target.transform.position.x * 0.25f;
			
				veryFarLayer.transform.position = newpos;
				return;

			}
		}
	}

	/// <summary>
	/// Starts a gesture; while the tutorial runs, presses are ignored here but releases still
	/// advance the tutorial.
	/// </summary>
	public void OnMouseDown(){
		if (tutstep < maxstep) return;
		active = true;
		GameObject mpopup = GameObject.Find ("Duck Status Popup");
		mpopup.transform.localScale = new Vector3 (0f, 0f, 0f);
		if (gameObject.tag == "Player") {
			if (gameObject.GetComponent<townDuckAI> ().eat != null) {
				// A duck that is currently eating can neither be dragged nor tapped.
				active = false;
			}
		}

		click = true;
		// Offset between target and pointer in world space, kept during the drag so the object
		// does not jump to the pointer.
		delta = (Vector2)target.transform.position 
			- (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Front-layer position at press time, compared in OnMouseDrag to decide whether the
		// gesture became a drag.
		townpositionwhendown = GameObject.Find ("front layer start at 9000").transform.position;
		beforepos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
		downpoint = Input.mousePosition;
	}

	/// <summary>
	/// Moves the target with the pointer; a dragged duck opens its popup, plays the stand animation
	/// and drops its food-waiting and queue modes.
	/// </summary>
	public void OnMouseDrag(){
		if (tutstep < maxstep) return;
		if (!active) return;
		if (gameObject.tag == "Player") {
			AttachImage t = gameObject.GetComponent<AttachImage> ();
			townDuckAI.popup (gameObject);
			DuckSpriteAnimationControl.setPlay (t.image, DuckSpriteAnimationControl.ActingList.stand, 0);
			gameObject.GetComponent<townDuckAI>().waitfood = false;
			gameObject.GetComponent<townDuckAI>().qmode = false;
		}



		if (target != null){
			Vector2 newpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 sr = target.transform.position;


			sr = newpos + delta;
			sr.z = target.transform.position.z;

			target.transform.position = sr;

			// Stored so OnMouseUp can derive release speed from the last drag step.
			beforepos = sr;
				
			// No momentum while the finger is down; it is only set on release.
			slide = 0f;
		}

		// Moving the front layer more than 15 world units cancels the tap.
		if ((townpositionwhendown - GameObject.Find ("front layer start at 9000").transform.position).magnitude > cancelclick) {
			click = false;
		}

	}

	/// <summary>
	/// Ends a gesture: in "town1" advances the tutorial, stops a released duck, sets release
	/// momentum and, if the gesture stayed a tap, runs the action for this object's name.
	/// </summary>
	public void OnMouseUp(){
		if (Application.loadedLevelName == "town1") {
			// Each release in "town1" advances one page; the release that reaches maxstep falls
			// through and is handled as a normal tap.
			tutstep++;
			if (tutstep < maxstep) {
				click = false;
				return;
			}
		}
		GameObject mpopup = GameObject.Find ("Duck Status Popup");
		mpopup.transform.localScale = new Vector3 (0f, 0f, 0f);
		if (gameObject.tag == "Player") {
			// Runs before the active check, so even an eating duck is stopped.
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
			gameObject.GetComponent<townDuckAI> ().dir = 0f;
			gameObject.GetComponent<townDuckAI> ().qdir = 0f;
			gameObject.GetComponent<townDuckAI> ().actioncounter = 0f;
		}

		if (!active) return;
		if (target != null){
			Vector2 newpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 sr = target.transform.position;

			// Pointer travel over 15 screen pixels since the press makes this a drag, which also
			// cancels a duck's walk to a point.
			if ((downpoint - Input.mousePosition).magnitude > cancelclick) {
				if (gameObject.tag == "Player") {
					gameObject.GetComponent<townDuckAI> ().walktopoint = false;
				}
				click = false;
			}
			sr = newpos + delta;
			sr.z = target.transform.position.z;
			if (target == GameObject.Find ("front layer start at 9000")) { 
				// Half of the last drag step becomes momentum; a final step of 0.4 units gives
				// slide 0.2.
				slide = (sr-beforepos).x * 0.5f;
			} else {
				slide = 0f;
			}
			target.transform.position = sr;
		}


		if (click) {
			Debug.Log ("CLICK");
			// A "No Ticket" panel sitting at anchored position zero blocks every tap action.
			if (GameObject.Find ("No Ticket").GetComponent<RectTransform> ().anchoredPosition == Vector2.zero) {
				return;
			}
			slide = 0f;
			comefromtown = true;
			// Saved here so Start restores the view when this town is entered again.
			townposition = GameObject.Find ("front layer start at 9000").transform.localPosition;
			// A visible key panel parked at zero blocks taps the same way.
			if (GameObject.Find ("keybg").transform.localScale != Vector3.zero) {
				if (GameObject.Find ("keybg").GetComponent<RectTransform> ().anchoredPosition == Vector2.zero) {
					return;
				}
			}

			if (!active) {
				click = false;
				return;
			}
			click = false;
			if (gameObject.tag == "Player") {
				townDuckAI.popup (gameObject);
			}

			Debug.Log (gameObject.transform.name);
			// Buying food: charges price, spawns a copy of the template near its position and
			// queues free ducks to wait for it.
			if (gameObject.transform.name == "feed") {
				if (CoinSystem.balance () < price) {
					return;
				}

				if (CoinSystem.withdraw (price) == false) {
					return;
				}
				// Clears the on-ground amount after a successful purchase.
				CoinSystem.coinInPocket = 0f;
				
				GameObject foodp = GameObject.Find ("food");
				GameObject newFood = Instantiate(foodp);
				townfoodScript.havefood = newFood;
				newFood.transform.parent = foodp.transform.parent;
				newFood.transform.localScale = foodp.transform.localScale;
				newFood.transform.position = foodp.transform.position;
				Vector3 sr = newFood.transform.position;
				sr.x = sr.x + Random.Range (-0.5f, 0.5f);
				newFood.transform.position = sr;
				newFood.GetComponent<SpriteRenderer> ().enabled = true;

				// Each new food gets a lower sorting order than the previous one: 10999, 10998 and
				// so on, returning to 11000 when the counter wraps to 0.
				fdcount = (fdcount + 1) % 100;
				newFood.GetComponent<SpriteRenderer> ().sortingOrder = 11000 - fdcount;
				newFood.GetComponent<BoxCollider2D> ().enabled = true;
				newFood.GetComponent<BoxCollider2D> ().isTrigger = true;
				newFood.AddComponent<Rigidbody2D> ();

				GameObject goright = GameObject.Find ("goright");
				ArrayList templist = new ArrayList ();
				// Looks at objects "p0" to "p5"; only present ducks that are not eating and stand
				// below y = -2 are queued.
				for (int j = 0; j < 6; j++) {
					GameObject ddx = GameObject.Find ("p" + j);
					if (ddx != null) {
						if (ddx.GetComponent<townDuckAI> ().eat == null) {
							if (ddx.transform.position.y < -2f) {
								duckdist dd;
								float dist = Mathf.Abs (goright.transform.localPosition.x - ddx.transform.localPosition.x);
								dd.distance = dist;
								dd.duck = ddx;
								templist.Add (dd);
							}
						}
					}
				}
				// Nearest duck to "goright" comes first.
				templist.Sort (new Asc ());
				for (int j = 0; j < templist.Count; j++) {
					duckdist ddx = (duckdist)templist [j];
					Debug.Log (ddx.duck.name + ".." + ddx.duck.transform.position.x);
					townDuckAI duckAI = ddx.duck.GetComponent<townDuckAI> ();

					// Queue spots start 3 units from "goright" and are 0.6 apart: the first duck
					// waits at +3, the second at +3.6.
					duckAI.waitAt (goright.transform.localPosition.x + j*0.6f +3f);
					duckAI.waitfor = newFood;
				}

			}



			if (gameObject.transform.name == "shop") {
				ShopManagement.backScene = Application.loadedLevelName;
				Debug.Log (Application.loadedLevelName);
				// Splitting "town3" on 'n' gives "tow" and "3", so the shop number is 3.
				ShopManagement.shopNumber  = System.Convert.ToInt32(Application.loadedLevelName.Split ('n')[1]);
				Debug.Log (ShopManagement.shopNumber);
				LoadLevel ("shop");
			}

			if (gameObject.transform.name == "training") {
				DuckManagement.backScene = Application.loadedLevelName;
				// The minigame selection scene name ends with the same town number.
				DuckManagement.nextScene = "selectminigame"+System.Convert.ToInt32(Application.loadedLevelName.Split ('n')[1]);
			    selecttrain.currenttown = Application.loadedLevelName;
				DuckManagement.sceneEvent = DuckManagement.eventList.select_duck;
				gameObject.AddComponent<SceneAnalytics> ().logData = "Area"+System.Convert.ToInt32(Application.loadedLevelName.Split ('n')[1]) + "Trainer";
				gameObject.GetComponent<SceneAnalytics> ().setLog ();
				LoadLevel ("UI Duck Select");
			}

			if (gameObject.transform.name == "tournament") {
				// Requires a saved "ticket" key for this town's digit, for example "ticket4" in
				// "town4".
				if (PlayerPrefs.HasKey("ticket"+Application.loadedLevelName [4]) == true) {
					tournamentbotton.backto = Application.loadedLevelName;
					gameObject.GetComponent<tournamentlist> ().applylist ();
					gameObject.GetComponent<tournamentducksetting> ().applydata ();
					raceres.town = Application.loadedLevelName;
					raceres.index = "-1";
					ScrollByPointer.LoadLevel ("tournament");
				} else {
					// Showing the panel at zero also blocks later taps until something moves it
					// away.
					GameObject.Find ("No Ticket").GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
				}
			}
			if (gameObject.transform.name == "finalrace") {
				// Counts the missing keys out of three. A tick is shown for each key owned.
				int missingKeys = 3;
				if (PlayerPrefs.HasKey ("key1") == true) {
					missingKeys -= 1;
					GameObject.Find ("k1ok").GetComponent<SVGImage>().enabled = true;
				}
				if (PlayerPrefs.HasKey ("key2") == true) {
					missingKeys -= 1;
					GameObject.Find ("k2ok").GetComponent<SVGImage>().enabled = true;
				}
				if (PlayerPrefs.HasKey ("key3") == true) {
					missingKeys -= 1;
					GameObject.Find ("k3ok").GetComponent<SVGImage>().enabled = true;
				}
				// Without all three keys the key panel is shown at y = 0, which blocks further
				// taps, and nothing loads.
				if (missingKeys > 0) {
					GameObject.Find ("moretext").GetComponent<Text> ().text = "YOU NEED " + missingKeys + " KEYS TO UNLOCK";
					if (missingKeys == 1) {
						GameObject.Find ("moretext").GetComponent<Text> ().text = "YOU NEED 1 KEY TO UNLOCK";
					}
					var p3 = GameObject.Find ("keybg").GetComponent<RectTransform> ().anchoredPosition;
					p3.y = 0f;
					GameObject.Find ("keybg").GetComponent<RectTransform> ().anchoredPosition = p3;
					GameObject.Find ("keybg").transform.localScale = Vector3.one;
					return;
				}

				DuckManagement.backScene = Application.loadedLevelName;
				DuckManagement.nextScene = "area_6_final";
				DuckManagement.sceneEvent = DuckManagement.eventList.select_duck;
				raceres.town = Application.loadedLevelName;
				raceres.index = "-1";
				DialogNPCRead.xmltag = npcxml;
				ScrollByPointer.LoadLevel ("UI Talk with NPC_Remaster");

			}


			if (gameObject.transform.name == "race") {
				DuckManagement.backScene = Application.loadedLevelName;
				gameObject.GetComponent<tournamentlist> ().applylist ();
				gameObject.GetComponent<tournamentducksetting> ().applydata ();
				DuckManagement.nextScene = tournamentlist.getnextrace();
				DuckManagement.sceneEvent = DuckManagement.eventList.select_duck;
				raceres.town = Application.loadedLevelName;
				// The race index is the last character of the first entry in runlist.
				string index = gameObject.GetComponent<tournamentlist> ().runlist [0];
				index = index [index.Length - 1] + "";
				raceres.index = index;
				DialogNPCRead.xmltag = npcxml;
				itemlist.items = gameObject.GetComponent<itemlist> ().item;
				ScrollByPointer.LoadLevel ("UI Talk with NPC_Remaster");
			}


			if (gameObject.transform.name == "town7") {
				ScrollByPointer.LoadLevel ("town7");
			}

			// The key panel always opens; the open button appears only when all three keys are
			// saved.
			if (gameObject.transform.name == "Box") {
				int missingKeys = 3;
				if (PlayerPrefs.HasKey ("key1") == true) {
					missingKeys -= 1;
					GameObject.Find ("k1ok").GetComponent<SVGImage>().enabled = true;
				}
				if (PlayerPrefs.HasKey ("key2") == true) {
					missingKeys -= 1;
					GameObject.Find ("k2ok").GetComponent<SVGImage>().enabled = true;
				}
				if (PlayerPrefs.HasKey ("key3") == true) {
					missingKeys -= 1;
					GameObject.Find ("k3ok").GetComponent<SVGImage>().enabled = true;
				}
				GameObject.Find("keybg").transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				GameObject openButton = GameObject.Find ("B Open");
				if (missingKeys == 0) {
					PlayerPrefs.SetString ("t6boxopened", "ok");
					openButton.transform.localScale = new Vector3 (1,1,1);
					// Clearing first keeps repeated taps from stacking extra listeners on the
					// button.
					openButton.GetComponent<Button> ().onClick.RemoveAllListeners ();
					openButton.GetComponent<Button> ().onClick.AddListener (() => { gotocutscene (); });
				} else {
					openButton.transform.localScale = new Vector3 (0, 0, 0);
				}
				var p3 = GameObject.Find ("keybg").GetComponent<RectTransform> ().anchoredPosition;
				p3 = Vector2.zero;
				GameObject.Find ("keybg").GetComponent<RectTransform> ().anchoredPosition = p3;
			}
		}

	}

	private void gotocutscene() {
		Debug.Log ("cutscene_town6");
		ScrollByPointer.LoadLevel ("cutscene_town6");
	}


	/// <summary>
	/// Awake runs before Start and any input, so target is set before Update and the mouse handlers
	/// use it.
	/// </summary>
	void Awake(){
		if (target == null)
			target = gameObject;
	}
}
