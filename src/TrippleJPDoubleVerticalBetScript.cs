/*
 * Handles a double-bet button that covers the ten cells sharing its tens digit, index*10 through
 * index*10+9, on the 100-cell doubleBet board. A left click with the remove toggle off, a nonzero
 * chip and enough balance adds the stake to all ten cells, after upper-limit and bet-count checks.
 * Other clicks, or the toggle on, clear those cells. Each change becomes one undo entry tagged
 * "DoubleBetButton" before all double-bet buttons redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DraroliaGames.UI;
public class TrippleJPDoubleVerticalBetScript : MonoBehaviour, IPointerDownHandler
{
    int bCount = 0;
    int index;
    static List<int> currentButtons = new List<int>();
    static List<int> currentBets = new List<int>();
    void Start()
    {
        // The leading letters are stripped and the numeric suffix parsed: "Button4" gives index 4,
        // which covers cells 40 to 49.
        index = int.Parse(this.gameObject.name.TrimStart('B', 'u', 't', 'o', 'n'));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left && !TrippleJPMainScript.mainScript.m_removeToggle.isOn)
        {
            // The chip check sits inside the placing branch, so removal works with no chip
            // selected.
            if (TrippleJPMainScript.chipSelected != 0)
            {
                int _betValue = CheckBetLimit();
                // One stake per cell for ten cells: a chip of 15 needs 150 of free balance.
                if (TrippleJPMainScript.Balance - Globals.TotalBet >= _betValue * 10)
                {
                    bCount = 0;
                    // Counts the empty cells that will become new bets. The click stops, naming
                    // the cell, if any staked cell plus the stake would reach or pass the double
                    // maximum.
                    for (int i = index * 10; i < (index * 10) + 10; i++)
                    {
                        if (TrippleJPMainScript.doubleBet[i] == 0)
                            bCount++;
                        else if (TrippleJPMainScript.doubleBet[i] + _betValue >= Globals.m_trippleDoubleMaxLimit)
                        {
                            MessageBox.Show("Upper Limit riched At " + i);
                            return;
                        }
                    }
                    // The sound plays once the limit scan passes, before the bet-count check
                    // decides.
                    this.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
                    // Example: betCount 95, limit 100 and 6 empty cells gives 101, so nothing is
                    // placed.
                    if ((Globals.betCount + bCount) <= Globals.betCountLimit)
                    {
                        Globals.betCount = Globals.betCount + bCount;
                        bCount = 0;
                        for (int i = index * 10; i < (index * 10) + 10; i++)
                        {
                            currentButtons.Add(i);
                            currentBets.Add(_betValue);
                            // Stakes are added to what each cell already holds, and TotalBet grows
                            // by the same amount per cell.
                            TrippleJPMainScript.doubleBet[i] = TrippleJPMainScript.doubleBet[i] + _betValue;
                            TrippleJPMainScript.TotalBet += _betValue;
                        }
                        TrippleJPMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
                        currentButtons.Clear();
                        currentBets.Clear();
                    }
                    else
                    {
                        bCount = 0;
                        Globals.Server_Error = "Bet Limit reached";
                        MessageBox.Show("Bet Limit reached");
                    }
                }
            }
            else
            {
                Globals.Server_Error = "Please select a chip";
                MessageBox.Show("Please select a chip");
            }
        }
        else
        {
            // Removal path: betCount is reduced by the number of cells that actually held a stake.
            bCount = 0;
            for (int i = index * 10; i < (index * 10) + 10; i++)
            {
                if (TrippleJPMainScript.doubleBet[i] > 0)
                {
                    bCount++;
                }
            }

            if (bCount != 0)
            {
                Globals.betCount = Globals.betCount - bCount;
                this.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
                for (int i = index * 10; i < (index * 10) + 10; i++)
                {
                    // The >= 0 test admits every cell, so empty ones are also recorded in the undo
                    // entry, with 0.
                    if (TrippleJPMainScript.doubleBet[i] >= 0)
                    {
                        currentButtons.Add(i);
                        currentBets.Add(-TrippleJPMainScript.doubleBet[i]);
                        TrippleJPMainScript.TotalBet -= TrippleJPMainScript.doubleBet[i];
                        TrippleJPMainScript.doubleBet[i] = 0;
                    }
                }
                TrippleJPMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
                currentButtons.Clear();
                currentBets.Clear();
            }
            bCount = 0;
        }
        // Runs after any path except the early return for blocked betting or a cell over the upper
        // limit.
        TrippleJPOnToggleClickScript.togleClick = false;
        for (int i = 0; i < TrippleJPMainScript.doubleBetButtons.Length; i++)
        {
            TrippleJPMainScript.doubleBetButtons[i].GetComponent<TrippleJPDoubleBetButtonsScript>().GUIUpdate();
        }
    }
    /// <summary>
    /// Every number is examined; any number below the minimum raises the stake to it.
    /// </summary>
    int CheckBetLimit()
    {
        // Example: minimum 20 and chip 10. A cell holding 5 gives 15 < 20, so all ten cells get
        // 20. If every cell holds 10 or more, the chip value 10 is used.
        for (int i = index * 10; i < (index * 10) + 10; i++)
        {
            if (TrippleJPMainScript.doubleBet[i] + TrippleJPMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                return Globals.m_trippleDoubleMinLimit;
            }
        }
        return TrippleJPMainScript.chipSelected;
    }
}
