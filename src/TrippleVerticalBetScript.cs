/*
 * Handles a press on a column button that places or removes bets on a group of ten triple cells at
 * once. Start reads the column index from the object's name. A press then works on cell index*10 +
 * paneSelected and the nine cells after it. A left press with remove mode off stakes each cell,
 * raising any cell that would stay below the triple minimum to that minimum, and records the
 * additions for undo. Any other press clears every staked cell of the group and records negative
 * amounts. Afterwards the ten buttons of the column are redrawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using Drarolia;
using System.Numerics;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class TrippleVerticalBetScript : MonoBehaviour, IPointerDownHandler
{
    private int bCount;
    private int index;
    void Start()
    {
        // TrimStart drops every leading character in the set, so a name such as 'Button7' gives 7.
        index = Int32.Parse(gameObject.name.TrimStart('B', 'u', 't', 'o', 'n'));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Betting is refused while Globals.boolInteractable is false or auto spin is looping, for
        // placing and removing alike.
        if (Globals.boolInteractable == false || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left && TripleMainScript.mainScript.m_removeToggle.isOn == false)
        {
            if (TripleMainScript.chipSelected != 0)
            {

                int chip = CheckBetLimit();
                // The check uses the total that all ten cells of the group will take.
                if(TripleMainScript.Balance - Globals.TotalBet >= chip)
                {
                bCount = 0;
                // With index 2 and paneSelected 0 the group is cells 20 to 29. Empty cells are
                // counted because each one becomes a new bet against betCountLimit. An already
                // staked cell that the chip would take to the maximum or above stops the whole
                // press.
                for (int i = index * 10 + TrippleBetButtonScript.paneSelected; i < TrippleBetButtonScript.paneSelected + index * 10 + 10; i++)
                {
                    if (TripleMainScript.trippleBet[i] == 0)
                    {
                        bCount++;
                    }
                    else if (TripleMainScript.trippleBet[i] + TripleMainScript.chipSelected >= Globals.m_trippleMaxLimit)
                    {
                        MessageBox.Show("Upper Limit riched At " + i);
                        return;
                    }
                }
                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);

                // Only newly staked cells add to betCount, so adding to a group that is already
                // staked costs nothing against the limit.
                if (Globals.betCount + bCount <= Globals.betCountLimit)
                {
                    Globals.betCount = Globals.betCount + bCount;
                    bCount = 0;
                    for (int i = index * 10 + TrippleBetButtonScript.paneSelected; i < TrippleBetButtonScript.paneSelected + index * 10 + 10; i++)
                    {

                        int cellChip = CellChip(i);
                        currentButtons.Add(i);
                        currentBets.Add(cellChip);
                        // Each cell receives the chip from CellChip, which may be the raised
                        // minimum rather than chipSelected.
                        TripleMainScript.trippleBet[i] += cellChip;
                        TripleMainScript.TotalBet = TripleMainScript.TotalBet + cellChip;

                    }
                    // The group is recorded with one AddToTripleUndo call, passing the cell
                    // indexes and the amount each cell received.
                    TripleMainScript.AddToTripleUndo(Enumerable.Repeat("TrippleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());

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
            bCount = 0;
            for (int i = index * 10 + TrippleBetButtonScript.paneSelected; i < TrippleBetButtonScript.paneSelected + index * 10 + 10; i++)
            {
                if (TripleMainScript.trippleBet[i] > 0)
                {
                    bCount++;
                }
            }
            if (bCount != 0)
            {
                // betCount drops by one per staked cell, matching how placing added one per new
                // cell.
                Globals.betCount = Globals.betCount - bCount;
                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                for (int i = index * 10 + TrippleBetButtonScript.paneSelected; i < TrippleBetButtonScript.paneSelected + index * 10 + 10; i++)
                {
                    if (TripleMainScript.trippleBet[i] > 0)
                    {

                        currentButtons.Add(i);
                        // Removed amounts are passed as negatives, mirroring the positive amounts
                        // recorded when placing.
                        currentBets.Add(-(TripleMainScript.trippleBet[i]));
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
        // Clears the flag raised by OnToggleClickScript's press handler.
        OnToggleClickScript.togleClick = false;

        for (int i = index * 10; i < index * 10 + 10; i++)
        {
            TripleMainScript.trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
        }

    }
    /// <summary>
    /// Every cell of the group is checked: a cell whose stake plus the chip stays under the minimum
    /// is staked at the minimum instead. Returns the total the group will take.
    /// </summary>
    private int CheckBetLimit()
    {
        int total = 0;
        bool raised = false;
        for (int i = index * 10 + TrippleBetButtonScript.paneSelected; i < TrippleBetButtonScript.paneSelected + index * 10 + 10; i++)
        {
            if(TripleMainScript.trippleBet[i]+TripleMainScript.chipSelected< Globals.m_trippleMinLimit)
            {
                raised = true;
            }
            total += CellChip(i);
        }
        if (raised)
        {
            MessageBox.Show("Lower Limit is "+ Globals.m_trippleMinLimit);
        }
        return total;

    }

    /// <summary>
    /// With minimum 10 and chip 5, a cell holding 2 gives 7, which is below 10, so the cell
    /// receives 10. A cell holding 6 gives 11 and receives 5.
    /// </summary>
    private int CellChip(int i)
    {
        return TripleMainScript.trippleBet[i] + TripleMainScript.chipSelected < Globals.m_trippleMinLimit ? Globals.m_trippleMinLimit : TripleMainScript.chipSelected;
    }

    /// <summary>
    /// Shared by all instances; filled during one press and emptied once its undo record is made.
    /// </summary>
    static List<int> currentButtons = new List<int>();

    static List<int> currentBets = new List<int>();

}
