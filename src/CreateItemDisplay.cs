/*
 * Builds the shop's item buttons from two XML text assets. getSetting reads folder paths, a type
 * order and a global scale from the settings asset. createButtonItem relies on those fields, so it
 * must run after getSetting; it reads the item list and makes one button from the prefab for each
 * item whose type appears in that order. Each button's image is loaded from Resources, scaled to
 * fit its box and re-centred, and its ShopItemButton fields are filled from the item record. The
 * buttons are collected under the container, then moved under itemView, whose height is stretched
 * to fit the rows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CreateItemDisplay : MonoBehaviour
{
    public TextAsset xmlFile;
    public TextAsset settingFile;

    public GameObject buttonPrefab;
    public GameObject itemView;
    public GameObject container;

    string hatPath;
    string costumePath;
    string eggPath;
    string eyePath;
    string hairPath;
    string texturebodyPath;
    /// <summary>
    /// Item types in display order, split from the comma-separated sorting_by setting. Spaces
    /// around names are kept, so each entry must match an item's type text exactly.
    /// </summary>
    string[] sorttingBy;
    float scaleAll;

    /// <summary>
    /// Item records and settings as parsed by ShopReadXML; data is reloaded on every
    /// createButtonItem call.
    /// </summary>
    ShopReadXML.ShopItemContainer data;
    ShopReadXML.settingController setting;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void getSetting()
    {

        setting = ShopReadXML.getSetting(settingFile);

        // Only the first settings record is read. Each path is a Resources prefix that a file name
        // is appended to directly, so it must carry its own trailing separator.
        hatPath = setting.data[0].hat_path;
        costumePath = setting.data[0].costume_path;
        eggPath = setting.data[0].egg_path;
        eyePath = setting.data[0].eye_path;
        hairPath = setting.data[0].hair_path;
        texturebodyPath = setting.data[0].texture_path;
        sorttingBy = setting.data[0].sorting_by.Split(',');
        scaleAll = setting.data[0].scale_all;
    }


    public void createButtonItem()
    {

        data = ShopReadXML.getData(xmlFile);
        GameObject buttonI;

        int row = 0;
        float nextYposition = 0;

        // The outer loop runs over the type order and the inner loop over all items, so buttons
        // are grouped by type in sorting_by order: "Hat,Egg" lists every hat, then every egg.
        // Items of an unlisted type get no button, and a type listed twice gets its buttons twice.
        for (int j = 0; j < sorttingBy.Length; j++)
        {
            for (int i = 0; i < data.ic.Length; i++)
            {

                if (data.ic[i].type == sorttingBy[j])
                {
                    row++;
                    print(row + "---------------------------------------------------------------------");
                    buttonI = Instantiate(buttonPrefab);
                    ShopItemButton comp = buttonI.GetComponent<ShopItemButton>();

                    string itemPath = string.Empty;

                    if (data.ic[i].type == "Egg")
                    {
                        comp.itemType = ShopItemButton.ItemType.egg;
                        // Egg buttons all share one image name with no item id; they differ only
                        // by the tint applied further down.
                        itemPath = eggPath + "duck_egg";

                    }
                    else if (data.ic[i].type == "Hat")
                    {
                        comp.itemType = ShopItemButton.ItemType.hat;
                        itemPath = hatPath + "duck_hat" + data.ic[i].itemId;

                    }else if (data.ic[i].type == "Costume")
                    {
                        comp.itemType = ShopItemButton.ItemType.costume;
                        itemPath = costumePath + "duck_costume" + data.ic[i].itemId;


                    }
                    else if (data.ic[i].type == "Eye")
                    {
                        comp.itemType = ShopItemButton.ItemType.eye;
                        itemPath = eyePath + "ic_duck_part_eye" + data.ic[i].itemId;

                    }
                    else if (data.ic[i].type == "Hair")
                    {
                        comp.itemType = ShopItemButton.ItemType.hair;
                        itemPath = hairPath + "ic_hair" + data.ic[i].itemId;

                    }
                    else if (data.ic[i].type == "Texture")
                    {
                        comp.itemType = ShopItemButton.ItemType.texturebody;
                        itemPath = texturebodyPath + "ic_texture" + data.ic[i].itemId;
                    }

                    Sprite itemSp = Resources.Load<Sprite>(itemPath);
                    Texture2D itemTexture = Resources.Load<Texture2D>(itemPath);
                    Vector2 buttonIBoxSize = comp.itemImage.GetComponent<RectTransform>().sizeDelta;
                    print(buttonIBoxSize.x + "," + buttonIBoxSize.y);
                    float resizefloat = 0f;
                    // Fit the sprite rect's longer side to the matching side of the image box: a
                    // 200x50 sprite in a 100x100 box gives 100 / 200 = 0.5.
                    if (itemSp.textureRect.width > itemSp.textureRect.height)
                    {
                        resizefloat = buttonIBoxSize.x / itemSp.textureRect.width;
                    }
                    else
                    {
                        resizefloat = buttonIBoxSize.y / itemSp.textureRect.height;
                    }

                    // A sprite smaller than the box would be enlarged, so the factor is cut by
                    // 0.2: a 50-pixel sprite in a 100-pixel box gives 2 - 0.2 = 1.8. The global
                    // and per-item scales then multiply the result.
                    if(resizefloat>1)
                    {
                        resizefloat -= 0.2f;
                    }
                    resizefloat *= scaleAll;
                     resizefloat *= data.ic[i].scale ;
                    // The size uses the whole texture's dimensions rather than the sprite rect, so
                    // any empty margin in the texture is scaled along with the image.
                    comp.itemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(itemTexture.width * resizefloat, itemTexture.height * resizefloat);
                    comp.itemImage.GetComponent<Image>().sprite = itemSp;


                    Rect spriteRect = comp.itemImage.GetComponent<Image>().sprite.textureRect;
                    float spriteMidPosX = (spriteRect.width / 2) + spriteRect.x;
                    float spriteMidPosY = (spriteRect.height / 2) + spriteRect.y;
                    // This is the offset of the sprite rect's centre from the texture's centre,
                    // scaled like the image, so the visible part lands on the box centre. A
                    // 56-wide rect at x = 100 in a 256-wide texture has its middle at 128 and
                    // needs no shift.
                    float shiftX = ((itemTexture.width / 2) - spriteMidPosX) * resizefloat;
                    float shiftY = ((itemTexture.height / 2) - spriteMidPosY) * resizefloat;
                    Vector3 position = comp.itemImage.GetComponent<RectTransform>().localPosition;
                    position.x = shiftX;

                    if (data.ic[i].type == "Hair")
                    {

                        // Hair is aligned to the top of the box instead of its centre: movefloor =
                        // (texture height * factor - box height) / 2, and the image then sits a
                        // further 2.3 units lower.
                        float imageTop = (position.y + (itemTexture.height * resizefloat) / 2);
                        float boxTop = position.y + buttonIBoxSize.y / 2;
                        float movefloor = (imageTop - boxTop);

                        position.y += movefloor - 2.3f;
                    }
                    else
                    {
                        position.y = position.y + shiftY;
                    }


                    comp.itemImage.GetComponent<RectTransform>().localPosition = position;

                    string[] setColorx = data.ic[i].color.Split(',');
                    comp.itemId = data.ic[i].itemId;
                    comp.price = data.ic[i].price;
                    comp.header = data.ic[i].name;
                    comp.detail = data.ic[i].detail;
                    comp.payby = data.ic[i].payby;
                    // The item color is "r,g,b" with integers from 0 to 255, so "255,128,0"
                    // becomes (1, 0.502, 0, 1). Fewer than three parts, or non-integer text, makes
                    // the index or int.Parse throw.
                    int colorr = int.Parse(setColorx[0]);
                    int colorg = int.Parse(setColorx[1]);
                    int colorb = int.Parse(setColorx[2]);
                    float cr_ = colorr;
                    float cg_ = colorg;
                    float cb_ = colorb;
                    comp.color = new Color(cr_ / 255f, cg_ / 255f, cb_ / 255f, 1f);


              
                    comp.eggtextureItemId = data.ic[i].eggtexture;
                    // texturecolor is optional; without it, eggtextureColor keeps its default
                    // value.
                    if (data.ic[i].texturecolor != null)
                    {
                        setColorx = data.ic[i].texturecolor.Split(',');

                        colorr = int.Parse(setColorx[0]);
                        colorg = int.Parse(setColorx[1]);
                        colorb = int.Parse(setColorx[2]);
                         cr_ = colorr;
                         cg_ = colorg;
                         cb_ = colorb;

                        comp.eggtextureColor = new Color(cr_ / 255f, cg_ / 255f, cb_ / 255f, 1f);
                        print(" - ----------------------------- comp.eggtextureColor = " + comp.eggtextureColor);
                    }



                    buttonI.name =  comp.header + "_Button";

                    // Only egg and texture images are tinted with the item color; every other type
                    // shows the sprite's own colors.
                    if (data.ic[i].type == "Egg")
                    {
                        comp.itemImage.GetComponent<Image>().color = comp.color;
                    }
                    else if (data.ic[i].type == "Texture")
                    {
                        comp.itemImage.GetComponent<Image>().color = comp.color;
                    }



                    // Assigning the parent this way keeps the world transform, which can change
                    // localScale. That is why the scales are reset to 1 after the move to
                    // itemView.
                    buttonI.transform.parent = container.transform;

                    // Every third button adds 200 to the content height: 7 buttons pass rows 3 and
                    // 6, giving 400.
                    if (row % 3 == 0)
                    {
                        nextYposition += 200;
                    }

                    //check end text
                    if (ShopManagement.backScene != string.Empty)
                    {
                        // While backScene is set, the button for hat 13 is removed unless the
                        // EndSinglePlayerMode key exists. Destroy takes effect at the end of the
                        // frame, so this button has already counted toward row and still goes
                        // through the move below.
                        if (data.ic[i].type == "Hat" && data.ic[i].itemId == 13)
                        {
                            if (!PlayerPrefs.HasKey("EndSinglePlayerMode")) //end single mode
                            {
                                Destroy(buttonI);
                            }
                        }
                    }


                }
            }
        }

        // Moving child 0 lowers childCount on each pass, so the loop empties the container into
        // itemView.
        while (container.transform.childCount > 0)
        {
            container.transform.GetChild(0).transform.parent = itemView.transform;

        }

        for (int i = 0; i < itemView.transform.childCount; i++)
        {
            Vector3 tempSca = itemView.transform.GetChild(i).transform.localScale;
            tempSca.x = 1f;
            tempSca.y = 1f;
            tempSca.z = 1f;
            itemView.transform.GetChild(i).transform.localScale = tempSca;

        }

        Vector2 tempSize = itemView.GetComponent<RectTransform>().sizeDelta;
        // Content height is the row total plus 300, so 7 buttons give 700.
        tempSize.y = nextYposition + 300;
        itemView.GetComponent<RectTransform>().sizeDelta = tempSize;
    }
}
