/*
 * Holds one shop item's data and routes a click on its button. Items with a price go to
 * ShopManagement on the EventSystem object, free items go to DuckCreation there, and both record
 * the item's header and detail in static ShopManagement fields. Start finds the scene objects by
 * name and writes the price label. Update hides whichever coin or token icon does not match payby.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemButton : MonoBehaviour
{
    public enum ItemType
    {
        egg,
        hat,
        costume,
        eye,
        hair,
        texturebody,
        unequiphat,
        unequipcostume
    }
    public ItemType itemType;
    public int itemId;
    public int price;
    public string payby;

    [HideInInspector]
    public int eggtextureItemId;

    public GameObject textPrice;
    public GameObject itemImage;
    public GameObject coinImage;
    public GameObject tokenImage;

    /// <summary>
    /// Found by name in Start; the npc name includes ShopManagement.shopNumber.
    /// </summary>
    GameObject duck;
    GameObject system;
    GameObject npc;

    /// <summary>
    /// Item tint used for egg body color, eye color and texture color.
    /// </summary>
    public Color color = new Color();

    [HideInInspector]
    public Color eggtextureColor = new Color();

    public string header = "Item Name";
    [Multiline]
    public string detail = "item detail";


    public void onClick()
    {

        if(npc!=null)
        {
            // Any click moves the shop NPC to x = -500 when it was found.
            Vector3 temp = npc.transform.position;
            temp.x = -500;

            npc.transform.position = temp;
        }



        // Any payby other than "free" counts as paid. Paid eye, texturebody and unequip items have
        // no branch, so clicking them only updates the header and detail below.
        if (payby != "free")
        {
            if (itemType.ToString() == "egg")
            {
                system.GetComponent<ShopManagement>().selectEgg(color, eggtextureItemId, eggtextureColor, price);
            }
            else if (itemType.ToString() == "hat")
            {
                system.GetComponent<ShopManagement>().selectHat(itemId, price);
            }
            else if (itemType.ToString() == "costume")
            {
                system.GetComponent<ShopManagement>().selectCostume(itemId, price);
            }
            else if (itemType.ToString() == "hair")
            {
                system.GetComponent<ShopManagement>().chooseHair(itemId, price);
            }
        }
        else
        {
            // Free items change the duck being created through DuckCreation; each of the eight
            // item types has its own call.
            if (itemType.ToString() == "egg")
            {
                system.GetComponent<DuckCreation>().chooseBodyColor(color);
            }
            else if (itemType.ToString() == "eye")
            {
                system.GetComponent<DuckCreation>().chooseEye(itemId, color);
            }
            else if (itemType.ToString() == "hair")
            {
                system.GetComponent<DuckCreation>().chooseHair(itemId);
            }
            else if (itemType.ToString() == "hat")
            {
                system.GetComponent<DuckCreation>().chooseHat(itemId);
            }
            else if (itemType.ToString() == "costume")
            {
                system.GetComponent<DuckCreation>().chooseCostume(itemId);
            }
            else if (itemType.ToString() == "texturebody")
            {
                system.GetComponent<DuckCreation>().chooseTexture(itemId, color);
            }
            else if (itemType.ToString() == "unequiphat")
            {


                system.GetComponent<DuckCreation>().chooseUnequipHat();
            }
            else if (itemType.ToString() == "unequipcostume")
            {


                system.GetComponent<DuckCreation>().chooseUnequipCostume();
            }
        }




        // Set on every click, whichever branch ran above.
        ShopManagement.itemHeader = header;
        ShopManagement.itemDetail = detail;
    }

    // Use this for initialization
    void Start()
    {
        duck = GameObject.Find("Duck");
        system = GameObject.Find("EventSystem");
        npc  = GameObject.Find("shop npc"+ShopManagement.shopNumber);



        // Paid items priced at 0 and all free items show "  Free", left aligned; other items show
        // their price.
        if (payby != "free")
        {
            if (price > 0)
            {
                textPrice.GetComponent<Text>().text = "" + price;
            }
            else
            {

                textPrice.GetComponent<Text>().text = "  Free";
                textPrice.GetComponent<Text>().alignment = TextAnchor.UpperLeft;
            }
        }
        else
        {

            textPrice.GetComponent<Text>().text = "  Free";
            textPrice.GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        }
    }

    // Update is called once per frame
    void Update()
    {


        // Each branch runs only while the icon it hides is still active, so the icons are settled
        // once. A price of 0 hides both icons.
        if (payby == "coin" && tokenImage.activeSelf)
        {



            if (price > 0)
            {

                tokenImage.SetActive(false);
            }
            else
            {
                tokenImage.SetActive(false);
                coinImage.SetActive(false);
            }
        }
        else if (payby == "token" && coinImage.activeSelf)
        {

            if (price > 0)
            {

                coinImage.SetActive(false);
            }
            else
            {
                tokenImage.SetActive(false);
                coinImage.SetActive(false);
            }


        }
        else if (payby == "free" && tokenImage.activeSelf)
        {
            tokenImage.SetActive(false);
            coinImage.SetActive(false);

        }
    }
}
