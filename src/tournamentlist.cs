using UnityEngine;

/// <summary>
/// The race scenes of one race or tournament, on the town object that starts it. applylist makes
/// them the current list; currentindex counts the races started, so the race being run is
/// readrunlist[currentindex - 1].
/// </summary>
public class tournamentlist : MonoBehaviour {

	public string[] runlist;
	public static string[] readrunlist = new string[0];
	public static int currentindex = 0;

	public void applylist() {
		readrunlist = runlist;
		currentindex = 0;
	}

	/// <summary>
	/// The next race's scene, counted as started.
	/// </summary>
	public static string getnextrace() {
		currentindex++;
		return readrunlist[currentindex - 1];
	}

	public static void nextrace() {
		Application.LoadLevel(getnextrace());
	}
}
