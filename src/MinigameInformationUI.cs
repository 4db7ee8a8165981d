/*
 * Shows the running minigame score and coin count on one of two mirrored UI groups, and keeps the
 * game paused until the tutorial panel is closed. Score and coin are static, so other code can
 * change them without a reference, and Update reformats them every frame. The shown score is
 * multiplied by a factor read each frame from TownUI, the same factor getExp applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigameInformationUI : MonoBehaviour {

	public enum UItype
	{
		UI_top,
		UI_bottom
	}

	/// <summary>
	/// Static, and reset to zero together with coin each time this component starts.
	/// </summary>
	public static float score;
	public static float coin;
	public static float multiplier;
	public UItype UIPosition = UItype.UI_top;

	public GameObject scoreNumberTop;
	public GameObject scoreNumberBottom;
	public GameObject coinNumberTop;
	public GameObject coinNumberBottom;
	public GameObject topGroup;
	public GameObject bottomGroup;

	private Text scoreNumText_top;
	private Text scoreNumText_bottom;

	private Text coinNumText_top;
	private Text coinNumText_bottom;

	private GameObject tutorialPanel;



	// Use this for initialization
	void Start () {
		score = 0;
		coin = 0;

		scoreNumText_top = scoreNumberTop.GetComponent<Text> ();
		scoreNumText_bottom = scoreNumberBottom.GetComponent<Text> ();

		coinNumText_top = coinNumberTop.GetComponent<Text> ();
		coinNumText_bottom = coinNumberBottom.GetComponent<Text> ();

		// The panel is found by a path built from this object's own name, so the child must keep
		// exactly that name under it.
		tutorialPanel = GameObject.Find (gameObject.name + "/protect touch");

		// The unused group is moved down to y = -500 rather than disabled, so both groups still
		// get their text set every frame.
		if (UIPosition.ToString () == "UI_top") {
			Vector3 tempBottomPos = bottomGroup.transform.position;
			tempBottomPos.y = -500;
			bottomGroup.transform.position = tempBottomPos;
		} else if (UIPosition.ToString () == "UI_bottom") {
			Vector3 tempTopPos = topGroup.transform.position;
			tempTopPos.y = -500;
			topGroup.transform.position = tempTopPos;
		}

		// Gameplay time stays frozen until onClick("closeTutorial") sets the scale back to 1.
		Time.timeScale = 0;
		
	}

	public static float getExp(float _score)
	{
		// Same rounding as the shown score: score 12.7 with multiplier 1.5 gives Floor(19.05) =
		// 19.
		return Mathf.Floor (_score * multiplier);
	}
	
	// Update is called once per frame
	void Update () {
		multiplier = TownUI.sexpmultipier;

		// A zero from TownUI falls back to 1, so an unset factor does not blank the score.
		if(multiplier == 0)
		{
			multiplier = 1;
		}

		scoreNumText_top.text = "" + Mathf.Floor(score * multiplier);
		scoreNumText_bottom.text = "" + Mathf.Floor(score * multiplier);

		coinNumText_top.text = "" + Mathf.Floor(coin);
		coinNumText_bottom.text = "" + Mathf.Floor(coin);

		// The Return key closes the tutorial the same way the button does.
		if(Input.GetKeyDown(KeyCode.Return))
		{
			onClick ("closeTutorial");
		}
	}

	public void onClick(string id){
		if(id == "closeTutorial")
		{
			tutorialPanel.SetActive(false);
			Time.timeScale = 1;
		}
	}

}
