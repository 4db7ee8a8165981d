/*
 * Handles the race screen's buttons: the boost press, the out-of-energy confirmation, and a quit
 * confirmation that pauses the game. The pause sets Time.timeScale to 0, and each path that leaves
 * or closes the panel sets it back to 1. Start resets racespeedup to 1 when the scene begins.
 */
using UnityEngine;

public class raceui : MonoBehaviour {
/// <summary>
/// The player's boost: 1 means normal; a press sets 1000, which PlayerClass counts back down to 1
/// over a second of boost.
/// </summary>
public static float racespeedup=1;

	public  void  pndown(){
        // A new boost starts only when racespeedup is exactly 1 and the start delay has run out;
        // otherwise nothing changes.
        if (racespeedup == 1)
        {
            if (RunChecker.delaystart > 0)
                return;
            racespeedup =1000;
            GameObject vfxBoost = GameObject.Find("boost");
            // If an effect named "boost" already exists, the boost still starts but no second
            // effect is spawned.
            if (vfxBoost != null)
            {
                return;
            }
            GameObject prefVfxBoost = Resources.Load("tounament prf/vfx_boost") as GameObject;
            GameObject newVfxBoost = GameObject.Instantiate(prefVfxBoost);
            newVfxBoost.name = "boost";
            // Halves the effect's scale and zeroes its z rotation, keeping the x and y angles.
            newVfxBoost.transform.localScale = newVfxBoost.transform.localScale * 0.5f;
            Quaternion quat = newVfxBoost.transform.rotation;
            Vector3 eulerAngles = quat.eulerAngles;
            eulerAngles.z = 0;
            quat.eulerAngles = eulerAngles;
            newVfxBoost.transform.rotation = quat;
            Debug.Log("down");
            }
    }
    public void ok()
    {
       
        // Time.timeScale is global and carries across scene loads, so it is restored first.
        Time.timeScale = 1; 
        GameObject objoutofEng = GameObject.Find("Out of Energy Panel");
        Destroy(objoutofEng);
        Application.LoadLevel(raceres.town);
        
    }
	public void townClick(){
        Debug.Log("TownClick");
		GameObject warningPanel = transform.Find ("Quit Comfirmation Panel").gameObject;
		// Shows the panel by moving it to the centre; cancelClick hides it again at y -800.
		warningPanel.GetComponent<RectTransform> ().localPosition = new Vector3 (0,0,0);
		Time.timeScale = 0;
	}
	public void cancelClick(){
        Debug.Log("cancelClick");
		Time.timeScale = 1;
		GameObject warningPanel = transform.Find ("Quit Comfirmation Panel").gameObject;
		warningPanel.GetComponent<RectTransform> ().localPosition = new Vector3 (0,-800,0);
	}
	public void quitClick(){
		Time.timeScale = 1;
		Application.LoadLevel (raceres.town);
	}
	// Use this for initialization
	void Start () {
        racespeedup = 1;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
