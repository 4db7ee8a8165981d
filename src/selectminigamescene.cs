/*
 * Links numbered canvas buttons to scene names, so that clicking a button loads its minigame.
 * Start first fills the two static arrays. It then finds buttons Canvas/1 through Canvas/30 and
 * adds a click listener to each one whose slot has a scene name. Buttons whose slot is empty are
 * moved off-screen and disabled. On click, buttonclick turns the button's name into a number and
 * loads the scene at that number minus one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Stores;
using DG.Tweening;

public class selectminigamescene : MonoBehaviour
{
    /// <summary>
    /// Scene names indexed by button number minus one, where an empty string marks a slot with no
    /// scene.
    /// </summary>
    public static string[] minigamelist = new string[31];
    public static bool[] hasminigame = new bool[31];
    /// <summary>
    /// Example: a button named "14" loads minigamelist[13], which is "swim4".
    /// </summary>
    private void buttonclick(string buttonName)
    {
        // buttonName is the button's GameObject name, so each button must be named by its number;
        // a non-numeric name makes Convert.ToInt16 throw.
        Application.LoadLevel(minigamelist[System.Convert.ToInt16(buttonName) - 1]);
    }
    void Start()
    {
        for (int i = 0; i < 31; i++)
        {
            // Every entry is set true here, so only a slot with no scene name goes to the
            // off-screen branch below.
            hasminigame[i] = true;
        }
        minigamelist[0] = "minigamerun1";
        minigamelist[1] = "minigamerun2";
        minigamelist[2] = "minigamerun3";
        minigamelist[3] = "minigamerun4";
        minigamelist[4] = "minigamerun5";
        minigamelist[5] = "jumping_1";
        minigamelist[6] = "jump2";
        minigamelist[7] = "minigamejump3";
        minigamelist[8] = "minigamejump4";
        minigamelist[9] = "minigamejump5";
        minigamelist[10] = "";
        minigamelist[11] = "";
        minigamelist[12] = "";
        minigamelist[13] = "swim4";
        minigamelist[14] = "swim5";
        minigamelist[15] = "fly_1";
        minigamelist[16] = "fly_2";
        minigamelist[17] = "fly3";
        minigamelist[18] = "fly4";
        minigamelist[19] = "fly5";
        minigamelist[20] = "int_1";
        minigamelist[21] = "int_2";
        minigamelist[22] = "";
        minigamelist[23] = "";
        minigamelist[24] = "";
        minigamelist[25] = "climbing_1";
        minigamelist[26] = "";
        minigamelist[27] = "climb3";
        minigamelist[28] = "climb4";
        minigamelist[29] = "";
        minigamelist[30] = "";
        for (int i = 1; i < 31; i++)
        {
            // If a numbered button is absent, Find returns null and this line throws.
            Button button = GameObject.Find("Canvas/" + i).GetComponent<Button>();
            if (hasminigame[i -1] && minigamelist[i - 1] != "")
            {
                // Each lambda keeps its own copy of this local, so every button passes its own
                // name rather than the final loop value.
                string buttonName = GameObject.Find("Canvas/" + i).name;
                button.onClick.AddListener(() => buttonclick(buttonName));
            }
            else
            {
                // Example: button 11 lands here because minigamelist[10] is empty.
                Vector2 pos = button.transform.position;
                pos.x = -10000000;
                button.transform.position = pos;
                button.enabled = false;
            }
        }
    }
    void Update()
    {

    }
}
