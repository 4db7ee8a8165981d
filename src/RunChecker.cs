using UnityEngine;

/// <summary>
/// A race's start and finish line. delaystart is the start countdown; ducklist holds the racers'
/// pictures in finishing order and is kept into the result scene. When the player's duck crosses,
/// its place goes into tournamentducksetting.teamrank for the race being run and the result scene
/// opens.
/// </summary>
public class RunChecker : MonoBehaviour {

	public static GameObject[] ducklist;
	public static float delaystart;
	int finished = 0;

	void Start () {
		delaystart = 3;
		ducklist = new GameObject[tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length];
	}

	void Update () {
		delaystart -= Time.deltaTime;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player") {
			PlayerClass racer = other.gameObject.GetComponent<PlayerClass>();
			ducklist[finished] = racer.picture;
			DontDestroyOnLoad(racer.picture);
			finished++;
			if (racer.duckindex == 0) {
				tournamentducksetting.teamrank[tournamentlist.currentindex-1] = finished;
				Application.LoadLevel("raceresult");
			}
		}
	}
}
