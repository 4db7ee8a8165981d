/*
 * Builds a list of friend buttons from PlayerPrefs entries indexed 0 to count-1. Each button is a
 * clone of a template found by name, and the template is destroyed afterwards. Each clone is named
 * after its friend id, and click passes that name to updatedata, then requests the URL that
 * download returns and logs the unescaped response.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class onlineselectfriendCtrl : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        GameObject button = GameObject.Find("FriendButton");
        // GetInt gives 0 when the key is missing; then no clones are made and only the template is
        // removed.
        int friendCount = PlayerPrefs.GetInt("FB_friend.count");
        Debug.Log(friendCount);
        for (int i = 0; i < friendCount; i++)
        {
            GameObject friendButton = Instantiate(button);
            friendButton.transform.parent = button.transform.parent;
            friendButton.GetComponent<LoadImage>().paht = PlayerPrefs.GetString("FB_friend.pic." + i);
            Debug.Log(PlayerPrefs.GetString("FB_friend.name." + i));
            Debug.Log(PlayerPrefs.GetString("FB_friend.pic." + i));
            // The path is assigned even when the key is missing, but loading only starts when the
            // pic key exists.
            if(PlayerPrefs.HasKey("FB_friend.pic." + i))
                friendButton.GetComponent<LoadImage>().LoadNow();
            friendButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            Vector3 pos = friendButton.GetComponent<RectTransform>().localPosition;
            // Each clone sits 150 units below the one before: index 0 at the template's y, index 2
            // at 300 below it.
            pos.y = button.GetComponent<RectTransform>().localPosition.y -(i * 150);
            pos.x = button.GetComponent<RectTransform>().localPosition.x;
            friendButton.GetComponent<RectTransform>().localPosition = pos;
            friendButton.transform.Find("FriendName").GetComponent<Text>().text = "" + PlayerPrefs.GetString("FB_friend.name." + i);
            friendButton.transform.Find("FriendName").GetComponent<Text>().color = new Color(1f,1f,0f,1);
            friendButton.name = PlayerPrefs.GetString("FB_friend.id." + i);
        }
        Destroy(button);
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
    public void click(GameObject go)
    {
        updatedata.id = go.name;
        string url = updatedata.download();
        StartCoroutine(waitforSend(url));
    }
    public IEnumerator waitforSend(string data)
    {
        WWW w = new WWW(data);
        Debug.Log(data);
        // Yielding the WWW pauses the coroutine until the request completes.
        yield return w;
        Debug.Log(WWW.UnEscapeURL(w.text));        
    }
}
