/*
 * Keeps the friend list in PlayerPrefs as one XML string under the key FBUsers. Save serializes
 * the whole container and Load reads it back.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
namespace EvteVan.Facebook{
	[System.Serializable]
	[XmlRoot("FBUserCollection")]
	public class FBUserContainer{
		[XmlArray("FBUsers")]
		[XmlArrayItem("FBUser")]
		public FBUser[] FBUsers;
		
		public void Save()
		{
			var serializer = new XmlSerializer(typeof(FBUserContainer));
			var stream = new StringWriter();
			
			
			serializer.Serialize(stream,this);
			
			// Overwrites any earlier saved list; the same text also goes to the log.
			PlayerPrefs.SetString("FBUsers",stream.ToString());
			
			Debug.Log(stream.ToString());
		}
		
		public static FBUserContainer Load()
		{
			// Before any Save there is nothing stored, and no container.
			if (!PlayerPrefs.HasKey("FBUsers")) return null;
			var serializer = new XmlSerializer(typeof(FBUserContainer));
			return serializer.Deserialize(new StringReader(PlayerPrefs.GetString("FBUsers"))) as FBUserContainer;
		}
	}
}
