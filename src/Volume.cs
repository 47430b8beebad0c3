/*
 * Copies a stored volume, default 0.6 and set by SetVolume, onto the attached AudioSource each
 * frame.
 */
using UnityEngine;

public class Volume : MonoBehaviour
{
    float musicVolume = 0.6f;
    AudioSource audioSrc;

    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }

    void Update()
    {
        audioSrc.volume = musicVolume;
    }

    public void SetVolume(float vol)
    {
        musicVolume = vol;
    }
}
