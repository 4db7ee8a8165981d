using UnityEngine;

public class DuckSpriteMonitorButton : MonoBehaviour
{
    public GameObject duck;
    // Use this for initialization
    void Start()
    {

    }


    /// <summary>
    /// Serialises the current save to JSON and rebuilds a duck from it.
    /// </summary>
    public void onClick()
    {
        string jsonCache;
        jsonCache = DuckSaveDataToJson.createJson();

        DuckSaveDataToJson.newDuckByJson(jsonCache, "1", "FB_IDXXXXXXXX");
    }


    // Update is called once per frame
    void Update()
    {

    }
}
