/*
 * Handles clicks on one baccarat betting spot, keeping its stake in CurrentBet and one chip object
 * in instance that shows the stake's total. Left clicks add the selected chip after balance and
 * limit checks, or in delete mode clear the whole stake; right clicks subtract one chip. Every
 * change adjusts the shared TotalBet and pushes a matching pair, this button and the signed
 * amount, onto the two undo stacks. Win and lose handlers queue the chip object with a speed for
 * animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class BaccaratButtonMouseEvent : MonoBehaviour, IPointerClickHandler, IDeselectHandler {

	/// <summary>
	/// Stake on this spot; it changes together with TotalBet on every add, subtract and delete.
	/// </summary>
	public int CurrentBet;
	public int value;
	public int type;
	public float m_winspeed;
	public float m_looseSpeed;
	/// <summary>
	/// Chip object showing this stake, created on the first positive stake and reused until it is
	/// destroyed.
	/// </summary>
	public GameObject instance;
	public AudioClip m_clip;
	public float lowerLimit;
	public float upperLimit;

	void Start () 
	{
		instance = null;
		// The tag selects the bet type code 1–7 and its limits; an unmatched tag leaves type and
		// limits as they were.
		switch (this.gameObject.tag)
		{
			case("Player"):
				type = 1;
				lowerLimit = Globals.MinPlayerValue;
				upperLimit = Globals.MaxPlayerValue;
				break;
			case("Banker"):
				type = 2;
			lowerLimit = Globals.MinBankerValue;
			upperLimit = Globals.MaxBankerValue;
				break;
			case("Tie"): 
				type = 3;
			lowerLimit = Globals.MinTieValue;
			upperLimit = Globals.MaxTieValue;
				break;
			case("ADoublePlayer"): 
				type = 4;
			lowerLimit = Globals.MinADoublePlayerValue;
			upperLimit = Globals.MaxADoublePlayerValue;
				break;
			case("ADoubleBanker"): 
				type = 5;
			lowerLimit = Globals.MinADoubleBankerValue;
			upperLimit = Globals.MaxADoubleBankerValue;
				break;
			case("PDoublePlayer"): 
				type = 6;
			lowerLimit = Globals.MinPDoublePlayerValue;
			upperLimit = Globals.MaxPDoublePlayerValue;
				break;
			case("PDoubleBanker"): 
				type = 7;
			lowerLimit = Globals.MinPDoubleBankerValue;
			upperLimit = Globals.MaxPDoubleBankerValue;
				break;
		}
		// Trim removes the listed letters from both ends, so "PlayerDouble7" gives 7 and value 6;
		// buttons without either name get -1.
		if (gameObject.name.Contains ("PlayerDouble")) {
			value = Convert.ToInt32 (gameObject.name.Trim (new char[] { 'P', 'l', 'a', 'y', 'e', 'r', 'D', 'o', 'u', 'b', 'l', 'e' })) - 1;
		}
		else if (gameObject.name.Contains ("BankerDouble")) {
			value = Convert.ToInt32 (gameObject.name.Trim (new char[] { 'B', 'a', 'n', 'k', 'e', 'r', 'D', 'o', 'u', 'b', 'l', 'e' })) - 1;
		} 
		else {
			value = -1;
		}
	}
	public void OnDeselect (BaseEventData data)
	{
		if (CurrentBet != 0 && CurrentBet < lowerLimit) {
			MessageBox.Show ("Lower Limit is " + lowerLimit.ToString ());
		}
	}
	public void OnPointerClick(PointerEventData eventData)
    {
		if (eventData.button == PointerEventData.InputButton.Left) {
			// No bet changes while interaction is off or an auto spin is running or looping.
			if (!Globals.boolInteractable || AutoSpinControler.thisObj.spin != 0 || AutoSpinControler.thisObj.loop) {
				return;
			}
			if (BaccaratMainScript.chipSelected <= 0) {
				MessageBox.Show ("Please Select Chip");
				return;
			}

			if (eventData.button == PointerEventData.InputButton.Left) {
				this.GetComponent<AudioSource> ().PlayOneShot (m_clip);

				// Delete mode removes the whole stake at once and records its negative for undo.
				if (!BaccaratMainScript.deleteBetFlag) {
					int chipSel = CheckBetLimit ();
					// Uses the amount from CheckBetLimit, which may be raised, so a 10 chip raised
					// to a 50 minimum needs 50 free on top of TotalBet.
					if (Globals.UserMoney >= chipSel + BaccaratMainScript.TotalBet) {
						// Only user type 0 places bets; other types pass the balance check and
						// nothing changes.
						if (Globals.UserType == 0) {
							PlaceBets (lowerLimit, upperLimit, chipSel);
						}
					} else {
						MessageBox.Show ("Low balance");
					}
				} else {
					if (CurrentBet > 0) {
						Globals.stackBaccaratUndo.Push (this);
						Globals.stackBaccaratUndoVal.Push (-CurrentBet);
						BaccaratMainScript.TotalBet -= CurrentBet;
						CurrentBet = 0;
						BaccaratMainScript.CoinInstances.Remove (instance);
						GameObject.Destroy (instance);
						// With no stake left anywhere, the repeat-last-bet button returns,
						// double-up hides and the delete toggle is switched off and disabled.
						if (BaccaratMainScript.TotalBet == 0) {
							BaccaratMainScript.mainScript.lastBetButton.gameObject.SetActive (true);
							BaccaratMainScript.mainScript.m_doubleUp.gameObject.SetActive (false);
							BaccaratMainScript.mainScript.deleteBetToggle.isOn = BaccaratMainScript.mainScript.deleteBetToggle.interactable = false;
						}
					}
				}
			}
		} else if (eventData.button == PointerEventData.InputButton.Right) {
			if (!Globals.boolInteractable || AutoSpinControler.thisObj.spin != 0 || AutoSpinControler.thisObj.loop) {
				return;
			}
			if (!BaccaratMainScript.deleteBetFlag) {
				// A result exactly at the minimum is allowed; stake 100, chip 50, minimum 100
				// gives 50 and only a warning, so a right click never takes a stake below the
				// minimum.
				int newBet = CurrentBet - BaccaratMainScript.chipSelected;
				if (newBet >= lowerLimit) {
					this.GetComponent<AudioSource> ().PlayOneShot (m_clip);
					MinusBet ();
				}
				else if (newBet <= lowerLimit)
				{
					MessageBox.Show ("Lower Limit is " + lowerLimit.ToString ());
				}
			}
		}

     }
	/// <summary>
	/// Raises a chip that would leave the stake under the minimum: stake 0, chip 10, minimum 50
	/// returns 50 after a warning; otherwise returns the chip value itself.
	/// </summary>
	private int CheckBetLimit ()
	{
		if ((CurrentBet + BaccaratMainScript.chipSelected) < lowerLimit) {
			MessageBox.Show ("Lower Limit is " + lowerLimit.ToString ());
			return (int)lowerLimit;
		}
		else
			return BaccaratMainScript.chipSelected;
	}

	private void MinusBet(){
		
		// A stake smaller than the selected chip is left untouched.
		if (CurrentBet >= BaccaratMainScript.chipSelected) {

			Globals.stackBaccaratUndo.Push (this);
			Globals.stackBaccaratUndoVal.Push (-BaccaratMainScript.chipSelected);      
			BaccaratMainScript.TotalBet -= BaccaratMainScript.chipSelected;
			CurrentBet -= BaccaratMainScript.chipSelected;
			// Picked after the decrement so the shown chip matches the new total.
			GameObject chip = getGameObjectToBeInstantiated ();
			if (CurrentBet > 0) {

				if (instance == null) {				
					instance = Instantiation (chip);
					instance.transform.SetParent (BaccaratMainScript.coinInstancesContainer.transform, false);
					BaccaratMainScript.CoinInstances.Add (instance);
				} else {
					instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = chip.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
				}
				instance.transform.Find ("Label").GetComponent<Text> ().text = Globals.GetCoinAmount (CurrentBet);
				BaccaratMainScript.mainScript.undoButton.interactable = true;
			}
			// A stake brought to zero removes its chip object from the shared list before
			// destroying it.
			if (CurrentBet == 0) {
				BaccaratMainScript.CoinInstances.Remove (instance);
				GameObject.Destroy (instance);
			}
			if (BaccaratMainScript.TotalBet == 0) {
				BaccaratMainScript.mainScript.lastBetButton.gameObject.SetActive (true);
				BaccaratMainScript.mainScript.m_doubleUp.gameObject.SetActive (false);
				BaccaratMainScript.mainScript.deleteBetToggle.isOn = BaccaratMainScript.mainScript.deleteBetToggle.interactable = false;
			}
		}
	}
		
	public void PlaceBets(float lowerlimit, float upperlimit, int chip){
		if (BaccaratMainScript.drtype.Contains ("F")) {
			// Timed draws (draw type containing "F") accept bets while more than five seconds
			// remain; any hours or minutes left also allow them.
			if(Globals.timeRemaining.Hours > 0 || Globals.timeRemaining.Minutes > 0 || (Globals.timeRemaining.Seconds > 5 && Globals.timeRemaining.Minutes >= 0)){
				PlacingBets (lowerlimit, upperlimit, chip);
			}
			else{
				MessageBox.Show ("No More Bets Allowed");
				return;
			}

		} else {
			PlacingBets (lowerlimit, upperlimit, chip);
		}
	}

	public void PlacingBets(float lowerlimit, float upperlimit, int chip){
		// The upper check adds the selected chip: stake 900, chip 100, maximum 1000 is accepted
		// and makes 1000.
		if ((CurrentBet + BaccaratMainScript.chipSelected) <= upperlimit) {
			
			BaccaratMainScript.recordedChipValue = chip;
			BaccaratMainScript.recordedBetButton = this;

			BaccaratMainScript.TotalBet += chip;
			CurrentBet += chip;

			// Undo entries are pushed as a pair, the button on one stack and its signed amount on
			// the other.
			Globals.stackBaccaratUndo.Push (this);
			Globals.stackBaccaratUndoVal.Push (chip);

			if (CurrentBet > 0) {
				GameObject chip1 = getGameObjectToBeInstantiated ();
				if (instance == null) {				
					instance = Instantiation (chip1);
					instance.transform.SetParent (BaccaratMainScript.coinInstancesContainer.transform, false);
					BaccaratMainScript.CoinInstances.Add (instance);
				} else 
				{
					instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = chip1.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
				}
				instance.transform.Find ("Label").GetComponent<Text> ().text = Globals.GetCoinAmount (CurrentBet);
				BaccaratMainScript.mainScript.undoButton.interactable = true;
			}
		} else {
			MessageBox.Show ("Your Upper Limit is " + upperlimit.ToString ());
		}
	}

	/// <summary>
	/// Picks the largest chip value that divides the stake: 1500 skips 100000 through 1000 and
	/// returns chips[4], the 500 chip; any positive stake reaches at least chips[0], and zero or
	/// less gives null.
	/// </summary>
	public GameObject getGameObjectToBeInstantiated()
	{
		if (CurrentBet > 0) {
			if (CurrentBet % 100000 == 0) {
				return BaccaratMainScript.chips [9];
			}
			if (CurrentBet % 25000 == 0) {
				return BaccaratMainScript.chips [8];
			}
			if (CurrentBet % 10000  == 0) {
				return BaccaratMainScript.chips [7];
			}
			if (CurrentBet % 5000  == 0) {
				return BaccaratMainScript.chips [6];
			}
			if (CurrentBet % 1000  == 0) {
				return BaccaratMainScript.chips [5];
			}
			if (CurrentBet % 500  == 0) {
				return BaccaratMainScript.chips [4];
			}
			if (CurrentBet % 100  == 0) {
				return BaccaratMainScript.chips [3];
			}
			if (CurrentBet % 50  == 0) {
				return BaccaratMainScript.chips [2];
			}
			if (CurrentBet % 10 == 0) {
				return BaccaratMainScript.chips [1];
			}
			if (CurrentBet % 1  == 0) {
				return BaccaratMainScript.chips [0];
			}
		}
		return null;
	}
	public GameObject Instantiation(GameObject toBeInstanciated)
	{
		if(toBeInstanciated != null)
		{
			// The clone starts at this button's local position with unit scale; callers then
			// reparent it into the coin container keeping those local values.
			GameObject toBeMovedObject = GameObject.Instantiate (toBeInstanciated, this.gameObject.transform.localPosition, Quaternion.identity) as GameObject;
			toBeMovedObject.GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
			return toBeMovedObject;
		}
		return null;
	}

	/// <summary>
	/// Queues the chip object with the lose speed into the shared lose list; WinInstance does the
	/// same for wins; with no chip nothing is queued.
	/// </summary>
	public void LooseInstance()
	{
		if (instance != null) {
			Globals.LooseObjs looseObj;
			looseObj.m_sped = m_looseSpeed;
			looseObj.LooseObj = instance;
			Globals.m_looseObj.Add (looseObj);
		}
	}
	public void WinInstance()
	{
		if (instance != null) {
			Globals.WinObjs winObj;
			winObj.m_sped = m_winspeed;
			winObj.WinObj = instance;
			Globals.m_winObj.Add (winObj);
		}
	}

	public void DestroyAllAt()
	{
		// The Unity object test skips an unset or destroyed chip; the field itself is not cleared
		// here.
		if(instance)
		{
			BaccaratMainScript.CoinInstances.Remove (instance);
			GameObject.Destroy (instance);
		}
	}
}
