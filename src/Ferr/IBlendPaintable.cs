using UnityEngine;

namespace Ferr
{
	//  Interface for things you can apply blend-like painting to
	//  _______________________________________________________
	public interface IBlendPaintable
	{
		bool OverridePainting {get;}

		/// <summary>
		/// Receives the brush position, size, strength and colour to apply.
		/// </summary>
		void OnPaint(Vector3 aBrushPoint, float aBrushSize, float aBrushStrength, Color aColor);
		bool OnSetPaintObject();
		void OnBeginPaint();
		void OnEndPaint();
	}
}
