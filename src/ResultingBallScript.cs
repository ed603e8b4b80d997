using System;
using UnityEngine;
using UnityEngine.UI;

public class ResultingBallScript : MonoBehaviour
{
    
    /// <summary>
    /// Static, so every instance shares one flag, and each instance's Start resets it to false.
    /// </summary>
    private static bool animationIsStop;

    private void Start()
    {
        animationIsStop = false;
    }

    // Iteration playing balls animation in resulting ball cell
    public void PlayNextResultingBallAnimation()
    {
        try
        {
            // Triggers the ball at the current index; past the array end this throws, is caught
            // below, and the counter is not advanced.
            KenoMainScript.resultingBalls[KenoMainScript.animatingBallNumber].GetComponent<Animator>().SetTrigger("Play");

            if (KenoMainScript.animatingBallNumber > 0)
            {
                // Ball numbers are 1-based, so subtract 1 for the button index; marks the previous
                // ball, which has landed by now.
                KenoMainScript.betButtons[(KenoMainScript.resulingBallNumbers[KenoMainScript.animatingBallNumber - 1]) - 1].GetComponent<BetButtonScript>().changeToWinningColor();
            }

            KenoMainScript.animatingBallNumber++;
        }
        catch (IndexOutOfRangeException e)
        {
            print("Exception: " + e.Message);
        }
    }

    // Play falling ball audio
    public void KenoFallingBallAudio()
    {
        KenoMainScript.mainScript.kenoFallingBall.Play();
    }

    // Setter an getter animationIsStop property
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

    // Is the animation stop when resulting ball become on place
    // Stop cycle and make change button colors to winning
    public void SetAnimationIsStop()
    {
        KenoMainScript.betButtons[(KenoMainScript.resulingBallNumbers[KenoMainScript.animatingBallNumber - 1]) - 1].GetComponent<BetButtonScript>().changeToWinningColor();

        // Waits one second before checking whether the last ball has been shown.
        Invoke("SetAnimationIsStopRoutine", 1);
    }

    // Is the animation stop
    private void SetAnimationIsStopRoutine()
    {
        // Twenty balls are drawn per round; only after the twentieth is every animation stopped.
        if (KenoMainScript.animatingBallNumber == 20)
        {
            AnimationIsStop = true;

            KenoMainScript.mainScript.SendMessage("StopAllAnimations");
        }
    }
}
