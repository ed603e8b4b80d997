/*
 * When the latest draw's slno, read as ASCII digits, differs from the stored winning number,
 * adopts it and repaints the wheel digits, then always clears the wheel's resetAnimFlag.
 */
using System.Text;
using UnityEngine;

public class STResultanimScript : MonoBehaviour
{
    void SingleResultAnimEnd()
    {
        string temp = Encoding.ASCII.GetString((Globals.DrawResultList[Globals.DrawResultList.Count - 1]).slno);
        if (STMainScript.GetWinningNumber() != System.Convert.ToInt32(temp))
        {
            STMainScript.SetWinningNumber(System.Convert.ToInt32(temp));
            STRotateWheelScript.objRatatewheescript.SetWheelNumbers(STMainScript.GetWinningNumber());
        }
        STRotateWheelScript.objRatatewheescript.resetAnimFlag = false;
    }
}
