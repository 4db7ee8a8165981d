// Stand-in for the SVGImporter package, a vector-art renderer: it is not rebuilt. An SVGImage is
// a UI graphic that holds its asset, colour and enabled flag; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace SVGImporter
{
	public class SVGAsset : Object { }

	public class SVGImage : MaskableGraphic
	{
		public SVGAsset vectorGraphics { get; set; }
	}
}
