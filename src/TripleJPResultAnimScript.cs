using System;
using UnityEngine;

/// <summary>
/// TrippleJP twin of TripleResultAnimScript: the end of the result animation on desktop, called by
/// TrippleJPWheelRotationScript.ShowResult.
/// </summary>
public class TripleJPResultAnimScript : MonoBehaviour
{
    /// <summary>
    /// Desktop only: shows the win, plays the win sound if any win entries exist, then syncs the
    /// wheels and the jackpot ball to the last drawn result.
    /// </summary>
    public void TripleResultAnimEnd()
    {
        if (!Globals.isMobile)
        {
            TrippleJPMainScript.boolAnimover = true;
            TrippleJPMainScript.mainScript.ShowTripleResult(false);
            TrippleJPMainScript.mainScript.ShoWin();
            if (Globals.m_winObj.Count > 0)
            {
                TrippleJPMainScript.mainScript.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.win);
            }
            var winner = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno);
            if (TrippleJPMainScript.GetWinningNumber() != Convert.ToInt32(winner))
            {
                TrippleJPMainScript.SetWinningNumber(Convert.ToInt32(winner));
                TrippleJPWheelRotationScript.wheelRotationScript.SeparateNumbers(TrippleJPMainScript.GetWinningNumber());
                TrippleJPWheelRotationScript.wheelRotationScript.SetWheelNumbers(TrippleJPWheelRotationScript.winners);
                TrippleJPWheelRotationScript.wheelRotationScript.SetJackpotNumber(TrippleJPMainScript.GetJackpotNumber());
            }
        }
    }
}
