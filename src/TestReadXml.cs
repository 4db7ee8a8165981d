/*
 * Reads information.xml and records the name and npcType attributes of npc elements; each later
 * npc element overwrites the earlier values, so the last one wins.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class TestReadXml : MonoBehaviour {
	
	string npcName;
	string npcType;
	int maxData;
	int showData;
	
	string[] data = new string[40];

	// Use this for initialization
	void Start ()
	{
		maxData = 0;
		showData = 0;
		npcName = "unset";
		npcName = "unset";
		data = null;
		
		using XmlReader reader = XmlReader.Create("information.xml");
		while (reader.Read())
		{
			
			if (reader.IsStartElement("npc"))
			{
				npcName = reader.GetAttribute("name");
				npcType = reader.GetAttribute("npcType");
				
			}
			
		}
	}
	
	void Update () {
	
	}
}
