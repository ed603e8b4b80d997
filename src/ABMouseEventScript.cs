/*
 * Handles one betting spot on the Andar Bahar table. A left click adds the selected chip, raised
 * to the minimum if needed, or removes the whole bet when delete mode is on; a right click takes
 * one chip off. Each change updates Globals.TotalBet, pushes an Undo entry ('A' add, 'R' remove)
 * onto ABMainScript.undostack, and keeps one chip object on the spot plus the shared cart in step
 * through AddToCart and RemoveFromCart. Start must run before any click, because it fills in the
 * limits, value and cart name that the other methods read. WinInstiate and LooseInstiate pass the
 * chip to the Globals win and loose lists for animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;


public class ABMouseEventScript : MonoBehaviour, IPointerClickHandler , IPointerExitHandler , IDeselectHandler {

	/// <summary>
	/// Amount staked on this spot; the chip label and cart.betamt are kept equal to it.
	/// </summary>
	public int currentBet;
	/// <summary>
	/// The single chip object shown on this spot, or null while nothing is staked.
	/// </summary>
	public GameObject instance;
	/// <summary>
	/// Only set for "Single" spots, as a rank index: Ace 0, a number card its name minus one ("7"
	/// gives 6), Jack 10, Queen 11, King 12.
	/// </summary>
	public int value;
	public int type;
	public AudioClip m_clip;

	public float m_winspeed, m_looseSpeed;
	/// <summary>
	/// Every spot's Start overwrites this, so it points to whichever spot started last.
	/// </summary>
	public static ABMouseEventScript ObjABMouseEventScript;

	/// <summary>
	/// One cart entry per spot, reused for every add and remove; its cartObject is set once in
	/// Start.
	/// </summary>
	ABCart cart = new ABCart();
	public float lowerLimit, upperLimit;
	public Text bettxt;

	// Use this for initialization
	void Start () {
		ObjABMouseEventScript = this;
		// The tag decides the bet type (1 to 5) and which Globals minimum and maximum apply; a
		// spot with none of these tags keeps its inspector values.
		if(this.gameObject.tag == "AndarBahar")
		{
			type=1;
			lowerLimit = Globals.AB_MinABValue;
			upperLimit = Globals.AB_MaxABValue;
		}
		else if(this.gameObject.tag == "Single")
		{
			type=2;
			lowerLimit = Globals.AB_MinPCardValue;
			upperLimit = Globals.AB_MaxPCardValue;
		}
		else if(this.gameObject.tag == "ThirteenGroup")
		{
			type=3;
			lowerLimit = Globals.AB_MinCardTypeValue;
			upperLimit = Globals.AB_MaxCardTypeValue;
		}
		else if(this.gameObject.tag == "TwentySixGroup")
		{
			type=4;
			lowerLimit = Globals.AB_MinColorValue;
			upperLimit = Globals.AB_MaxColorValue;
		}
		else if(this.gameObject.tag =="SixGroup" )
		{
			type=5;
			lowerLimit = Globals.AB_MinSevenCardValue;
			upperLimit = Globals.AB_MaxSevenCardValue;
		}

		if(this.gameObject.tag == "Single")
		{
			switch(gameObject.name)
			{
			case "Ace":
				value=0;
				break;
			case "Jack":
				value=10;
				break;
			case "Queen":
				value=11;
				break;
			case "King":
				value=12;
				break;

			default:
				// Any other name must be a number, otherwise Convert.ToInt32 throws.
				value = Convert.ToInt32(gameObject.name)-1;
				break;
			}
		}

		cart.cartObject=gameObject.name;
		instance = null;
	}

	public void OnPointerExit(PointerEventData EventData)
	{
	}

	public void OnPointerClick(PointerEventData eventdata)
	{
		if(eventdata.button == PointerEventData.InputButton.Left)
		{
			// Clicks are ignored while interaction is disabled or the auto-spin loop is running.
			if(Globals.boolInteractable==true && AutoSpinControler.thisObj.loop == false)
			{

					if(GetComponent<Button>().interactable==true)
					{
						if(ABMainScript.deleteBetFlag == false)
						{
							GetComponent<AudioSource>().PlayOneShot(m_clip);
						
							if(ABMainScript.chipSelected>0)
							{
								// The amount may be raised to lowerLimit, so the balance check
								// uses that amount rather than the chip value.
								int tempChipSelected=CheckBetLimit();
							if(Globals.UserMoney >= (Globals.TotalBet + tempChipSelected))
							{															

							
							// Bets are only placed when UserType is 0; other user types pass the
							// balance check and nothing happens.
							if(Globals.UserType==0)
							{
								PlaceBets(lowerLimit,upperLimit,tempChipSelected);
							}
							}
							else
							{
								MessageBox.Show("Low Points");
							}

							}
							else
							{
								MessageBox.Show("Please select Chip");
							}
						}
						else if(ABMainScript.deleteBetFlag == true)
						{
							// Delete mode removes the whole stake in one step and records it as a
							// single 'R' undo entry for the full amount.
							ABMainScript.undostack.Push(new Undo(){cartItem = new ABCart(){cartObject = gameObject.name, betamt = currentBet}, operation = 'R'});									
							Globals.TotalBet -= currentBet;

							currentBet = 0;																				
							
							ABMainScript.CoinInstances.Remove(instance);
							ABMainScript.mainScriptObj.RemoveFromCart(cart);
							Destroy(instance);
							instance = null;

							// When the table is empty, double-up and the delete toggle are turned
							// off; with m_id 2 the double-up button stays visible but cannot be
							// clicked.
							if(Globals.TotalBet ==0)
							{
								if(FileReader.m_fileReader.m_id != 2)
								{
									ABMainScript.mainScriptObj.m_doubleUp.transform.gameObject.SetActive (false);
								}
								ABMainScript.mainScriptObj.m_doubleUp.interactable = false;
								ABMainScript.mainScriptObj.lastBetButton.transform.gameObject.SetActive (true);
								ABMainScript.mainScriptObj.lastBetButton.interactable = false;
								ABMainScript.mainScriptObj.deleteBetToggle.isOn = false;

							}
						}
					}
			}
		}
		else if(eventdata.button == PointerEventData.InputButton.Right)
		{
			if(Globals.boolInteractable==true && AutoSpinControler.thisObj.loop == false)
			{
				// Checks what would remain after one chip is removed. Example: lowerLimit 10,
				// currentBet 50, chip 10 gives 40, so the removal goes ahead.
				int tempCurrBet = currentBet - ABMainScript.ChipSelected;
				if(tempCurrBet >= lowerLimit)
				{
						if(GetComponent<Button>().interactable==true)
						{
							if(ABMainScript.deleteBetFlag == false )
							{
								if(currentBet > 0)
								{	
							GetComponent<AudioSource>().PlayOneShot(m_clip);
								
									MinusBet();
								}
							
							}
						}
				}
				else if(tempCurrBet <= lowerLimit)
				{
					MessageBox.Show("Lower Limit is "+lowerLimit.ToString());
				}
			}
		}
	}

	/// <summary>
	/// Warns when focus leaves a spot whose stake is non-zero but still below the minimum.
	/// </summary>
	public void OnDeselect(BaseEventData data)
	{
		if(currentBet!=0 && currentBet < lowerLimit ){
			MessageBox.Show("Lower Limit is "+lowerLimit.ToString());
		}
	}

	/// <summary>
	/// Returns the amount to add. Example: lowerLimit 100, currentBet 0, chip 10 gives 10 &lt; 100,
	/// so 100 is returned and the first bet jumps to the minimum; otherwise the chip value is
	/// returned.
	/// </summary>
	private int CheckBetLimit()
	{
		
		if((currentBet + ABMainScript.ChipSelected) < lowerLimit)
		{
			MessageBox.Show("Lower Limit is "+lowerLimit.ToString());
			return (int)lowerLimit;
			
		}
		else
		{
			return ABMainScript.ChipSelected;
		}
	}


	/// <summary>
	/// Reads dr_type from the current game's bytes as UTF-8. Betting stops when dr_type contains
	/// "F" and under five seconds remain.
	/// </summary>
	private void PlaceBets(float lowerLimit,float upperLimit,int chip)
	{

		string dr_type=System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		if(dr_type.Contains ("F")&&Globals.timeRemaining.Seconds<5&&Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes==0)
		{
			
			MessageBox.Show("No more Btes are Allowed");
			return;
		}

		// The ceiling is tested with ABMainScript.ChipSelected while chip is the amount added.
		// Example: upperLimit 1000, currentBet 950, chip 50 gives 1000, which is accepted.
		if( (currentBet + ABMainScript.ChipSelected) <= upperLimit )
		{
			
			currentBet += chip;
			Globals.TotalBet += chip;
			ABMainScript.undostack.Push(new Undo(){cartItem = new ABCart(){cartObject = this.gameObject.name, betamt = chip}, operation = 'A'});
			ABMainScript.mainScriptObj.undoButton.interactable = true;
			InstantiateOnTable();
			// Spin is enabled for dr_type starting with 'F', or starting with 'O' while the
			// auto-spin window is hidden.
			if(dr_type[0] == 'F' || (dr_type[0] == 'O' && AutoSpinControler.thisObj!=null && !AutoSpinControler.thisObj.window.activeSelf))
			{
				ABMainScript.mainScriptObj.spinButton.interactable = true;
			}
			ABMainScript.mainScriptObj.clearButton.interactable = true;
			ABMainScript.mainScriptObj.deleteBetToggle.interactable = true;
		}
		else
		{
			MessageBox.Show(" Your Upper Limit is  "+upperLimit.ToString()); 
		}

	}
	/// <summary>
	/// Picks the prefab for the largest denomination that divides currentBet exactly; indexes 0 to
	/// 9 match 1, 10, 50, 100, 500, 1000, 5000, 10000, 25000 and 100000. Example: 1500 fails
	/// 100000, 25000, 10000, 5000 and 1000, then 1500 % 500 is 0, giving index 4. Returns null when
	/// currentBet is not positive.
	/// </summary>
	public GameObject getgameobjectTobeInstatiated()
	{
		if(currentBet>0)
		{
			if(currentBet%100000==0)
				return ABMainScript.chipsPrefab[9];
			else if(currentBet%25000==0)
				return ABMainScript.chipsPrefab[8];
			else if(currentBet%10000==0)
				return ABMainScript.chipsPrefab[7];
			else if(currentBet%5000==0)
				return ABMainScript.chipsPrefab[6];
			else if(currentBet%1000==0)
				return ABMainScript.chipsPrefab[5];
			else if(currentBet%500==0)
				return ABMainScript.chipsPrefab[4];
			else if(currentBet%100==0)
				return ABMainScript.chipsPrefab[3];
			else if(currentBet%50==0)
				return ABMainScript.chipsPrefab[2];
			else if(currentBet%10==0)
				return ABMainScript.chipsPrefab[1];
			else if(currentBet%1==0)
				return ABMainScript.chipsPrefab[0];
		}
		return null;
	}	

	/// <summary>
	/// Returns the existing chip unchanged if there is one. Otherwise it clones the prefab at the
	/// spot and scales both axes by Screen.width / 1600 times its y scale; an 800-wide screen with
	/// y scale 1 gives 0.5.
	/// </summary>
	public GameObject Instantiation(GameObject toBeInstanciated)
	{
		if(this.instance!=null)
		{
			return instance;
		}
		if(toBeInstanciated!=null)
		{
			GameObject tempChip=  Instantiate(toBeInstanciated, gameObject.transform.position, Quaternion.identity) as GameObject;

			tempChip.GetComponent<RectTransform>().localScale = new Vector2((((float)Screen.width/ 1600f)* tempChip.GetComponent<RectTransform>().localScale.y) , (((float)Screen.width/ 1600f)* tempChip.GetComponent<RectTransform>().localScale.y));
			return tempChip;
		}
		return null;
	}


	/// <summary>
	/// The first chip is created and registered in CoinInstances; later calls only swap its
	/// ChipImage sprite to the new denomination. Each call then refreshes the label and calls
	/// AddToCart with the updated amount.
	/// </summary>
	public ABCart InstantiateOnTable()
	{
		GameObject obj = getgameobjectTobeInstatiated();
		if(obj==null)
		{
			return null;
		}

		if(instance==null)
		{
			instance =  Instantiation(obj);

			instance.transform.SetParent(gameObject.transform);

			ABMainScript.CoinInstances.Add(instance);
		}
		else
		{
			instance.transform.Find("ChipImage").GetComponent<Image>().sprite=obj.transform.Find("ChipImage").GetComponent<Image>().sprite;
		}

		cart.betamt=currentBet;
		instance.transform.GetComponentInChildren<Text>().text = Globals.GetCoinAmount(currentBet);
		// With m_id 2 the amount is also written to the spot's own BetText child.
		if(FileReader.m_fileReader.m_id == 2)
		{
			gameObject.transform.Find("BetText").gameObject.GetComponent<Text>().text =  Globals.GetCoinAmount(currentBet);
		}
		ABMainScript.mainScriptObj.AddToCart(cart);
		return cart;
	}

	/// <summary>
	/// Queues the chip with this spot's losing speed for the loss animation.
	/// </summary>
	public void LooseInstiate()
	{
		Globals.LooseObjs lobjs;
		lobjs.m_sped = m_looseSpeed;
		lobjs.LooseObj = instance;
		Globals.m_looseObj.Add (lobjs);
	}

	/// <summary>
	/// Highlights the first child image and queues the chip for the win animation. If the chip was
	/// cleared it is rebuilt from currentBet; with currentBet 0 no prefab is found and nothing is
	/// queued.
	/// </summary>
	public void WinInstiate()
	{
		if(instance)
		{
			Image Winobj = instance.transform.GetChild(0).GetComponent<Image>();
			Winobj.gameObject.SetActive(true);
			Globals.WinObjs winObj;
			winObj.m_sped = m_winspeed;
			winObj.WinObj = instance;
			Globals.m_winObj.Add (winObj);
		}
		else
		{
			instance =Instantiation(getgameobjectTobeInstatiated());

			if(instance!=null)
			{
				instance.transform.SetParent(gameObject.transform);
				instance.transform.GetComponentInChildren<Text>().text= Globals.GetCoinAmount(currentBet);
				ABMainScript.CoinInstances.Add(instance);

				Image Winobj = instance.transform.GetChild(0).GetComponent<Image>();
				Winobj.gameObject.SetActive(true);
				Globals.WinObjs winObj;
				winObj.m_sped = m_winspeed;
				winObj.WinObj = instance;
				Globals.m_winObj.Add (winObj);
			}

		}
	}

	/// <summary>
	/// Removes one chip only when the stake covers it. InstantiateOnTable runs before the zero
	/// check; at zero it returns early, and the chip and cart entry are then dropped.
	/// </summary>
	void MinusBet()
	{
		if(currentBet >= ABMainScript.ChipSelected)
		{							
			ABMainScript.undostack.Push(new Undo(){cartItem = new ABCart(){cartObject = this.gameObject.name, betamt = ABMainScript.ChipSelected}, operation = 'R'});
			Globals.TotalBet -= ABMainScript.ChipSelected;
			currentBet -= ABMainScript.ChipSelected;
			InstantiateOnTable();
			if(currentBet == 0)
			{
				ABMainScript.CoinInstances.Remove(instance);
				ABMainScript.mainScriptObj.RemoveFromCart(cart);
				Destroy(instance);
				instance = null;
			}			
			if(Globals.TotalBet ==0)
			{
				ABMainScript.mainScriptObj.spinButton.interactable = false;
				ABMainScript.mainScriptObj.clearButton.interactable = false;
				ABMainScript.mainScriptObj.deleteBetToggle.interactable = false;
			}
		}	
	}

	/// <summary>
	/// Clears the whole stake without adding an undo entry, then disables spin, clear and delete
	/// once the table total reaches zero.
	/// </summary>
	public void RemoveBet()
	{
		if(currentBet > 0)
		{
			Globals.TotalBet -= currentBet;
			currentBet = 0;
			
			ABMainScript.CoinInstances.Remove(instance);
			ABMainScript.mainScriptObj.RemoveFromCart(cart);
			Destroy(instance);
			instance = null;
			
			if(Globals.TotalBet ==0)
			{
				ABMainScript.mainScriptObj.spinButton.interactable = false;
				ABMainScript.mainScriptObj.clearButton.interactable = false;
				ABMainScript.mainScriptObj.deleteBetToggle.interactable = false;
			}
		}
	}

}
