/// <summary>
/// One bit per axis of scale, translation and rotation; each XYZ member ORs three bits, e.g.
/// ScaleXYZ is 7.
/// </summary>
public enum JuiceType {
	// Scale
	ScaleX = 1,
	ScaleY = 2,
	ScaleZ = 4,
	ScaleXYZ = ScaleX | ScaleY | ScaleZ,
	// Translate
	TranslateX = 8,
	TranslateY = 16,
	TranslateZ = 32,
	TranslateXYZ = TranslateX | TranslateY | TranslateZ,
	// Rotate
	RotationX = 64,
	RotationY = 128,
	RotationZ = 256,
	RotationXYZ = RotationX | RotationY | RotationZ
}
