/*
 * Same on/off toggle as OnPointerClickScript with the pair's roles swapped. Turning it on also
 * bets on each of twenty fixed two-digit numbers through F2Array and then refreshes every bet
 * button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnPointerClickScriptt : MonoBehaviour, IPointerClickHandler
{
    bool Flag;
    /// <summary>
    /// b is the current number, used as an index into DoubleNumber; c is the amount bet on it.
    /// </summary>
    int b;
    int c;
    public Button F1Button;
    public Sprite F1, F2, F2_d;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Globals.boolInteractable == true)
        {
            Flag = !Flag;
            transform.GetComponent<Button>().interactable = Flag;
            if (Flag == true)
            {
                F1Button.interactable = false;
                transform.GetComponent<Image>().sprite = F1;
                F1Button.transform.GetComponent<Image>().sprite = F2;
                F2Array();
            }
            else
            {
                transform.GetComponent<Image>().sprite = F2_d;
            }
            DoubleMainSCript.boolFamily = true;
        }
        else
        {
            transform.GetComponent<Button>().interactable = false;
        }

    }

    // Use this for initialization
    void Start()
    {
        Flag = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void F2Array()
    {
        // int.Parse turns each string into an index from 0 to 99, so "05" becomes 5.
        string[] s2 = { "00", "11", "22", "33", "44", "55", "66", "77", "88", "99", "05", "16", "27", "38", "49", "50", "61", "72", "83", "94" };
        for (int i = 0; i < s2.Length; i++)
        {
            b = int.Parse(s2[i]);
            // Amount rule: if the chip would leave the number below the minimum, the minimum
            // itself is bet and a message is shown. For example, chip 5, existing 0 and minimum 10
            // give c = 10.
            if (DoubleMainSCript.DoubleNumber[b] + DoubleMainSCript.chipSelected < Globals.m_doubleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_doubleDoubleMinLimit.ToString());
                c = Globals.m_doubleDoubleMinLimit;
            }
            else
            {
                c = DoubleMainSCript.chipSelected;
            }
            // The affordability test compares Balance minus Globals.TotalBet against c, while the
            // maximum test below uses the chip rather than c.
            if ((DoubleMainSCript.Balance - Globals.TotalBet) >= c)
            {
                {
                    if (DoubleMainSCript.DoubleNumber[b] + DoubleMainSCript.chipSelected > Globals.m_doubleDoubleMaxLimit)
                    {
                        MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_doubleDoubleMaxLimit.ToString());
                    }
                    else
                    {
                        if (DoubleMainSCript.DoubleNumber[b] == 0)
                        {
                            // A number with no bet yet counts toward doublebetCountLimit. Reaching
                            // the limit returns at once, skipping the remaining numbers and the
                            // button refresh.
                            if (Globals.doublebetCount == Globals.doublebetCountLimit)
                            {
                                MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                                return;
                            }
                            Globals.doublebetCount++;
                        }
                        DoubleChanceSound.objDoubleChanceSound.BetClick();
                        // The amount is added to the number and to the scene total, and recorded
                        // for undo under this object's tag.
                        DoubleMainSCript.DoubleNumber[b] = DoubleMainSCript.DoubleNumber[b] + c;                        
                        DoubleMainSCript.TotalBet = DoubleMainSCript.TotalBet + c;
                        DoubleMainSCript.AddToDoubleUndo(new string[] { tag }, new int[] { b }, new int[] { c });
                    }
                }
            }
            else
            {
                // Each failing number shows a message, and because MessageBox reuses one box, only
                // the last message stays visible.
                MessageBox.Show(Globals.Server_Error = "Low Points");
            }
        }
        // Redraws every bet button so the new amounts show.
        for (int i = 0; i < DoubleMainSCript.DoubleBetbutton.Length; i++)
        {
            DoubleMainSCript.DoubleBetbutton[i].GetComponent<DoubleJPBetbuttonScript>().GUIUpdate();
        }
        return;
    }
}
