/*
 * Loads an avatar sprite from a URL into head and fades it in. Downloaded sprites go into a static
 * dictionary keyed by URL, which every Head shares. Init either reuses a cached sprite or starts a
 * download, and both paths end in Show, which tweens the alpha up through Alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Head : MonoBehaviour {    
    public Image head;
    public string Url;
    /// <summary>
    /// Shared cache of downloaded sprites; entries are never removed here.
    /// </summary>
    public static Dictionary<string, Sprite> record = new Dictionary<string, Sprite>();

    void OnEnable()
    {
        // Reshows the avatar on enable; the string "null" means show the current sprite without
        // loading anything.
        if (Url != string.Empty)
        {
            if (Url == "null")
                Show();
            else
                Init(Url);
        }
    }

    public void Init(string url)
    {
        // Stops an earlier download so that an older URL cannot overwrite the new avatar.
        StopAllCoroutines();
        if (url == "null")
        {
            Show();
            return;
        }
        Url = url;
        if (record.ContainsKey(url))
        {
            head.sprite = record[url];
            Show();
        }
        else
        {
            StartCoroutine(DownLoadImg());
        }
    }

    IEnumerator DownLoadImg()
    {
        WWW www = new WWW(Url);
        yield return www;
        Sprite sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
        head.sprite = sprite;
        Show();
        // Another Head may have cached the same URL during the wait, and Add throws on a duplicate
        // key.
        if (!record.ContainsKey(Url))
        {
            record.Add(Url, sprite);
        }
    }

    void Show()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", head.color.a, "to", 1f, "time", 0.3f, "onupdate", "Alpha", "easetype", iTween.EaseType.linear));
    }

    void Alpha(float a)
    {
        head.color = new Color(head.color.r, head.color.g, head.color.b, a);
    }

    public void Reset()
    {
        head.sprite = Core.Sprites["headnull"];
        // Sets a faint alpha so that a later Show fades up from 0.117.
        head.color = new Color(1, 1, 1, 0.117f);
    }

    public void ReadProfile()
    {
    }



}
