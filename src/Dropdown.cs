/*
 * Picks one of three clips by the dropdown's selected index and restarts the audio source with it.
 */
using UnityEngine;
using TMPro;

public class Dropdown : MonoBehaviour
{
    public AudioSource audioSrc;
    public TMP_Dropdown dropdown;
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;

    public void MusicSelector()
    {
        if (dropdown.value == 0)
            audioSrc.clip = clip1;
        else if (dropdown.value == 1)
            audioSrc.clip = clip2;
        else if (dropdown.value == 2)
            audioSrc.clip = clip3;
        // Playback restarts whatever the index is, so any other index replays the current clip.
        audioSrc.Play();
    }
}
