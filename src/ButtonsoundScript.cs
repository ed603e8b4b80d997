/*
 * Keeps one static instance and its AudioSource so other scripts can play the button click clip as
 * a one-shot.
 */
using UnityEngine;

public class ButtonsoundScript : MonoBehaviour {
    public AudioClip btnSound;
    public static AudioSource btnaudio;
    public static ButtonsoundScript objButtonsoundScript;
    // Use this for initialization
    void Start () {
        objButtonsoundScript = this;
        btnaudio = GetComponent<AudioSource> ();
    }
    public void OnclickBtnsound()
    {
        btnaudio.PlayOneShot (btnSound);
    }
}
