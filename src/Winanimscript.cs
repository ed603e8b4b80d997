/*
 * Plays the win animation with a counting label: Pause sets the animator speed to 0 and starts
 * WinCount with the static win, which counts the label up, waits two seconds and calls AnimStart
 * to resume speed 1 and clear the label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
public class Winanimscript : MonoBehaviour
{
    public Animator winanimator;
    public Text Wintxtcount;
    public static Winanimscript winanimobj;
    public static float win;
    void Start()
    {
        winanimobj = this;
    }
    public void Pause()
    {
        StartCoroutine(WinCount(win));
        print(win);
        winanimator.SetFloat("speed", 0);
    }

    public IEnumerator AnimStart1()
    {
        // Waits TotalWin times five frames before resuming the animation, so a win of 10 waits 50
        // frames.
        for (int i = 0; i < Globals.TotalWin * 5; i++)
            yield return new WaitForEndOfFrame();
        winanimator.SetFloat("speed", 1);
    }
    public void AnimStart()
    {
        winanimator.SetFloat("speed", 1);
        Wintxtcount.text = "";
        print(" ++++++++++++++++++++++++++++++++++++++++++++ ");

    }

    /// <summary>
    /// Steps by 1 up to fixcount, by 50 while more than 50 remain, then by 1 again: for 200, i goes
    /// 50, 51, 101, 151, 152 up to 200. Wins of 100 or less never jump, and the final assignment
    /// shows the exact value even after overshooting a fractional win.
    /// </summary>
    public IEnumerator WinCount(float win)
    {
        float i = 0;
        float fixcount = 50;
        print(win + "Win");
        while (i < win)
        {
            yield return new WaitForEndOfFrame();

            if (i > fixcount && i < (win - fixcount))
            {
                i = i + fixcount;
            }
            else
            {
                i = i + 1;
            }

            Wintxtcount.text = i.ToString();
        }
        Wintxtcount.text = win.ToString();
        yield return new WaitForSeconds(2f);
        AnimStart();
    }
}
