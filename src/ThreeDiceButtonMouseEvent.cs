/*
 * Handles one betting spot on the table. Start maps the spot's tag to a bet type and that type's
 * min/max limits. A left click adds the selected chip, or the lower limit when the stake would
 * fall short. A right click removes one chip, and delete mode removes the whole stake. Every
 * change adjusts ThreeDiceMainScript's TotalBet and pushes an undo record. Instantiate keeps a
 * single coin object and cart entry in step with currentBet. The win and lose handlers queue that
 * coin into the Globals lists with a speed.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;

public class ThreeDiceButtonMouseEvent : MonoBehaviour, IPointerClickHandler,IDeselectHandler {
	[HideInInspector]
	public GameObject instance;
	/// <summary>
	/// The stake on this spot; zero means no coin object should exist.
	/// </summary>
	public int currentBet;
	int i;
	public float lowerLimit;
	public float upperLimit;
	
	public int value;
	/// <summary>
	/// Set to 1 through 7 from the tag; a spot with none of these tags keeps its inspector values.
	/// </summary>
	public int type;
	
	public AudioClip m_clip;

	/// <summary>
	/// Speeds passed with the coin into the win and lose lists.
	/// </summary>
	float m_winspeed=400f,m_looseSpeed=400f;
	public GameObject mainGameObject;
	
	TDMyCart cart;
	void Start()
	{
  
		if (gameObject.tag == "ParTrio") {
			type = 1;
			lowerLimit = Globals.TD_MinParTrioValue;
			upperLimit = Globals.TD_MaxParTrioValue;

		}

		else if(gameObject.tag == "AnyTrio"){  
			type = 2;
			lowerLimit = Globals.TD_MinAnyTrioValue;
			upperLimit = Globals.TD_MaxAnyTrioValue;
		}

		else if(gameObject.tag == "SMEO"){
			type = 3;
			lowerLimit = Globals.TD_MinSMEOValue;
			upperLimit = Globals.TD_MaxSMEOValue;
		}

		else if(gameObject.tag == "ParDouble"){
			type = 4;
			lowerLimit = Globals.TD_MinParDoubleValue;
			upperLimit = Globals.TD_MaxParDoubleValue;
		}

		else if(gameObject.tag == "AnyDouble"){
			type = 5;
			lowerLimit = Globals.TD_MinAnyDoubleValue;
			upperLimit = Globals.TD_MaxAnyDoubleValue;
		}

		else if(gameObject.tag == "AnyOne"){
			type = 6;
			lowerLimit = Globals.TD_MinAnyOneValue;
			upperLimit = Globals.TD_MaxAnyOneValue;
		}

		else if(gameObject.tag == "Total"){
			type = 7;
			lowerLimit = Globals.TD_MinTotalValue;
			upperLimit = Globals.TD_MaxTotalValue;
		}

		cart.myBet = gameObject.name;

		mainGameObject=GameObject.Find("Canvas");


	}
	public void OnPointerClick (PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Left) {
			// Clicks are ignored while interaction is locked (for example, by the countdown) or an
			// auto-spin loop is running.
			if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
				return;
			if (GetComponent<Button>().interactable) {
				if (!ThreeDiceMainScript.DeleteBetFlag) {
					GetComponent<AudioSource>().PlayOneShot (m_clip);
					if (ThreeDiceMainScript.ChipSelected > 0) {
						// The balance check uses the amount CheckBetLimit returns, which can be
						// lowerLimit rather than the chip.
						int chip = CheckBetLimit ();

						// For example, with balance 1000, total 950 and chip 100, the total would
						// be 1050 > 1000, so "Low Points" is shown and nothing is added.
						if (ThreeDiceMainScript.Balance >= (ThreeDiceMainScript.TotalBet + chip)) {
								PlaceBets (lowerLimit, upperLimit, chip);

						} else {
							MessageBox.Show ("Low Points");
						}

					} else {

						MessageBox.Show ("Please select a Chip");
					}
				} 
				else 
				{
					if (currentBet > 0) {
						// Records an 'R' undo with the full stake before removing it, so the whole
						// removal can be reversed.
						ThreeDiceMainScript.undoStack.Push (new TDUndo{ cartItem = new TDMyCart () { myBet = gameObject.name, myQuantity = currentBet }, operation = 'R' });
						
						
						
						RemoveBet ();
					}
				}
			}



		} else if (eventData.button == PointerEventData.InputButton.Right) {

				if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
					return;
				// Reduces the stake only if what remains stays at or above the minimum. For
				// example, with stake 150, chip 100 and minimum 100, 50 would remain, so the
				// message shows instead.
				if (((currentBet - ThreeDiceMainScript.ChipSelected) >= lowerLimit)) {
					if (GetComponent<Button>().interactable && !ThreeDiceMainScript.DeleteBetFlag) {
						GetComponent<AudioSource>().PlayOneShot (m_clip);
						MinusBet ();
					}
				} else if ((currentBet - ThreeDiceMainScript.ChipSelected) <= lowerLimit) {
					MessageBox.Show ("Lower Limit is " + lowerLimit);
				}
		}

	}

	public void OnDeselect (BaseEventData data)
	{
		// When the spot loses selection, warns if a nonzero stake sits below the minimum.
		if (currentBet != 0) {
			if (currentBet < lowerLimit) {
				MessageBox.Show ("Lower Limit is " + lowerLimit);
			}
		}
	}

	int CheckBetLimit()
	{
		// For example, with minimum 100, stake 0 and chip 10, it returns 100, so the first bet
		// jumps straight to the minimum.
		if ((currentBet + ThreeDiceMainScript.ChipSelected) < lowerLimit) {				// Betting With in limit
				MessageBox.Show ("Lower Limit is " + lowerLimit);
				return (int)lowerLimit;
		} else {
				return ThreeDiceMainScript.ChipSelected;
		}
	}

	void PlaceBets(float lowerLimit, float upperLimit, int chip)
	{
		// For example, with maximum 5000, stake 4950 and chip 100, the result would be 5050 >
		// 5000, so the limit message shows and nothing changes.
		if ((currentBet + ThreeDiceMainScript.ChipSelected) <= upperLimit)
		{
			
			if (ThreeDiceMainScript.ChipSelected > 0) {
				ThreeDiceMainScript.TotalBet += chip;
				currentBet +=chip;
				
				// The 'A' undo record stores the amount actually added.
				ThreeDiceMainScript.undoStack.Push (new TDUndo{ cartItem = new TDMyCart () { myBet = gameObject.name, myQuantity = chip }, operation = 'A' });
				
				ThreeDiceMainScript.mainScript.undoButton.interactable=true;
				
				
				
				// Refreshes the coin and cart for the new stake.
				Instantiate (currentBet);
			}
			
		} else {												// Bet exceeding upper limit
			MessageBox.Show(" Your upper Limit is " + upperLimit);
		}

	}
	
	public GameObject getGameObjectToBeInstantiate (int bet)
	{
		// Chooses the largest denomination that divides currentBet evenly. For example, 1500 fails
		// 100000, 25000, 10000, 5000 and 1000 but divides by 500, giving chips[4]. A stake of zero
		// or less returns null.
		if (currentBet > 0) {
			if (currentBet % 100000 == 0) {
				return ThreeDiceMainScript.chips [9];
			} else if (currentBet % 25000 == 0)
				return ThreeDiceMainScript.chips [8];
			else if (currentBet % 10000 == 0)
				return ThreeDiceMainScript.chips [7];
			else if (currentBet % 5000 == 0)
				return ThreeDiceMainScript.chips [6];
			else if (currentBet % 1000 == 0)
				return ThreeDiceMainScript.chips [5];
			else if (currentBet % 500 == 0)
				return ThreeDiceMainScript.chips [4];
			else if (currentBet % 100 == 0)
				return ThreeDiceMainScript.chips [3];
			else if (currentBet % 50 == 0)
				return ThreeDiceMainScript.chips [2];
			else if (currentBet % 10 == 0)
				return ThreeDiceMainScript.chips [1];
			else if (currentBet % 1 == 0)
				return ThreeDiceMainScript.chips [0];
		}
		return null;
	}
	
	public void Instantiate (int bet)
	{
		
		// Three cases. An existing coin is relabeled and resprited. With no coin, one is created
		// at the spot and registered in coinInstances. A zero stake removes the coin from the list
		// and cart and destroys it. The first two cases also store the total in the cart.
		if (!currentBet.Equals (0)) {
			GameObject coin = getGameObjectToBeInstantiate (currentBet);
			
			if (instance != null) {
				instance.transform.GetComponentInChildren<Text> ().text
					= Globals.GetCoinAmount (currentBet);

				instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = 
						coin.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
				// The cart keeps the name set in Start; its quantity is the full stake, not the
				// last chip.
				cart.myQuantity = currentBet;
				ThreeDiceMainScript.mainScript.AddToCart (cart);
			} else {
				instance = (GameObject)Instantiate (coin, gameObject.transform.localPosition, Quaternion.identity);
				if (instance != null) {
					instance.transform.SetParent (ThreeDiceMainScript.coinInstancesContainer.transform, false);
					instance.transform.GetComponentInChildren<Text> ().text
						= Globals.GetCoinAmount (currentBet);

					ThreeDiceMainScript.coinInstances.Add (instance);
				}
				cart.myQuantity = currentBet;
				ThreeDiceMainScript.mainScript.AddToCart (cart);
			}
		} else {
			if (instance != null) {
				ThreeDiceMainScript.coinInstances.Remove (instance);
				ThreeDiceMainScript.mainScript.RemoveFromCart (cart);
				Destroy (instance);
				instance = null;
			}
		}
	}

	//commoon function for loosing bet effect
	public void CurrentLooseInstance(int bet)
	{
		// Moves the coin into the container and queues it with the lose speed in m_looseObj.
		if (instance)
		{
			instance.transform.SetParent (ThreeDiceMainScript.coinInstancesContainer.transform, false);
			instance.transform.GetComponentInChildren<Text> ().text
				= Globals.GetCoinAmount (currentBet);
			
			ThreeDiceMainScript.coinInstances.Add (instance);
			
			Globals.LooseObjs m_loose;
			m_loose.m_sped=m_looseSpeed;
			m_loose.LooseObj=instance;
			
			Globals.m_looseObj.Add(m_loose);
		}
	}
	
	//commoon function for winning bet effect
	public void CurrentWinInstance(int bet)
	{
		// Same as the lose path, but the coin goes into m_winObj with the win speed.
		if (instance)
		{
			instance.transform.SetParent (ThreeDiceMainScript.coinInstancesContainer.transform, false);
			instance.transform.GetComponentInChildren<Text> ().text
				= Globals.GetCoinAmount (currentBet);
			
			ThreeDiceMainScript.coinInstances.Add (instance);
			
			Globals.WinObjs m_win;
			m_win.m_sped=m_winspeed;
			m_win.WinObj=instance;
			
			Globals.m_winObj.Add(m_win);
		}
	}
	
	public void RemoveBet ()
	{
		// Takes the whole stake off the total. When Globals.TotalBet reaches zero, it shows the
		// last-bet button (interactable only if a previous bet exists) and hides double-up.
		ThreeDiceMainScript.TotalBet -= currentBet;
		ThreeDiceMainScript.coinInstances.Remove (instance);
		ThreeDiceMainScript.mainScript.RemoveFromCart (cart);
		if (instance) {
			Destroy (instance);
		}
		instance = null;
		currentBet = 0;
		if (Globals.TotalBet == 0) {
			ThreeDiceMainScript.mainScript.lastBetButton.gameObject.SetActive (true);
			ThreeDiceMainScript.mainScript.lastBetButton.interactable = (ThreeDiceMainScript.previousBet.Count == 0) ? false : true;
			ThreeDiceMainScript.mainScript.m_doubleUp.gameObject.SetActive (false);

		}
	}


	public void MinusBet ()
	{
		// Subtracts only when the stake covers one chip. For example, stake 60 and chip 50 leave
		// 10, and the coin becomes chips[1]. A result of zero destroys the coin through
		// Instantiate.
		if ((currentBet >= ThreeDiceMainScript.ChipSelected)) {

			ThreeDiceMainScript.undoStack.Push (new TDUndo{ cartItem = new TDMyCart () { myBet = gameObject.name, myQuantity = ThreeDiceMainScript.ChipSelected }, operation = 'R' });
			
			ThreeDiceMainScript.TotalBet -= ThreeDiceMainScript.ChipSelected;
			currentBet -= ThreeDiceMainScript.ChipSelected;
			
			Instantiate (currentBet);
			
			if (Globals.TotalBet == 0) {
				ThreeDiceMainScript.mainScript.lastBetButton.gameObject.SetActive (true);
				ThreeDiceMainScript.mainScript.lastBetButton.interactable = (ThreeDiceMainScript.previousBet.Count == 0) ? false : true;
				ThreeDiceMainScript.mainScript.m_doubleUp.gameObject.SetActive (false);
			}
		}
	}
}
