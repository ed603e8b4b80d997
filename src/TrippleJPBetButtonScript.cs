/*
 * Drives one numbered cell of the triple-number betting grid. A left click adds the selected chip
 * to that number's stake in the shared TrippleJPMainScript.trippleBet array, a right click opens a
 * field for typing an amount, and ClearBet removes the stake. The cell's number is its object name
 * plus the static paneSelected offset, so the same on-screen button stands for another number once
 * the pane changes. Each change also updates TotalBet and Globals.betCount and pushes one undo
 * entry, then GUIUpdate redraws the label, the stake badge and, on mobile, the PLAY total.
 */
using System;
using System.Linq;
using Drarolia.Math;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TrippleJPBetButtonScript : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
	private void Start()
	{
		// Every button's Start resets the shared pane to 0, so the grid opens on the first hundred
		// numbers.
		TrippleJPBetButtonScript.paneSelected = 0;
		this.ButtonImageTransform = base.transform.Find("ButtonImage");
		// The object name must parse as an integer or int.Parse throws; GUIUpdate repeats this so
		// the number follows pane changes.
		this.currentButton = int.Parse(base.gameObject.name) + TrippleJPBetButtonScript.paneSelected;
		// Only desktop layouts look up the clear button and the typed-amount field here.
		if (!Globals.isMobile)
		{
			this.clearButton = base.transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
			this.inputField = base.transform.Find("InputFieldTriple").GetComponent<InputField>();
			this.clearButton.onClick.AddListener(delegate()
			{
				this.ClearBet();
			});
			// GetInput runs whenever editing ends, including when focus leaves the field; it
			// stakes the amount only if Enter was pressed that frame.
			this.inputField.onEndEdit.AddListener(delegate(string a)
			{
				this.GetInput(this.inputField);
			});
		}
		this.m_win = base.transform.Find("Win");
		this.GUIUpdate();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		TrippleJPOnToggleClickScript.togleClick = false;
		// Betting is refused while the table is not interactable or auto-spin is looping.
		if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
		{
			MessageBox.Show("No More Bets Allowed");
			return;
		}
		// Only a left click needs a chip; a right click falls through to the typed-amount path.
		if (TrippleJPMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
		{
			MessageBox.Show(Globals.Server_Error = "Please select a chip");
			return;
		}
		// With the remove toggle on, either button clears this cell's stake instead of adding to
		// it.
		if (TrippleJPMainScript.mainScript.m_removeToggle.isOn)
		{
			this.ClearBet();
			return;
		}
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			int num = this.CheckBetLimit();
			// The balance test uses the amount from CheckBetLimit, which may be raised to the
			// minimum, but the max-limit test below adds the raw chip. Example: max 100, stake 95,
			// chip 10 gives 105 > 100, so nothing is added.
			if (TrippleJPMainScript.Balance - (float)Globals.TotalBet >= (float)num)
			{
				if (TrippleJPMainScript.trippleBet[this.currentButton] + TrippleJPMainScript.chipSelected > Globals.m_trippleMaxLimit)
				{
					MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleMaxLimit.ToString());
				}
				else
				{
					// Only a cell going from zero to a stake takes a new slot, so betCount counts
					// numbers bet on, not clicks.
					if (TrippleJPMainScript.trippleBet[this.currentButton] == 0)
					{
						if (Globals.betCount == Globals.betCountLimit)
						{
							MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
							return;
						}
						Globals.betCount++;
					}
					base.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
					TrippleJPMainScript.trippleBet[this.currentButton] += num;
					TrippleJPMainScript.TotalBet += num;
					// One undo entry per click holds the tag, the absolute cell number and the
					// amount added.
					TrippleJPMainScript.AddToTripleUndo(new string[]
					{
						this.tag
					}, new int[]
					{
						this.currentButton
					}, new int[]
					{
						num
					});
				}
			}
			else
			{
				MessageBox.Show(Globals.Server_Error = "Low Points");
			}
		}
		else if (eventData.button == PointerEventData.InputButton.Right)
		{
			// A typed bet on an empty cell would need a new slot, so the field is not opened at
			// the count limit.
			if (TrippleJPMainScript.trippleBet[this.currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
			{
				Globals.Server_Error = "Bet Limit reached";
				MessageBox.Show("Bet Limit reached");
				return;
			}
			// The field opened last is hidden before this one is shown and focused.
			if (TrippleJPMainScript.previousGameObject != null && TrippleJPMainScript.previousGameObject != base.gameObject)
			{
				TrippleJPMainScript.previousGameObject.SetActive(false);
			}
			this.inputField.gameObject.SetActive(true);
			Globals.currentInputField = this.inputField;
			TrippleJPMainScript.eventSystem.SetSelectedGameObject(this.inputField.gameObject);
			TrippleJPMainScript.previousGameObject = this.inputField.gameObject;
		}
		// The early returns above skip this redraw.
		this.GUIUpdate();
	}

	private int CheckBetLimit()
	{
		// Returns the amount a click adds: the chip, or the table minimum when stake plus chip
		// would fall short of it. Example: minimum 10, stake 0, chip 5 gives 5 < 10, so 10 is
		// added; with stake 5 the sum 10 passes and 5 is added.
		if ((float)TrippleJPMainScript.trippleBet[this.currentButton] + TrippleJPMainScript.chipSelected < (float)Globals.m_trippleMinLimit)
		{
			MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
			return Globals.m_trippleMinLimit;
		}
		return (int)TrippleJPMainScript.chipSelected;
	}

	public void GUIUpdate()
	{
		this.currentButton = int.Parse(base.gameObject.name) + TrippleJPBetButtonScript.paneSelected;
		// The registry is keyed by on-screen position, the plain name without the pane offset.
		TrippleJPMainScript.m_trippleBUtScript[int.Parse(base.gameObject.name)] = this;
		string path = Globals.isMobile ? "TrippleButtonText" : "Text";
		string str;
		// Pads to three digits: 7 becomes 007, 42 becomes 042, 123 stays as it is.
		if (this.currentButton < 10)
		{
			str = "00" + this.currentButton.ToString();
		}
		else if (this.currentButton >= 10 && this.currentButton < 100)
		{
			str = "0" + this.currentButton.ToString();
		}
		else
		{
			str = this.currentButton.ToString();
		}
		// The same padded text goes to both the plain label and the label on the stake badge.
		base.transform.Find(path).GetComponent<Text>().text = (base.transform.Find("ButtonImage/ButtonLabel").GetComponent<Text>().text = str);
		// The badge is shown only for a nonzero stake.
		this.ButtonImageTransform.gameObject.SetActive(TrippleJPMainScript.trippleBet[this.currentButton] != 0);
		this.ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = TrippleJPMainScript.trippleBet[this.currentButton].ToString();
		// After the registration above this entry is this script, so the chain hides this cell's
		// own Win marker on each redraw.
		if (TrippleJPMainScript.m_trippleBUtScript[int.Parse(base.gameObject.name)] != null && TrippleJPMainScript.m_trippleBUtScript[int.Parse(base.gameObject.name)].m_win != null && TrippleJPMainScript.m_trippleBUtScript[int.Parse(base.gameObject.name)].m_win.gameObject != null)
		{
			TrippleJPMainScript.m_trippleBUtScript[int.Parse(base.gameObject.name)].m_win.gameObject.SetActive(false);
		}
		// The delete overlay follows the remove toggle; mobile and desktop prefabs name it
		// differently.
		if (Globals.isMobile && TrippleJPMainScript.mainScript)
		{
			this.ButtonImageTransform.Find("Overlay").gameObject.SetActive(TrippleJPMainScript.mainScript.m_removeToggle.isOn);
		}
		else if (!Globals.isMobile && TrippleJPMainScript.mainScript)
		{
			this.ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(TrippleJPMainScript.mainScript.m_removeToggle.isOn);
		}
		if (Globals.isMobile)
		{
			// The mobile bet indicator is shown if any number has a stake and hidden when all are
			// zero.
			for (int i = 0; i < TrippleJPMainScript.trippleBet.Length; i++)
			{
				if (TrippleJPMainScript.trippleBet[i] != 0)
				{
					TrippleJPMainScript.mainScript.m_tripleBetimg.gameObject.SetActive(true);
				}
			}
			if (TrippleJPMainScript.trippleBet.Select((int s) => s).Count((int v) => v != 0) == 0)
			{
				TrippleJPMainScript.mainScript.m_tripleBetimg.gameObject.SetActive(false);
			}
		}
		// Sums every stake into M_val; the PLAY text is rewritten on each pass and ends with the
		// full total, then M_val is reset so the next redraw starts from zero. Skipped while
		// togleClick is set.
		if (TrippleJPMainScript.mainScript.m_tripplePlayText != null && !TrippleJPOnToggleClickScript.togleClick && Globals.isMobile)
		{
			for (int j = 0; j < TrippleJPMainScript.trippleBet.Length; j++)
			{
				if (TrippleJPMainScript.trippleBet[j] != 0)
				{
					this.M_val += TrippleJPMainScript.trippleBet[j];
				}
				TrippleJPMainScript.mainScript.m_tripplePlayText.text = "PLAY:" + this.M_val.ToString();
			}
			this.M_val = 0;
		}
	}

	public void ClearBet()
	{
		// Clearing the flag lets GUIUpdate rewrite the PLAY total.
		TrippleJPOnToggleClickScript.togleClick = false;
		if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
		{
			return;
		}
		// The undo entry is pushed before the stake is zeroed so it can carry the negative of the
		// old amount; an empty cell pushes an entry of 0.
		TrippleJPMainScript.AddToTripleUndo(new string[]
		{
			this.tag
		}, new int[]
		{
			this.currentButton
		}, new int[]
		{
			-TrippleJPMainScript.trippleBet[this.currentButton]
		});
		if (TrippleJPMainScript.trippleBet[this.currentButton] != 0)
		{
			Globals.betCount--;
		}
		TrippleJPMainScript.TotalBet -= TrippleJPMainScript.trippleBet[this.currentButton];
		TrippleJPMainScript.trippleBet[this.currentButton] = 0;
		// When the last stake is cleared, the double-up button is hidden and the last-bet button
		// shown in its place.
		if (TrippleJPMainScript.mainScript.m_doubleUpButton.interactable && TrippleJPMainScript.TotalBet == 0f)
		{
			TrippleJPMainScript.mainScript.m_doubleUpButton.interactable = false;
			TrippleJPMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(false);
			TrippleJPMainScript.mainScript.m_lastBetButton.gameObject.SetActive(true);
			TrippleJPMainScript.mainScript.m_lastBetButton.interactable = true;
		}
		this.GUIUpdate();
	}

	public void GetInput(InputField myInput)
	{
		if (myInput.text != "")
		{
			// True only if Enter was pressed this frame, so leaving the field by clicking
			// elsewhere discards the typed amount.
			TrippleJPMainScript.boolSubmitVal = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));
			// Non-numeric text makes int.Parse throw.
			int num = int.Parse(myInput.text);
			// Zero, negative, unaffordable or non-Enter amounts are dropped with no message.
			if (num > 0 && TrippleJPMainScript.Balance - (float)Globals.TotalBet >= (float)num && TrippleJPMainScript.boolSubmitVal)
			{
				// A number that had no stake adds to betCount here with no count-limit check. The
				// max-limit check runs for every cell, the min-limit check for a new number.
				if (TrippleJPMainScript.trippleBet[this.currentButton] + num > Globals.m_trippleMaxLimit)
				{
					myInput.text = "";
					myInput.gameObject.SetActive(false);
					MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleMaxLimit.ToString());
					return;
				}
				if (TrippleJPMainScript.trippleBet[this.currentButton] == 0)
				{
					if ((float)num < (float)Globals.m_trippleMinLimit)
					{
						myInput.text = "";
						myInput.gameObject.SetActive(false);
						MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
						return;
					}
					Globals.betCount++;
				}
				TrippleJPMainScript.boolSubmitVal = false;
				TrippleJPMainScript.TotalBet += num;
				TrippleJPMainScript.trippleBet[this.currentButton] += num;
				TrippleJPMainScript.AddToTripleUndo(new string[]
				{
					this.tag
				}, new int[]
				{
					this.currentButton
				}, new int[]
				{
					num
				});
				this.GUIUpdate();
			}
			// The field is emptied and hidden whether or not the amount was accepted.
			myInput.text = "";
		}
		myInput.gameObject.SetActive(false);
	}

	/// <summary>
	/// Absolute index into trippleBet: the object name plus paneSelected.
	/// </summary>
	public int currentButton;

	public Transform ButtonImageTransform;

	public Transform m_win;

	public Button clearButton;

	public InputField inputField;

	/// <summary>
	/// Hundreds offset shared by every button, set by the pane toggles and reset in Start.
	/// </summary>
	public static int paneSelected;

	/// <summary>
	/// Scratch total for the PLAY text, zero between redraws.
	/// </summary>
	private int M_val;
}
