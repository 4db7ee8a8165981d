/*
 * Links the on-screen left and right buttons to the PlayerController found in Awake, setting its
 * move to -1 or 1 with the click flag, or to 0 on release. With keyboard control on, Start hides
 * both buttons by their object names.
 */
using UnityEngine;
using UnityEngine.UI;

namespace miniGameDuckClimbOne
{
	public class ButtonController : MonoBehaviour {

		PlayerController controller;
		void HideVTKeys()
		{
			if (AssignControl.keyboard) {
				Button[] allButton = FindObjectsOfType<Button> ();
				int len = FindObjectsOfType<Button> ().Length;
				for (int i = 0; i < len; i++) {
					if (allButton [i].name == "Button Left" || allButton [i].name == "Button Right") {
						allButton [i].gameObject.SetActive (false);
					}
				}
			}
		}
		void Start(){
			HideVTKeys ();
		}
		void Awake(){
			controller = FindObjectOfType<PlayerController>();
		}
		public void OnclickLeft(){

			controller.isButtonClicked = true;
			controller.move = -1;
		}

		public void OnClickRight(){

			controller.isButtonClicked = true;
			controller.move = 1;
		}

		/// <summary>
		/// Clears the direction as well as the flag, so the player stops when a button is released.
		/// </summary>
		public void DeSelect(){

			controller.move = 0;
			controller.isButtonClicked = false;
		}

	}
}
