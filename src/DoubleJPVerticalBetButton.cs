/*
 * Adds or takes back one amount on the ten DoubleNumber cells index*10 to index*10+9, with index
 * parsed from the object's name. While Globals.isbetplace is set, a left click checks free
 * balance, the upper limit and bet slots for all ten cells before changing any of them. Otherwise
 * a left click subtracts the amount from each cell that holds enough. Accepted clicks are logged
 * as one undo entry from shared lists that are then cleared, and all DoubleBetbutton displays
 * redraw unless a check returned early.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleJPVerticalBetbutton : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Static and shared by all instances; they collect one click's cell indexes and signed amounts
    /// and are emptied after use.
    /// </summary>
    private static List<int> DoublecurrentButtons = new List<int>();
    private static List<int> DoublecurrentBets = new List<int>();
    private int bCount;
    private int index;
    private void Start()
    {
        // A non-numeric name makes int.Parse throw; index n covers cells 10n through 10n+9.
        index = int.Parse(gameObject.name);
    }
    /// <summary>
    /// Every cell of the row is tested; if any would stay below the min, the min is used.
    /// </summary>
    private int CheckBetLimit()
    {
        // One low cell raises the amount for the whole row: with chip 5, minimum 10 and one empty
        // cell, every cell gets 10.
        for (int i = index * 10; i < (index * 10) + 10; i++)
        {
            if (DoubleMainSCript.DoubleNumber[i] + DoubleMainSCript.chipSelected < Globals.m_doubleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_doubleDoubleMinLimit.ToString());
                return Globals.m_doubleDoubleMinLimit;
            }
        }
        return DoubleMainSCript.chipSelected;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left && Globals.isbetplace)
        {
            if (DoubleMainSCript.chipSelected != 0)
            {
                int betinc = CheckBetLimit();
                UnityEngine.Debug.Log("1");
                // betinc goes to each of ten cells, so betinc 20 needs 200 free points.
                if (DoubleMainSCript.Balance - Globals.TotalBet >= betinc * 10)
                {
                    // Checking pass only: nothing changes if a filled cell would pass the maximum,
                    // and empty cells only add to bCount.
                    bCount = 0;
                    for (int i = index * 10; i < (index * 10) + 10; i++)
                    {
                        if (DoubleMainSCript.DoubleNumber[i] == 0)
                        {
                            bCount++;
                        }
                        else if (DoubleMainSCript.DoubleNumber[i] + betinc > Globals.m_doubleDoubleMaxLimit)
                        {
                            MessageBox.Show("Upper Limit riched At " + i.ToString());
                            return;
                        }
                    }
                    // New cells plus slots already used must fit doublebetCountLimit: 98 used, a
                    // limit of 100 and 3 empty cells are refused.
                    if (Globals.doublebetCount + bCount <= Globals.doublebetCountLimit)
                    {
                        Globals.doublebetCount = Globals.doublebetCount + bCount;
                        bCount = 0;
                        for (int i = index * 10; i < (index * 10) + 10; i++)
                        {
                            DoublecurrentButtons.Add(i);
                            DoublecurrentBets.Add(betinc);
                            DoubleMainSCript.DoubleNumber[i] = DoubleMainSCript.DoubleNumber[i] + betinc;
                            DoubleMainSCript.TotalBet += betinc;
                        }
                        DoubleChanceSound.objDoubleChanceSound.BetClick();
                        // The arrays are copied from the lists, which are then cleared for the
                        // next click.
                        DoubleMainSCript.AddToDoubleUndo(DoublecurrentButtons.Select(x => "DoubleIn").ToArray(),
                           DoublecurrentButtons.ToArray(),
                           DoublecurrentBets.ToArray());
                        DoublecurrentButtons.Clear();
                        DoublecurrentBets.Clear();
                    }
                    else
                    {
                        bCount = 0;
                        Globals.Server_Error = "Bet Limit reached";
                        MessageBox.Show("Bet Limit reached");
                    }
                }
                else
                {
                    MessageBox.Show(Globals.Server_Error = "Low Points");
                }
            }
            else
            {
                Globals.Server_Error = "Please select a chip";
                MessageBox.Show("Please select a chip");
            }
        }
        else if (eventData.button == PointerEventData.InputButton.Left && !Globals.isbetplace)
        {
            // The removal amount follows the same rule, so the minimum may be taken off instead of
            // the chip.
            int betinc = CheckBetLimit();
            bCount = 0;
            // Counts all cells with a stake; only cells the removal empties are taken off doublebetCount.
            for (int i = index * 10; i < (index * 10) + 10; i++)
            {
                if (DoubleMainSCript.DoubleNumber[i] > 0)
                {
                    bCount++;
                }
            }
            if (bCount != 0)
            {
                bCount = 0;
                for (int i = index * 10; i < (index * 10) + 10; i++)
                {
                    // Cells holding less than betinc are left alone.
                    if (DoubleMainSCript.DoubleNumber[i] - betinc >= 0)
                    {
                        DoublecurrentButtons.Add(i);
                        DoublecurrentBets.Add(-betinc);
                        DoubleMainSCript.TotalBet -= betinc;
                        DoubleMainSCript.DoubleNumber[i] = DoubleMainSCript.DoubleNumber[i] - betinc;
                        // Tested after subtracting: a cell of 10 minus 10 frees a slot, 20 minus
                        // 10 does not, and betinc 0 frees none.
                        if (DoubleMainSCript.DoubleNumber[i] == 0 && betinc > 0)
                        {
                            bCount++;
                        }
                    }
                }
                Globals.doublebetCount = Globals.doublebetCount - bCount;
                DoubleMainSCript.AddToDoubleUndo(DoublecurrentButtons.Select(x => "DoubleIn").ToArray(),
                   DoublecurrentButtons.ToArray(),
                   DoublecurrentBets.ToArray());
                DoublecurrentButtons.Clear();
                DoublecurrentBets.Clear();
            }
            bCount = 0;
        }

        // Ten cells may have changed, so all double-board buttons redraw.
        for (int iCtr = 0; iCtr < DoubleMainSCript.DoubleBetbutton.Length; iCtr++)
        {
            DoubleMainSCript.DoubleBetbutton[iCtr].GetComponent<DoubleJPBetbuttonScript>().GUIUpdate();
        }

    }
}
