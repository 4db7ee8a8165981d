/*
 * A click handler for a shop item button: onClick picks a DuckCreation call by item type and then
 * copies this item's name and detail text into ShopManagement's static fields. Start must run
 * first, because it fills in the system object used by onClick.
 */
using UnityEngine;

public class CreationItemButton : MonoBehaviour {

	public enum ItemType{egg,hat,costume,eye, hair, texturebody,unequiphat,unequipcostume};
	public ItemType itemType;
	public int itemId;
	public Color color = new Color();
	public int price; 
	public string payby;
	public string itemName = "Item Name";
	[Multiline]
	public string detail = "item detail";
	private GameObject system;

	public void onClick(){
		// The enum's name is compared as a string, so each text must match an ItemType member
		// exactly. Eye and texture pass both itemId and color, while egg uses only color.
		if(itemType.ToString() == "egg"){
			system.GetComponent<DuckCreation>().chooseBodyColor(color);
		}else if(itemType.ToString() == "eye"){
			system.GetComponent<DuckCreation>().chooseEye(itemId, color);
		}else if(itemType.ToString() == "hair"){
			system.GetComponent<DuckCreation>().chooseHair(itemId);
		}else if(itemType.ToString() == "hat"){
			system.GetComponent<DuckCreation>().chooseHat(itemId);
		}else if(itemType.ToString() == "costume"){
			system.GetComponent<DuckCreation>().chooseCostume(itemId);
		}else if(itemType.ToString() == "texturebody"){
			system.GetComponent<DuckCreation>().chooseTexture(itemId, color);
		}else if(itemType.ToString() == "unequiphat"){
			system.GetComponent<DuckCreation>().chooseUnequipHat();
		}
		else if(itemType.ToString() == "unequipcostume"){
			system.GetComponent<DuckCreation>().chooseUnequipCostume();
		}

		// These run for every item type, including the unequip buttons.
		ShopManagement.itemDetail = detail;
		ShopManagement.itemHeader = itemName;
	}

	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object has this name, and onClick would then fail.
		system = GameObject.Find("EventSystem");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
