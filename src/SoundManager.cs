using UnityEngine;

/// <summary>
/// Plays the sound effects through the AudioSource beside it.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public enum SoundEfect
    {
        OPENDOOR,
        CLOSEDOOR
    }

    public AudioClip[] clips;

    public void PlaySound(SoundEfect effect)
    {
        GetComponent<AudioSource>().PlayOneShot(clips[(int)effect]);
    }
}
