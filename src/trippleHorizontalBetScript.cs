/*
 * Stakes or clears one column of the pane on show, made of the ten cells paneSelected + index, +
 * 10, up to + 90. A left click without the remove toggle adds CellChip's amount to each of the ten
 * cells, after checking funds, the upper limit of every staked cell and the bet count limit. Any
 * other click, or remove mode, clears every staked cell in the column. Each path writes its
 * changes to the undo log in one call, then redraws the column's buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TrippleHorizontalBetScript : MonoBehaviour, IPointerDownHandler
{
    private int bCount = 0;
    private int index;
    private static List<int> currentButtons = new List<int>();
    private static List<int> currentBets = new List<int>();
    void Start()
    {
        // The column number is taken from the name after leading B, u, t, o and n characters are
        // trimmed, for example Buton3 gives 3.
        index = int.Parse(gameObject.name.TrimStart("Buton".ToCharArray()));
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        if (TripleMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left && !TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            int val = CheckBetLimit();
            // val is the total the ten numbers of the column will take.
            if ((TripleMainScript.Balance - Globals.TotalBet) >= val)
            {
                bCount = 0;
                // Example: pane 200 with index 3 visits 203, 213, ..., 293. Empty cells are
                // counted as new bets, and a staked cell that would reach the upper limit stops
                // the whole click before anything changes.
                for (int i = TrippleBetButtonScript.paneSelected + index; i < (TrippleBetButtonScript.paneSelected + 100); i = i + 10)
                {
                    if (TripleMainScript.trippleBet[i] == 0)
                    {
                        bCount++;
                    }
                    else
                    {
                        if ((TripleMainScript.trippleBet[i] + TripleMainScript.chipSelected) >= Globals.m_trippleMaxLimit)
                        {
                            MessageBox.Show("Upper Limit riched At " + i.ToString());
                            return;
                        }
                    }
                }

                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                // All new bets in the column must fit under betCountLimit together, or none is
                // placed.
                if (Globals.betCount + bCount <= Globals.betCountLimit)
                {
                    Globals.betCount = Globals.betCount + bCount;
                    bCount = 0;
                    // Each cell gets its own amount from CellChip, so the undo entries and
                    // TotalBet add up to the same total that CheckBetLimit returned.
                    for (int i = TrippleBetButtonScript.paneSelected + index; i < TrippleBetButtonScript.paneSelected + 100; i = i + 10)
                    {
                        int cellChip = CellChip(i);
                        currentButtons.Add(i);
                        currentBets.Add(cellChip);
                        TripleMainScript.trippleBet[i] = TripleMainScript.trippleBet[i] + cellChip;
                        TripleMainScript.TotalBet = TripleMainScript.TotalBet + cellChip;
                    }

                    TripleMainScript.AddToTripleUndo(Enumerable.Repeat("TrippleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
                    currentButtons.Clear();
                    currentBets.Clear();
                }
                else
                {
                    bCount = 0;
                    MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                }

            }
        }
        else
        {
            // Remove mode or a non-left click: only cells with a positive stake are counted, and
            // betCount drops by that count.
            bCount = 0;
            for (int i = TrippleBetButtonScript.paneSelected + index; i < (TrippleBetButtonScript.paneSelected + 100); i = i + 10)
            {
                if (TripleMainScript.trippleBet[i] > 0)
                {
                    bCount = bCount + 1;
                }
            }
            // Nothing is logged or played when the column holds no stake.
            if (bCount > 0)
            {
                Globals.betCount = Globals.betCount - bCount;
                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                for (int i = TrippleBetButtonScript.paneSelected + index; i < (TrippleBetButtonScript.paneSelected + 100); i = i + 10)
                {
                    if (TripleMainScript.trippleBet[i] > 0)
                    {
                        currentButtons.Add(i);
                        currentBets.Add(-TripleMainScript.trippleBet[i]);
                        TripleMainScript.TotalBet = TripleMainScript.TotalBet - TripleMainScript.trippleBet[i];
                        TripleMainScript.trippleBet[i] = 0;
                    }
                }
                TripleMainScript.AddToTripleUndo(Enumerable.Repeat("TrippleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
                currentButtons.Clear();
                currentBets.Clear();
            }
            bCount = 0;
        }

        OnToggleClickScript.togleClick = false;

        // Redraws buttons by button index, not by cell: index, index + 10, ..., index + 90 are the
        // column's positions on the visible pane.
        for (int i = index; i < (index + 100); i = i + 10)
        {
            TripleMainScript.trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
        }
    }


    /// <summary>
    /// Every cell of the column is checked: a number whose stake plus the chip stays under the
    /// minimum is staked at the minimum instead. Returns the total the column will take.
    /// </summary>
    private int CheckBetLimit()
    {
        int total = 0;
        for (int i = TrippleBetButtonScript.paneSelected + index; i < TrippleBetButtonScript.paneSelected + 100; i = i + 10)
        {
            total += CellChip(i);
        }
        // Example: with chip 5, minimum 10 and all ten cells empty, each cell takes 10, so the
        // total of 100 exceeds 50 and the message is shown.
        if (total > TripleMainScript.chipSelected * 10)
            MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
        return total;
    }

    private int CellChip(int i)
    {
        // Returns the minimum when the cell's stake plus the chip falls short of it, else the
        // chip; a cell holding 8 with chip 5 and minimum 10 gives 5.
        return (TripleMainScript.trippleBet[i] + TripleMainScript.chipSelected) < Globals.m_trippleMinLimit ? Globals.m_trippleMinLimit : TripleMainScript.chipSelected;
    }
}
