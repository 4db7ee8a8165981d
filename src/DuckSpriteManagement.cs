/*
 * Dresses a layered duck built from child sprite objects, choosing its hair, eye, body texture,
 * hat, costume and three colors from one of several sources. The sources are a PlayerPrefs save
 * slot looked up through DuckCreator.duckGroupData, values passed in as JSON fields, random NPC
 * values, or inspector fields. Each source fills the shared currentSelect* fields, and newDuck
 * then loads textures from Resources, builds sprites and tints the parts from those fields. Start
 * picks the source from saveIndex and manualSprite. Later changes go through changeSprite, which
 * redraws at once, or spriteRefresh, which schedules a reload that Update performs when its
 * countdown ends.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class DuckSpriteManagement : MonoBehaviour
{
    /// <summary>
    /// Parts that changeSprite can replace; the choice is matched by the enum value's name text.
    /// </summary>
    public enum CustomSpriteList
    {
        costume,
        hat,
        hair
    }

    /// <summary>
    /// Selects the source in Start: "9999" or "npc" gives a random look, "10000" uses the slot in
    /// DuckManagement.selectSaveIndex, and anything else is parsed as a save slot number.
    /// </summary>
    public string saveIndex;
    /// <summary>
    /// Offset added to every part's sortingOrder by setNewLayer.
    /// </summary>
    public int OrderInLayer;
    public bool refreshDuckOnStart;

    public GameObject eyeFront;
    public GameObject eyeBack;
    public GameObject eyeClose;
    public GameObject eyeHurt;
    public GameObject hair;
    public GameObject beak;
    public GameObject body;
    public GameObject wing;
    public GameObject textureBody;
    public GameObject shadowbody;
    public GameObject leg1;
    public GameObject leg2;

    public GameObject hat;
    public GameObject costume;


    /// <summary>
    /// These are exclusive upper bounds for random NPC picks. Random.Range with ints never returns
    /// its maximum, so a hairTotal of 5 yields 1 to 4.
    /// </summary>
    public int eyeTotal;
    public int hairTotal;
    public int hatTotal;
    public int textureBodyTotal;
    public int costumeTotal;
	/// <summary>
	/// When set, Start uses the set* fields below instead of any save.
	/// </summary>
	public bool manualSprite=false;
	public Color setColorSkin;
	public int setHair=0;
	public int setHat=0;


	public int setEye;
	public Color setColorEye;
	public int setTextureBody=0;
	public Color setColorTextureBody;
	public int setCostume=0;

    /// <summary>
    /// The current look, read by newDuck. An id of 0 for hair, hat or costume hides that part.
    /// </summary>
    string currentId;
    string currentSelectName;
    int    currentSelectHair;
    int    currentSelectEye;
    int    currentSelectTexture;
    int    currentSelectHat;
    int    currentSelectcostume;
    
    Color  currentSelectBodyColor;
    Color  currentSelectEyecolor;
    Color  currentSelecttextureColor;

    /// <summary>
    /// Source key for the pending refresh: "9999", "19999" or a save slot index.
    /// </summary>
    string spriteIndexCurrent;


    //data from json
    string id_json;
    /// <summary>
    /// Values last passed to getDataFromJson and copied in by addDataFromJson. The colors are
    /// "r,g,b,a" strings.
    /// </summary>
    string name_json;
    int hair_json;
    int eye_json;
    int texture_json;
    int hat_json;
    int costume_json;
    string bodycolor_json;
    string eyecolor_json;
    string texturecolor_json;

    /// <summary>
    /// Splits t on commas into an ArrayList of strings.
    /// </summary>
    private static ArrayList splitWorld(string t, string sep)
    {
        ArrayList col = new ArrayList();
        string[] strlist = t.Split(new char[] { ',' });
        foreach (string str in strlist)
        {
            col.Add( "" + str + "" );
        }
        return col;
    }


    /// <summary>
    /// Returns a float in the range with both ends included.
    /// </summary>
    public float randomNumber(float a, float b)
    {
        return Random.Range (a,b);
    }

    /// <summary>
    /// Seconds left before Update reloads and redraws the duck; 99 means no refresh is pending.
    /// </summary>
    float delayRefresh=99;

    /// <summary>
    /// Applies the currentSelect* fields to the parts, so one of the addData methods must have
    /// filled them first. Each texture path is built from the id: hat 4 loads
    /// duck_animator/duck_hat/duck_hat4.
    /// </summary>
    void newDuck()
    {
        //set items sprite
        Texture2D target;

        Color newcolor = currentSelectBodyColor;
        Color newcolorEye = currentSelectEyecolor;
        Color newcolorTexture = currentSelecttextureColor;

        // Replaces whatever alpha was stored or generated, so no tint makes a part see-through.
        newcolor.a = 255;
        newcolorEye.a = 255;
        newcolorTexture.a = 255;

        body.GetComponent<SpriteRenderer>().color = newcolor;
        wing.GetComponent<SpriteRenderer>().color = newcolor;

        if (currentSelectHair != 0)
        {
            hair.SetActive(true);

            target = Resources.Load("duck_animator/duck_hair/duck_hair" + currentSelectHair) as Texture2D;
            // Each sprite is cut from a fixed region at the texture's lower-left corner, with a
            // centred pivot and 100 pixels per unit. Hair and hat use 256x220, eyes 120x120, the
            // body texture 148x132 and the costume 320x168.
            hair.GetComponent<SpriteRenderer>().sprite = Sprite.Create(target, new Rect(0, 0, 256, 220), new Vector2(0.5f, 0.5f), 100.0f);

            hair.GetComponent<SpriteRenderer>().color = newcolor;
        }
        else
        {
            hair.SetActive(false);
        }

        if (currentSelectHat != 0)
        {

            hat.SetActive(true);

            target = Resources.Load("duck_animator/duck_hat/duck_hat" + currentSelectHat) as Texture2D;
            hat.GetComponent<SpriteRenderer>().sprite = Sprite.Create(target, new Rect(0, 0, 256, 220), new Vector2(0.5f, 0.5f), 100.0f);

            // A hat hides the hair even when a hair id is set, so only one of the two ever shows.
            hair.SetActive(false);

        }
        else
        {
            hat.SetActive(false);
        }

        target = Resources.Load("duck_animator/duck_eye/duck_eye" + currentSelectEye + "_back") as Texture2D;
        // The back eye keeps its own colors; only the front eye takes the eye tint.
        eyeBack.GetComponent<SpriteRenderer>().sprite = Sprite.Create(target, new Rect(0, 0, 120, 120), new Vector2(0.5f, 0.5f), 100.0f);

        target = Resources.Load("duck_animator/duck_eye/duck_eye" + currentSelectEye + "_front") as Texture2D;
        eyeFront.GetComponent<SpriteRenderer>().sprite = Sprite.Create(target, new Rect(0, 0, 120, 120), new Vector2(0.5f, 0.5f), 100.0f);
        eyeFront.GetComponent<SpriteRenderer>().color = newcolorEye;

        target = Resources.Load("duck_animator/duck_texture/duck_texture" + currentSelectTexture) as Texture2D;
        textureBody.GetComponent<SpriteRenderer>().sprite = Sprite.Create(target, new Rect(0, 0, 148, 132), new Vector2(0.5f, 0.5f), 100.0f);
        textureBody.GetComponent<SpriteRenderer>().color = newcolorTexture;

        if (currentSelectcostume != 0)
        { 
            costume.SetActive(true);

            target = Resources.Load("duck_animator/duck_costume/duck_costume" + currentSelectcostume) as Texture2D;
            costume.GetComponent<SpriteRenderer>().sprite = Sprite.Create(target, new Rect(0, 0, 320, 168), new Vector2(0.5f, 0.5f), 100.0f);
        }
        else
        {
            costume.SetActive(false);
        }

    }


  



    /// <summary>
    /// Flips the active state of the part named "hat", "hair" or "costume"; any other name changes
    /// nothing.
    /// </summary>
    public void visibleObject(string name)
    {
        if (name == "hat" && hat.activeSelf == true)
        {
            hat.SetActive(false);
        }
        else if (name == "hat" && hat.activeSelf == false)
        {
            hat.SetActive(true);
        }

        if (name == "hair" && hair.activeSelf == true)
        {
            hair.SetActive(false);
        }
        else if (name == "hair" && hair.activeSelf == false)
        {
            hair.SetActive(true);
        }
        if (name == "costume" && costume.activeSelf == true)
        {
            costume.SetActive(false);
        }
        else if (name == "costume" && costume.activeSelf == false)
        {
            costume.SetActive(true);
        }
    }

    /// <summary>
    /// Loads a look from PlayerPrefs. index picks an entry of DuckCreator.duckGroupData, whose text
    /// is the id used in keys such as duckData{id}_hair. A missing int key reads as 0, which hides
    /// that part. Each color string must hold four comma-separated floats in invariant culture,
    /// such as "1,0.5,0,1", or parsing throws.
    /// </summary>
    void addDataToCurrentData(string index)
    {

        currentId = DuckCreator.duckGroupData[int.Parse(index)].ToString();

        ArrayList currentSelectBodyColorx = new ArrayList();
        ArrayList currentSelectEyecolorx = new ArrayList();
        ArrayList currentSelecttextureColorx = new ArrayList();

        currentSelectName = PlayerPrefs.GetString("duckData" + currentId + "_name");
        currentSelectHair = PlayerPrefs.GetInt("duckData" + currentId + "_hair");
        currentSelectEye = PlayerPrefs.GetInt("duckData" + currentId + "_eye");
        currentSelectTexture = PlayerPrefs.GetInt("duckData" + currentId + "_texture");
        currentSelectHat = PlayerPrefs.GetInt("duckData" + currentId + "_hat");
		currentSelectcostume = PlayerPrefs.GetInt("duckData" + currentId + "_costume");
  

		currentSelectBodyColorx = splitWorld(PlayerPrefs.GetString("duckData" + currentId + "_bodycolor"), ",");
		currentSelectBodyColor = new Color(float.Parse(currentSelectBodyColorx[0].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelectBodyColorx[1].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelectBodyColorx[2].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelectBodyColorx[3].ToString(), CultureInfo.InvariantCulture));
		currentSelectEyecolorx = splitWorld(PlayerPrefs.GetString("duckData" + currentId + "_eyecolor"), ",");
		currentSelectEyecolor = new Color(float.Parse(currentSelectEyecolorx[0].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelectEyecolorx[1].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelectEyecolorx[2].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelectEyecolorx[3].ToString(), CultureInfo.InvariantCulture));
		currentSelecttextureColorx = splitWorld(PlayerPrefs.GetString("duckData" + currentId + "_texturecolor"), ",");
		currentSelecttextureColor = new Color(float.Parse(currentSelecttextureColorx[0].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelecttextureColorx[1].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelecttextureColorx[2].ToString(), CultureInfo.InvariantCulture),float.Parse(currentSelecttextureColorx[3].ToString(), CultureInfo.InvariantCulture));
		

    }

    /// <summary>
    /// Performs the same conversion as addDataToCurrentData, but reads from the *_json fields set
    /// by getDataFromJson.
    /// </summary>
    void addDataFromJson()
    {
        ArrayList currentSelectBodyColorx = new ArrayList();
        ArrayList currentSelectEyecolorx = new ArrayList();
        ArrayList currentSelecttextureColorx = new ArrayList();

        currentSelectName = name_json;
        currentSelectHair = hair_json;
        currentSelectEye = eye_json;
        currentSelectTexture = texture_json;
        currentSelectHat = hat_json;
        currentSelectcostume = costume_json;

        currentSelectBodyColorx = splitWorld(bodycolor_json, ",");
        currentSelectBodyColor = new Color(float.Parse(currentSelectBodyColorx[0].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelectBodyColorx[1].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelectBodyColorx[2].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelectBodyColorx[3].ToString(), CultureInfo.InvariantCulture));
        currentSelectEyecolorx = splitWorld(eyecolor_json, ",");
        currentSelectEyecolor = new Color(float.Parse(currentSelectEyecolorx[0].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelectEyecolorx[1].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelectEyecolorx[2].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelectEyecolorx[3].ToString(), CultureInfo.InvariantCulture));
        currentSelecttextureColorx = splitWorld(texturecolor_json, ",");
        currentSelecttextureColor = new Color(float.Parse(currentSelecttextureColorx[0].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelecttextureColorx[1].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelecttextureColorx[2].ToString(), CultureInfo.InvariantCulture), float.Parse(currentSelecttextureColorx[3].ToString(), CultureInfo.InvariantCulture));


    }

    /// <summary>
    /// Stores the values and schedules a refresh under key "19999" after 0.25 s with layer offset
    /// 1000. The duck changes only when Update reaches that refresh, and id is not kept.
    /// </summary>
    public void getDataFromJson(string id, string name, int hair, int eye, int texture, int hat, int costume, string bodycolor, string eyecolor, string texturecolor)
    {


        name_json = name;
        hair_json = hair;
        eye_json = eye;
        texture_json = texture;
        hat_json = hat;
        costume_json = costume;
        bodycolor_json = bodycolor;
        eyecolor_json = eyecolor;
        texturecolor_json = texturecolor;

        spriteRefresh("19999", 0.25f, 1000);

    }


    /// <summary>
    /// Random look for NPCs. Ids start at 1, so hair, eye and texture always show.
    /// </summary>
    void addDataNPC()
    {

        currentSelectName = "npc";
        currentSelectHair = Random.Range(1, hairTotal);
        currentSelectEye =  Random.Range(1, eyeTotal); 
        currentSelectTexture = Random.Range(1, textureBodyTotal); 

        // Random.Range(1, 10) returns 1 to 9 and only 6 to 9 pass, so a hat, and separately a
        // costume, each appear with a chance of 4 in 9.
        if (Random.Range(1, 10) > 5)
        {
            currentSelectHat = Random.Range(1, hatTotal);

			// Hat 13 is redrawn from 1 to 9, so NPCs never wear it.
			if(currentSelectHat==13) 
			{
				currentSelectHat = Random.Range(1, 10);
			}
        }
        else
        {
            currentSelectHat = 0;
        }

        
        if (Random.Range(1, 10) > 5)
        {
            currentSelectcostume = Random.Range(1, costumeTotal);
        }
        else
        {
            currentSelectcostume = 0;
        }

        currentSelectBodyColor = new Color(randomNumber(0f,1f),randomNumber(0f,1f),randomNumber(0f,1f),1f);
        currentSelectEyecolor  = new Color(randomNumber(0f,1f),randomNumber(0f,1f),randomNumber(0f,1f),1f);
        currentSelecttextureColor  = new Color(randomNumber(0f,1f),randomNumber(0f,1f),randomNumber(0f,1f),1f);

    }

	/// <summary>
	/// Copies the inspector set* values. A hat or costume of 0 leaves the current id as it was
	/// rather than clearing it.
	/// </summary>
	void addDataManualSprite()
	{
		

        currentSelectName = "npc manual sprite";
		currentSelectHair = setHair;
		currentSelectEye = setEye;
		currentSelectTexture = setTextureBody;

		if (setHat != 0)
		{
			currentSelectHat = setHat;
		}
		if (setCostume != 0)
		{
			currentSelectcostume = setCostume;
		}
		
		print (setColorSkin);

		currentSelectBodyColor = setColorSkin;
		currentSelectEyecolor = setColorEye;
		currentSelecttextureColor = setColorTextureBody;


	}

    /// <summary>
    /// Schedules a reload and redraw. Nothing happens until Update counts delay below zero, and a
    /// delay of exactly 99 schedules nothing, because 99 is the idle value.
    /// </summary>
    public void spriteRefresh(string save_index, float delay ,int newLayer = 0)
    {
        spriteIndexCurrent = save_index;
        OrderInLayer = newLayer;
        delayRefresh = delay;

    }

    /// <summary>
    /// Reloads the saved look of save_index, replaces one part and redraws at once; nothing is
    /// written back to the save.
    /// </summary>
    public void changeSprite(string save_index, CustomSpriteList spriteTarget, int itemId)
    {

        addDataToCurrentData(save_index);
      
        if (spriteTarget.ToString() == "costume")
        {
            currentSelectcostume = itemId;
        }
        else if (spriteTarget.ToString() == "hat")
        {
            currentSelectHat = itemId;
        }
        else if (spriteTarget.ToString() == "hair")
        {
            // Choosing hair clears the hat, because newDuck hides hair whenever a hat is set.
            currentSelectHat =0;
            currentSelectHair = itemId;
        }
        // A refresh still waiting would redraw the saved look over this one.
        delayRefresh = 99;
        newDuck();
    }


    /// <summary>
    /// Adds newLayer to each part's current sortingOrder rather than assigning it, so offsets
    /// accumulate. With OrderInLayer 1000, a part at 5 moves to 1005 in Start and to 2005 when a
    /// scheduled refresh calls this again.
    /// </summary>
    void setNewLayer(int newLayer)
    {

        int temp = eyeFront.GetComponent<SpriteRenderer>().sortingOrder;
        eyeFront.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = eyeBack.GetComponent<SpriteRenderer>().sortingOrder;
        eyeBack.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = eyeClose.GetComponent<SpriteRenderer>().sortingOrder;
        eyeClose.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = eyeHurt.GetComponent<SpriteRenderer>().sortingOrder;
        eyeHurt.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = hair.GetComponent<SpriteRenderer>().sortingOrder;
        hair.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = beak.GetComponent<SpriteRenderer>().sortingOrder;
        beak.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = body.GetComponent<SpriteRenderer>().sortingOrder;
        body.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = wing.GetComponent<SpriteRenderer>().sortingOrder;
        wing.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = hat.GetComponent<SpriteRenderer>().sortingOrder;
        hat.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = costume.GetComponent<SpriteRenderer>().sortingOrder;
        costume.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = textureBody.GetComponent<SpriteRenderer>().sortingOrder;
        textureBody.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = leg1.GetComponent<SpriteRenderer>().sortingOrder;
        leg1.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = leg2.GetComponent<SpriteRenderer>().sortingOrder;
        leg2.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;

        temp = shadowbody.GetComponent<SpriteRenderer>().sortingOrder;
        shadowbody.GetComponent<SpriteRenderer>().sortingOrder = temp + newLayer;


    }



    // Use this for initialization
    void Start()
    {
        // Saves must be loaded before hasIndexSave and duckGroupData are used below.
        DuckCreator.loadData();

		if (manualSprite) 
		{
			addDataManualSprite();
		}
        else if (saveIndex == "9999" ||saveIndex=="npc") //npc
        {
            addDataNPC();
        }
		
        else if (saveIndex == "10000") //mp player sprite
        {


            // "99" in selectSaveIndex means no save is selected, so a random look is used instead.
            if (DuckManagement.selectSaveIndex != "99")
            {

                if(!DuckCreator.hasIndexSave(int.Parse(DuckManagement.selectSaveIndex)))
                {
                    // Destroy takes effect at the end of the frame, so the rest of Start still
                    // runs on this object.
                    Destroy(this.gameObject);
                }else if (DuckCreator.duckGroupData.Count > 0)
                {
                    addDataToCurrentData(DuckManagement.selectSaveIndex);
                }

            }
            else
            {
                addDataNPC();
            }

            
        }
        else
        {
            

            if (!DuckCreator.hasIndexSave(int.Parse(saveIndex)))
            {
                Destroy(this.gameObject);
            }else if (DuckCreator.duckGroupData.Count > 0)
            {
             
                addDataToCurrentData(saveIndex);
            }
        }

        // The offset is applied before any drawing, so the parts render at their shifted order.
        setNewLayer(OrderInLayer);

        if (refreshDuckOnStart)
        {
            newDuck();
        }
        
        // The wing and the closed and hurt eyes start hidden whatever source was used.
        wing.SetActive(false);
        eyeClose.SetActive(false);
        eyeHurt.SetActive(false);
    }





    /// <summary>
    /// Returns the current costume id for "costume" and 0 for any other name.
    /// </summary>
    public int getNumberOfDuckParts(string partName)
    {
        int numberofDuckPart = 0;


        if(partName =="costume")
        {
            numberofDuckPart = currentSelectcostume;
        }


        return numberofDuckPart;
    }
    // Update is called once per frame
    void Update()
    {
        // Counts down only while a refresh is pending. Resetting to 99 before the reload makes
        // each scheduled refresh run once.
        if (delayRefresh != 99)
        {
            delayRefresh -= Time.deltaTime;
            if (delayRefresh < 0)
            {
                delayRefresh = 99;

                // The key chooses the source: "9999" is random, "19999" uses the JSON values, and
                // anything else is a save slot.
                if (spriteIndexCurrent == "9999")
                {
                    print(">>>>>>>>>>> npc");
                    addDataNPC();
                }else if (spriteIndexCurrent == "19999")
                {
                    print(">>>>>>>>>>> Player From Json");
                    addDataFromJson();
                }
                else
                {
                    print(">>>>>>>>>>> player");
                    addDataToCurrentData(spriteIndexCurrent);
                }
                
                setNewLayer(OrderInLayer);
                newDuck();
            }

        }


    }
}
