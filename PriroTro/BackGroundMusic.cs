/*
 * Plays one of the clips on this object's AudioSource. The static instance is set in Awake, and
 * Change ignores a clip whose name matches the current one.
 */
using UnityEngine;

public class BackGroundMusic : MonoBehaviour {
    public AudioClip[] clips;
    public static BackGroundMusic instance;

    void Awake()
    {
        instance = this;
    }

    public static void Change(int index)
    {
        if(instance.clips[index].name ==instance.GetComponent<AudioSource>().clip.name) return;
        instance.GetComponent<AudioSource>().clip =  instance.clips[index];
        instance.GetComponent<AudioSource>().Play();
    }
}
