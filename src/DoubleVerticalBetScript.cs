/*
 * Each instance is a block button named with leading letters and a number n, and it covers cells
 * n×10 through n×10+9. A left press in bet mode needs a selected chip. It checks balance, the
 * ceiling and the bet count, then adds `chipValue` to each of the ten cells. Any other press
 * clears the block, and needs no chip. Both changes are logged as one undo entry, and afterwards
 * every grid cell is redrawn.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleVerticalBetScript : MonoBehaviour,IPointerDownHandler
{
    private int bCount;
    private int index;

    private static List<int> currentButtons = new List<int>();
    private static List<int> currentBets = new List<int>();
    private void Start()
    {
        // `TrimStart` strips any leading run of these letters, so "Button4" gives 4 and the cells
        // 40 to 49.
        index = int.Parse(gameObject.name.TrimStart('B', 'u', 't', 'o', 'n'));
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop) { MessageBox.Show("No More Bets Allowed"); return; }
        // Right presses, and left presses while the remove toggle is on, skip the chip check and
        // clear the block.
        if (eventData.button == PointerEventData.InputButton.Left && !TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            if (TripleMainScript.chipSelected != 0)
            {
                int chipValue = CheckBetLimit();
                // The free balance must cover one stake for each of the ten cells.
                if (TripleMainScript.Balance - Globals.TotalBet >= chipValue * 10)
                {
                    bCount = 0;
                    // The pre-scan counts empty cells for the bet-count test and aborts the whole
                    // block if any occupied cell plus the stake would reach the ceiling. For
                    // example, with maximum 100, a cell at 90 and a stake of 10, the block is
                    // refused.
                    for (int i = index * 10; i < (index * 10) + 10; i ++)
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
                    // The sound plays before the bet-count test, so it is also heard when that
                    // test fails.
                    GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                    // Only the empty cells add to `betCount`; adding to an occupied cell uses no
                    // new slot.
                    if (Globals.betCount + bCount <= Globals.betCountLimit)
                    {
                        Globals.betCount += bCount;
                        bCount = 0;
                        for (int i = index * 10; i < (index * 10) + 10; i ++)
                        {
                            currentButtons.Add(i);
                            currentBets.Add(chipValue);
                            // Every cell of the block gets the same stake, whether it was empty or
                            // not.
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
            for (int i = index * 10; i < (index * 10) + 10; i++)
            {
                // Only cells with a positive stake are counted, so `betCount` falls by the number
                // of cells that actually held a bet.
                if (TripleMainScript.doubleBet[i] > 0)
                {
                    bCount++;
                }
            }
            if(bCount != 0)
            {
                Globals.betCount -= bCount;

                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                for (int i = index * 10; i < (index * 10) + 10; i ++)
                {
                    // Every cell of the block is logged and zeroed, including empty ones, which
                    // add undo entries of 0.
                    if (TripleMainScript.doubleBet[i] >= 0)
                    {
                        currentButtons.Add(i);
                        currentBets.Add(-TripleMainScript.doubleBet[i]);
                        TripleMainScript.TotalBet -= TripleMainScript.doubleBet[i];
                        TripleMainScript.doubleBet[i] = 0;
                    }
                }
                // The removals are logged as negative amounts so the undo restores them.
                TripleMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", currentButtons.Count).ToArray(), currentButtons.ToArray(), currentBets.ToArray());
                currentButtons.Clear();
                currentBets.Clear();
            }
            bCount = 0;
        }
        // The flag is cleared before the refresh so `GUIUpdate` rebuilds the PLAY total on mobile.
        OnToggleClickScript.togleClick = false;

        // A block touches ten cells, so the whole grid is redrawn.
        for (int i = 0; i < TripleMainScript.doubleBetButtons.Length; i++)
        {
            TripleMainScript.doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
        }
    }
    /// <summary>
    /// Returns the chip unless some cell of the block would stay under the minimum, in which case
    /// the minimum is used for all ten. For example, with cells at 0 and 8, chip 3 and minimum 10,
    /// the sum 0+3 &lt; 10 returns 10.
    /// </summary>
    int CheckBetLimit()
    {
        int localIndex = index * 10;
        // Any cell of the column that would stay below the minimum raises the stake to the
        // minimum.
        while (localIndex < (index * 10) + 10)
        {
            if (TripleMainScript.doubleBet[localIndex] + TripleMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                return Globals.m_trippleDoubleMinLimit;
            }
            else
            {
                localIndex++;
            }
        }
        return TripleMainScript.chipSelected;
    }

}
