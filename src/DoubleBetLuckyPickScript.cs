/*
 * Each instance is a lucky-pick button whose name is the number of cells to fill. A left press
 * outside remove mode first checks balance and bet count, counting back the double bets it will
 * remove. It then zeroes every double-bet cell and puts `chipValue` on cells chosen by
 * `KRandom.GenerateRandom`. All removals and placements go into a single undo entry, and every
 * grid cell is redrawn afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Drarolia.Math;
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleBetLuckyPickScript : MonoBehaviour,IPointerDownHandler
{
    public AudioClip m_clip;

    /// <summary>
    /// Number of non-zero cells found by the scan, reset on each outcome path so the next press
    /// counts from zero.
    /// </summary>
    private int bCount;
    private int currentButton;
    /// <summary>
    /// These lists are static and shared by all lucky-pick buttons, and are cleared after every
    /// successful pick.
    /// </summary>
    private static List<int> randomBets;
    private static int currentDoubleBet;
    private static List<int> prevButtons = new List<int>();
    private static List<int> prevBets = new List<int>();
    private static List<int> currentBets = new List<int>();

    private void Start()
    {
        currentButton = int.Parse(gameObject.name);
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop) { MessageBox.Show("No More Bets Allowed"); return; }
        

        if (TripleMainScript.chipSelected == 0)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        // Right presses and presses in remove mode do nothing past the checks above.
        if (eventData.button == PointerEventData.InputButton.Left && !TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            currentDoubleBet = 0;
            for (int i = 0; i < 100; i++)
            {
                if (TripleMainScript.doubleBet[i] != 0)
                {
                    currentDoubleBet += TripleMainScript.doubleBet[i];
                    bCount++;
                }
            }
            int chipValue = CheckBetLimit();
            // Existing double bets are counted back. For example, balance 100, `Globals.TotalBet`
            // 60 and double bets of 30 leave 70 free, so 5 picks at chip 10 (50) pass.
            if (TripleMainScript.Balance - Globals.TotalBet + currentDoubleBet >= chipValue * currentButton)
            {
                // This is the bet count after removing the `bCount` occupied cells and adding
                // `currentButton` new ones.
                if (Globals.betCount - bCount + currentButton <=Globals.betCountLimit)
                {
                    bCount = 0;
                    // The old stake is removed in one subtraction, and the loop then zeroes each
                    // cell and logs its negative.
                    TripleMainScript.TotalBet -= currentDoubleBet;
                    for (int i = 0; i < 100; i++)
                    {
                        if (TripleMainScript.doubleBet[i] != 0)
                        {
                            prevButtons.Add(i);
                            prevBets.Add(-TripleMainScript.doubleBet[i]);                            
                            Globals.betCount--;
                            TripleMainScript.doubleBet[i] = 0;
                        }
                    }
                    GetComponent<AudioSource>().PlayOneShot(m_clip);
                    // The first `currentButton` entries of the result are used as cell indices
                    // below.
                    randomBets = KRandom.GenerateRandom(currentButton, 0, 100);

                    for (int i = 0; i < currentButton; i++)
                    {
                        Globals.betCount++;
                        TripleMainScript.doubleBet[randomBets[i]] = chipValue;
                        TripleMainScript.TotalBet += chipValue;
                        prevBets.Add(chipValue);
                    }
                    // Indices are appended after the removed cells so that they stay aligned with
                    // `prevBets`, which lists removals first and then placements.
                    prevButtons.AddRange(randomBets);
                    TripleMainScript.AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", prevButtons.Count).ToArray(), prevButtons.ToArray(), prevBets.ToArray());
                    randomBets.Clear();
                    prevButtons.Clear();
                    prevBets.Clear();
                    currentBets.Clear();

					
					// The flag is cleared before the refresh so `GUIUpdate` rebuilds the PLAY
					// total.
					OnToggleClickScript.togleClick = false;

					for (int i = 0; i < TripleMainScript.doubleBetButtons.Length; i++)
					{
						TripleMainScript.doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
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
                bCount = 0;
                Globals.Server_Error = "No enough balance";
                MessageBox.Show("Low Points");
            }

            
        }
        
    }
    /// <summary>
    /// The loop always returns on its first pass: the minimum if the chip is below it, otherwise
    /// the chip; with `currentButton` 0 it returns 0. The chip is compared alone because all cells
    /// are emptied first.
    /// </summary>
    int CheckBetLimit()
    {
        for (int i = 0; i < currentButton; i++)
        {
            if (TripleMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                return Globals.m_trippleDoubleMinLimit;
            }
            else
            {
                return TripleMainScript.chipSelected;
            }
        }
        return 0;
    }

}
