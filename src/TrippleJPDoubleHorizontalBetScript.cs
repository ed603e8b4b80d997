/*
 * Handles a double-bet button that covers the ten cells sharing its last digit (index, index+10,
 * …, index+90) on the 100-cell doubleBet board. A left click with the remove toggle off adds one
 * stake to all ten cells, after balance, upper-limit and bet-count checks. Any other click, or the
 * toggle on, clears those ten cells. Either change becomes one undo entry tagged
 * "DoubleBetButton", and then every double-bet button redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DraroliaGames.UI;
public class TrippleJPDoubleHorizontalBetScript : MonoBehaviour, IPointerDownHandler
{
    int bCount = 0;
    int index;
    static List<int> currentButtons = new List<int>();
    static List<int> currentBets = new List<int>();
    void Start()
    {
        // TrimStart strips any leading B, u, t, o or n characters, so "Button7" leaves "7" and
        // index becomes 7; what remains must be digits.
        index = int.Parse(this.gameObject.name.TrimStart('B','u','t','o','n'));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        // This chip check comes before the branch, so removal also needs a chip selected.
        if (TrippleJPMainScript.chipSelected == 0)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left && !TrippleJPMainScript.mainScript.m_removeToggle.isOn)
        {
            int _betValue = CheckBetLimit();
            // Ten cells receive the stake, so a stake of 20 needs at least 200 of free balance.
            if (TrippleJPMainScript.Balance - Globals.TotalBet >= _betValue * 10)
            {
                bCount = 0;
                // Counts the empty cells, which become new bets. The whole click is aborted, with
                // the cell index shown, if any occupied cell would reach or pass the double
                // maximum.
                for (int i = index; i < 100; i = i + 10)
                {
                    if (TrippleJPMainScript.doubleBet[i] == 0)
                        bCount++;
                    else if (TrippleJPMainScript.doubleBet[i] + _betValue >= Globals.m_trippleDoubleMaxLimit)
                    {
                        MessageBox.Show("Upper Limit riched At " + i);
                        return;
                    }
                }
                // The sound plays as soon as the limit scan passes, before the bet-count check.
                this.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
                // Only empty cells raise betCount; cells that already hold a stake are topped up
                // without counting again.
                if ((Globals.betCount + bCount) <= Globals.betCountLimit)
                {
                    Globals.betCount = Globals.betCount + bCount;
                    bCount = 0;
                    for (int i = index; i < 100; i = i + 10)
                    {
                        currentButtons.Add(i);
                        currentBets.Add(_betValue);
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
            else
            {
                Globals.Server_Error = "No enough balance";
                MessageBox.Show("No enough balance");
            }
        }
        else
        {
            // Removal path, taken for any non-left click or when the remove toggle is on. Staked
            // cells are counted first, so betCount drops by exactly that number.
            bCount = 0;
            for (int i = index; i < 100; i = i + 10)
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
                // Every cell passes the >= 0 test, so empty cells are also logged in the undo
                // entry, with a stake of 0.
                for (int i = index; i < 100; i = i + 10)
                {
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
        // Reached after placing, after removing, or after a refused bet count, but not after the
        // early returns above.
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
        // Example: minimum 10 and chip 5. A cell holding 3 gives 8 < 10, so all ten cells get 10.
        // If every cell already holds at least 5, the chip value 5 is used.
        for (int i = index; i < 100; i += 10)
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
