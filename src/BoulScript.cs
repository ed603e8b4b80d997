/*
 * Plays and stops a ball sound and keeps, in one static flag shared by every instance, whether
 * animations were stopped; Start clears that flag.
 */
using UnityEngine;

public class BoulScript : MonoBehaviour
{
    static bool animationIsStop;
    public AudioSource boulSound;
    private void Start()
    {
        animationIsStop = false;
    }

    public void BoulSoundPlay()
    {
        boulSound.Play();
    }

    public static bool AnimationIsStop
    {
        get
        {
            return animationIsStop;
        }

        set
        {
            animationIsStop = value;
        }
    }

    public void SetAnimationIsStop()
    {
        AnimationIsStop = true;
        boulSound.Stop();
        // SendMessage calls a method by this name on the main script's GameObject.
        KenoMainScript.mainScript.SendMessage("StopAllAnimations");
    }
}
