/*
 * Keeps four mode toggles mutually exclusive and copies the chosen mode into GameManager4D flags.
 * The toggles are picked by their names 0–3 and map to family1, family2, even and odd.
 * familyprocessbool is raised while the other toggles are cleared, so their own callbacks return
 * at once. Each of the four blocks clears its flag unless it owns the toggle that was just turned
 * on, so switching a toggle off leaves every flag false. The last step then picks which table
 * boxes to show from the flags that remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class FamilyToggle : MonoBehaviour
{
    public static FamilyToggle objfamilyToggle;
    public bool familyprocessbool;
    public Toggle[] Family = new Toggle[4];

    private void Awake()
    {

        objfamilyToggle = this;

       
    }

    public void ToogleOnOff(Toggle t)
    {
        if (familyprocessbool)
            return;
        // The name must parse as a byte; only 0 to 3 match a mode.
        byte FamilyIndx = byte.Parse(t.gameObject.name);
        if (FamilyIndx == 0 && t.isOn)
        {
            familyprocessbool = true;
            Family[1].isOn = false;
            Family[2].isOn = false;
            Family[3].isOn = false;
            GameManager4D.objgameManager4D.family2 = false;
            GameManager4D.objgameManager4D.even = false;
            GameManager4D.objgameManager4D.odd = false;
            // Of the four modes, only the first calls TableIntracleableOn before setting its flag.
            GameManager4D.objgameManager4D.TableIntracleableOn();
            GameManager4D.objgameManager4D.family1 = true;
            GameManager4D.FristIPBlink();
            familyprocessbool = false;
        }
        else
        {
            GameManager4D.objgameManager4D.family1 = false;
        }


        if (FamilyIndx == 1 && t.isOn)
        {
            familyprocessbool = true;
            Family[0].isOn = false;
            Family[2].isOn = false;
            Family[3].isOn = false;
            GameManager4D.objgameManager4D.family1 = false;
            GameManager4D.objgameManager4D.even = false;
            GameManager4D.objgameManager4D.odd = false;
            GameManager4D.objgameManager4D.family2 = true;
            GameManager4D.FristIPBlink();

            familyprocessbool = false;
        }
        else
        {
            GameManager4D.objgameManager4D.family2 = false;
        }

        if (FamilyIndx == 2 && t.isOn)
        {
            familyprocessbool = true;
            Family[0].isOn = false;
            Family[1].isOn = false;
            Family[3].isOn = false;
            GameManager4D.objgameManager4D.family1 = false;
            GameManager4D.objgameManager4D.family2 = false;
            GameManager4D.objgameManager4D.odd = false;
            // EvenCount is 1 only in this branch and is reset to 0 in its else, so
            // Even_ODD_VericalBoxAndHorizontalActive gets 1 for even and 0 for odd.
            GameManager4D.objgameManager4D.EvenCount = 1;
            GameManager4D.objgameManager4D.even = true;
            GameManager4D.objgameManager4D.HeightLightEvenCombinations();

            familyprocessbool = false;
        }
        else
        {
            GameManager4D.objgameManager4D.EvenCount = 0;
            GameManager4D.objgameManager4D.even = false;
        }
        if (FamilyIndx == 3 && t.isOn)
        {
            familyprocessbool = true;
            Family[0].isOn = false;
            Family[1].isOn = false;
            Family[2].isOn = false;

            familyprocessbool = false;
            GameManager4D.objgameManager4D.family1 = false;
            GameManager4D.objgameManager4D.family2 = false;
            GameManager4D.objgameManager4D.even = false;
            GameManager4D.objgameManager4D.odd = true;
            GameManager4D.objgameManager4D.HeightLightOddCombinations();


        }
        else
        {
            GameManager4D.objgameManager4D.odd = false;
        }
        // Family modes hide the horizontal and vertical boxes, even and odd use the combined call
        // with EvenCount, and with no mode set all boxes are shown again and AllOn runs.
        if (GameManager4D.objgameManager4D.family2 || GameManager4D.objgameManager4D.family1)
        {
            GameManager4D.objgameManager4D.HorizintalAndVerticalBoxDeactive();

        }
        else if (GameManager4D.objgameManager4D.even || GameManager4D.objgameManager4D.odd)
        {
            GameManager4D.objgameManager4D. Even_ODD_VericalBoxAndHorizontalActive(GameManager4D.objgameManager4D.EvenCount);
        }
        else
        { 
            GameManager4D.objgameManager4D.HorizintalAndVerticalBoxactive();
            GameManager4D.objgameManager4D.AllOn();
        }
    }

}
