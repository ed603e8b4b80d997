/*
 * Syncs the wheel with the latest draw after a spin: the slno bytes of the last
 * Globals.DrawResultList entry are read as ASCII digits, and a differing number is stored and
 * redrawn, then resetAnimFlag is cleared.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class SingleJPResultanimScript : MonoBehaviour
{
    public static SingleJPResultanimScript objResultanimScript;

    void Start()
    {
        // The wheel script reaches this instance through the static field, which stays null until
        // Start runs.
        objResultanimScript=this;
    }
    public void SingleResultAnimEnd()
    {
        string resultNawNumber = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno);
        if (SingleJPMainScript.GetWinningNumber() != Convert.ToInt32(resultNawNumber))
        {
            SingleJPMainScript.SetWinningNumber(Convert.ToInt32(resultNawNumber));
            SingleJPRotateWheelScript.objRatatewheescript.SetWheelNumbers(SingleJPMainScript.GetWinningNumber());
        }
        SingleJPRotateWheelScript.objRatatewheescript.resetAnimFlag=false;
    }

}
