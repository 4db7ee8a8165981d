/*
 * Runs the duck slot screen, whose behaviour is chosen by the static sceneEvent along with the
 * static backScene and nextScene scene names; statics keep their values across scene loads. Start
 * labels and renames the action button for the event, refreshes or removes the slot previews and
 * caches the per-slot delete buttons. onSelect takes a slot index and, for an occupied slot, moves
 * the frame, shows that duck's stats and previews the chosen item or the delete button. onClick
 * then dispatches on the event and the clicked button's name, saving choices to PlayerPrefs,
 * deleting ducks and loading the next scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class DuckManagement : MonoBehaviour {

  /// <summary>
  /// Scene loaded by the back button; left empty, back loads nothing.
  /// </summary>
  public static string backScene = string.Empty;
  /// <summary>
  /// Scene loaded after a choice in the select and item events; left empty, the choice is still
  /// saved but the screen stays.
  /// </summary>
  public static string nextScene = string.Empty;
  /// <summary>
  /// Slot index of the duck chosen in select_duck, kept as a string, not its save id.
  /// </summary>
  public static string selectSaveIndex = "99";

  public GameObject button1;
  public GameObject button2;
  /// <summary>
  /// Filled for indexes 1 to 6 to match the BDeleteSlot names, so slot index 0 maps to element 1
  /// and element 0 is never set.
  /// </summary>
  private GameObject[] buttonDeleteGroup = new GameObject[6 + 1];
  public Texture2D buttonOkayTexture;
  public Text showDuckName;
  public Text showRuning;
  public Text showSwimming;
  public Text showClimbing;
  public Text showjumping;
  public Text showFlying;
  public Text showIntelligence;
  public Text showEnergy;
  public GameObject selectFrame;
  public GameObject confirmDeletePopup;
  public GameObject statusPanel;
  public GameObject npc;
  /// <summary>
  /// Slot index last chosen in onSelect; onClick uses it for deletes and to look up the save id.
  /// </summary>
  private int currentNumberSelect;
  private GameObject duck;
  /// <summary>
  /// Slot whose item preview must be undone on the next selection; Start sets 99 to mark that
  /// nothing has been previewed yet.
  /// </summary>
  private int lastNumberSelect;
  /// <summary>
  /// Item id previewed on the selected duck and saved as its hat, hair or costume when select is
  /// clicked.
  /// </summary>
  public static int currentItemIdSelect;
  public enum eventList
  {
    delete_for_buy,
    delete_for_manage,
    select_duck,
    hat_to_duck,
    hair_to_duck,
    costume_to_duck,

  }
  /// <summary>
  /// Decides Start's labels and the branches of both handlers; it is always compared by name
  /// through ToString.
  /// </summary>
  public static eventList sceneEvent;

  public void onSelect(int indexSave)
  {
    Debug.Log("Select duck " + indexSave + " = " + DuckCreator.hasIndexSave(indexSave));

    // Empty slots are ignored, keeping the earlier selection, frame and button state.
    if (DuckCreator.hasIndexSave(indexSave) == true)
    {
      currentNumberSelect = indexSave;
      // Slot objects are numbered from 1, so slot index 2 moves the frame to Duck Slot 3.
      Vector3 tPos = GameObject.Find("UI Duck Select/Tournament Select Duck Panel/Duck Slot " + (indexSave + 1)).transform.position;
      selectFrame.transform.position = tPos;
      button2.SetActive(true);
      npc.SetActive(false);
      statusPanel.SetActive(true);
      // duckGroupData maps the slot to the duck's save id, which builds the PlayerPrefs keys and
      // is stored in AccessData.currentsave before the stat reads below.
      int tIndexSave = int.Parse(DuckCreator.duckGroupData[indexSave].ToString());
      AccessData.currentsave = tIndexSave.ToString();
      showDuckName.text = PlayerPrefs.GetString("duckData" + tIndexSave + "_name");
      showRuning.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expRun)).ToString();
      showSwimming.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expSwim)).ToString();
      showClimbing.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expClimb)).ToString();
      showjumping.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expJump)).ToString();
      showFlying.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expFly)).ToString();
      showIntelligence.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expInt)).ToString();
      showEnergy.text = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expEN)).ToString();

      if (sceneEvent.ToString() == "hat_to_duck")
      {
        // Undo the preview on the previously selected duck before putting the item on this one, so
        // only one duck shows it; nothing is saved until select is clicked.
        if (lastNumberSelect != 99)
        {
          duck = GameObject.Find("Camera" + lastNumberSelect + "/DuckMaster" + lastNumberSelect);
          duck.GetComponent<DuckSpriteManagement>().spriteRefresh(lastNumberSelect.ToString(), 0, 500);
        }

        duck = GameObject.Find("Camera" + indexSave + "/DuckMaster" + indexSave);
        duck.GetComponent<DuckSpriteManagement>().changeSprite(indexSave.ToString(), DuckSpriteManagement.CustomSpriteList.hat, currentItemIdSelect);
        lastNumberSelect = indexSave;
      }

      if (sceneEvent.ToString() == "hair_to_duck")
      {
        // Same preview swap as for hats, applied to the hair part.
        if (lastNumberSelect != 99)
        {
          duck = GameObject.Find("Camera" + lastNumberSelect + "/DuckMaster" + lastNumberSelect);
          duck.GetComponent<DuckSpriteManagement>().spriteRefresh(lastNumberSelect.ToString(), 0, 500);
        }

        duck = GameObject.Find("Camera" + indexSave + "/DuckMaster" + indexSave);
        duck.GetComponent<DuckSpriteManagement>().changeSprite(indexSave.ToString(), DuckSpriteManagement.CustomSpriteList.hair, currentItemIdSelect);
        lastNumberSelect = indexSave;
      }

      if (sceneEvent.ToString() == "costume_to_duck")
      {
        // Same preview swap as for hats, applied to the costume part.
        if (lastNumberSelect != 99)
        {
          duck = GameObject.Find("Camera" + lastNumberSelect + "/DuckMaster" + lastNumberSelect);
          duck.GetComponent<DuckSpriteManagement>().spriteRefresh(lastNumberSelect.ToString(), 0, 500);
        }

        duck = GameObject.Find("Camera" + indexSave + "/DuckMaster" + indexSave);
        duck.GetComponent<DuckSpriteManagement>().changeSprite(indexSave.ToString(), DuckSpriteManagement.CustomSpriteList.costume, currentItemIdSelect);
        lastNumberSelect = indexSave;
      }

      if (sceneEvent.ToString() == "delete_for_manage")
      {//can't delete last one duck
        if (DuckCreator.duckGroupData.Count <= 1)
        {
          button2.SetActive(false);
        }

      }

      // Only the selected slot's delete button stays visible; slot index 4 shows BDeleteSlot5.
      if ((sceneEvent.ToString() == "delete_for_manage") || (sceneEvent.ToString() == "delete_for_buy"))
      {
        for (int i = 1; i <= 6; i++)
        {
          buttonDeleteGroup[i].SetActive(false);

        }
        buttonDeleteGroup[indexSave + 1].SetActive(true);
      }
    }





  }

  public void onClick(GameObject button)
  {
    Debug.Log(" in pocket = " + CoinSystem.coinInPocket);
    // Back is kept out of this branch so it reaches the last branch even in this event.
    if ((sceneEvent.ToString() == "delete_for_buy") && (button.name != "back"))
    {
      // Opens the confirmation by moving the panel to local y 0, with the selected duck's name in
      // the question.
      if (button.name == "delete")
      {
        confirmDeletePopup = GameObject.Find("UI Duck Select/Replace Comfirmation Panel");
        Vector3 tpos = confirmDeletePopup.transform.localPosition;
        tpos.y = 0;
        confirmDeletePopup.transform.localPosition = tpos;

        GameObject tempObject = GameObject.Find("UI Duck Select/Replace Comfirmation Panel/Quit Confirmation/Text");
        tempObject.GetComponent<Text>().text = "DO YOU REALLY WANT TO REMOVE " + showDuckName.text + " ?";


      }
      else if (button.name == "B Okay Replace")
      {
        // Confirmed removal deletes the selected slot's duck and goes on to the duck creation
        // scene.
        DuckCreator.deleteDuckData(currentNumberSelect);
        Application.LoadLevel("UI Duck Creation");
        CoinSystem.coinInPocket = 0;
        CoinSystem.deposit2();

      }
      else if (button.name == "B Cancel Replace")
      {
        // Cancel hides the panel again by moving it 2400 units down in world space.
        confirmDeletePopup = GameObject.Find("UI Duck Select/Replace Comfirmation Panel");
        Vector3 tpos = confirmDeletePopup.transform.position;
        tpos.y -= 2400;
        confirmDeletePopup.transform.position = tpos;
      }
      else if (button.name.Substring(0, 11) == "BDeleteSlot")
      {
        confirmDeletePopup = GameObject.Find("UI Duck Select/Replace Comfirmation Panel");
        Vector3 tpos = confirmDeletePopup.transform.localPosition;
        tpos.y = 0;
        confirmDeletePopup.transform.localPosition = tpos;

        GameObject tempObject = GameObject.Find("UI Duck Select/Replace Comfirmation Panel/Quit Confirmation/Text");
        tempObject.GetComponent<Text>().text = "DO YOU REALLY WANT TO REMOVE " + showDuckName.text + " ?";


      }

    }
    else if ((sceneEvent.ToString() == "delete_for_manage") && (button.name == "delete"))
    {
      // Managing deletes at once with no confirmation, then reloads this scene, so Start rebuilds
      // the slots under the same static event.
      DuckCreator.deleteDuckData(currentNumberSelect);
      Application.LoadLevel("duckManagement");

    }
    else if ((sceneEvent.ToString() == "select_duck") && (button.name == "select"))
    {
      Debug.Log("Select Duck ID = " + DuckCreator.duckGroupData[currentNumberSelect]);
      // Stores the slot index, whereas the item branches below key PlayerPrefs by the save id.
      selectSaveIndex = currentNumberSelect.ToString();
      if (nextScene != string.Empty)
      {
        Application.LoadLevel(nextScene);
      }
    }
    else if ((sceneEvent.ToString() == "hat_to_duck") && (button.name == "select"))
    {
      Debug.Log("Select Duck ID = " + DuckCreator.duckGroupData[currentNumberSelect]);
      string tSave = DuckCreator.duckGroupData[currentNumberSelect].ToString();
      // The item is written to PlayerPrefs only here, under the duck's save id key.
      PlayerPrefs.SetInt("duckData" + tSave + "_hat", currentItemIdSelect);
      CoinSystem.coinInPocket = 0;
      CoinSystem.deposit2();
      if (nextScene != string.Empty)
      {
        Application.LoadLevel(nextScene);
      }
    }
    else if ((sceneEvent.ToString() == "hair_to_duck") && (button.name == "select"))
    {
      Debug.Log("Select Duck ID = " + DuckCreator.duckGroupData[currentNumberSelect]);
      string tSave = DuckCreator.duckGroupData[currentNumberSelect].ToString();
      PlayerPrefs.SetInt("duckData" + tSave + "_hair", currentItemIdSelect);
      // A new hair also resets the saved hat to 0.
      PlayerPrefs.SetInt("duckData" + tSave + "_hat", 0);
      CoinSystem.coinInPocket = 0;
      CoinSystem.deposit2();
      if (nextScene != string.Empty)
      {
        Application.LoadLevel(nextScene);
      }
    }
    else if ((sceneEvent.ToString() == "costume_to_duck") && (button.name == "select"))
    {
      Debug.Log("costume_to_duck Select Duck ID = " + DuckCreator.duckGroupData[currentNumberSelect]);
      string tSave = DuckCreator.duckGroupData[currentNumberSelect].ToString();
      PlayerPrefs.SetInt("duckData" + tSave + "_costume", currentItemIdSelect);
      CoinSystem.coinInPocket = 0;
      CoinSystem.deposit2();
      if (nextScene != string.Empty)
      {
        Application.LoadLevel(nextScene);
      }
    }
    else if (button.name == "back")
    {
      // Only the purchase events deposit coins on back, refunding the price.
      if ((sceneEvent.ToString() == "delete_for_buy") || (sceneEvent.ToString() == "hat_to_duck") || (sceneEvent.ToString() == "hair_to_duck") || (sceneEvent.ToString() == "costume_to_duck"))
      {
        CoinSystem.deposit2();
      }

      if (backScene != string.Empty)
      {
        LoadingScene.show();
        Application.LoadLevel(backScene);

      }
    }

  }

  // Use this for initialization
  void Start ()
  {
    // The stats panel and the action button stay hidden until onSelect picks an occupied slot.
    statusPanel.SetActive(false);
    lastNumberSelect = 99;
    // The frame is looked up by path here, replacing any value set in the inspector.
    selectFrame = GameObject.Find("UI Duck Select/Tournament Select Duck Panel/Duck Slot Selected");
    // Kept as the heading if the event matches none of the branches.
    string heading = "Header ????";

    if (sceneEvent.ToString() == "delete_for_buy")
    {
      heading = "PLEASE REMOVE YOUR DUCK";

      // The rename serves two needs: onClick matches on this name, and the label is found by a
      // path built from it just below, so the rename must come first.
      button2.name = "delete";
      GameObject tempObject = GameObject.Find(button2.name + "/Text");
      tempObject.GetComponent<Text>().text = "REMOVE";
      button2.SetActive(false);


      // Slots 0 to 5 that have a save get a fresh preview; the preview objects of empty slots are
      // destroyed.
      for (int i = 0; i < 6; i++)
      {
        if (DuckCreator.hasIndexSave(i))
        {
          GameObject tempDuck = GameObject.Find("Camera" + i + "/DuckMaster" + i);
          tempDuck.GetComponent<DuckSpriteManagement>().spriteRefresh(i.ToString(), 0, 0);

        }
        else
        {
          Destroy(GameObject.Find("Camera" + i + "/DuckMaster" + i));
        }
      }
    }
    else
    if (sceneEvent.ToString() == "delete_for_manage")
    {
      heading = "Duck Manage";

      button2.name = "delete";
      GameObject tempObject = GameObject.Find(button2.name + "/Text");
      tempObject.GetComponent<Text>().text = "DELETE";
      button2.SetActive(false);


      for (int i = 0; i < 6; i++)
      {
        if (DuckCreator.hasIndexSave(i))
        {
          GameObject tempDuck = GameObject.Find("Camera" + i + "/DuckMaster" + i);
          tempDuck.GetComponent<DuckSpriteManagement>().spriteRefresh(i.ToString(),0,0);

        }
        else
        {
          Destroy(GameObject.Find("Camera" + i + "/DuckMaster" + i));
        }
      }
    }
    else
    if (sceneEvent.ToString() == "select_duck")
    {
      heading = "SELECT DUCK";
      button2.name = "select";
      GameObject tempObject = GameObject.Find(button2.name + "/Text");
      tempObject.GetComponent<Text>().text = "SELECT";
      button2.SetActive(false);

      for (int i = 0; i < 6; i++)
      {
        if (DuckCreator.hasIndexSave(i))
        {
          GameObject tempDuck = GameObject.Find("Camera" + i + "/DuckMaster" + i);
          tempDuck.GetComponent<DuckSpriteManagement>().spriteRefresh(i.ToString(), 0, 0);

        }
        else
        {
          Destroy(GameObject.Find("Camera" + i + "/DuckMaster" + i));
        }
      }
    }
    else
    if (sceneEvent.ToString() == "hat_to_duck")
    {
      // The item events leave the slot previews as they are; onSelect draws the item on the chosen
      // one.
      heading = "SELECT DUCK";
      button2.name = "select";
      GameObject tempObject = GameObject.Find(button2.name + "/Text");
      tempObject.GetComponent<Text>().text = "SELECT";
      button2.SetActive(false);
    }
    else
    if (sceneEvent.ToString() == "hair_to_duck")
    {
      heading = "SELECT DUCK";
      button2.name = "select";
      GameObject tempObject = GameObject.Find(button2.name + "/Text");
      tempObject.GetComponent<Text>().text = "SELECT";
      button2.SetActive(false);
    }
    else
    if (sceneEvent.ToString() == "costume_to_duck")
    {
      heading = "SELECT DUCK";
      button2.name = "select";
      GameObject tempObject = GameObject.Find(button2.name + "/Text");
      tempObject.GetComponent<Text>().text = "SELECT";
      button2.SetActive(false);
    }

    // GameObject.Find returns only active objects, so the delete buttons are cached while still
    // active and then hidden; onSelect later shows them through this array.
    for (int i = 1; i <= 6; i++)
    {
      buttonDeleteGroup[i] = GameObject.Find("UI Duck Select/Tournament Select Duck Panel/BDeleteSlot" + i);
      buttonDeleteGroup[i].SetActive(false);

    }
    GameObject.Find("UI Duck Select/Tournament Select Duck Panel/Heading").GetComponent<Text>().text = heading;

    // Named so that onClick's back branch matches it.
    button1.name = "back";
  }
	
	// Update is called once per frame
	void Update ()
  {


  }
}
