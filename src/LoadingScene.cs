/*
 * Keeps one loading object that static show() reveals and Update() hides again after passTimeDelay
 * seconds. Start registers the object, keeps it across scene loads, hides it and copies the
 * per-instance delay into the static field, so show() does nothing until sceneLoading is set.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{

    public GameObject logo;

    private float currentAngle = 0f;
    public float timeDelay = 0f;

    public static float passTimeDelay;

    public static GameObject sceneLoading;

    /// <summary>
    /// -99 means no hide countdown is running; Update counts down only while delayHide differs from
    /// it.
    /// </summary>
    public static float delayHide = -99f;

    // Use this for initialization
    void Start()
    {
        delayHide = -99f;
        LoadingScene.sceneLoading = this.gameObject;
        DontDestroyOnLoad(gameObject);
        hide();
        passTimeDelay = this.timeDelay;
    }

    // Update is called once per frame
    void Update()
    {
        if (!delayHide.Equals(-99f)) {
            delayHide -= Time.deltaTime;

            if (delayHide < 0)
            {
                delayHide = -99f;
                LoadingScene.hide();
            }

        }
    }

    static public void show() {
        if (LoadingScene.sceneLoading != null)
        {
            LoadingScene.delayHide = LoadingScene.passTimeDelay;
            LoadingScene.sceneLoading.SetActive(true);
        }
    }

    static public void hide()
    {
        if (LoadingScene.sceneLoading != null)
        {
            LoadingScene.sceneLoading.SetActive(false);
        }
    }

}
