/*
 * Places a lucky pick on the triple board. A left click wipes every stake in
 * TripleMainScript.trippleBet, then stakes the chip amount on a number of random cells given by
 * the button's name. The cleared stakes and the new ones go to the undo log in one call, using the
 * static lists as scratch space that is emptied afterwards, and every triple button is then
 * redrawn. Funds and the bet count limit are checked with the wiped stakes already treated as
 * freed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Drarolia.Math;

public class TrippleBetLuckyPickScript : MonoBehaviour, IPointerDownHandler
{
    private int bCount = 0;
    private int index;
    public AudioClip m_clip;
    private string indexName;
    private static List<int> randomBets;
    private static int currentTrippleBet;
    private static List<int> prevButtons = new List<int>();
    private static List<int> prevBets = new List<int>();
    private static List<int> currentBets = new List<int>();
    void Start()
    {
        // TrimStart drops any leading B, u, t, o or n characters, so a name such as Buton5 yields
        // 5 picks.
        indexName = gameObject.name.TrimStart("Buton".ToCharArray());
        index = int.Parse(indexName);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        if (TripleMainScript.chipSelected == 0)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // With the remove toggle on, the click does nothing.
            if (!TripleMainScript.mainScript.m_removeToggle.isOn)
            {
                int betAmount = CheckBetLimit();
                // Sums the stakes and counts the staked cells currently on the triple board,
                // across all 1000 cells.
                currentTrippleBet = 0;
                bCount = 0;
                for (int i = 0; i < 1000; i++)
                {
                    if (TripleMainScript.trippleBet[i] != 0)
                    {
                        currentTrippleBet = currentTrippleBet + TripleMainScript.trippleBet[i];
                        bCount++;
                    }
                }

                GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                // Balance test counts the stakes about to be removed as free: N picks cost
                // betAmount * N.
                if ((TripleMainScript.Balance - Globals.TotalBet + currentTrippleBet) >= (betAmount * index))
                {
                    // Example: betCount 12 with 5 triple cells, 10 picks and a limit of 20 gives
                    // 12 - 5 + 10 = 17, which fits.
                    if (Globals.betCount - bCount + index <= Globals.betCountLimit)
                    {
                        bCount = 0;
                        TripleMainScript.TotalBet -= currentTrippleBet;
                        // Each cleared cell is logged with minus its stake and releases one bet
                        // count.
                        for (int i = 0; i < 1000; i++)
                        {
                            if (TripleMainScript.trippleBet[i] != 0)
                            {
                                prevButtons.Add(i);
                                prevBets.Add(-TripleMainScript.trippleBet[i]);
                                Globals.betCount--;
                                TripleMainScript.trippleBet[i] = 0;

                            }
                        }
                        GetComponent<AudioSource>().PlayOneShot(m_clip);
                        // The first index entries of the returned list become the picked cells.
                        randomBets = KRandom.GenerateRandom(index, 0, 1000);
                       
                        for (int i = 0; i < index; i++)
                        {
                            Globals.betCount++;
                            TripleMainScript.trippleBet[randomBets[i]] = betAmount;
                            TripleMainScript.TotalBet += betAmount;
                            prevBets.Add(betAmount);
                        }

                        // The picked cells follow the cleared ones, matching the order in which
                        // their amounts were added to prevBets.
                        prevButtons.AddRange(randomBets);

                        TripleMainScript.AddToTripleUndo(Enumerable.Repeat("TrippleBetButton", prevButtons.Count).ToArray(), prevButtons.ToArray(), prevBets.ToArray());

                        randomBets.Clear();
                        prevButtons.Clear();
                        prevBets.Clear();
                        currentBets.Clear();
                        
                    }
                    else
                    {
                        bCount = 0;
                        MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                        return;
                    }
                    // Reached only after a successful pick; the refresh redraws each button at its
                    // current pane.
                    OnToggleClickScript.togleClick = false;

                    for (int i = 0; i < TripleMainScript.trippleBetButtons.Length; i++)
                    {
                        TripleMainScript.trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
                    }

                }
                else
                {
                    MessageBox.Show(Globals.Server_Error = "Low Points");
                }
            }
        }
    }

    private int CheckBetLimit()
    {
        // The loop returns on its first pass, so the result is the chip or the minimum limit,
        // whichever applies; with zero picks it returns 0.
        for (int i = 0; i < index; i++)
        {
            if (TripleMainScript.chipSelected < Globals.m_trippleMinLimit)
            {
                MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
                return Globals.m_trippleMinLimit;
            }
            else
                return TripleMainScript.chipSelected;
        }
        return 0;
    }
}
