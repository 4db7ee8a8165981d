using UnityEngine;

/// <summary>
/// Coins. The balance is saved under "GlobalSave.coin". coinInPocket holds coins not yet banked:
/// those picked up in a round, a reward, or a price paid that a back or cancel gives back.
/// </summary>
public static class CoinSystem {

	public static float coinInPocket = 0;

	public static float balance() {
		return PlayerPrefs.GetFloat("GlobalSave.coin");
	}

	/// <summary>
	/// Takes the amount from the balance; false, taking nothing, when the balance is short.
	/// </summary>
	public static bool withdraw(float amount) {
		if (amount > balance()) {
			return false;
		}
		PlayerPrefs.SetFloat("GlobalSave.coin", balance() - amount);
		return true;
	}

	/// <summary>
	/// Ends a round or a purchase: the balance is saved and the pocket is kept, so that the results
	/// screen can still show it before deposit2 banks it.
	/// </summary>
	public static void deposit() {
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Banks the pocket into the balance and empties it.
	/// </summary>
	public static void deposit2() {
		PlayerPrefs.SetFloat("GlobalSave.coin", balance() + coinInPocket);
		coinInPocket = 0;
		PlayerPrefs.Save();
	}
}
