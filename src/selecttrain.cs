/*
 * Handles the buttons of the training selection screen. Start fills the parallel tables
 * trainingname and trainingExpType and hooks select to this object's Button. select branches on
 * which object it is on: B Train logs an analytics entry and loads currentminigame, B Back returns
 * to currenttown, and any other button takes its slot index from its name, shows the level of that
 * slot's skill against the cap, sets expadd, and fills the header, description and current
 * minigame.
 */
using UnityEngine;
using UnityEngine.UI;
public class selecttrain : MonoBehaviour
{
	public static string currenttown = "town1";
	public static string currentminigame = "-";
	/// <summary>
	/// Set to currentminigame when B Train starts a training scene.
	/// </summary>
	public static string currenttrain = "-";
	public bool islock;
	private Button MyButton;
	public string[] trainingname;
	private string[] trainingExpType;
	public string[] trainingXML;
	/// <summary>
	/// Set on each slot selection: true while the selected skill's level is under the cap, false at
	/// or above it.
	/// </summary>
	public static bool expadd = true;
	public  void select()
	{
		if(GameObject.Find ("B Train") == gameObject)
		{
			Debug.Log ("train");
			
			Debug.LogFormat ("Play"+GameObject.Find ("Text Header").GetComponent<Text>().text);

			gameObject.AddComponent<SceneAnalytics>().logData = "Play: "+GameObject.Find ("Text Header").GetComponent<Text>().text;
			gameObject.GetComponent<SceneAnalytics> ().setLog ();


			currenttrain = currentminigame;
			ScrollByPointer.LoadLevel (currentminigame);
			return;
		}
		if(GameObject.Find ("B Back") == gameObject)
		{
			Debug.Log ("Back");
			ScrollByPointer.LoadLevel (currenttown);
			return;
		}
		
		// The slot index is the third space-separated word of the object name, e.g. a button named
		// "B Slot 7" uses index 7; fewer words or a non-number word throw.
		Debug.Log (trainingname [System.Convert.ToInt32(gameObject.name.Split(' ')[2])]);
		Debug.Log (trainingExpType [System.Convert.ToInt32(gameObject.name.Split(' ')[2])]);

		Text headerText = GameObject.Find ("Text Header").GetComponent<Text> ();
		Text detailtext = GameObject.Find ("Text Description").GetComponent<Text> ();
		
		float level = AccessData.ExptoLevel (AccessData.getExp (trainingExpType [System.Convert.ToInt32(gameObject.name.Split(' ')[2])]));
		// The cap is TownUI._levelBlock, 999 if no TownUI has started yet.
		float maxlv = TownUI._levelBlock;

		// Once single-player mode has ended the cap is 250 whatever levelBlock is.
		if(PlayerPrefs.HasKey ("EndSinglePlayerMode"))
		{
		 
			maxlv =  250;
		}

		Debug.Log ("LV train: " + level + "/" + maxlv);


		UnityEngine.UI.Text  expText = GameObject.Find ("EXP Text").GetComponent<UnityEngine.UI.Text> ();
		expText.text = level + "/" + maxlv;
		UnityEngine.UI.Image expGauge	= null;
		expGauge	= GameObject.Find ("Exp Gage").GetComponent<UnityEngine.UI.Image> ();
		// Fill fraction, e.g. level 10 with cap 20 gives 0.5; Image clamps values above 1.
		expGauge.fillAmount		= (level) / (maxlv);				
		
		if (level >= maxlv) {
			expadd = false;	
		} else {
			expadd = true;	
		}

		if (trainingname [System.Convert.ToInt32(gameObject.name.Split(' ')[2])] != "-") {
			// The lookup key is the label's first word plus the first letter of its second word,
			// lowercased later, e.g. "Run Level" gives "runl"; a one-word label throws. The header
			// then gets the full label.
			headerText.text = transform.Find ("Text").GetComponent<Text> ().text.Split (' ') [0] + transform.Find ("Text").GetComponent<Text> ().text.Split (' ') [1] [0];
			Debug.Log (headerText.text.ToLower ());
			Debug.Log (XMLStringTable.getLine (headerText.text.ToLower (), 0));
			 

			detailtext.text = XMLStringTable.getLine (headerText.text.ToLower (), 0);
			headerText.text = transform.Find ("Text").GetComponent<Text> ().text;
			// The Train button and shopkeeper are shown with x scale 1 and hidden with x scale 0.
			GameObject.Find ("B Train").transform.localScale = new Vector3 (1, 1, 1);
			GameObject.Find ("IM Shopkeeper").transform.localScale = new Vector3 (1, 1, 1);
			currentminigame = trainingname [System.Convert.ToInt32(gameObject.name.Split(' ')[2])];
		} else {
			GameObject.Find ("B Train").transform.localScale = new Vector3 (0, 1, 1);
			GameObject.Find ("IM Shopkeeper").transform.localScale = new Vector3 (0, 1, 1);


			headerText.text = "Unavailable";
		}

		// Runs after the description was filled, so at the cap this text replaces it.
		if (level >= maxlv) {
			Text t = GameObject.Find ("Text Description").GetComponent<Text> ();		
			t.text = "I can't teach you any more,but you can still train for fun";
		}

	

	}
	
