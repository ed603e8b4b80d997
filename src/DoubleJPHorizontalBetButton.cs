/*
 * Adds or takes back one amount on the ten DoubleNumber cells index, index+10, … index+90, with
 * index parsed from the object's name. A left click while Globals.isbetplace is set checks free
 * balance, the upper limit and bet slots for all ten cells before changing any of them. Otherwise
 * a left click subtracts the amount from each cell that can afford it. Each accepted click becomes
 * one undo entry, built in shared lists that are emptied afterwards, and all DoubleBetbutton
 * displays are redrawn unless a check returned early.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleJPHorizontalBetbutton : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Static, so shared by every instance; they hold the cell indexes and signed amounts for one
    /// undo entry and are cleared after each use.
    /// </summary>
    private static List<int> DoublecurrentButtons = new List<int>();
    private static List<int> DoublecurrentBets = new List<int>();
    private int bCount;
    private int index;
    private void Start()
    {
        // The object name must parse as an integer or int.Parse throws; it is the first cell of
        // the set.
        index = int.Parse(gameObject.name);
    }
    /// <summary>
    /// Every cell of the column is tested; 0
    /// is returned only if index is 100 or more.
    /// </summary>
    private int CheckBetLimit()
    {
        for (int i = index; i < 100; i = i + 10)
        {
            Debug.Log(DoubleMainSCript.DoubleNumber[i].ToString() + ".." + DoubleMainSCript.chipSelected.ToString() + ".." + Globals.m_doubleDoubleMinLimit.ToString());
            if (DoubleMainSCript.DoubleNumber[i] + DoubleMainSCript.chipSelected < Globals.m_doubleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_doubleDoubleMinLimit.ToString());
                return Globals.m_doubleDoubleMinLimit;
            }
        }
        return index < 100 ? DoubleMainSCript.chipSelected : 0;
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
                // Ten cells each get betinc, so betinc 5 needs at least 50 free points.
                if (DoubleMainSCript.Balance - Globals.TotalBet >= betinc * 10)
                {
                    // This pass only counts and checks, so reaching the upper limit changes no
                    // cell. Empty cells count as new bets and skip the maximum test.
                    bCount = 0;
                    for (int i = index; i < 100; i = i + 10)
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
                    // Example: 95 slots used, a limit of 100 and 6 empty cells here give 101, so
                    // the click is refused.
                    if (Globals.doublebetCount + bCount <= Globals.doublebetCountLimit)
                    {
                        Globals.doublebetCount = Globals.doublebetCount + bCount;
                        bCount = 0;
                        for (int i = index; i < 100; i = i + 10)
                        {
                            DoublecurrentButtons.Add(i);
                            DoublecurrentBets.Add(betinc);
                            DoubleMainSCript.DoubleNumber[i] = DoubleMainSCript.DoubleNumber[i] + betinc;
                            DoubleMainSCript.TotalBet += betinc;
                        }
                        DoubleChanceSound.objDoubleChanceSound.BetClick();
                        // Every entry is tagged "DoubleIn"; the arrays are copied from the lists
                        // before the lists are cleared.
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
            // The minimum can replace the chip value here as well, so a removal may show the
            // lower-limit message.
            int betinc = CheckBetLimit();
            bCount = 0;
            // Counts every cell with a stake; only cells the removal empties are taken off
            // doublebetCount.
            for (int i = index; i < 100; i = i + 10)
            {
                if (DoubleMainSCript.DoubleNumber[i] > 0)
                {
                    bCount++;
                }
            }
            if (bCount != 0)
            {
                bCount = 0;
                DoubleChanceSound.objDoubleChanceSound.BetClick();
                for (int i = index; i < 100; i = i + 10)
                {
                    // Cells holding less than betinc are skipped and keep their stake.
                    if (DoubleMainSCript.DoubleNumber[i] - betinc >= 0)
                    {
                        // A cell of 5 with betinc 5 reaches 0 and frees a slot; a cell of 10 drops
                        // to 5 and stays occupied.
                        if (DoubleMainSCript.DoubleNumber[i] > 0 && DoubleMainSCript.DoubleNumber[i] == betinc)
                        {
                            bCount++;
                        }
                        DoublecurrentButtons.Add(i);
                        // Removals are stored as negative amounts in the undo entry.
                        DoublecurrentBets.Add(-betinc);
                        DoubleMainSCript.TotalBet -= betinc;
                        DoubleMainSCript.DoubleNumber[i] = DoubleMainSCript.DoubleNumber[i] - betinc;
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

        // One click changes ten cells, so every double-board button redraws.
        for (int iCtr = 0; iCtr < DoubleMainSCript.DoubleBetbutton.Length; iCtr++)
        {
            DoubleMainSCript.DoubleBetbutton[iCtr].GetComponent<DoubleJPBetbuttonScript>().GUIUpdate();
        }
    }
}
