using UnityEngine;
using UnityEngine.UI;

public class DialogNPCRead : MonoBehaviour {    
	public TextAsset xmlfile;

	// Use this for initialization
	void Start () {
		XMLStringTable.Read(xmlfile);
		Text lineText = GameObject.Find("xmltext").GetComponent<Text>();
		lineText.text=XMLStringTable.getLine(xmltag,0);

		string textTxt2;
		try{
			textTxt2 = XMLStringTable.getLine(xmltag,1);
		}
		catch (System.IndexOutOfRangeException)
		{
			textTxt2 = "XML Not found";
		}
		
		lineText = GameObject.Find("xmltext2").GetComponent<Text>();
		lineText.text=textTxt2;
		
		// Characters 4 and 9 of the tag are parsed as digits, so "area1_npc2" gives ((1-1)*3 +
		// (2-1)) + 1 = 2.
		int mapnum = (((int.Parse(xmltag[4]+"") - 1) * 3) + (int.Parse(xmltag[9]+"") - 1))+1;
		Debug.Log("Town NPC/npc_map_" + xmltag[4] + "_" + xmltag[9] );

		GameObject npcObj = GameObject.Find("NPC");

		SVGImporter.SVGAsset svg = Resources.Load("Town NPC/npc_map_" + xmltag[4] + "_" + xmltag[9]) as SVGImporter.SVGAsset;
		try{
		npcObj.GetComponent<SVGImporter.SVGImage>().vectorGraphics = svg;
		}
		catch (System.NullReferenceException)
		{
		}
	}
	/// <summary>
	/// Start parses its fifth and tenth characters as single digits, so any tag assigned here must
	/// keep that layout.
	/// </summary>
	public static string xmltag = "area1_npc2";
	// Update is called once per frame
	void Update () {
	
	}

	public void back()
	{
		Application.LoadLevel(raceres.town);
	}
	public void go()
	{
		
		Application.LoadLevel("UI Duck Select");
	}
}
