using UnityEngine;

/// <summary>
/// A racer (prefab "tounament prf/player"). It runs right at its duck's stats,
/// tournamentducksetting.currentmapdata[mapindex].duck[duckindex]: each is a factor of the time a
/// move takes (1 at level 1, lower is faster), as the warp and jump pads read them. It waits on a
/// warp or jump pad for the delay the pad set, climbs while a wall holds it and rolls over when the
/// wall lets go. The player's duck (duckindex 0) runs twice as fast while raceui.racespeedup is up
/// (the boost), which spends its energy. Its picture follows it.
/// </summary>
public class PlayerClass : MonoBehaviour {

	public bool warp;
	public bool jump;
	public bool wall;
	public float warpdelay;
	public float jumpdelay;
	public float jumppower;
	public float jumpspeed;
	public float jumpspeedduration;
	// Degrees the picture has still to roll; -1 while a wall holds the racer.
	public float roll;
	public int mapindex;
	public int duckindex;
	public string playername;
	public GameObject warpto;
	public GameObject warpaura;
	public GameObject picture;
	public GameObject slopeeffect;

	// Units a second at a stat of 1; degrees a second; energy a second of boost.
	float runspeed = 5f;
	float climbspeed = 3f;
	float rollspeed = 720f;
	float boostcost = 25f;

	void Start () {
		// The race being run is readrunlist[currentindex-1], as in tournamentMultiduck.
		mapindex = tournamentlist.currentindex - 1;
	}

	void FixedUpdate () {
		tournamentducksetting.duckparam duck = tournamentducksetting.currentmapdata[mapindex].duck[duckindex];
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		Vector2 v = rb.velocity;
		DuckSpriteAnimationControl.ActingList act = DuckSpriteAnimationControl.ActingList.run;

		float speedup = 1;
		if (duckindex == 0 && raceui.racespeedup > 1) {
			// Each press boosts for a second (1000 counts down to 1), paid from the energy.
			speedup = 2;
			raceui.racespeedup = Mathf.Clamp(raceui.racespeedup - 1000 * Time.deltaTime, 1, 1000);
			duck.en -= boostcost * Time.deltaTime;
			if (duck.en <= 0) {
				GameObject.Find("Out of Energy Panel").GetComponent<RectTransform>().localPosition = Vector3.zero;
				Time.timeScale = 0;
			}
		}

		if (RunChecker.delaystart > 0) {
			v.x = 0;
			act = DuckSpriteAnimationControl.ActingList.stand;
		} else if (warp) {
			v.x = 0;
			act = DuckSpriteAnimationControl.ActingList.stand;
			warpdelay -= Time.deltaTime;
			if (warpdelay <= 0) {
				warp = false;
				transform.position = warpto.transform.position;
			}
		} else if (jump) {
			v.x = 0;
			act = DuckSpriteAnimationControl.ActingList.pre_jump;
			jumpdelay -= Time.deltaTime;
			if (jumpdelay <= 0) {
				jump = false;
				v.y = jumppower;
			}
		} else if (wall) {
			v = new Vector2(0, climbspeed / duck.climb);
			act = DuckSpriteAnimationControl.ActingList.climb;
		} else if (jumpspeedduration > 0) {
			v.x = jumpspeed;
			jumpspeedduration -= Time.deltaTime;
		} else {
			v.x = runspeed / duck.run * speedup;
		}
		rb.velocity = v;

		if (roll > 0) {
			roll = Mathf.Clamp(roll - rollspeed * Time.deltaTime, 0, 360);
		}
		picture.transform.position = transform.position;
		picture.transform.rotation = Quaternion.Euler(0, 0, Mathf.Clamp(roll, 0, 360));
		slopeeffect.transform.position = transform.position;
		DuckSpriteAnimationControl.setPlay(picture, act, 0);
	}
}
