/*
 * Shows the minigame result screen. Start turns the stored old and current experience into levels
 * and progress within each level, fills in the score and coin texts, and then calls
 * CoinSystem.deposit2. Each frame, Update eases a fill gauge upward, wrapping it once for every
 * level gained until it rests on the current level's progress. The button handlers go back to
 * town, retry the train, hide the level cap panel, or skip straight to the final gauge state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class minigame_endscene : MonoBehaviour{

	public int OldLevel;

	public int CurrentLevel;
	public float oldMax;
	public float newMax;
	public float o_exp;
	public float c_exp;
	public float new_pct;
	public float old_pct;
	public bool levelUp;
	public Image gage;
	public float showtime = 1f;
	public Text texttype;

	public Text score;
	public Text coin;

	/// <summary>
	/// Puts the level cap panel back off-screen after Start has moved it to the origin.
	/// </summary>
	public void capok(){
		var obj = GameObject.Find("Reaching Level Cap");
		obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,8000);
	}

	public void town(){
		selecttrain.expadd = true;
		Application.LoadLevel("selectminigame"+ScrollByPointer.currenttown);
	}

	public void retry(){
		Application.LoadLevel(selecttrain.currenttrain);
	}

	public void skip(){
		levelUp = false;
		texttype.text = AccessData.typeToString(AccessData.lastAddExp) + ": LV "+ CurrentLevel;
		gage.fillAmount +=  (c_exp / newMax - gage.fillAmount) / 8.0f;
		gage.fillAmount = c_exp / newMax;
		if(GameObject.Find ("Button")!=null) Destroy(GameObject.Find ("Button"));
	}

	// Use this for initialization
	void Start ()
	{
		// for single player mode
		// endscene append on top of Reaching Level Cap; weird screen position issue

		GameObject.Find("B Retry").GetComponent<RectTransform>().anchoredPosition = new Vector2(-40,4500);
		// Both buttons are parked far above view here, and Update moves them to their real spot on
		// every frame.
		GameObject.Find("B Menu").GetComponent<RectTransform>().anchoredPosition = new Vector2(40,4500);

		OldLevel = AccessData.ExptoLevel(AccessData.oldExp);

		CurrentLevel = AccessData.ExptoLevel(AccessData.currentExp);
		if(PlayerPrefs.HasKey("EndSinglePlayerMode")){
			selecttrain.expadd = true;
		}

		// The level cap panel is moved over this screen only when expadd is still false, and the
		// EndSinglePlayerMode key forces it true.
		if(!selecttrain.expadd)
		{
			GameObject obj = GameObject.Find("Reaching Level Cap");
			obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			selecttrain.expadd = false;
		}
		// The span of a level is rounded and one is added. For example, with LevelToExp giving 100
		// for the next level and 40 for this one, oldMax is 61, and an oldExp of 70 gives o_exp 30
		// and a starting fill of about 0.49.
		oldMax = AccessData.LevelToExp(OldLevel+1) - AccessData.LevelToExp(OldLevel);
		oldMax = Mathf.Round(oldMax) + 1f;
		newMax = AccessData.LevelToExp(CurrentLevel+1) - AccessData.LevelToExp(CurrentLevel);
		newMax = Mathf.Round(newMax) + 1f;
		c_exp = AccessData.currentExp - AccessData.LevelToExp(CurrentLevel);
		o_exp = AccessData.oldExp - AccessData.LevelToExp(OldLevel);
		c_exp = Mathf.Round(c_exp);
		o_exp = Mathf.Round(o_exp);

		Debug.Log(AccessData.LevelToExp(CurrentLevel+1)+","+AccessData.LevelToExp(CurrentLevel));
		Debug.Log("OLV "+OldLevel);
		Debug.Log("CLV "+CurrentLevel);
		Debug.Log("OXP "+o_exp+" max"+oldMax+" ol"+OldLevel);
		Debug.Log("CXP "+c_exp+" max"+newMax+" nl"+CurrentLevel);

		if(OldLevel < CurrentLevel){
			 levelUp = true;
		}
		gage.fillAmount = o_exp / oldMax;
		
		score.text = Mathf.Floor(AccessData.currentExp - AccessData.oldExp).ToString();
		coin.text = Mathf.Floor(CoinSystem.coinInPocket).ToString();
		texttype.text = AccessData.typeToString(AccessData.lastAddExp) + ": LV "+ OldLevel;
		CoinSystem.deposit2();
	}

	// Update is called once per frame
	void Update ()
	{
		/* Level Increment */
		showtime -= Time.deltaTime;
		GameObject.Find("B Retry").GetComponent<RectTransform>().anchoredPosition = new Vector2(-40,-75);
		GameObject.Find("B Menu").GetComponent<RectTransform>().anchoredPosition = new Vector2(40,-75);
		// Each frame the bar moves an eighth of the way toward full. Near full it empties, takes
		// newMax as its span and raises the shown level, repeating until OldLevel reaches
		// CurrentLevel.
		if(levelUp) {
			gage.fillAmount +=  (1.0f - gage.fillAmount) / 8.0f;
			if(gage.fillAmount >= 0.99){ // Because of float-calculation ,so cant absolutely equal to 1
				gage.fillAmount = 0.0f;
				levelUp = false;
				o_exp = 0f;
				oldMax = newMax;
				gage.fillAmount = o_exp / oldMax;
				OldLevel ++;
				if(OldLevel < CurrentLevel){
					 levelUp = true;
				}
				texttype.text = AccessData.typeToString(AccessData.lastAddExp) + ": LV "+ OldLevel;
			} // Reach Level Up to New Level 
		}else{ // if not Level up then Do:
			gage.fillAmount +=  (c_exp / newMax - gage.fillAmount) / 8.0f;
			Debug.Log(gage.fillAmount +","+ (c_exp / newMax));
			// As above, the eased bar stops just short of its target, so it is snapped within 0.01.
			if( gage.fillAmount >= c_exp / newMax - 0.01f){
				gage.fillAmount = c_exp / newMax;
				Debug.Log (GameObject.Find ("Button"));
				// Once the gauge settles, the Button object is removed, just as skip does.
				if(GameObject.Find ("Button")!=null) Destroy(GameObject.Find ("Button"));
			}
		}
	}
}