	// Use this for initialization
	void Start ()
	{
		// Filled here, so values set in the inspector are replaced. Index i of trainingname pairs
		// with index i of trainingExpType; "-" marks a slot shown as unavailable.
		trainingname = new string[99];
		
		trainingname [0] = "-";
		trainingname [1] =  "Run1";
		trainingname [2] =  "Swim1";
		trainingname [3] =  "Fly1";
		trainingname [4] =  "Climb1";
		trainingname [5] =  "Jump1";
		trainingname [6] =  "Run2";
		trainingname [7] =  "swim2";
		trainingname [8] =  "Fly2";
		trainingname [9] =  "Climb2";
		trainingname [10] =  "Jump2";
		trainingname [11] =  "Run3";
		trainingname [12] =  "Swim3";
		trainingname [13] =  "Fly3";
		trainingname [14] =  "Climb3";
		trainingname [15] =  "Jump3";
		// Empty names differ from "-": these slots take the available branch and set
		// currentminigame to an empty string.
		trainingname [16] =  "";
		trainingname [17] =  "";
		trainingname [18] =  "";
		trainingname [19] =  "";
		trainingname [20] =  "";
		trainingname [21] =  "";
		trainingname [22] =  "";
		trainingname [23] = "";
		trainingname [24] = "";
		trainingname [25] =  "Run4";
		trainingname [26] =  "Swim4";
		trainingname [27] =  "Fly4";
		trainingname [28] =  "Climb4";
		trainingname [29] =  "Jump4";
		trainingname [30] = "-";
		trainingExpType = new string[99];
		
		trainingExpType [0] = "-";
		trainingExpType [1] =  AccessData.typeEXP.expRun;
		trainingExpType [2] =  AccessData.typeEXP.expSwim;
		trainingExpType [3] =  AccessData.typeEXP.expFly;
		trainingExpType [4] =  AccessData.typeEXP.expClimb;
		trainingExpType [5] =  AccessData.typeEXP.expJump;
		trainingExpType [6] =  AccessData.typeEXP.expRun;
		trainingExpType [7] =  AccessData.typeEXP.expSwim;
		trainingExpType [8] =  AccessData.typeEXP.expFly;
		trainingExpType [9] =  AccessData.typeEXP.expClimb;
		trainingExpType [10] =  AccessData.typeEXP.expJump;
		trainingExpType [11] =  AccessData.typeEXP.expRun;
		trainingExpType [12] =  AccessData.typeEXP.expSwim;
		trainingExpType [13] =  AccessData.typeEXP.expFly;
		trainingExpType [14] =  AccessData.typeEXP.expClimb;
		trainingExpType [15] =  AccessData.typeEXP.expJump;
		trainingExpType [16] = "-";
		trainingExpType [17] = "-";
		trainingExpType [18] = "-";
		trainingExpType [19] = "-";
		trainingExpType [20] = "-";
		trainingExpType [21] = "-";
		trainingExpType [22] = "-";
		trainingExpType [23] = "-";
		trainingExpType [24] =  "-";
		trainingExpType [25] =  AccessData.typeEXP.expRun;
		trainingExpType [26] =  AccessData.typeEXP.expSwim;
		trainingExpType [27] =  AccessData.typeEXP.expFly;
		trainingExpType [28] =  AccessData.typeEXP.expClimb;
		trainingExpType [29] =  AccessData.typeEXP.expJump;
		trainingExpType [30] = "-";
		// Needs a Button on the same object; without one AddListener throws on null.
		MyButton = gameObject.GetComponent<Button> ();
		
		MyButton.onClick.AddListener(delegate {
			select();
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
