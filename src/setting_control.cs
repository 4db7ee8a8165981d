/*
 * Runs the settings screen: toggles for sound effects, music and keyboard control, confirmation
 * panels for deleting saves and quitting, and the exit back to an earlier scene. Toggle state is
 * kept in static fields and saved to PlayerPrefs as the strings "true" and "false". loadSetting
 * reads the two sound values back and treats a missing key as on. Update redraws the three check
 * marks from the flags every frame, so a change shows without extra calls. Panels are shown or
 * hidden by setting their vertical anchored position.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 public class setting_control : MonoBehaviour 
 {
     /// <summary>
     /// Static, so it keeps its value across scene loads; "okay" returns here unless saves were
     /// cleared.
     /// </summary>
     public static string backScene;
     public static bool sound_effects;
     public static bool sound_music;
     public GameObject checking1;
     public GameObject checking2;
     public GameObject checking3;
     public GameObject backbutton_pc;
     public GameObject quitbutton_pc;
     public GameObject okaybutton;
     public GameObject kb_text;

     private bool clearSave;
     private bool mobileSystem;
     /// <summary>
     /// Finds the panel by name and sets only its anchored y. Callers pass 0 to bring a panel into
     /// view and 1000 or 1700 to move it away.
     /// </summary>
     public void showdialog(float y, string name)
     {
                 GameObject panel = GameObject.Find(name);
                 Vector2 pos = panel.GetComponent<RectTransform>().anchoredPosition;
                 pos.y = y;
                 panel.GetComponent<RectTransform>().anchoredPosition = pos;
     }
     /// <summary>
     /// Branches on the id string; an id that matches no branch does nothing.
     /// </summary>
     public void onClick(string id)                                                              // Object Click
     {
                 if (id == "sound effects")
                 {
                     if (!sound_effects)
                     {
                         sound_effects = true;
                         PlayerPrefs.SetString("setting_sound_effects", "true");
                     }
                     else
                     {
                         sound_effects = false;
                         PlayerPrefs.SetString("setting_sound_effects", "false");
                     }
                 }
                 else if (id == "sound music")
                 {
                     if (!sound_music)
                     {
                         sound_music = true;
                         PlayerPrefs.SetString("setting_sound_music", "true");
                     }
                     else
                     {
                         sound_music = false;
                         PlayerPrefs.SetString("setting_sound_music", "false");
                     }
                 }
                 else if (id == "keyboard control")
                 {
                     // On Android and iPhone the keyboard toggle is ignored; Start dims its label
                     // there.
                     if (!mobileSystem)
                     {
                         if (!AssignControl.keyboard)
                         {
                             AssignControl.keyboard = true;
                             PlayerPrefs.SetString("useKeyboardControl", "true");
                         }
                         else
                         {
                             AssignControl.keyboard = false;
                             PlayerPrefs.SetString("useKeyboardControl", "false");
                         }
                     }
                 }
                 else if (id == "show delete save")
                 {
                     showdialog(0, "Comfirmation Panel");
                 }
                 else if (id == "cancle delete save")
                 {
                     showdialog(1000f, "Comfirmation Panel");
                 }
                 else if (id == "delete save")
                 {
                     DuckCreator.loadData();
                     // Goes through save slots 5 down to 0 and deletes only the ones DuckCreator
                     // reports as present.
                     for (int i = 5; i > -1; i--)
                     {
                         if (DuckCreator.hasIndexSave(i))
                         {
                             DuckCreator.deleteDuckData(i);
                         }
                     }
                     // Makes "okay" load the main menu instead of backScene.
                     clearSave = true;
                     bool buy = false;
                     // DeleteAll would also remove the purchase flag, so its presence is noted
                     // first and the key is written back as "true" afterwards. Every other stored
                     // value, settings included, is lost.
                     if (PlayerPrefs.HasKey("buyinapp"))
                     {
                         buy = true;
                     }
                     PlayerPrefs.DeleteAll();
                     if (buy)
                     {
                         PlayerPrefs.SetString("buyinapp", "true");
                     }
                     showdialog(1000f, "Comfirmation Panel");
                 }
                 else if (id == "show quit")
                 {
                     showdialog(0f, "Comfirmation Quit");
                 }
                 else if (id == "cancle quit")
                 {
                     showdialog(1700f, "Comfirmation Quit");
                 }
                 else if (id == "okay")
                 {
                     if (clearSave)
                     {
                         SceneManager.LoadScene("UI Main Menu");
                     }
                     else
                     {
                         LoadingScene.show();
                         SceneManager.LoadScene(backScene);
                     }
                 }
                 else if (id == "quit")
                 {
                     Application.Quit();
                 }
     }
     public static void loadSetting()
     {
         if (!PlayerPrefs.HasKey("setting_sound_effects"))
         {
             PlayerPrefs.SetString("setting_sound_effects", "true");
             sound_effects = true;
         }
         else if (PlayerPrefs.GetString("setting_sound_effects") == "false")
         {
             sound_effects = false;
         }
         else
         {
             sound_effects = true;
         }
         if (!PlayerPrefs.HasKey("setting_sound_music"))
         {
             PlayerPrefs.SetString("setting_sound_music", "true");
             sound_music = true;
         }
         else if (PlayerPrefs.GetString("setting_sound_music") == "false")
         {
             sound_music = false;
         }
         else
         {
             sound_music = true;
         }
     }
     void Start()
     {
         // mobileSystem disables the keyboard toggle and chooses between the okay button on mobile
         // and the PC back and quit buttons elsewhere.
         if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
         {
             mobileSystem = true;
         }
         else
         {
             mobileSystem = false;
         }
         clearSave = false;
         loadSetting();

         if (mobileSystem)
         {
             kb_text.GetComponent<Text>().color = new Color(1, 1, 1, 0.3f);
         }

         if (mobileSystem)
         {
             backbutton_pc.SetActive(false);
             quitbutton_pc.SetActive(false);
         }
         else
         {
             okaybutton.SetActive(false);
         }
     }
     void Update() 
     {
         // Each check mark is changed only when it differs from its flag, which avoids calling
         // SetActive every frame.
         if (!sound_effects && checking1.activeSelf)
         {
             checking1.SetActive(false);
         }
         else if (sound_effects && !checking1.activeSelf)
         {
             checking1.SetActive(true);
         }
         if (!sound_music && checking2.activeSelf)
         {
             checking2.SetActive(false);
         }
         else if (sound_music && !checking2.activeSelf)
         {
             checking2.SetActive(true);
         }
         if (!AssignControl.keyboard && checking3.activeSelf)
         {
             checking3.SetActive(false);
         }
         else if (AssignControl.keyboard && !checking3.activeSelf)
         {
             checking3.SetActive(true);
         }
     }
 }
