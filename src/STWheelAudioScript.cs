/*
 * Plays the AudioSource on the same GameObject each time another 2D collider enters this object's
 * trigger.
 */
using UnityEngine;

public class STWheelAudioScript : MonoBehaviour
{
    private AudioSource audio;

    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        audio.Play();
    }
}
