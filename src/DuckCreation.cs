/*
 * Runs the duck-creation screen, where the player builds a duck and names it. Start resets the
 * preview, applies the body color and texture held in the static colorToDuck, textureToDuck and
 * textureColorToDuck fields, and builds the item buttons from one of two XML files depending on
 * firstCreate. Each choose method loads a sprite from Resources, switches paired layers (hair
 * against hat, texture against costume) and records an id or a color string. onClick runs the
 * naming flow: it rejects a name already used by a saved duck, shows a confirm panel, and on "okay
 * create" copies the selections into DuckCreator and saves.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using DG.Tweening;
using System.Globalization;
public class DuckCreation : MonoBehaviour
{
	/// <summary>
	/// Scene that both "cancel" and "okay create" load when they leave this screen.
	/// </summary>
	public static string backScene;
	public static Color colorToDuck;
	/// <summary>
	/// Texture id that Start passes to chooseTexture, together with textureColorToDuck.
	/// </summary>
	public static int textureToDuck = 0;
	public static Color textureColorToDuck = new Color (1, 1, 1, 1);
	 
	public GameObject itemset1;
	public GameObject itemset2;
	/// <summary>
	/// When true, Start builds buttons from itemdata_first_duck and clears the flag, so every later
	/// Start uses itemdata_buy_duck.
	/// </summary>
	public static bool firstCreate = false;

	/// <summary>
	/// Working selection. It is copied into DuckCreator only on "okay create". Colors are kept as
	/// "r,g,b,a" strings built with the invariant culture, so the decimal separator is always a
	/// dot.
	/// </summary>
	string currentSelectName;
	int currentSelectHair;
	int currentSelectEye;
	int currentSelectTexture;
	int currentSelectHat;
	int currentSelectcostume;
	string currentSelectBodyColor;
	string currentSelectEyecolor;
	string currentSelecttextureColor;


	// name set
	public string[] duckNameSet = new string[5];
    
	// ui
	public GameObject addNamePanel;
	public GameObject confirmPanel;
	public GameObject textField;
	public GameObject inPutField;
	public GameObject textNameforConfirmPage;
    public GameObject colorPlates;
    public TextAsset xml;
	public TextAsset xmlHeadName;
	public TextAsset xmlDetail;


	// item detail
	public GameObject eyeFront;
	public GameObject eyeBack;
	public GameObject hair;
	public GameObject body;
	public GameObject textureBody;
	public GameObject hat;
	public GameObject costume;

	private GameObject cancelButton;
	public GameObject itemView;
	/// <summary>
	/// Set in Start so that the chooseTexture call made there does not open the color plates. The
	/// first chooseTexture call clears it.
	/// </summary>
	private bool noOpenColorPlatesFirst;
	/// <summary>
	/// Either "eye" or "texture". ColorPlatesClick sends the picked color to the texture for
	/// "texture" and to the front eye for any other value.
	/// </summary>
	private string colorPlatesType;
	/// <summary>
	/// Uppercased name that was last rejected. Update keeps the warning on screen only while the
	/// input still equals it.
	/// </summary>
	private string lastInPutField;

  	/// <summary>
  	/// Hides hat, costume and hair, and resets the body tint to white.
  	/// </summary>
  	void setDuckDefault()
    {
		hat.SetActive (false);
		costume.SetActive (false);
		hair.SetActive (false);
		body.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
    
    }

    /// <summary>
    /// Hair uses the body tint as well. The stored alpha is always 1, for example (1, 0.5, 0, 1)
    /// gives "1,0.5,0,1".
    /// </summary>
    public void chooseBodyColor( Color color)  //change header 
	{

		body.GetComponent<SpriteRenderer> ().color = color ;
		hair.GetComponent<SpriteRenderer> ().color = color;

		currentSelectBodyColor = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},1", color.r, color.g, color.b);
		colorPlates.SetActive (false);

	}
	/// <summary>
	/// Id 3 loads duck_eye3_back and duck_eye3_front. Each is a 120x120 rect at 100 pixels per
	/// unit, which is 1.2 units across. Only the front layer is tinted, and the plates open in eye
	/// mode so a later pick changes it.
	/// </summary>
	public void chooseEye(int id,Color color)
	{
		Texture2D imageBack = Resources.Load ("duck_animator/duck_eye/duck_eye" + id+"_back") as Texture2D;
		eyeBack.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (imageBack, new Rect (0, 0, 120, 120), new Vector2 (0.5f, 0.5f), 100);

		Texture2D imageFront = Resources.Load ("duck_animator/duck_eye/duck_eye" + id+"_front") as Texture2D;
		eyeFront.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (imageFront, new Rect (0, 0, 120, 120), new Vector2 (0.5f, 0.5f), 100);
		currentSelectEye = id;




	
		colorPlatesType = "eye";
		colorPlates.SetActive (true);
		eyeFront.GetComponent<SpriteRenderer> ().color = color;
		currentSelectEyecolor = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},1", color.r, color.g, color.b);

	}

	/// <summary>
	/// Hair and hat are exclusive, so choosing hair hides the hat and resets the hat id to 0.
	/// </summary>
	public void chooseHair(int id) //change hair 
	{
		colorPlates.SetActive (false);
		hair.SetActive (true);
		hat.SetActive (false);

		Texture2D image = Resources.Load ("duck_animator/duck_hair/duck_hair" + id) as Texture2D;
		hair.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (image, new Rect (0, 0, 256, 220), new Vector2 (0.5f, 0.5f), 100);
		currentSelectHair = id;
		currentSelectHat = 0;
	}

	/// <summary>
	/// Hides the hair but keeps currentSelectHair, so chooseUnequipHat can show it again.
	/// </summary>
	public void chooseHat(int id) //change hat
	{
		colorPlates.SetActive (false);		
		hat.SetActive (true);
		hair.SetActive (false);
		Texture2D image = Resources.Load ("duck_animator/duck_hat/duck_hat" + id) as Texture2D;
		hat.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (image, new Rect (0, 0, 256, 220), new Vector2 (0.5f, 0.5f), 100);
		currentSelectHat = id;
	}

    /// <summary>
    /// Choosing a texture drops any costume. Unlike the other color strings, this one keeps the
    /// real alpha of the color.
    /// </summary>
    public void chooseTexture(int id,Color color)
	{
		textureBody.SetActive (true);
		costume.SetActive (false);
		Texture2D image = Resources.Load ("duck_animator/duck_texture/duck_texture" + id) as Texture2D;
		textureBody.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (image, new Rect (0, 0, 148, 132), new Vector2 (0.5f, 0.5f), 100);
		currentSelectTexture = id;
		currentSelectcostume = 0;

		if (noOpenColorPlatesFirst)
			noOpenColorPlatesFirst = false;
		else
		{
			colorPlatesType = "texture";
			colorPlates.SetActive (true);
		}
		textureBody.GetComponent<SpriteRenderer> ().color = color;
		currentSelecttextureColor = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", color.r, color.g, color.b, color.a);

	}
	 

	/// <summary>
	/// Hides the texture layer but keeps currentSelectTexture, so chooseUnequipCostume can show it
	/// again.
	/// </summary>
	public void chooseCostume(int id) 
	{
		colorPlates.SetActive (false);
		costume.SetActive (true);
		textureBody.SetActive (false);
		Texture2D image = Resources.Load ("duck_animator/duck_costume/duck_costume" + id) as Texture2D;
		costume.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (image, new Rect (0, 0, 320, 168), new Vector2 (0.5f, 0.5f), 100);
		currentSelectcostume = id;
	}
	 

	public void chooseUnequipHat()
	{
		colorPlates.SetActive (false);
		hat.SetActive (false);
		// Hair id 0 means no hair was picked, so the hair layer stays hidden.
		if (currentSelectHair != 0)
		{
			hair.SetActive (true);
		}

		currentSelectHat = 0;

	}
	public void chooseUnequipCostume()
	{
		colorPlates.SetActive (false);
		costume.SetActive (false);
		textureBody.SetActive (true);
		currentSelectcostume = 0;
	}

	/// <summary>
	/// Dispatches button actions by their string id. Unknown ids do nothing.
	/// </summary>
	public void onClick(string id)
	{
		if (id == "create")
		{
			addNamePanel.SetActive (true);	
			XMLStringTable.Read (xml);	
			XMLStringTable.LogAllID();
			// The name field shows "Izzy" until a duck named Izzy has been saved (the key is set
			// under "okay create"). After that it shows a random line of the "name" table.
			// Random.Range with ints excludes the maximum, so the index runs from 0 to Length-1.
			if (!PlayerPrefs.HasKey ("checkIzzyName")) 
			{
				inPutField.GetComponent<UnityEngine.UI.InputField> ().text = "Izzy";
			} 
			else 
			{
				inPutField.GetComponent<UnityEngine.UI.InputField> ().text = XMLStringTable.getLine ("name", Random.Range (0, XMLStringTable.getID ("name").line.Length));
			}
		}
		else if (id == "add name cancel")
		{
			addNamePanel.SetActive(false);	
		}
		else if (id == "random name")
		{
			inPutField.GetComponent<UnityEngine.UI.InputField> ().text =  XMLStringTable.getLine("name",Random.Range(0,XMLStringTable.getID("name").line.Length));
		}
		else if (id == "add name okay")
		{
			// Compares the uppercased input with the saved name of each occupied slot 0 to 5. A
			// slot holding save id 7 is read from the key "duckData7_name". Any match in any slot
			// rejects the name.
			bool nameFree = true;
			
			string saveId = string.Empty;

			string savedName;
			string newName = textField.GetComponent<Text> ().text.ToUpper ();

			//check save if dumplicate name then make nameFree = false
			if (DuckCreator.hasIndexSave (0)) 
			{
				saveId = DuckCreator.duckGroupData [0].ToString ();
				savedName = PlayerPrefs.GetString ("duckData" + saveId + "_name");
				print (savedName+"/"+ newName);
				if (savedName.ToUpper() == newName) 
				{
					nameFree = false;
				}
			}
			if (DuckCreator.hasIndexSave (1)) 
			{
				saveId = DuckCreator.duckGroupData [1].ToString ();
				savedName = PlayerPrefs.GetString ("duckData" + saveId + "_name");
				print (savedName+"/"+ newName);
				if (savedName.ToUpper() == newName) 
				{
					nameFree = false;
				}
			}
			if (DuckCreator.hasIndexSave (2)) 
			{
				saveId = DuckCreator.duckGroupData [2].ToString ();
				savedName = PlayerPrefs.GetString ("duckData" + saveId + "_name");
				print (savedName+"/"+ newName);
				if (savedName.ToUpper() == newName) 
				{
					nameFree = false;
				}
			}
			if (DuckCreator.hasIndexSave (3)) 
			{
				saveId = DuckCreator.duckGroupData [3].ToString ();
				savedName = PlayerPrefs.GetString ("duckData" + saveId + "_name");
				print (savedName.ToUpper () +"/"+newName);
				if (savedName.ToUpper() == newName) 
				{
					nameFree = false;
				}
			}
			if (DuckCreator.hasIndexSave (4)) 
			{
				saveId = DuckCreator.duckGroupData [4].ToString ();
				savedName = PlayerPrefs.GetString ("duckData" + saveId + "_name");
				print (savedName.ToUpper ()+"/"+ newName);
				if (savedName.ToUpper() == newName) 
				{
					nameFree = false;
				}
			}
			if (DuckCreator.hasIndexSave (5)) 
			{
				saveId = DuckCreator.duckGroupData [5].ToString ();
				savedName = PlayerPrefs.GetString ("duckData" + saveId + "_name");
				print (savedName.ToUpper() +"/"+ newName);
				if (savedName.ToUpper() == newName) 
				{
					nameFree = false;
				}
			}
			
			//name checking show "you can't use this name." or confirm page
			GameObject duplicateName = GameObject.Find ("DuplicateName");
			// A free name clears the warning and moves to the confirm panel. A taken name shows
			// the warning and records the rejected text for Update.
			if (nameFree)
			{
				print(">>>>>>>>>>>>>>>> 1");
				duplicateName.GetComponent<Text> ().text = string.Empty;
				confirmPanel.SetActive (true);
				addNamePanel.SetActive (false);
				textNameforConfirmPage.GetComponent<Text> ().text = textField.GetComponent<Text> ().text.ToUpper () +" JOINED YOUR TEAM";
			} 
			else 
			{
				print(">>>>>>>>>>>>>>>> 2");
				duplicateName.GetComponent<Text> ().text = "You can't use this name.";
				lastInPutField = textField.GetComponent<Text> ().text.ToUpper ();
			}
		}
		else if (id == "cancel")
		{
			// Leaves without saving: it calls CoinSystem.deposit2 and returns to backScene.
			CoinSystem.deposit2 ();
			Application.LoadLevel (backScene);
		}
		else if (id == "okay create")
		{
			// All selections are copied into DuckCreator's static fields before saveToPlayerPrefs
			// is called. The name is taken from the visible text field.
			DuckCreator.currentSelectName = textField.GetComponent<Text> ().text;			
			DuckCreator.currentSelectHair = currentSelectHair;
			DuckCreator.currentSelectEye = currentSelectEye;
			DuckCreator.currentSelectTexture = currentSelectTexture;
			DuckCreator.currentSelectHat = currentSelectHat;
			DuckCreator.currentSelectcostume = currentSelectcostume;
			DuckCreator.currentSelectBodyColor = currentSelectBodyColor;
			DuckCreator.currentSelectEyecolor = currentSelectEyecolor;
			DuckCreator.currentSelecttextureColor = currentSelecttextureColor;
			// Compared in uppercase, so "izzy" also sets the flag.
			if(DuckCreator.currentSelectName.ToUpper()=="IZZY")
				PlayerPrefs.SetString("checkIzzyName","true");
			DuckCreator.saveToPlayerPrefs();
			// coinInPocket is set to 0 before CoinSystem.deposit runs.
			CoinSystem.coinInPocket = 0;
			CoinSystem.deposit();			
			Debug.Log (backScene);
			Application.LoadLevel (backScene);
		}
		else if (id == "confirm cancel")
		{
			addNamePanel.SetActive (true);
			confirmPanel.SetActive (false);
		}
		
	}
	/// <summary>
	/// noOpenColorPlatesFirst must be set before chooseTexture runs, or the plates would open at
	/// scene start.
	/// </summary>
	void Start()
	{
		noOpenColorPlatesFirst = true;
		setDuckDefault();
		//default value need for choose but user not select.
		currentSelectName = "random name";
		currentSelectHair = 0;
		currentSelectEye = 1;
		currentSelectTexture = 0;
		currentSelectHat = 0;
		currentSelectcostume = 0;
		// This body color string is replaced at once by chooseBodyColor, which writes an alpha of
		// 1.
		currentSelectBodyColor = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},255", colorToDuck.r, colorToDuck.g, colorToDuck.b);
		currentSelectEyecolor="1.0,1.0,1.0,1.0";
		currentSelecttextureColor="1.0,1.0,1.0,1.0";

		// Forces the static color opaque before it is applied.
		colorToDuck.a=255;
		chooseBodyColor(colorToDuck);
		chooseTexture(textureToDuck,textureColorToDuck);

		//Define Duck1 Name
		duckNameSet[0] = "Mo";
		duckNameSet [1] = "Garrivia";
		duckNameSet[2] = "Mad";
		duckNameSet[3] = "Ned";
		duckNameSet[4] = "B";
		lastInPutField = string.Empty;
		addNamePanel.SetActive(false);
		// The shop button is hidden while save slot 0 is empty.
		cancelButton = GameObject.Find ("Canvas/Shop_Button");
		if (!DuckCreator.hasIndexSave(0))
		{
			cancelButton.SetActive(false);
		}

		if (firstCreate)
		{
			firstCreate = false;
			itemView.GetComponent<CreateItemDisplay> ().xmlFile = Resources.Load("shop/XML/itemdata_first_duck") as TextAsset;
			itemView.GetComponent<CreateItemDisplay> ().getSetting ();
			itemView.GetComponent<CreateItemDisplay>().createButtonItem ();
			

			XMLStringTable.Read(xmlHeadName);	
			XMLStringTable.LogAllID();
		} 
		else  
		{
			itemView.GetComponent<CreateItemDisplay> ().xmlFile = Resources.Load("shop/XML/itemdata_buy_duck") as TextAsset;
			itemView.GetComponent<CreateItemDisplay> ().getSetting ();
			itemView.GetComponent<CreateItemDisplay>().createButtonItem ();
			
			XMLStringTable.Read(xmlHeadName);	
			XMLStringTable.LogAllID();

		}
	}




	/// <summary>
	/// Checks every frame and clears the duplicate warning as soon as the typed text stops matching
	/// the rejected name.
	/// </summary>
	void Update()
	{
		if (GameObject.Find ("DuplicateName") != null) {
			GameObject duplicateName = GameObject.Find ("DuplicateName");
			if (lastInPutField != textField.GetComponent<Text> ().text.ToUpper ())
				duplicateName.GetComponent<Text> ().text = string.Empty;
		}
	}
	/// <summary>
	/// Takes the color from the Image of the clicked swatch. Unlike chooseBodyColor, it leaves the
	/// plates open so the player can try more colors.
	/// </summary>
	public void ColorPlatesClick(GameObject uiObject)   //for plates button on color plates 
	{
		Color color = uiObject.GetComponent<Image>().color;
		if(colorPlatesType == "texture")
		{
			textureBody.GetComponent<SpriteRenderer> ().color = color;
			currentSelecttextureColor = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},1", color.r, color.g, color.b);
		}
		else
		{
			eyeFront.GetComponent<SpriteRenderer> ().color = color;
			currentSelectEyecolor = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},1", color.r, color.g, color.b);
		}
	}

}
