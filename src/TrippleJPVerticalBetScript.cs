/*
 * Bets or clears ten consecutive numbers in the current pane that share the tens digit given by
 * the button's name; e.g. index 4 in pane 300 covers 340 to 349. A left click without the remove
 * toggle adds the same amount to all ten after checking balance, each cell's upper limit and the
 * bet count; any other click, or the remove toggle, clears them. Either way the change becomes a
 * single undo entry built in the static lists, and the ten matching grid buttons redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class TrippleJPVerticalBetScript : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
	private void Start()
	{
		// The leading B, u, t, o and n characters are trimmed and the rest must parse as an
		// integer.
		this.index = int.Parse(base.gameObject.name.TrimStart(new char[]
		{
			'B',
			'u',
			't',
			'o',
			'n'
		}));
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
		{
			MessageBox.Show("No More Bets Allowed");
			return;
		}
		// The chip check sits inside the left-click branch; right clicks and the remove toggle
		// clear the row even with no chip chosen.
		if (eventData.button == PointerEventData.InputButton.Left && !TrippleJPMainScript.mainScript.m_removeToggle.isOn)
		{
			if (TrippleJPMainScript.chipSelected != 0)
			{
				int num = this.CheckBetLimit();
				// All ten cells take the amount, so ten times it must be free; otherwise nothing
				// changes and no message is shown.
				if (TrippleJPMainScript.Balance - (float)Globals.TotalBet >= (float)(num * 10))
				{
					this.bCount = 0;
					// Counts cells that will newly be bet on; a filled cell whose stake plus the
					// amount would reach the maximum aborts the whole row before anything changes.
					for (int i = this.index * 10 + TrippleJPBetButtonScript.paneSelected; i < TrippleJPBetButtonScript.paneSelected + this.index * 10 + 10; i++)
					{
						if (TrippleJPMainScript.trippleBet[i] == 0)
						{
							this.bCount++;
						}
						else if (TrippleJPMainScript.trippleBet[i] + num >= Globals.m_trippleMaxLimit)
						{
							MessageBox.Show("Upper Limit riched At " + i.ToString());
							return;
						}
					}
					base.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
					// Only newly filled cells add to the count; e.g. three cells already staked
					// leave seven to add.
					if (Globals.betCount + this.bCount <= Globals.betCountLimit)
					{
						Globals.betCount += this.bCount;
						this.bCount = 0;
						for (int j = this.index * 10 + TrippleJPBetButtonScript.paneSelected; j < TrippleJPBetButtonScript.paneSelected + this.index * 10 + 10; j++)
						{
							TrippleJPVerticalBetScript.currentButtons.Add(j);
							TrippleJPVerticalBetScript.currentBets.Add(num);
							TrippleJPMainScript.trippleBet[j] += num;
							TrippleJPMainScript.TotalBet += num;
						}
						TrippleJPMainScript.AddToTripleUndo(Enumerable.ToArray<string>(Enumerable.Repeat<string>("TrippleBetButton", TrippleJPVerticalBetScript.currentButtons.Count)), TrippleJPVerticalBetScript.currentButtons.ToArray(), TrippleJPVerticalBetScript.currentBets.ToArray());
						TrippleJPVerticalBetScript.currentButtons.Clear();
						TrippleJPVerticalBetScript.currentBets.Clear();
					}
					else
					{
						this.bCount = 0;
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
			this.bCount = 0;
			// Only cells with a positive stake are counted and cleared; with none, no undo entry
			// is pushed.
			for (int k = this.index * 10 + TrippleJPBetButtonScript.paneSelected; k < TrippleJPBetButtonScript.paneSelected + this.index * 10 + 10; k++)
			{
				if (TrippleJPMainScript.trippleBet[k] > 0)
				{
					this.bCount++;
				}
			}
			if (this.bCount != 0)
			{
				Globals.betCount -= this.bCount;
				base.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
				for (int l = this.index * 10 + TrippleJPBetButtonScript.paneSelected; l < TrippleJPBetButtonScript.paneSelected + this.index * 10 + 10; l++)
				{
					if (TrippleJPMainScript.trippleBet[l] > 0)
					{
						TrippleJPVerticalBetScript.currentButtons.Add(l);
						TrippleJPVerticalBetScript.currentBets.Add(-TrippleJPMainScript.trippleBet[l]);
						TrippleJPMainScript.TotalBet -= TrippleJPMainScript.trippleBet[l];
						TrippleJPMainScript.trippleBet[l] = 0;
					}
				}
				TrippleJPMainScript.AddToTripleUndo(Enumerable.ToArray<string>(Enumerable.Repeat<string>("TrippleBetButton", TrippleJPVerticalBetScript.currentButtons.Count)), TrippleJPVerticalBetScript.currentButtons.ToArray(), TrippleJPVerticalBetScript.currentBets.ToArray());
				TrippleJPVerticalBetScript.currentButtons.Clear();
				TrippleJPVerticalBetScript.currentBets.Clear();
			}
			this.bCount = 0;
		}
		TrippleJPOnToggleClickScript.togleClick = false;
		// trippleBetButtons is indexed by on-screen position without the pane offset, since each
		// button's GUIUpdate adds paneSelected to its own name.
		for (int m = this.index * 10; m < this.index * 10 + 10; m++)
		{
			TrippleJPMainScript.trippleBetButtons[m].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
		}
	}

	/// <summary>
	/// Every cell is examined; any cell below the minimum raises the stake to it.
	/// </summary>
	private int CheckBetLimit()
	{
		for (int i = this.index * 10 + TrippleJPBetButtonScript.paneSelected; i < TrippleJPBetButtonScript.paneSelected + this.index * 10 + 10; i++)
		{
			if ((float)TrippleJPMainScript.trippleBet[i] + TrippleJPMainScript.chipSelected < (float)Globals.m_trippleMinLimit)
			{
				MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
				return Globals.m_trippleMinLimit;
			}
		}
		return (int)TrippleJPMainScript.chipSelected;
	}

	/// <summary>
	/// Scratch count of cells, reset after each use.
	/// </summary>
	private int bCount;

	private int index;

	/// <summary>
	/// Shared buffers for building one undo entry, emptied after each push.
	/// </summary>
	private static List<int> currentButtons = new List<int>();

	private static List<int> currentBets = new List<int>();
}
