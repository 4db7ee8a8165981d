/*
 * Shared enums for color type, fill mode and direction, where None is 100 apart from sides 0–3,
 * plus a rebuildable path interface.
 */
using UnityEngine;

public enum Ferr2DT_ColorType
{
	SolidColor,
	Gradient,
	DistanceGradient,
	PreserveVertColor
}

public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,
	FillOnlyClosed,
	FillOnlySkirt,
}

public enum Ferr2DT_TerrainDirection
{
	Top		= 0,
	Left	= 1,
	Right	= 2,
	Bottom	= 3,
	None	= 100
};

public interface Ferr2D_IPath
{
	void Build(bool aFullRebuild);
}
