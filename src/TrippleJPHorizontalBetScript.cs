/*
 * Bets or clears ten numbers in the current pane that share the last digit given by the button's
 * name; e.g. index 4 in pane 300 covers 304, 314 up to 394. A left click without the remove toggle
 * adds the same amount to all ten after checking balance, each cell's upper limit and the bet
 * count; any other click, or the remove toggle, clears them. Either way the change becomes a
 * single undo entry built in the static lists, and the ten matching grid buttons redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class TrippleJPHorizontalBetScript : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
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
		if (TrippleJPMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
		{
			Globals.Server_Error = "Please select a chip";
			MessageBox.Show("Please select a chip");
			return;
		}
		// Right clicks and the remove toggle both take the clearing branch; the chip check above
		// applies only to left clicks.
		if (eventData.button == PointerEventData.InputButton.Left && !TrippleJPMainScript.mainScript.m_removeToggle.isOn)
		{
			int num = this.CheckBetLimit();
			// All ten cells take the amount, so ten times it must be free; otherwise nothing
			// changes and no message is shown.
			if (TrippleJPMainScript.Balance - (float)Globals.TotalBet >= (float)(num * 10))
			{
				this.bCount = 0;
				// Counts cells that will newly be bet on; a filled cell whose stake plus the
				// amount would reach the maximum aborts the whole row before anything changes.
				for (int i = TrippleJPBetButtonScript.paneSelected + this.index; i < TrippleJPBetButtonScript.paneSelected + 100; i += 10)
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
				// Only newly filled cells add to the count; e.g. three cells already staked leave
				// seven to add.
				if (Globals.betCount + this.bCount <= Globals.betCountLimit)
				{
					Globals.betCount += this.bCount;
					this.bCount = 0;
					for (int j = TrippleJPBetButtonScript.paneSelected + this.index; j < TrippleJPBetButtonScript.paneSelected + 100; j += 10)
					{
						TrippleJPHorizontalBetScript.currentButtons.Add(j);
						TrippleJPHorizontalBetScript.currentBets.Add(num);
						TrippleJPMainScript.trippleBet[j] += num;
						TrippleJPMainScript.TotalBet += num;
					}
					TrippleJPMainScript.AddToTripleUndo(Enumerable.ToArray<string>(Enumerable.Repeat<string>("TrippleBetButton", TrippleJPHorizontalBetScript.currentButtons.Count)), TrippleJPHorizontalBetScript.currentButtons.ToArray(), TrippleJPHorizontalBetScript.currentBets.ToArray());
					TrippleJPHorizontalBetScript.currentButtons.Clear();
					TrippleJPHorizontalBetScript.currentBets.Clear();
				}
				else
				{
					this.bCount = 0;
					MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
				}
			}
		}
		else
		{
			this.bCount = 0;
			// Only cells with a positive stake are counted and cleared; with none, no undo entry
			// is pushed.
			for (int k = TrippleJPBetButtonScript.paneSelected + this.index; k < TrippleJPBetButtonScript.paneSelected + 100; k += 10)
			{
				if (TrippleJPMainScript.trippleBet[k] > 0)
				{
					this.bCount++;
				}
			}
			if (this.bCount > 0)
			{
				Globals.betCount -= this.bCount;
				base.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
				for (int l = TrippleJPBetButtonScript.paneSelected + this.index; l < TrippleJPBetButtonScript.paneSelected + 100; l += 10)
				{
					if (TrippleJPMainScript.trippleBet[l] > 0)
					{
						TrippleJPHorizontalBetScript.currentButtons.Add(l);
						TrippleJPHorizontalBetScript.currentBets.Add(-TrippleJPMainScript.trippleBet[l]);
						TrippleJPMainScript.TotalBet -= TrippleJPMainScript.trippleBet[l];
						TrippleJPMainScript.trippleBet[l] = 0;
					}
				}
				TrippleJPMainScript.AddToTripleUndo(Enumerable.ToArray<string>(Enumerable.Repeat<string>("TrippleBetButton", TrippleJPHorizontalBetScript.currentButtons.Count)), TrippleJPHorizontalBetScript.currentButtons.ToArray(), TrippleJPHorizontalBetScript.currentBets.ToArray());
				TrippleJPHorizontalBetScript.currentButtons.Clear();
				TrippleJPHorizontalBetScript.currentBets.Clear();
			}
			this.bCount = 0;
		}
		TrippleJPOnToggleClickScript.togleClick = false;
		// trippleBetButtons is indexed by on-screen position without the pane offset, since each
		// button's GUIUpdate adds paneSelected to its own name.
		for (int m = this.index; m < this.index + 100; m += 10)
		{
			TrippleJPMainScript.trippleBetButtons[m].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
		}
	}

	/// <summary>
	/// Every cell is examined; any cell below the minimum raises the stake to it.
	/// </summary>
	private int CheckBetLimit()
	{
		for (int i = TrippleJPBetButtonScript.paneSelected + this.index; i < TrippleJPBetButtonScript.paneSelected + 100; i += 10)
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
