using UnityEngine;

/// <summary>
/// A trigger strip with two roles. Normally it recycles objects that pass it. With isOverBar set,
/// it ends the run when the character touches it.
/// </summary>
public class Fly4Destroyer : MonoBehaviour {
    private Fly4Obstacle obs;
    private miniGameDuckFlyFour.Fly4Camera cam;
    public bool isOverBar = false;

    // Use this for initialization
    void Start () {
        this.obs = GameObject.FindObjectOfType<Fly4Obstacle>();
        this.cam = Camera.main.GetComponent<miniGameDuckFlyFour.Fly4Camera>();
    }

    void OnTriggerEnter2D (Collider2D coll) {
        if (this.isOverBar == false) {
            // The touching collider must have a parent, and the parent is what gets shrunk. Zero
            // scale marks it as already recycled, so a second collider on it does not add a second
            // slot.
            if (coll.transform.parent.localScale != Vector3.zero) {
                coll.transform.parent.localScale = Vector3.zero;
                this.cam.addOne();
            }
        } else {
            if (coll.transform.name == "Character") {
                //remember if is over and score!
                coll.gameObject.GetComponent<miniGameDuckFlyFour.Fly4Player>().isOver = true;
                // Experience is the HUD figure of the player's totalScore at the moment of contact.
                var exp = coll.gameObject.GetComponent<miniGameDuckFlyFour.Fly4Player>().totalScore;
                AccessData.addExp(AccessData.typeEXP.expFly, MinigameInformationUI.getExp(exp));
                CoinSystem.deposit();
                AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
            }
        }
    }
}
