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
        // Only objects tagged Player react, and they must carry a PlayerClass.
        if (other.tag == "Player")
        {
            Debug.Log("Jump");
            PlayerClass tmpjj = other.gameObject.GetComponent<PlayerClass>();
            tmpjj.jump = true;
            // The jump stat acts as a percentage: jumpDelay 2 with stat 50 gives a delay of 1.
            tmpjj.jumpdelay = this.jumpDelay * tournamentducksetting.currentmapdata[tmpjj.mapindex].duck[tmpjj.duckindex].jump / 100;
            tmpjj.jumppower = jumpPower;
            tmpjj.jumpspeed = jumpSpeed;
            tmpjj.jumpspeedduration = jumpSpeedDuration;
            Debug.Log(tmpjj.jumpspeedduration);
            Vector3 tmppos = tmpjj.gameObject.transform.position;
            if (tmppos.x != transform.position.x)
            {
                tmppos.x = transform.position.x;
                tmpjj.gameObject.transform.position = tmppos;
            }
        }
    }

}
