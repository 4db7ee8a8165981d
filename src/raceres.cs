/*
 * Runs the race result screen. Start reads the player's team rank for the race just finished,
 * shows its text, and plays the win or lose sound. On a first place it records the quest as passed
 * and grants the rewards listed in itemlist.items. It then parks each race duck in front of its
 * own numbered camera. conclick loads the next race in tournamentlist.readrunlist, or leaves the
 * tournament once all races are done. Start needs currentindex to have moved past this race
 * already, because it reads teamrank[currentindex-1]; the static town, index and boss values
 * decide where the game returns to.
 */
using UnityEngine;
using UnityEngine.UI;

public class raceres : MonoBehaviour {
	public GameObject winsound;
	public GameObject losesound;
	public static bool boss;
	public GameObject coin;
	public static string town= "town1";
	public static string index ="1";
	public static string presentkey="-1";
	public void conclick(){
		// currentindex points at the next race: with three races and currentindex 1, it loads
		// readrunlist[1] and becomes 2. At Length it resets to 0; a one-race list goes straight
		// back to town, while longer lists go to tournamentresult.
		if (tournamentlist.currentindex< tournamentlist.readrunlist.Length) {

			Application.LoadLevel(tournamentlist.readrunlist[tournamentlist.currentindex]);
			tournamentlist.currentindex++;

		
				}else{
						tournamentlist.currentindex=0;
						if(tournamentlist.readrunlist.Length !=1){
							Application.LoadLevel("tournamentresult");
						}else{
							Application.LoadLevel(town);
						}
				}
	}

	// Use this for initialization
	void Start () {
		// Slot 0 is unused so that ranks 1 to 5 index the arrays directly, and slot 6 holds "-"; a
		// rank outside 0..6 throws.
		string[] strlist ={"UNUSE","1ST","2ND","3RD","4TH","5TH","-"}; 
		string[] resultlist={"UNUSE","WOO! YOU WON THE RACE!","2ND PLACE, NOT BAD AT ALL","3RD PLACE - TOO BAD!","4TH PLACE, UH OH...","5th PLACE,.....","-"}; 
		Debug.Log("your rank"+tournamentducksetting.teamrank[tournamentlist.currentindex-1]);
		GameObject.Find("Text Position").GetComponent<Text>().text=strlist[tournamentducksetting.teamrank[tournamentlist.currentindex-1]];
		GameObject.Find("Text Result").GetComponent<Text>().text=resultlist[tournamentducksetting.teamrank[tournamentlist.currentindex-1]];

		// Reset on every result screen so presentkey only reports a key granted by this race.
		presentkey="-1";
		if(strlist[tournamentducksetting.teamrank[tournamentlist.currentindex-1]]=="1ST"){
			Instantiate(winsound);

			// When index is "-1", the quest pass and all item rewards are skipped.
			if(index!="-1"){
				PlayerPrefs.SetString(town+"Quest"+index,"pass");
				// Each entry is either a key or ticket name, granted once by saving "ok" under
				// that name, or a number paid out as coins. presentkey ends as the last key
				// granted, in list order.
				for(int i =0;i< itemlist.items.Length ;i++){
					if(itemlist.items[i] =="key1" &&!PlayerPrefs.HasKey("key1")){
						PlayerPrefs.SetString("key1","ok");
						presentkey="1";
					}else if(itemlist.items[i] =="key2" &&!PlayerPrefs.HasKey("key2")){
						PlayerPrefs.SetString("key2","ok");
						presentkey="2";
					}else if(itemlist.items[i] =="key3" &&!PlayerPrefs.HasKey("key3")){
						PlayerPrefs.SetString("key3","ok");
						presentkey="3";
					}else if(itemlist.items[i] =="ticket1" &&!PlayerPrefs.HasKey("ticket1")){
						PlayerPrefs.SetString("ticket1","ok");
						
					}else if(itemlist.items[i] =="ticket2" &&!PlayerPrefs.HasKey("ticket2")){
						PlayerPrefs.SetString("ticket2","ok");
						
					}else if(itemlist.items[i] =="ticket3" &&!PlayerPrefs.HasKey("ticket3")){
						PlayerPrefs.SetString("ticket3","ok");
						
					}else if(itemlist.items[i] =="ticket4" &&!PlayerPrefs.HasKey("ticket4")){
						PlayerPrefs.SetString("ticket4","ok");
						
					} else if(itemlist.items[i] =="ticket5" &&!PlayerPrefs.HasKey("ticket5")){
						PlayerPrefs.SetString("ticket5","ok");	
						
					}
					else if(itemlist.items[i] =="ticket6" &&!PlayerPrefs.HasKey("ticket6")){
						PlayerPrefs.SetString("ticket6","ok");
					}else{
						try{
							int.Parse(itemlist.items[i]); // a non-numeric item, such as an owned key, throws here and is skipped
							coin.SetActive(true);
							// The first win of this quest pays the listed amount and sets QuestC;
							// later wins pay a flat 60. For example, an item "150" adds 150 the
							// first time and 60 after that.
							if(!PlayerPrefs.HasKey(town+"QuestC"+index)){
						
								coin.transform.Find("Text").gameObject.GetComponent<Text>().text=itemlist.items[i];
								CoinSystem.coinInPocket+=int.Parse(itemlist.items[i]);
								CoinSystem.deposit2();
								PlayerPrefs.SetString(town+"QuestC"+index,"ok");
							}else{
								coin.transform.Find("Text").gameObject.GetComponent<Text>().text="60";
								CoinSystem.coinInPocket+=60;
								CoinSystem.deposit2();
							}
						}catch(System.FormatException){
						}
					}

				}
			}

			// For a boss race, the town that conclick returns to becomes town6 on a win and town5
			// on a loss.
			if(boss){
				town="town6";
			}
			
		}else{
			Instantiate(losesound);
			if(boss){
				town="town5";
			}
		}

		for(int i = 0;i<RunChecker.ducklist.Length;i++){
			Debug.Log("dlc : "+RunChecker.ducklist[i]);
			if(RunChecker.ducklist[i]!=null){
				// Slot i's duck is parented to "Camera (i)" at z 1. The cameras are moved 100
				// units apart vertically so that their views don't overlap. A camera with an empty
				// slot is moved far away.
				RunChecker.ducklist[i].transform.parent= GameObject.Find ("Camera ("+i+")").transform;
				RunChecker.ducklist[i].transform.localScale = new Vector3(1,1,1);
				RunChecker.ducklist[i].transform.localPosition = new Vector3(0,0,1);
				GameObject.Find ("Camera ("+i+")").transform.position=new Vector3(-100,-100*i,0);
				DuckSpriteAnimationControl.setPlay(RunChecker.ducklist[i],DuckSpriteAnimationControl.ActingList.stand,0);

			}else{
				GameObject.Find ("Camera ("+i+")").transform.position=new Vector3(-10000,-10000,0);
			}
		}
		// Cleared so that the next race counts as a boss race only if boss is set again.
		boss=false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
