using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class DeadBar : MonoBehaviour
    {
        /// <summary>
        /// Ends the run. The cast truncates the score, so 12.9 counts as 12; the climb experience
        /// shown for it on the HUD is awarded before the end scene loads.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                Debug.Log("GameOver");
                int passEXPscore = (int)coll.gameObject.GetComponent<PlayerData>().totalScore;
                // The score stops where it is paid, so the HUD keeps showing the exp awarded.
                coll.gameObject.GetComponent<PlayerData>().scoreIncreaseRate = 0;
                AccessData.addExp(AccessData.typeEXP.expClimb, MinigameInformationUI.getExp(passEXPscore));
                CoinSystem.deposit();
                AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
            }
        }
    }
}
