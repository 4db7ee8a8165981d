/*
 * Loads an XML string table into the static rawdata when Read is called, then answers lookups by
 * text id. Each lookup returns null until a table has been read. StringTable holds xText entries,
 * and each entry is an id attribute plus an array of lines.
 */
using System;
using System.Xml.Serialization;
using System.IO;

public class XMLStringTable {
	
	
	/// <summary>
	/// The root name is also passed to the XmlSerializer constructor in Read.
	/// </summary>
	[XmlRootAttribute("string_table")]
	public class StringTable
	{
		[XmlArray("texts")]
		[XmlArrayItem("text")]
		public xText[] text;
	}
	
	
	public class xText
	{	
		[XmlAttribute("id")]
		public string id;
		
		[XmlArray("lines")]
		[XmlArrayItem("line")]
		public string[] line;
	}
	
	public static StringTable rawdata = null;
	
	
	public static void Read(UnityEngine.TextAsset xmlfile) {
		
		// A null asset leaves any earlier table in place.
		if (xmlfile == null) {
			
			return;
		}
		// Clearing first means a failed deserialize leaves rawdata null rather than holding the
		// previous table.
		rawdata = null;

		XmlSerializer xml = new XmlSerializer(typeof(StringTable), new XmlRootAttribute("string_table"));
		using (TextReader reader = new StringReader(xmlfile.text))
		{
		    rawdata = xml.Deserialize(reader) as StringTable;
		}

	}
	
	
	
	public static void LogAllID() {
		
		if (rawdata == null) {
			
			return;
		}
		
		if (rawdata.text.Length > 0) {
			
			for(int i = 0; i < rawdata.text.Length; i++) {
				
				UnityEngine.Debug.Log(rawdata.text[i].id);
			}
		} 
	
	}
	
	/// <summary>
	/// Linear search that returns the first entry whose id matches, or null.
	/// </summary>
	public static xText getID(string id) {
		
		if (rawdata == null) {
			
			return null;
		}
		
		if (rawdata.text.Length > 0) {
			
			for(int i = 0; i < rawdata.text.Length; i++) {
				
				if ( rawdata.text[i].id == id ) {
				
					return rawdata.text[i];
				}
				
			}
		}
		
		return null;
	}
	
	public static string getLine(string id, int line) {
		
		if (rawdata == null) {
			
			return null;
		}
		
		if (rawdata.text.Length > 0) {
			
			for(int i = 0; i < rawdata.text.Length; i++) {
				
				if ( String.Compare(rawdata.text[i].id, id ) == 0 ) {
				
					// line is a zero-based index into that entry's lines, so a value out of range
					// throws.
					return rawdata.text[i].line[line];
		
				}
				
			}
		}
		
		// Unlike getID, a missing id yields a readable message instead of null.
		return id + " Not Found in XML File.";
	}
	
}
