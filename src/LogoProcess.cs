using UnityEngine.SceneManagement;
using UnityEngine;

public class LogoProcess : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void gotoMainMenu()
    {
        // Requires a SceneAnalytics component on the same object, otherwise this throws before the
        // menu loads.
        this.gameObject.GetComponent<SceneAnalytics>().setLog();

        Application.LoadLevel("UI Main Menu");
    }
}
