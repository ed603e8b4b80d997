/*
 * Replaces the whole triple-number board with a lucky pick. One click clears every stake across
 * the 1000 cells and puts the same amount on a number of random cells given by the button's name.
 * The balance and bet-count checks count the existing stakes as already refunded. Cleared and new
 * stakes go into one undo entry built in the static prevButtons and prevBets lists, which are
 * emptied afterwards, and then every grid button redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drarolia.Math;
using UnityEngine;
using UnityEngine.EventSystems;

public class TrippleJPBetLuckyPickScript : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
	private void Start()
	{
		// TrimStart strips any leading B, u, t, o or n characters, so Button5 leaves 5; the number
		// is how many cells to pick.
		this.indexName = base.gameObject.name.TrimStart(new char[]
		{
			'B',
			'u',
			't',
			'o',
			'n'
		});
		this.index = int.Parse(this.indexName);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
		{
			MessageBox.Show("No More Bets Allowed");
			return;
		}
		if (TrippleJPMainScript.chipSelected == 0)
		{
			Globals.Server_Error = "Please select a chip";
			MessageBox.Show("Please select a chip");
			return;
		}
		if (eventData.button == PointerEventData.InputButton.Left && !TrippleJPMainScript.mainScript.m_removeToggle.isOn)
		{
			int num = this.CheckBetLimit();
			// Totals and counts the current stakes so the checks below can treat them as refunded.
			TrippleJPBetLuckyPickScript.currentTrippleBet = 0;
			this.bCount = 0;
			for (int i = 0; i < 1000; i++)
			{
				if (TrippleJPMainScript.trippleBet[i] != 0)
				{
					TrippleJPBetLuckyPickScript.currentTrippleBet += TrippleJPMainScript.trippleBet[i];
					this.bCount++;
				}
			}
			base.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
			// Needs the amount times the pick count after adding back the stakes about to be
			// cleared; e.g. 5 picks of 10 need 50 free.
			if (TrippleJPMainScript.Balance - (float)Globals.TotalBet + (float)TrippleJPBetLuckyPickScript.currentTrippleBet >= (float)(num * this.index))
			{
				// The count check likewise drops the bCount existing bets before adding the new
				// picks.
				if (Globals.betCount - this.bCount + this.index <= Globals.betCountLimit)
				{
					this.bCount = 0;
					TrippleJPMainScript.TotalBet -= TrippleJPBetLuckyPickScript.currentTrippleBet;
					// Removals are recorded first as negative amounts, then the picks, so the two
					// lists stay aligned.
					for (int j = 0; j < 1000; j++)
					{
						if (TrippleJPMainScript.trippleBet[j] != 0)
						{
							TrippleJPBetLuckyPickScript.prevButtons.Add(j);
							TrippleJPBetLuckyPickScript.prevBets.Add(-TrippleJPMainScript.trippleBet[j]);
							Globals.betCount--;
							TrippleJPMainScript.trippleBet[j] = 0;
						}
					}
					base.GetComponent<AudioSource>().PlayOneShot(this.m_clip);
					TrippleJPBetLuckyPickScript.randomBets = KRandom.GenerateRandom(this.index, 0, 1000);
					for (int k = 0; k < this.index; k++)
					{
						Globals.betCount++;
						// Each picked cell is set rather than added to, since every cell was just
						// zeroed; the picks join prevButtons after the loop, matching the amounts
						// added to prevBets here.
						TrippleJPMainScript.trippleBet[TrippleJPBetLuckyPickScript.randomBets[k]] = num;
						TrippleJPMainScript.TotalBet += num;
						TrippleJPBetLuckyPickScript.prevBets.Add(num);
					}
					TrippleJPBetLuckyPickScript.prevButtons.AddRange(TrippleJPBetLuckyPickScript.randomBets);
					TrippleJPMainScript.AddToTripleUndo(Enumerable.ToArray<string>(Enumerable.Repeat<string>("TrippleBetButton", TrippleJPBetLuckyPickScript.prevButtons.Count)), TrippleJPBetLuckyPickScript.prevButtons.ToArray(), TrippleJPBetLuckyPickScript.prevBets.ToArray());
					TrippleJPBetLuckyPickScript.randomBets.Clear();
					TrippleJPBetLuckyPickScript.prevButtons.Clear();
					TrippleJPBetLuckyPickScript.prevBets.Clear();
					TrippleJPBetLuckyPickScript.currentBets.Clear();
				}
				else
				{
					this.bCount = 0;
					MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
					return;
				}
				// Clearing the flag lets each GUIUpdate rewrite the PLAY total.
				TrippleJPOnToggleClickScript.togleClick = false;
				for (int l = 0; l < TrippleJPMainScript.trippleBetButtons.Length; l++)
				{
					TrippleJPMainScript.trippleBetButtons[l].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
				}
			}
			else
			{
				MessageBox.Show(Globals.Server_Error = "Low Points");
			}
		}
	}

	/// <summary>
	/// Returns the chip, or the table minimum when the chip alone is below it; the loop returns on
	/// its first pass, and a pick count of 0 gives 0.
	/// </summary>
	private int CheckBetLimit()
	{
		for (int i = 0; i < this.index; i++)
		{
			if ((float)TrippleJPMainScript.chipSelected < (float)Globals.m_trippleMinLimit)
			{
				MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
				return Globals.m_trippleMinLimit;
			}
			return (int)TrippleJPMainScript.chipSelected;
		}
		return 0;
	}

	private int bCount;

	private int index;

	private string indexName;

	private static List<int> randomBets;

	private static int currentTrippleBet;

	public AudioClip m_clip;

	private static List<int> prevButtons = new List<int>();

	private static List<int> prevBets = new List<int>();

	private static List<int> currentBets = new List<int>();
}
