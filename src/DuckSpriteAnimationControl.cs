/*
 * Plays named Animator states on a duck with a repeat count and keeps its wing and eyes in step
 * with public flags. The static setPlay hands a new action to nowAnimation, and Update then starts
 * it and replays it each time it reaches its end, counting iteration down. An iteration of 0
 * repeats without end, a positive count gives that many plays, and -1 marks that the last play has
 * started. Update also shows the wing while showWing is set, puts the hurt eye in place of the
 * open eyes, and otherwise blinks at random intervals unless lockEyeBlinks is set.
 */
using UnityEngine;
using DG.Tweening;

public class DuckSpriteAnimationControl : MonoBehaviour {

  public enum ActingList
  {
    run,
    fall,
    eat,
    stand,
    swim,
    swimToDive,
    diveLoop,
    diveToSwim,
    standToFly,
    flyLoop,
    flyToStand,
    climb,
    standToFlyUp,
    flyUpLoop,
    lookUp,
    lookDown,
    jumpWing,
    area1_p1,
    area4_C_p3,
    area4_C_p5,
    area502_B_p2,
    area502_B_p3,
    area6_p1,
    area6_p7,
    climbRope_still,
    climbRope_up,
    climbRope_down,
    diveLoop_still,
    pre_jump,
    slide_up,
    slide_down,

  }
  /// <summary>
  /// Names only the first acting; Start copies it to currentActingName and sets firstPlay so Update
  /// plays it.
  /// </summary>
  public ActingList SelectAnimation;

  /// <summary>
  /// With 2, the first play lowers it to 1 and the replay to 0, which becomes -1, so the state
  /// plays twice and is not replayed.
  /// </summary>
  public int iteration;
  public bool lockEyeBlinks;
  public bool showHurtEye;
  public bool showWing;
  public GameObject wing;
  public GameObject eyeFront;
  public GameObject eyeBack;
  public GameObject eyeClose;
  public GameObject eyeHurt;
  private GameObject costume;
  private string objName;
  /// <summary>
  /// Seconds until the next blink change; Start gives one second of open eyes.
  /// </summary>
  private float closeEyeTime ;

  public string currentActingName;

  // Use this for initialization
  void Start ()
  {
    firstPlay = true;
    closeEyeTime = 1;//open time sec.
    objName = this.gameObject.name;
    currentActingName = SelectAnimation.ToString();
    playDelayFirstTime = 0;

  }

  public void play(string acting)
  {
    currentActingName = acting;
    // Restarts the state at time 0 on layer 0, even when it is already playing.
    this.gameObject.GetComponent<Animator>().Play(acting, 0, 0.0f);
  }
  
  private void nowAnimation(int loopNumber, string acName)
  {
    // Only queues the action; Update plays it on its next frame through firstPlay.
    firstPlay = true;
    currentActingName = acName;
    iteration = loopNumber;
  }

  private bool checkSeamAnimation(string acName)
  {
    bool result = false;
    // Asking for stand while running drops the request and sets iteration to -1, so the run
    // finishes its current cycle instead of being cut off and is not replayed.
    if ((acName == "stand") && (currentActingName == "run"))
    {
      result = true;
      iteration = -1;
    }
    return result;
  }

