/*
 * Each instance is a line button named with leading letters and a number n. It bets on cells n,
 * n+10, n+20 and so on below 100, which for n from 0 to 9 is ten cells spaced ten apart. A left
 * press in bet mode checks balance, the per-cell ceiling and the bet count, then adds `chipValue`
 * to every cell of the line. Any other press clears the line. Either change is logged as one undo
 * entry, and then every grid cell is redrawn.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleHorizontalBetScript : MonoBehaviour,IPointerDownHandler
{
    private int bCount;
    private int index;
    private static List<int> currentButtons = new List<int>();
    private static List<int> currentBets = new List<int>();
    private void Start()
    {
        // `TrimStart` strips any leading run of these letters, so "Button3" gives 3.
        index = int.Parse(gameObject.name.TrimStart('B','u','t','o','n'));
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable  || AutoSpinControler.thisObj.loop) { MessageBox.Show("No More Bets Allowed"); return; }

        if (TripleMainScript.chipSelected == 0)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        // Right presses, and left presses while the remove toggle is on, go to the clearing
        // branch, which still needs a chip selected because of the check above.
        if (eventData.button == PointerEventData.InputButton.Left && !TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            int chipValue = CheckBetLimit();
            // The free balance must cover one stake for each of the ten cells.
            if (TripleMainScript.Balance - Globals.TotalBet >= chipValue * 10)
             {
                bCount = 0;
                // The pre-scan counts the empty cells, which will take new bet-count slots, and
                // aborts the whole line if any occupied cell would reach the ceiling. For index 3
                // the cells are 3, 13, …, 93.
                for (int i = index; i < 100; i += 10)
                {
                    if (TripleMainScript.doubleBet[i] == 0)
                    {
                        bCount++;
                    }
                    else if (TripleMainScript.doubleBet[i] + chipValue >= Globals.m_trippleDoubleMaxLimit)
                    {
                        MessageBox.Show("Upper Limit riched At " + i);
                        return;
                    }
                }

                // The sound plays before the bet-count test, so it is also heard when that test
                // fails.
                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                // For example, `betCount` 95 with limit 100 and 4 empty cells gives 99, which
                // passes.
                if (Globals.betCount + bCount <= Globals.betCountLimit)
                {
                    Globals.betCount += bCount;
                    bCount = 0;
                    for (int i = index; i < 100; i += 10)
                    {
                        currentButtons.Add(i);
                        currentBets.Add(chipValue);
                        // Every cell of the line gets the stake, both empty and occupied cells.
                        TripleMainScript.doubleBet[i] += chipValue;
                        TripleMainScript.TotalBet += chipValue;                        
                    }
                    TripleMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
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
            bCount = 0;
            // Only cells with a positive stake are counted, so `betCount` drops by the number of
            // cells that actually held a bet.
            for (int i = index; i < 100; i += 10)
            {
                if (TripleMainScript.doubleBet[i] > 0)
                {
                    bCount++;
                }
            }
            if(bCount != 0)
            {
                Globals.betCount -= bCount;
                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                for (int i = index; i < 100; i += 10)
                {
                    // Every cell of the line with a stake of zero or more is logged and cleared,
                    // so empty cells add entries of 0 to the undo.
                    if(TripleMainScript.doubleBet[i] >= 0)
                    {
                        currentButtons.Add(i);
                        currentBets.Add(-TripleMainScript.doubleBet[i]);
                        TripleMainScript.TotalBet -= TripleMainScript.doubleBet[i];
                        TripleMainScript.doubleBet[i] = 0;
                    }
                }
                TripleMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
                currentButtons.Clear();
                currentBets.Clear();
            }
            bCount = 0;
        }
        OnToggleClickScript.togleClick = false;

        // A line touches ten cells, so the whole grid is redrawn.
        for (int i = 0; i < TripleMainScript.doubleBetButtons.Length; i++)
        {
            TripleMainScript.doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
        }
    }
    /// <summary>
    /// For example, with minimum 10 and chip 5, any cell of the line at 0 gives 5 &lt; 10, so the
    /// whole line is staked 10; if every cell already holds at least 5, the chip of 5 is used.
    /// </summary>
    int CheckBetLimit()
    {
        int localIndex = index;
        // Every cell of the line is examined; any cell below the minimum raises the stake to it.
        while (localIndex < 100)
        {
            if (TripleMainScript.doubleBet[localIndex] + TripleMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                return Globals.m_trippleDoubleMinLimit;
            }
            else
            {
                localIndex += 10;
            }
        }
        return TripleMainScript.chipSelected;
    }

}
