/*
 * Runs a "lucky pick" on the 100-cell doubleBet board. A button whose name is a number N removes
 * every double stake, then puts one stake on each of N cells whose indices come from
 * KRandom.GenerateRandom. The removals and the new stakes go into a single undo entry through
 * TrippleJPMainScript.AddToTripleUndo. Then every double-bet button redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Drarolia.Math;
using DraroliaGames.UI;
public class TrippleJPDoubleBetLuckyPickScript: MonoBehaviour, IPointerDownHandler
{
    int bCount = 0;
    /// <summary>
    /// Static scratch lists shared by all lucky-pick buttons. They are filled during one click and
    /// cleared before it ends. Entry i of prevButtons pairs with entry i of prevBets.
    /// </summary>
    static List<int> prevButtons = new List<int>();
    static List<int> prevBets = new List<int>();
    static List<int> currentBets = new List<int>();
    /// <summary>
    /// Holds the count of cells to pick, parsed from the object name in Start, so the name must be
    /// an integer.
    /// </summary>
    int currentButton;
    static List<int> randomBets;
    static int currentDoubleBet;
    public AudioClip m_clip;
    void Start()
    {
        currentButton = int.Parse(this.gameObject.name);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        if(TrippleJPMainScript.chipSelected==0)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left && !TrippleJPMainScript.mainScript.m_removeToggle.isOn)
        {
            int _betValue = CheckBetLimit();
            
            currentDoubleBet = 0;
            bCount = 0;
            // First pass sums the stakes already on the board and counts the occupied cells,
            // because all of them are freed before the new pick is placed.
            for (int i = 0; i < 100; i++)
            {
                if (TrippleJPMainScript.doubleBet[i] != 0)
                {
                    currentDoubleBet = currentDoubleBet + TrippleJPMainScript.doubleBet[i];
                    bCount = bCount + 1;
                }
            }
            // Existing double stakes are added back because they will be freed. Example: Balance
            // 500 and TotalBet 200, with 150 on double cells; picking 5 cells at 10 needs 50, and
            // 500-200+150=450 passes.
            if (TrippleJPMainScript.Balance - Globals.TotalBet + currentDoubleBet >= _betValue * currentButton)
            {
                // Freed cells come off the bet count before the N new ones are added. With
                // betCount 12, 4 double cells and N=5, the check is 13 against betCountLimit.
                if ((Globals.betCount - bCount + currentButton) <= Globals.betCountLimit)
                {
                    bCount = 0;
                    TrippleJPMainScript.TotalBet -= currentDoubleBet;
                    for (int i = 0; i < 100; i++)
                    {
                        if (TrippleJPMainScript.doubleBet[i] != 0)
                        {
                            prevButtons.Add(i);
                            prevBets.Add(-TrippleJPMainScript.doubleBet[i]);
                            Globals.betCount--;
                            TrippleJPMainScript.doubleBet[i] = 0;
                        }
                    }
                    this.GetComponent<AudioSource>().PlayOneShot(m_clip);
                    randomBets = KRandom.GenerateRandom(currentButton, 0, 100);
                    for (int i = 0; i < currentButton; i++)
                    {
                        Globals.betCount++;
                        // The stake is assigned, not added, since every cell was zeroed just
                        // above.
                        TrippleJPMainScript.doubleBet[randomBets[i]] = _betValue;
                        TrippleJPMainScript.TotalBet += _betValue;
                        prevBets.Add(_betValue);
                    }
                    // Picked indices follow the removed ones, matching the order of the stakes
                    // appended to prevBets.
                    prevButtons.AddRange(randomBets);
                    TrippleJPMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", prevButtons.Count).ToArray(), prevButtons.ToArray(), prevBets.ToArray());
                    // The undo call received ToArray copies, so clearing the shared lists leaves
                    // that entry intact.
                    randomBets.Clear();
                    prevButtons.Clear();
                    prevBets.Clear();
                    currentBets.Clear();
                    TrippleJPOnToggleClickScript.togleClick = false;
                    for (int i = 0; i < TrippleJPMainScript.doubleBetButtons.Length; i++)
                    {
                        TrippleJPMainScript.doubleBetButtons[i].GetComponent<TrippleJPDoubleBetButtonsScript>().GUIUpdate();
                    }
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
                MessageBox.Show("Low Points");
            }
        }
    }
    /// <summary>
    /// Returns the stake per picked cell: the selected chip, or the double minimum (with a notice)
    /// when the chip is below it. The loop body returns on its first pass, so 0 comes back only
    /// when currentButton is 0.
    /// </summary>
    int CheckBetLimit()
    {
        for (int i = 0; i < currentButton; i++)
        {
            if (TrippleJPMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                return Globals.m_trippleDoubleMinLimit;
            }
            else
            {
                return TrippleJPMainScript.chipSelected;
            }
        }
        return 0;
    }
}
