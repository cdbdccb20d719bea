/*
 * Plays music on this object's AudioSource: Play picks a clip by an index clamped into the Clips
 * array, and PlayExplode layers the explosion clip as a one-shot.
 */
using UnityEngine;

public class MusicCtrl : MonoBehaviour
{
    public static MusicCtrl Instance;

    public AudioClip[] Clips;
    public AudioClip ExplodeClip;

    void Awake()
    {
        Instance = this;
    }

    public void Play(int index, bool loop)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = Clips[Mathf.Clamp(index, 0, Clips.Length - 1)];
        source.loop = loop;
        source.Play();
    }

    public void PlayExplode()
    {
        GetComponent<AudioSource>().PlayOneShot(ExplodeClip);
    }
}
