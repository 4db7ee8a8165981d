/*
 * One friend record, XML-serialized with id written as an attribute.
 */
using UnityEngine;
using System.Xml.Serialization;
namespace EvteVan.Facebook{
	[System.Serializable]
	public class FBUser{
		[XmlAttribute("id")]
		public string id;
		public string name;
		public string image;
	}
}
