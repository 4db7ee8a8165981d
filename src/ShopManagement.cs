using UnityEngine;

/// <summary>
/// The shop scene, on "EventSystem". Buying takes the price from the balance into the pocket, so
/// that a back or cancel on the next screen gives it back (deposit2) and confirming spends it.
/// An egg goes on to duck creation, or first to removing a duck when all six slots are full; a
/// hat, hair or costume goes on to picking the duck that wears it.
/// </summary>
public class ShopManagement : MonoBehaviour {

	/// <summary>
	/// The town the shop was opened from.
	/// </summary>
	public static string backScene = string.Empty;
	public static int shopNumber;
	public static string itemHeader;
	public static string itemDetail;

	void Start () {
		CreateItemDisplay display = FindObjectOfType<CreateItemDisplay>();
		display.getSetting();
		display.createButtonItem();
	}

	public void back() {
		Application.LoadLevel(backScene);
	}

	bool pay(int price) {
		if (!CoinSystem.withdraw(price)) {
			return false;
		}
		CoinSystem.coinInPocket = price;
		return true;
	}

	public void selectEgg(Color color, int eggTexture, Color eggTextureColor, int price) {
		if (!pay(price)) {
			return;
		}
		DuckCreation.colorToDuck = color;
		DuckCreation.textureToDuck = eggTexture;
		DuckCreation.textureColorToDuck = eggTextureColor;
		DuckCreation.backScene = Application.loadedLevelName;
		DuckCreator.loadData();
		if (DuckCreator.hasIndexSave(5)) {
			toDuckSelect(DuckManagement.eventList.delete_for_buy, 0);
		} else {
			Application.LoadLevel("UI Duck Creation");
		}
	}

	public void selectHat(int itemId, int price) {
		if (pay(price)) {
			toDuckSelect(DuckManagement.eventList.hat_to_duck, itemId);
		}
	}

	public void selectCostume(int itemId, int price) {
		if (pay(price)) {
			toDuckSelect(DuckManagement.eventList.costume_to_duck, itemId);
		}
	}

	public void chooseHair(int itemId, int price) {
		if (pay(price)) {
			toDuckSelect(DuckManagement.eventList.hair_to_duck, itemId);
		}
	}

	void toDuckSelect(DuckManagement.eventList sceneEvent, int itemId) {
		DuckManagement.sceneEvent = sceneEvent;
		DuckManagement.currentItemIdSelect = itemId;
		DuckManagement.backScene = Application.loadedLevelName;
		DuckManagement.nextScene = Application.loadedLevelName;
		Application.LoadLevel("UI Duck Select");
	}
}
