/*
 * When an object tagged "Player" enters this trigger, it sets the player's jump flag and copies
 * this trigger's jump settings onto the player. The player is snapped onto the trigger's x.
 */
using UnityEngine;

public class JumpTrigger : MonoBehaviour
{
    public float jumpDelay;
    public float jumpPower;
    public float jumpSpeed;
    public float jumpSpeedDuration;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Jump");
            PlayerClass player = other.gameObject.GetComponent<PlayerClass>();
            player.jump = true;
            // Scales the delay by the current duck's jump stat as a percentage, e.g. jumpDelay 2
            // and stat 50 gives 1.
            player.jumpdelay = this.jumpDelay * tournamentducksetting.currentmapdata[player.mapindex].duck[player.duckindex].jump / 100;
            player.jumppower = jumpPower;
            player.jumpspeed = jumpSpeed;
            player.jumpspeedduration = jumpSpeedDuration;
            Debug.Log(player.jumpspeedduration);
            Vector3 playerPos = player.gameObject.transform.position;
            // Aligns the player horizontally with the trigger so every jump starts from the same
            // x.
            if (playerPos.x != transform.position.x)
            {
                playerPos.x = transform.position.x;
                player.gameObject.transform.position = playerPos;
            }
        }
    }

}
