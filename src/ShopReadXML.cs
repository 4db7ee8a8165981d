using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Reads the shop's XML: the setting file (resource paths, sort order, scale) and an item list.
/// </summary>
public class ShopReadXML {

	[XmlRoot("shop_setting")]
	public class settingController
	{
		[XmlArray("settings")]
		[XmlArrayItem("setting")]
		public settingData[] data;
	}

	public class settingData
	{
		[XmlAttribute("hat_path")] public string hat_path;
		[XmlAttribute("costume_path")] public string costume_path;
		[XmlAttribute("egg_path")] public string egg_path;
		[XmlAttribute("eye_path")] public string eye_path;
		[XmlAttribute("hair_path")] public string hair_path;
		[XmlAttribute("texture_path")] public string texture_path;
		/// <summary>
		/// Item types in the order the grid shows them, such as "Egg,Hat,Hair".
		/// </summary>
		[XmlAttribute("sorting_by")] public string sorting_by;
		[XmlAttribute("scale_all")] public float scale_all;
	}

	[XmlRoot("shop_items")]
	public class ShopItemContainer
	{
		[XmlArray("items")]
		[XmlArrayItem("item")]
		public itemData[] ic;
	}

	public class itemData
	{
		[XmlAttribute("type")] public string type;
		[XmlAttribute("itemId")] public int itemId;
		[XmlAttribute("scale")] public float scale;
		/// <summary>
		/// "r,g,b" from 0 to 255, as is texturecolor, which may be left out.
		/// </summary>
		[XmlAttribute("color")] public string color;
		[XmlAttribute("price")] public int price;
		[XmlAttribute("name")] public string name;
		[XmlAttribute("detail")] public string detail;
		/// <summary>
		/// "free", "coin" or "token".
		/// </summary>
		[XmlAttribute("payby")] public string payby;
		[XmlAttribute("eggtexture")] public int eggtexture;
		[XmlAttribute("texturecolor")] public string texturecolor;
	}

	public static settingController getSetting(UnityEngine.TextAsset xmlfile) {
		return Read(xmlfile, typeof(settingController)) as settingController;
	}

	public static ShopItemContainer getData(UnityEngine.TextAsset xmlfile) {
		return Read(xmlfile, typeof(ShopItemContainer)) as ShopItemContainer;
	}

	static object Read(UnityEngine.TextAsset xmlfile, System.Type type) {
		XmlSerializer xml = new XmlSerializer(type);
		using (TextReader reader = new StringReader(xmlfile.text))
		{
			return xml.Deserialize(reader);
		}
	}
}
