/*
 * Moves an earlier save format into the current one, once per install. Start reads an old data
 * file and a certificate file from a platform-specific location, then sets the purchase flag from
 * the certificate or from Purchaser. While the CheckingOldSave key is absent, it parses the data
 * file's comma-separated name=value pairs into PlayerPrefs. SetToRealSave then reads those keys
 * back to rebuild each duck through DuckCreator's static selection fields, restore coins through
 * CoinSystem and fill the static townData flags. It writes a readable summary into the t1 and t2
 * text objects as it goes.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using System;
using System.Globalization;
using CompleteProject;

public class SaveConvert : MonoBehaviour {

	public GameObject t1;
	public GameObject t2;

	/// <summary>
	/// Static, so the converted flags outlive this component and are reachable without a reference
	/// to it.
	/// </summary>
	public static ConvertQuestSave townData = new ConvertQuestSave ();

	/// <summary>
	/// Plain flag holder: every field is false until Start or SetToRealSave sets it.
	/// </summary>
	public class ConvertQuestSave {
		public bool town1quest1;
		public bool town1quest2;
		public bool town2quest1;
		public bool town2quest2;
		public bool town2quest3;
		public bool town3quest1;
		public bool town3quest2;
		public bool town3quest3;
		public bool town4quest1;
		public bool town4quest2;
		public bool town4quest3;
		public bool town5quest1;
		public bool town5quest2;
		public bool town5quest3;
		public bool town6quest1;
		public bool town6quest2;
		public bool town6quest3;
		
		public bool town1tournament;
		public bool town2tournament;
		public bool town3tournament;
		public bool town4tournament;
		public bool town5tournament;
		public bool town6tournament;

		public bool town1Town;
		public bool town2Town;
		public bool town3Town;
		public bool town4Town;
		public bool town5Town;
		public bool town6Town;

		public bool finalStageUnlock;
		public bool arcadeUnlock;
		public bool buyInApp;
		public bool alertSameDuck;
		
		public bool soundBGMLock;
		public bool soundEFFLock;
		public bool firstOpenMap;
		
		public bool facebookActive;
		public bool twitterbookActive;
		public bool socialmoney;
	}


	// Use this for initialization
	void Start () {
		print ("-----------------save convert");
		print ("HAS KEY >>>>>>>>>>>>>>>>>>>>>>>>>>> "+PlayerPrefs.HasKey("CheckingOldSave"));
		
		// Both stay null when a file is missing or unreadable, or on any platform other than
		// iPhone and Android; the later steps test for null.
		string datatexttxt = null;
		string certificatetxt = null;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			try {
				datatexttxt = File.ReadAllText (Application.persistentDataPath + "/duckdata.txt");
			} catch (Exception ex) {
				datatexttxt = null;
			}
		
			try {
				certificatetxt = File.ReadAllText (Application.persistentDataPath + "/duckcertificate.txt");
			} catch (Exception ex) {
				certificatetxt = null;
			}
		} else if (Application.platform == RuntimePlatform.Android) {
			try {
				datatexttxt = File.ReadAllText ("/data/data/com.example.ducklife/app_data/duckdata.txt");
			} catch (Exception ex) {
				datatexttxt = null;
			}
		
			try {
				certificatetxt = File.ReadAllText ("/data/data/com.example.ducklife/app_data/duckcertificate.txt");
			} catch (Exception ex) {
				certificatetxt = null;
			}
		
		}
		
		
		
		// Default status texts, overwritten below once data is found.
		t1.GetComponent<Text> ().text = "allSaveData > no file ";
		t2.GetComponent<Text> ().text = "certificate > no file \r\n";
		townData.buyInApp = false;
		
		// Any readable certificate file, even an empty one, gives a non-null string and marks the
		// purchase as made; Purchaser decides only when the file is absent.
		if (certificatetxt != null) {
			townData.buyInApp = true;
		} else {
			t1.GetComponent<Text> ().text = "checkComplete = "+Purchaser.checkComplete+",buyInApp = "+Purchaser.buyInApp;
						
			if(Purchaser.buyInApp)
			{
				townData.buyInApp = true;
			}
			
		}
		
		
		t2.GetComponent<Text> ().text = t2.GetComponent<Text> ().text + "In App = "+townData.buyInApp;
		
		// SAVE COVERT SYSTEM
		if (!PlayerPrefs.HasKey ("CheckingOldSave")) {
			if (datatexttxt != null) {
				// The old file is a flat list such as coins=120,arcadeUnlock=U, so splitting on
				// commas gives one entry per setting.
				string[] savedata = datatexttxt.Split (new char[]{','});
				foreach (string data in savedata) {
				
					// Splits on every '=': for "coins=120" the name is coins and the value is 120;
					// any text after a second '=' is dropped.
					string[] dataone = data.Split (new char[]{'='});
				
					// A trailing comma or an entry without "=" holds no value and is skipped.
					if (dataone.Length > 1) convertDataTextToShareData (dataone [0], dataone [1]);
				}
			
				// When convertsave already exists, the parsed keys stay in PlayerPrefs but nothing
				// is rebuilt from them.
				if(PlayerPrefs.HasKey("convertsave"))
				{
			
				}
				else
				{
					// Must run after the parsing loop, because SetToRealSave reads the keys that
					// loop just wrote.
					SetToRealSave ();
					questdetector.OldVersionConvertSave ();
			
				}
			} else {
				// With no old data file, every stored preference is wiped before the check key is
				// written.
				PlayerPrefs.DeleteAll ();
			}
		
			// Written on both branches, so later launches skip the whole conversion block.
			PlayerPrefs.SetString ("CheckingOldSave", "true");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns true only for the exact string "U"; any other value, including an empty one, gives
	/// false.
	/// </summary>
	private bool QuestValueConvertToBoolean(string str)
	{
		bool status = false;
		
		if (str == "U") {
			status = true;
		} else {
			status = false;
		}
	
		return status;
	}
	
	/// <summary>
	/// Returns the negation of value.
	/// </summary>
	private bool SwitchingBoolean(bool value)
	{
		bool status = false;
		
		if (value == true) {
			
			status = false;
			
		} else {
			
			status = true;
			
		}
		
		return status;
	}
	
	/// <summary>
	/// Rebuilds every duck from the old keys. DuckCreator's static current-selection fields act as
	/// one scratch record. Each field is reset to its default, overwritten from PlayerPrefs when
	/// the old key exists, and then saveToPlayerPrefs stores the whole record. The reset matters,
	/// because without it a value from the previous duck would carry into a duck whose key is
	/// missing.
	/// </summary>
	private void SetToRealSave()
	{
		string allDuck = string.Empty;
		
		// Ducks are numbered from 1 to ducktotal; when ducktotal is missing, GetInt returns 0 and
		// the loop does nothing.
		for(int i = 1; i<=PlayerPrefs.GetInt("ducktotal"); i++)
		{
			DuckCreator.currentSelectName = PlayerPrefs.GetString("name"+i);
			print("Duck"+i+" Name = "+DuckCreator.currentSelectName);
			
			DuckCreator.currentSelectHair = 0;
			if(PlayerPrefs.HasKey("hair"+i))
			{
				if(PlayerPrefs.GetString("hair"+i) != "non")
				{
					// Substring drops a fixed number of leading characters before the number: 4
					// here, 3 for eye and accessory, 7 for texture. So a value xxxx12 gives 12. A
					// value of "non" keeps 0.
					DuckCreator.currentSelectHair = int.Parse(PlayerPrefs.GetString("hair"+i).Substring(4));
					print("Duck"+i+" Hair = "+DuckCreator.currentSelectHair);
				}
			}
			
			DuckCreator.currentSelectEye = 0;
			if(PlayerPrefs.HasKey("eye"+i))
			{
				if(PlayerPrefs.GetString("eye"+i) != "non")
				{
					DuckCreator.currentSelectEye = int.Parse(PlayerPrefs.GetString("eye"+i).Substring(3));
					print("Duck"+i+" Eye = "+DuckCreator.currentSelectEye);
				}
			}
			
			DuckCreator.currentSelectTexture = 0;
			if(PlayerPrefs.HasKey("texture"+i))
			{
				if(PlayerPrefs.GetString("texture"+i) != "non")
				{
					DuckCreator.currentSelectTexture = int.Parse(PlayerPrefs.GetString("texture"+i).Substring(7));
					print("Duck"+i+" Texture = "+DuckCreator.currentSelectTexture);
				}
			}
			
			DuckCreator.currentSelectHat = 0;
			if(PlayerPrefs.HasKey("accessory"+i))
			{
				if(PlayerPrefs.GetString("accessory"+i) != "non")
				{
					DuckCreator.currentSelectHat = int.Parse(PlayerPrefs.GetString("accessory"+i).Substring(3));
					print("Duck"+i+" Accessory = "+DuckCreator.currentSelectHat);
				}
			}
			
			// The costume is always reset to 0, because no old key feeds it.
			DuckCreator.currentSelectcostume = 0;
			DuckCreator.currentSelectBodyColor = "0,0,0,1";
			// Old colors are three 0–255 ints. Each is divided by 255 and formatted with the
			// invariant culture, so the decimal separator is a dot on any device locale, and alpha
			// is appended as 1. For 0, 51, 255 the string is "0,0.2,1,1". Only the first channel's
			// key is checked.
			if (PlayerPrefs.HasKey ("color1a" + i)) {
				
				int colorBodyr = PlayerPrefs.GetInt ("color1a" + i);
				int colorBodyg = PlayerPrefs.GetInt ("color2a" + i);
				int colorBodyb = PlayerPrefs.GetInt ("color3a" + i);
				
				float bodyr = colorBodyr;
				float bodyg = colorBodyg;
				float bodyb = colorBodyb;
				
				DuckCreator.currentSelectBodyColor = (bodyr / 255).ToString (CultureInfo.InvariantCulture) + "," + (bodyg / 255).ToString (CultureInfo.InvariantCulture) + "," + (bodyb / 255).ToString (CultureInfo.InvariantCulture) + "," + 1;
				
				print (colorBodyr + "," + colorBodyg + "," + colorBodyb);
				print ("Duck" + i + " Body Color = " + DuckCreator.currentSelectBodyColor);
			}
			
			DuckCreator.currentSelectEyecolor = "0,0,0,1";
			if (PlayerPrefs.HasKey ("color1e" + i)) {
				
				int colorEyer = PlayerPrefs.GetInt ("color1e" + i);
				int colorEyeg = PlayerPrefs.GetInt ("color2e" + i);
				int colorEyeb = PlayerPrefs.GetInt ("color3e" + i);
				
				float Eyer = colorEyer;
				float Eyeg = colorEyeg;
				float Eyeb = colorEyeb;
				
				DuckCreator.currentSelectEyecolor = (Eyer / 255).ToString (CultureInfo.InvariantCulture) + "," + (Eyeg / 255).ToString (CultureInfo.InvariantCulture) + "," + (Eyeb / 255).ToString (CultureInfo.InvariantCulture) + "," + 1;
				
				print (colorEyer + "," + colorEyeg + "," + colorEyeb);
				print ("Duck" + i + " Eye Color = " + DuckCreator.currentSelectEyecolor);
			}
			
			DuckCreator.currentSelecttextureColor = "0,0,0,1";
			if (PlayerPrefs.HasKey ("color1b" + i)) {
				
				int colorTexturer = PlayerPrefs.GetInt ("color1b" + i);
				int colorTextureg = PlayerPrefs.GetInt ("color2b" + i);
				int colorTextureb = PlayerPrefs.GetInt ("color3b" + i);
				
				float Texturer = colorTexturer;
				float Textureg = colorTextureg;
				float Textureb = colorTextureb;
				
				DuckCreator.currentSelecttextureColor = (Texturer / 255).ToString (CultureInfo.InvariantCulture) + "," + (Textureg / 255).ToString (CultureInfo.InvariantCulture) + "," + (Textureb / 255).ToString (CultureInfo.InvariantCulture) + "," + 1;
				
				print (colorTexturer + "," + colorTextureg + "," + colorTextureb);
				print ("Duck" + i + " Texture Color = " + DuckCreator.currentSelecttextureColor);
			}
			
			//Status
			DuckCreator.currentExpRun = 0;
			DuckCreator.currentExpClimb = 0;
			DuckCreator.currentExpFly = 0;
			DuckCreator.currentExpInt = 0;
			DuckCreator.currentExpJump = 0;
			DuckCreator.currentExpSwim = 0;
			DuckCreator.currentExpEn = 0;
				
			// Each skill keeps 0 unless its old key exists; currentExpInt has no old key and
			// always stays 0.
			if(PlayerPrefs.HasKey("running"+i))
			{
				DuckCreator.currentExpRun = PlayerPrefs.GetInt("running"+i);
			}
			if(PlayerPrefs.HasKey("flying"+i))
			{
					DuckCreator.currentExpFly = PlayerPrefs.GetInt("flying"+i);
			}
			if(PlayerPrefs.HasKey("swimming"+i))
			{
				DuckCreator.currentExpSwim = PlayerPrefs.GetInt("swimming"+i);
			}
			if(PlayerPrefs.HasKey("climbing"+i))
			{
					DuckCreator.currentExpClimb = PlayerPrefs.GetInt("climbing"+i);
			}
			if(PlayerPrefs.HasKey("jumping"+i))
			{
						DuckCreator.currentExpJump = PlayerPrefs.GetInt("jumping"+i);
			}
			if(PlayerPrefs.HasKey("energy"+i))
			{
				DuckCreator.currentExpEn = PlayerPrefs.GetInt("energy"+i);
			}
				
			// Debug summary for t1; the text is reassigned after each duck, so it grows as the
			// ducks are converted.
			allDuck = allDuck + i+"Name = "+DuckCreator.currentSelectName+",";
				
			allDuck = allDuck + i+"Run = "+DuckCreator.currentExpRun+",";
			allDuck = allDuck + i+"Climb = "+DuckCreator.currentExpClimb+",";
			allDuck = allDuck + i+"Fly = "+DuckCreator.currentExpFly+",";
			allDuck = allDuck + i+"Int = "+DuckCreator.currentExpInt+",";
			allDuck = allDuck + i+"Jump = "+DuckCreator.currentExpJump+",";
			allDuck = allDuck + i+"Swim = "+DuckCreator.currentExpSwim+",";
			allDuck = allDuck + i+"Energy = "+DuckCreator.currentExpEn;
			allDuck = allDuck + "\r\n\r\n";
				
			t1.GetComponent<Text> ().text = allDuck;
				
			// Stores the scratch record filled above, so it must stay the last step of the loop
			// body.
			DuckCreator.saveToPlayerPrefs();
		}
		
		string otherData = string.Empty;
		otherData = otherData + "In App = " + townData.buyInApp + "\r\n";
		
		// The old lobby number becomes the scene name used by the main menu, so 3 gives "town3";
		// without it, town1 is stored.
		if(PlayerPrefs.HasKey("lobbyNumber"))
		{
			otherData = otherData + "Select Town = " + PlayerPrefs.GetInt("lobbyNumber").ToString() + "\r\n";
			PlayerPrefs.SetString("town", "town" + PlayerPrefs.GetInt("lobbyNumber").ToString());
		}
		else
		{
			otherData = otherData + "Don't know Select Town" + "\r\n";
			PlayerPrefs.SetString("town", "town1");
		}
		
		// Withdraws whatever balance() reports before the old coin count is deposited.
		CoinSystem.withdraw (CoinSystem.balance ());
		
		if(PlayerPrefs.HasKey("coins"))
		{
			otherData = otherData + "GET Coins = " + PlayerPrefs.GetInt("coins").ToString() + "\r\n";
			// coinInPocket is set before deposit2 and put back to 0 after it in both branches.
			CoinSystem.coinInPocket = PlayerPrefs.GetInt("coins");
			CoinSystem.deposit2 ();
			
			CoinSystem.coinInPocket = 0;
		}
		else
		{
			otherData = otherData + "Don't know Coins" + "\r\n";
			CoinSystem.coinInPocket = 0;
			CoinSystem.deposit2 ();
		}
		
		// Each optional flag is converted only when its key exists; otherwise townData keeps
		// whatever it already holds.
		if(PlayerPrefs.HasKey("finalStageUnlock"))
		{
			townData.finalStageUnlock = QuestValueConvertToBoolean(PlayerPrefs.GetString ("finalStageUnlock").ToString ());
			otherData = otherData + "finalStageUnlock = " + townData.finalStageUnlock + "\r\n";
		}
		
		if(PlayerPrefs.HasKey("arcadeUnlock"))
		{
			townData.arcadeUnlock = QuestValueConvertToBoolean(PlayerPrefs.GetString ("arcadeUnlock").ToString ());
			otherData = otherData + "arcadeUnlock = " + townData.arcadeUnlock + "\r\n";
		}
		
		if(PlayerPrefs.HasKey("socialmoney"))
		{
			townData.socialmoney = QuestValueConvertToBoolean(PlayerPrefs.GetString ("socialmoney").ToString ());
		}
		
		if(PlayerPrefs.HasKey("twitterbookActive"))
		{
			townData.twitterbookActive = QuestValueConvertToBoolean(PlayerPrefs.GetString ("twitterbookActive").ToString ());
		}
		
		if(PlayerPrefs.HasKey("facebookActive"))
		{
			townData.facebookActive = QuestValueConvertToBoolean(PlayerPrefs.GetString ("facebookActive").ToString ());
		}
		
		if(PlayerPrefs.HasKey("firstOpenMap"))
		{
			townData.firstOpenMap = QuestValueConvertToBoolean(PlayerPrefs.GetString ("firstOpenMap").ToString ());
		}
		
		if(PlayerPrefs.HasKey("soundEFFLock"))
		{
			townData.soundEFFLock = QuestValueConvertToBoolean(PlayerPrefs.GetString ("soundEFFLock").ToString ());
		}
		
		if(PlayerPrefs.HasKey("soundBGMLock"))
		{
			townData.soundBGMLock = QuestValueConvertToBoolean(PlayerPrefs.GetString ("soundBGMLock").ToString ());
		}
		
		if(PlayerPrefs.HasKey("ms1_unlock"))
		{
			// Each character of an ms<n>_unlock string is one quest flag, read by position and
			// inverted: "U" gives false, anything else gives true. So "UL" gives town1quest1 false
			// and town1quest2 true. The keys for towns 2 to 6 are read only when ms1_unlock
			// exists.
			townData.town1quest1 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms1_unlock") [0].ToString ()));
			townData.town1quest2 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms1_unlock") [1].ToString ()));
				
			townData.town2quest1 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms2_unlock") [0].ToString ()));
			townData.town2quest2 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms2_unlock") [1].ToString ()));
			townData.town2quest3 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms2_unlock") [2].ToString ()));
			
			townData.town3quest1 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms3_unlock") [0].ToString ()));
			townData.town3quest2 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms3_unlock") [1].ToString ()));
			townData.town3quest3 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms3_unlock") [2].ToString ()));
			
			townData.town4quest1 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms4_unlock") [0].ToString ()));
			townData.town4quest2 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms4_unlock") [1].ToString ()));
			townData.town4quest3 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms4_unlock") [2].ToString ()));
			
			townData.town5quest1 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms5_unlock") [0].ToString ()));
			townData.town5quest2 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms5_unlock") [1].ToString ()));
			townData.town5quest3 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms5_unlock") [2].ToString ()));
			
			townData.town6quest1 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms6_unlock") [0].ToString ()));
			townData.town6quest2 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms6_unlock") [1].ToString ()));
			townData.town6quest3 = 					SwitchingBoolean(QuestValueConvertToBoolean(PlayerPrefs.GetString ("ms6_unlock") [2].ToString ()));
		}
		
		// Lists the quest flags in t2's report whether or not the unlock keys existed, so missing
		// keys show as False.
		otherData = otherData + "town1 quest1 = " + townData.town1quest1 + "\r\n";
		otherData = otherData + "town1 quest2 = " + townData.town1quest2 + "\r\n";
		
		otherData = otherData + "town2 quest1 = " + townData.town2quest1 + "\r\n";
		otherData = otherData + "town2 quest2 = " + townData.town2quest2 + "\r\n";
		otherData = otherData + "town2 quest3 = " + townData.town2quest3 + "\r\n";
		
		otherData = otherData + "town3 quest1 = " + townData.town3quest1 + "\r\n";
		otherData = otherData + "town3 quest2 = " + townData.town3quest2 + "\r\n";
		otherData = otherData + "town3 quest3 = " + townData.town3quest3 + "\r\n";
		
		otherData = otherData + "town4 quest1 = " + townData.town4quest1 + "\r\n";
		otherData = otherData + "town4 quest2 = " + townData.town4quest2 + "\r\n";
		otherData = otherData + "town4 quest3 = " + townData.town4quest3 + "\r\n";
		
		otherData = otherData + "town5 quest1 = " + townData.town5quest1 + "\r\n";
		otherData = otherData + "town5 quest2 = " + townData.town5quest2 + "\r\n";
		otherData = otherData + "town5 quest3 = " + townData.town5quest3 + "\r\n";
		
		if(PlayerPrefs.HasKey("tournamentUnlock"))
		{
			// Tournament and lobby strings hold one character per town at positions 0 to 5 and are
			// not inverted: "U" gives true.
			townData.town1tournament = 				QuestValueConvertToBoolean(PlayerPrefs.GetString ("tournamentUnlock") [0].ToString ());
			townData.town2tournament = 				QuestValueConvertToBoolean(PlayerPrefs.GetString ("tournamentUnlock") [1].ToString ());
			townData.town3tournament = 				QuestValueConvertToBoolean(PlayerPrefs.GetString ("tournamentUnlock") [2].ToString ());
			townData.town4tournament = 				QuestValueConvertToBoolean(PlayerPrefs.GetString ("tournamentUnlock") [3].ToString ());
			townData.town5tournament = 				QuestValueConvertToBoolean(PlayerPrefs.GetString ("tournamentUnlock") [4].ToString ());
			townData.town6tournament = 				QuestValueConvertToBoolean(PlayerPrefs.GetString ("tournamentUnlock") [5].ToString ());
			
			otherData = otherData + "town1tournament = " + townData.town1tournament + "\r\n";
			otherData = otherData + "town2tournament = " + townData.town2tournament + "\r\n";
			otherData = otherData + "town3tournament = " + townData.town3tournament + "\r\n";
			otherData = otherData + "town4tournament = " + townData.town4tournament + "\r\n";
			otherData = otherData + "town5tournament = " + townData.town5tournament + "\r\n";
			otherData = otherData + "town6tournament = " + townData.town6tournament + "\r\n";
		}
		
		if(PlayerPrefs.HasKey("lobbyUnlock"))
		{
			townData.town1Town = 					QuestValueConvertToBoolean(PlayerPrefs.GetString ("lobbyUnlock") [0].ToString ());
			townData.town2Town = 					QuestValueConvertToBoolean(PlayerPrefs.GetString ("lobbyUnlock") [1].ToString ());
			townData.town3Town = 					QuestValueConvertToBoolean(PlayerPrefs.GetString ("lobbyUnlock") [2].ToString ());
			townData.town4Town = 					QuestValueConvertToBoolean(PlayerPrefs.GetString ("lobbyUnlock") [3].ToString ());
			townData.town5Town = 					QuestValueConvertToBoolean(PlayerPrefs.GetString ("lobbyUnlock") [4].ToString ());
			townData.town6Town = 					QuestValueConvertToBoolean(PlayerPrefs.GetString ("lobbyUnlock") [5].ToString ());

			otherData = otherData + "town1Town = " + townData.town1Town + "\r\n";
			otherData = otherData + "town2Town = " + townData.town2Town + "\r\n";
			otherData = otherData + "town3Town = " + townData.town3Town + "\r\n";
			otherData = otherData + "town4Town = " + townData.town4Town + "\r\n";
			otherData = otherData + "town5Town = " + townData.town5Town + "\r\n";
			otherData = otherData + "town6Town = " + townData.town6Town + "\r\n";
		}
		
		// Replaces the purchase line set earlier in Start with the full summary.
		t2.GetComponent<Text> ().text = otherData;
	}
	
	
	/// <summary>
	/// Stores one old entry under the same key. It tries an int first, then a float rounded to the
	/// nearest int, then the raw string. "120" is stored as 120 and "2.6" as 3. Halves round to
	/// even, so "2.5" gives 2. "U" is stored as a string.
	/// </summary>
	private void convertDataTextToShareData(string DataName,string value)
	{
		
	
		try {
			int Number = int.Parse(value);
			print(DataName + ": convert int Number = "+ Number);
			PlayerPrefs.SetInt(DataName,Number);
		} catch (FormatException ex) {
			
			try {
				float floatParse = float.Parse(value, CultureInfo.InvariantCulture);
				int intData = System.Convert.ToInt32(floatParse);
				
				print(DataName + ":convert float = " +  floatParse + " to int  = " + intData);
				PlayerPrefs.SetInt(DataName,intData);
				
			} catch (FormatException ex2) {
				
				PlayerPrefs.SetString(DataName,value);
				print(DataName + ":This is String = " +  value);
				
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Depth-first search that returns all files matching searchPattern in the first directory
	/// holding any. It checks path itself before its subdirectories, in the order GetDirectories
	/// returns them. A directory that cannot be listed counts as having no match, so the search
	/// moves on to its next sibling. It returns null when nothing matches or when the starting path
	/// itself cannot be read.
	/// </summary>
	public static string[] FindFirstFile(string path, string searchPattern)
	{
		string[] files;
		try
		{
			files = Directory.GetFiles(path, searchPattern, SearchOption.TopDirectoryOnly);
		}
		catch (Exception)
		{
			return null;
		}
		if(files.Length > 0)
		{
			return files;
		}
		string[] directories;

		try
		{
			directories = Directory.GetDirectories(path);
		}
		catch (Exception)
		{
			return null;
		}
		foreach (var directory in directories)
		{
			string[] ret = FindFirstFile(directory, searchPattern);
			if(ret != null)
			{
				return ret;
			}
		}
		
		return null;
	}
}
