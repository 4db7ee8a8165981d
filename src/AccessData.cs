using UnityEngine;

/// <summary>
/// Experience of the current duck (currentsave, a save id). Each type is saved as a float under
/// id + "." + the type name, such as "2.Running". Every 100 exp is a level, from level 1.
/// </summary>
public static class AccessData {

	public static class typeEXP {
		public const string expRun = "Running";
		public const string expSwim = "Swimming";
		public const string expFly = "Flying";
		public const string expClimb = "Climbing";
		public const string expJump = "Jumping";
		public const string expInt = "Intelligence";
		public const string expEN = "Energy";
	}

	static string[] types = {typeEXP.expRun, typeEXP.expSwim, typeEXP.expFly, typeEXP.expClimb, typeEXP.expJump, typeEXP.expInt, typeEXP.expEN};

	public static string currentsave = "1";

	// What the last addExp did, for the results screen.
	public static float oldExp;
	public static float currentExp;
	public static int lastAddExp;

	public static string typeToString(int type) {
		return types[type];
	}

	public static float getExp(string type) {
		return PlayerPrefs.GetFloat(currentsave + "." + type);
	}

	/// <summary>
	/// Adds amount times DeveloperMode.expmul; adds nothing while selecttrain.expadd is off (the
	/// trainer's level cap).
	/// </summary>
	public static void addExp(string type, float amount) {
		lastAddExp = System.Array.IndexOf(types, type);
		oldExp = getExp(type);
		if (selecttrain.expadd) {
			PlayerPrefs.SetFloat(currentsave + "." + type, oldExp + amount * DeveloperMode.expmul);
		}
		currentExp = getExp(type);
	}

	public static int ExptoLevel(float exp) {
		return (int)(exp / 100) + 1;
	}

	/// <summary>
	/// The exp at which a level starts.
	/// </summary>
	public static float LevelToExp(int level) {
		return (level - 1) * 100f;
	}

	/// <summary>
	/// A race stat as a factor of the time a move takes, on the scale of tournamentducksetting's
	/// defaults: 1 at level 1, 0.002 less a level.
	/// </summary>
	public static float getAttVal(string type) {
		return 1f - (ExptoLevel(getExp(type)) - 1) * 0.002f;
	}

	/// <summary>
	/// Race energy: 100 at level 1, 10 more a level of Energy.
	/// </summary>
	public static float getEn() {
		return 100f + (ExptoLevel(getExp(typeEXP.expEN)) - 1) * 10f;
	}
}
