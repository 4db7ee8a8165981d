/*
 * Sets up the trainer screen for the town whose digit is the fifth character of
 * selecttrain.currenttown. It turns that skill's experience into a level and shows it as level/cap
 * with a fill gauge. At the cap it turns off selecttrain.expadd. It then loads the trainer
 * description from the XML table and the portrait from Resources. Finally it greys out and locks
 * every minigame button from 1 to 24 whose "minigame" key is absent from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogTrainerRead : MonoBehaviour {    
	public TextAsset xmlfile;

	// Use this for initialization
	void Start () {
			// Indexed by the town digit: 1 run, 2 swim, 3 fly, 4 climb, 5 jump, and 6 run again;
			// entry 0 is only a placeholder.
			string[] typelist = {"...",AccessData.typeEXP.expRun,AccessData.typeEXP.expSwim,AccessData.typeEXP.expFly,AccessData.typeEXP.expClimb,AccessData.typeEXP.expJump,AccessData.typeEXP.expRun};
			GameObject.Find("EXP Text").GetComponent<Text>().text = AccessData.ExptoLevel(AccessData.getExp(typelist[int.Parse(selecttrain.currenttown[4].ToString())]))+"";
			float currentLV = AccessData.ExptoLevel(AccessData.getExp(typelist[int.Parse(selecttrain.currenttown[4].ToString())]));
			float maxLV = TownUI._levelBlock;
			// Once the EndSinglePlayerMode key exists, the cap rises from TownUI._levelBlock to
			// 250.
			if(PlayerPrefs.HasKey("EndSinglePlayerMode")) 	maxLV = 250;
			Debug.Log("LV train: "+currentLV+"/"+maxLV);
			GameObject.Find("EXP Text").GetComponent<Text>().text = currentLV+"/"+maxLV;
			
			// For example, level 30 with a cap of 60 fills the gauge to 0.5.
			GameObject.Find("Exp Gage").GetComponent<Image>().fillAmount = currentLV/maxLV;
	        if(currentLV>=maxLV) selecttrain.expadd = false;
			else selecttrain.expadd = true;
			

			XMLStringTable.Read(xmlfile);
			Debug.Log("area"+selecttrain.currenttown[4]+"_trainer");
			Text descriptionText = GameObject.Find("Text Description").GetComponent<Text>();
			descriptionText.text=XMLStringTable.getLine("area"+selecttrain.currenttown[4]+"_trainer",0);

			
			GameObject picObj = GameObject.Find("IM Shopkeeper");
			Texture2D tex = Resources.Load("shop/Art/GUI/image/Shop_TrainNpc" + selecttrain.currenttown[4]) as Texture2D;
			// The new sprite copies the current sprite's rect and uses a centred pivot.
			picObj.GetComponent<Image>().sprite = Sprite.Create(tex,picObj.GetComponent<Image>().sprite.rect, new Vector2(0.5f, 0.5f));

		for(int i=1;i<25;i++) {
			if(PlayerPrefs.HasKey("minigame"+i)) continue;
			// Each locked button gets a copy of the "lock" object parented to it. Its own image
			// and its child IM image are set to half alpha, and its Button is destroyed so clicks
			// do nothing.
			GameObject lockimg = Instantiate(GameObject.Find("lock"));
			lockimg.transform.parent = GameObject.Find("B Minigame "+i).transform;
			lockimg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,20);
			Color mycolor = GameObject.Find("B Minigame "+i).GetComponent<Image>().color;
			mycolor.a = 0.5f;
			(GameObject.Find("B Minigame "+i).GetComponent<Image>()).color = mycolor;
			mycolor = (GameObject.Find("B Minigame "+i).transform.Find("IM").gameObject.GetComponent<Image>()).color;
			mycolor.a = 0.5f;
			(GameObject.Find("B Minigame "+i).transform.Find("IM").gameObject.GetComponent<Image>()).color = mycolor;
			Destroy((GameObject.Find("B Minigame "+i).GetComponent<Button>()));
			GameObject.Find("B Minigame "+i).GetComponent<selecttrain>().islock = true;
		}
	 
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