  private bool checkAnimationEnd()
  {
    bool result = false;
    // The last play is marked as it starts, so its count has finished only once it has reached
    // its end.
    if (iteration == -1 && GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
    {
      result = true;
    }
    return result;
  }

  public static void setPlay(GameObject duck_object, ActingList acting_name, int _iteration = 0)
  {
    string actionName = acting_name.ToString();
    // A different state is queued at once, except in the run to stand case.
    if (!(duck_object.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(actionName)))
    {
      if (actionName == "stand" && (duck_object.GetComponent<DuckSpriteAnimationControl>().checkSeamAnimation("stand")))
      {
      }
      else
      {
        duck_object.GetComponent<DuckSpriteAnimationControl>().nowAnimation(_iteration, actionName);
      }
    }
    else
    {
      // The same state is restarted only after a counted play has finished; a looping or still
      // counting one is left alone.
      if ((duck_object.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(acting_name.ToString())) &&
          (duck_object.GetComponent<DuckSpriteAnimationControl>().checkAnimationEnd()))
      {
        duck_object.GetComponent<DuckSpriteAnimationControl>().nowAnimation(_iteration, actionName);
      }
    }
  }

  /// <summary>
  /// Set when an action is queued; the next Update plays it and clears the flag.
  /// </summary>
  bool firstPlay;
  /// <summary>
  /// Delay before the first play, counted down in Update; Start sets it to 0.
  /// </summary>
  float playDelayFirstTime;
  /// <summary>
  /// The costume is shown only when the duck has a nonzero costume part, while hiding always
  /// applies. It is looked up under this duck, so a hidden costume is found again.
  /// </summary>
  public void CostumeVisible(bool active)
  {
    costume = transform.Find("DuckAll/body/costume").gameObject;
    int currentNumber = this.gameObject.GetComponent<DuckSpriteManagement>().getNumberOfDuckParts("costume");
    if (active)
    {
      if (currentNumber!=0)
      {
        costume.SetActive(true);
      }

    }
    else
    if (!active)
    {
      costume.SetActive(false);
    }
    print ("********************* costume_currentNumber = " + currentNumber + ", active = " + active + ", costume = " + costume.activeSelf);
  }

  // Update is called once per frame
  void Update ()
  {
    if (firstPlay)
    {
      if (playDelayFirstTime <= 0)
      {
        firstPlay = false;

        if (iteration == 0)
        {
          play(currentActingName);
        }
        else
        {
          iteration--;

          if (iteration == 0)
          {
            iteration = -1;
          }
          play(currentActingName);
        }
      }
      else
      {
        playDelayFirstTime -= Time.deltaTime;
      }
      
    }

    else if ((GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) && (iteration != -1))
    {
      if (iteration == 0)
      {
        play(currentActingName);
      }

      else
      {
        iteration--;

        if (iteration == 0)
        {
          iteration = -1;
        }
        play(currentActingName);
      }
    }

    if (showWing)
    {
      if (!wing.activeSelf)
      {
        wing.SetActive(true);
      }
    }
    else
    if (wing.activeSelf)
    {
      wing.SetActive(false);
    }

    if (showHurtEye)
    {
      if (!eyeHurt.activeSelf)
      {
        eyeHurt.SetActive(true);
      }
      // Zeroing the timer lets the blink cycle resume on the first frame after hurt ends, without
      // waiting out the old interval.
      closeEyeTime = 0;
    }
    else
    {
        eyeHurt.SetActive(false);

    }

    if (eyeHurt.activeSelf)
    {
      if (eyeFront.activeSelf)
      {
        eyeFront.SetActive(false);
      }
      if (eyeBack.activeSelf)
      {
        eyeBack.SetActive(false);
      }
    }

    if ((!eyeHurt.activeSelf) && (!lockEyeBlinks))
    {
      closeEyeTime -= Time.deltaTime;
      if (closeEyeTime < 0)
      {
        if (eyeClose.activeSelf)
        {
          eyeClose.SetActive(false);
          eyeFront.SetActive(true);
          eyeBack.SetActive(true);
          // Open eyes last a whole number of seconds from 1 to 9, since the integer Random.Range
          // excludes its maximum; closed eyes last 0.1 to 0.5 seconds.
          closeEyeTime = Random.Range(1, 10);
        }
        else
        {
          eyeClose.SetActive(true);
          eyeFront.SetActive(false);
          eyeBack.SetActive(false);
          closeEyeTime = Random.Range(0.1f, 0.5f);
        }

      }
    }
    else
    if (!eyeHurt.activeSelf)
    {
      // With blinking locked, the eyes are held open and the timer is reset on every frame.
      eyeClose.SetActive(false);
      eyeFront.SetActive(true);
      eyeBack.SetActive(true);
      closeEyeTime = Random.Range(1, 10);
    }

  }
}
