/*
 * On desktop only, this marks the result animation as over, hides the result, shows wins and plays
 * the win clip when Globals.m_winObj has entries. It then syncs the stored winning number with the
 * newest draw result, and redraws the wheel only when that number changed.
 */
using System;
using UnityEngine;

public class TripleResultAnimScript : MonoBehaviour
{
    void TripleResultAnimEnd()
    {
        if(!Globals.isMobile)
        {
            TripleMainScript.boolAnimover = true;
            print("boolAnimover= true");
            TripleMainScript.mainScript.ShowTripleResult(false);
            TripleMainScript.mainScript.ShoWin();
            if (Globals.m_winObj.Count > 0)
            {
                TripleMainScript.mainScript.GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.win);
            }
            // slno of the last list entry is read as ASCII text, so the bytes of "123" give 123;
            // an empty list or non-digit text throws.
            var winner = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno);
            if (TripleMainScript.GetWinningNumber() != Convert.ToInt32(winner))
            {
                TripleMainScript.SetWinningNumber(Convert.ToInt32(winner));
                WheelRotationScript.wheelRotationScript.SeparateNumbers(TripleMainScript.GetWinningNumber());
                WheelRotationScript.wheelRotationScript.SetWheelNumbers(WheelRotationScript.winners);
            }
        }
    }
}
