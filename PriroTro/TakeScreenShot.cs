/*
 * Captures the whole screen into ScreenShot.png under persistentDataPath in a coroutine, then
 * sends the func message to go after the file is written.
 */
using UnityEngine;
using System.Collections;

public class TakeScreenShot : MonoBehaviour
{
    // 截屏存到 persistentDataPath，完成后通知 go
    public void Take(GameObject go, string func)
    {
        StartCoroutine(Capture(go, func));
    }

    IEnumerator Capture(GameObject go, string func)
    {
        // ReadPixels needs a fully rendered frame, so capture waits until the frame ends.
        yield return new WaitForEndOfFrame();
        Texture2D shot = new Texture2D(Screen.width, Screen.height);
        shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        shot.Apply();
        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/ScreenShot.png", shot.EncodeToPNG());
        go.SendMessage(func);
    }
}
