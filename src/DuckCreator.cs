using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The six duck save slots. duckGroupData holds the save id of each filled slot, in slot order:
/// slot 0 is the first duck. Ids are "1" to "6"; a duck's parts are saved under
/// "duckData" + id + "_name", "_hair" and so on, and its experience under id + "." + the type name.
/// Deleting a duck closes the gap, so the ducks after it move up one slot.
/// </summary>
public static class DuckCreator {

	public static List<string> duckGroupData = new List<string>();

	// The next duck that saveToPlayerPrefs stores.
	public static string currentSelectName;
	public static int currentSelectHair;
	public static int currentSelectEye;
	public static int currentSelectTexture;
	public static int currentSelectHat;
	public static int currentSelectcostume;
	/// <summary>
	/// Colours are "r,g,b,a" with each part from 0 to 1.
	/// </summary>
	public static string currentSelectBodyColor;
	public static string currentSelectEyecolor;
	public static string currentSelecttextureColor;
	public static float currentExpRun;
	public static float currentExpSwim;
	public static float currentExpFly;
	public static float currentExpClimb;
	public static float currentExpJump;
	public static float currentExpInt;
	public static float currentExpEn;

	static string[] parts = {"_name", "_hair", "_eye", "_texture", "_hat", "_costume", "_bodycolor", "_eyecolor", "_texturecolor"};

	public static void loadData() {
		duckGroupData = new List<string>();
		string saved = PlayerPrefs.GetString("duckGroupData");
		if (saved != "") {
			duckGroupData.AddRange(saved.Split(','));
		}
	}

	public static bool hasIndexSave(int index) {
		return index >= 0 && index < duckGroupData.Count;
	}

	public static void deleteDuckData(int index) {
		string id = duckGroupData[index];
		for (int i = 0; i < parts.Length; i++) {
			PlayerPrefs.DeleteKey("duckData" + id + parts[i]);
		}
		for (int i = 0; i < 7; i++) {
			PlayerPrefs.DeleteKey(id + "." + AccessData.typeToString(i));
		}
		duckGroupData.RemoveAt(index);
		PlayerPrefs.SetString("duckGroupData", string.Join(",", duckGroupData));
	}

	/// <summary>
	/// Stores the current selection as a new duck in the first free slot, under the lowest free id.
	/// Nothing is stored when all six slots are full. The experience is used up by the save, so the
	/// next duck starts from 0 unless it is set again.
	/// </summary>
	public static void saveToPlayerPrefs() {
		loadData();
		if (duckGroupData.Count >= 6) {
			return;
		}
		int free = 1;
		while (duckGroupData.Contains(free.ToString())) {
			free++;
		}
		string id = free.ToString();
		PlayerPrefs.SetString("duckData" + id + "_name", currentSelectName);
		PlayerPrefs.SetInt("duckData" + id + "_hair", currentSelectHair);
		PlayerPrefs.SetInt("duckData" + id + "_eye", currentSelectEye);
		PlayerPrefs.SetInt("duckData" + id + "_texture", currentSelectTexture);
		PlayerPrefs.SetInt("duckData" + id + "_hat", currentSelectHat);
		PlayerPrefs.SetInt("duckData" + id + "_costume", currentSelectcostume);
		PlayerPrefs.SetString("duckData" + id + "_bodycolor", currentSelectBodyColor);
		PlayerPrefs.SetString("duckData" + id + "_eyecolor", currentSelectEyecolor);
		PlayerPrefs.SetString("duckData" + id + "_texturecolor", currentSelecttextureColor);

		float[] exp = {currentExpRun, currentExpSwim, currentExpFly, currentExpClimb, currentExpJump, currentExpInt, currentExpEn};
		for (int i = 0; i < exp.Length; i++) {
			PlayerPrefs.SetFloat(id + "." + AccessData.typeToString(i), exp[i]);
		}
		currentExpRun = currentExpSwim = currentExpFly = currentExpClimb = currentExpJump = currentExpInt = currentExpEn = 0;

		duckGroupData.Add(id);
		PlayerPrefs.SetString("duckGroupData", string.Join(",", duckGroupData));
	}
}
