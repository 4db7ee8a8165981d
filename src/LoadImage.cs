/*
 * LoadNow downloads an image from the URL or path in paht and shows it as the sprite of this
 * object's UI Image. The work runs in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadImage : MonoBehaviour
{
    public string paht = "";
    // Start is called before the first frame update
    void Start()
    {

    }

    public void LoadNow()
    {
        StartCoroutine(_LoadNow());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator _LoadNow()
    {
        Texture2D texture = new Texture2D(1, 1);

        using var www = new WWW(paht);

        // Suspends the coroutine until the download completes.
        yield return www;

        // Replaces the 1x1 placeholder, and its size, with the downloaded image.
        www.LoadImageIntoTexture(texture);

        Sprite image;
        image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        this.gameObject.GetComponent<Image>().sprite = image;
        // White tint shows the sprite in its own colours.
        this.gameObject.GetComponent<Image>().color = new Color(1,1,1);

    }
}
