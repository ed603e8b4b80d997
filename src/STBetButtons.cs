/*
 * Handles one numbered betting spot. Each instance registers itself in a static array under its
 * GameObject name. Clicks, the desktop clear button and the desktop amount field all change the
 * spot's stake in STMainScript.singleBet, along with STMainScript.TotalBet and Globals.betCount.
 * Every change is also recorded through STMainScript.AddToTripleUndo as the spot's tag, index and
 * signed amount. Left clicks add a chip and right clicks remove one, but while the remove toggle
 * is on, either click clears the spot instead. After a change, GuiUpdateSingleTimerTriple
 * refreshes the spot's labels and its remove marker.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class STBetButtons : MonoBehaviour, IPointerDownHandler, IPointerExitHandler
{
	public int currentButton;

	public Transform ButtonImageTransform;

	public Transform m_win;

	/// <summary>
	/// Shared registry indexed by spot number. Start fills it, so a spot's GameObject name must be
	/// an integer from 0 to 9 to fit the ten slots.
	/// </summary>
	public static STBetButtons[] m_singleBUtScript = new STBetButtons[10];

	public Button clearButton;

	public InputField inputField;

	public Image m_singleTimerimg;

	public Text ButtonValue;

	private void Start()
	{
		// The clear button and the typed-amount field are looked up and wired only on desktop; on
		// mobile they stay as assigned in the inspector and get no listeners.
		if (!Globals.isMobile)
		{
			if (base.transform.Find("ButtonImage/ClearButton") != null)
			{
				clearButton = base.transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
			}
			if (base.transform.Find("InputFieldSingle") != null)
			{
				inputField = base.transform.Find("InputFieldSingle").GetComponent<InputField>();
			}
			if (clearButton != null)
			{
				clearButton.onClick.AddListener(delegate
				{
					ClearBet();
				});
			}
			if (inputField != null)
			{
				// onEndEdit fires on Enter and on focus loss alike; GetInput checks for Enter
				// itself.
				inputField.onEndEdit.AddListener(delegate(string a)
				{
					GetInput(inputField);
				});
			}
		}
		if (base.transform.Find("ButtonImage") != null)
		{
			ButtonImageTransform = base.transform.Find("ButtonImage");
		}
		// int.Parse throws if the name is not numeric, which stops Start before the spot is
		// registered.
		currentButton = int.Parse(base.gameObject.name);
		m_singleBUtScript[currentButton] = this;
	}

	public void OnPointerExit(PointerEventData eventdata)
	{
		// Clears the Button's selected visual state when the pointer leaves the spot.
		GetComponent<Button>().OnDeselect(eventdata);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			// Betting is refused while betting is closed or auto-spin is running; each later guard
			// also returns before any stake changes.
			if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
			{
				MessageBox.Show("No More Bets Allowed");
				return;
			}
			if (STMainScript.mainScript.m_removeToggle.isOn)
			{
				ClearBet();
				return;
			}
			if (STMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
			{
				Globals.Server_Error = "Please select a chip";
				MessageBox.Show(Globals.Server_Error);
				return;
			}
			if (eventData.button == PointerEventData.InputButton.Left)
			{
				// The amount to add can exceed the chip: with a lower limit of 10, an empty spot
				// and a 5 chip, CheckBetLimit returns 10.
				int num = CheckBetLimit();
				// The balance check uses the amount actually added, while the upper-limit check
				// below uses the current stake plus the chip value.
				if ((long)STMainScript.Balance - Globals.TotalBet >= num)
				{
					if ((long)(STMainScript.singleBet[currentButton] + STMainScript.chipSelected) > Globals.SingleUpperLimitValue)
					{
						Globals.Server_Error = "You Reached to " + Globals.SingleUpperLimitValue;
						MessageBox.Show(Globals.Server_Error);
						return;
					}
					// betCount counts spots holding a non-zero stake, so it grows only when a spot
					// goes from 0 to a stake, and only while below betCountLimit.
					if (STMainScript.singleBet[currentButton] == 0)
					{
						if (Globals.betCount == Globals.betCountLimit)
						{
							Globals.Server_Error = "Bet Limit reached";
							MessageBox.Show(Globals.Server_Error);
							return;
						}
						Globals.betCount++;
					}
					GetComponent<AudioSource>().PlayOneShot(STMainScript.mainScript.m_clip);
					STMainScript.singleBet[currentButton] += num;
					STMainScript.TotalBet += num;
					// Records a positive delta so an undo can subtract exactly what this click
					// added.
					STMainScript.AddToTripleUndo(new string[1] { base.tag }, new int[1] { currentButton }, new int[1] { num });
				}
				else
				{
					Globals.Server_Error = "No enough balance";
					MessageBox.Show(Globals.Server_Error);
				}
			}
			else
			{
				if (STMainScript.singleBet[currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
				{
					Globals.Server_Error = "Bet Limit reached";
					MessageBox.Show(Globals.Server_Error);
					return;
				}
				if (STMainScript.previousGameObject != null)
				{
					STMainScript.previousGameObject.SetActive(value: false);
				}
			}
		}
		else if (eventData.button == PointerEventData.InputButton.Right)
		{
			if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
			{
				MessageBox.Show("No More Bets Allowed");
				return;
			}
			if (STMainScript.mainScript.m_removeToggle.isOn)
			{
				ClearBet();
				return;
			}
			if (STMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Right)
			{
				Globals.Server_Error = "Please select a chip";
				MessageBox.Show(Globals.Server_Error);
				return;
			}
			// A right click removes one chip only if the stake covers it. For example, 15 with a
			// 10 chip drops to 5, and a second click does nothing because 5 is less than 10.
			if (STMainScript.singleBet[currentButton] > 0)
			{
				GetComponent<AudioSource>().PlayOneShot(STMainScript.mainScript.m_clip);
				MinusBet();
			}
		}
		GuiUpdateSingleTimerTriple();
	}

	/// <summary>
	/// Shows a message and returns the lower limit when the stake after this chip would still fall
	/// below it; otherwise returns the chip value.
	/// </summary>
	private int CheckBetLimit()
	{
		if ((long)(STMainScript.singleBet[currentButton] + STMainScript.chipSelected) < Globals.SingleLowerLimitValue)
		{
			MessageBox.Show("Lower Limit is " + Globals.SingleLowerLimitValue);
			return Globals.SingleLowerLimitValue;
		}
		return (int)STMainScript.chipSelected;
	}

	private void MinusBet()
	{
		if (STMainScript.singleBet[currentButton] >= STMainScript.chipSelected)
		{
			// The undo record is written before the stake changes and carries the negative chip
			// value.
			STMainScript.AddToTripleUndo(new string[1] { base.tag }, new int[1] { currentButton }, new int[1] { -STMainScript.chipSelected });
			STMainScript.singleBet[currentButton] -= STMainScript.chipSelected;
			STMainScript.TotalBet -= STMainScript.chipSelected;
			// When a spot falls back to 0, betCount is decremented to match the increment made
			// when it was first bet on.
			if (STMainScript.singleBet[currentButton] == 0)
			{
				Globals.betCount--;
			}
		}
	}

	/// <summary>
	/// Shows the spot's chip image only while its stake is non-zero, writes the stake into
	/// BetValue, and shows the platform's delete overlay according to the remove toggle.
	/// </summary>
	public void GUIUpdate()
	{
		ButtonImageTransform.gameObject.SetActive((STMainScript.singleBet[currentButton] != 0) ? true : false);
		if (!Globals.isMobile)
		{
			m_singleBUtScript[currentButton].m_win.gameObject.SetActive(value: false);
		}
		ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = STMainScript.singleBet[currentButton].ToString();
		if (Globals.isMobile && (bool)STMainScript.mainScript)
		{
			ButtonImageTransform.Find("Overlay").gameObject.SetActive(STMainScript.mainScript.m_removeToggle.isOn);
		}
		else if (!Globals.isMobile && (bool)STMainScript.mainScript)
		{
			ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(STMainScript.mainScript.m_removeToggle.isOn);
		}
	}

	/// <summary>
	/// Mirrors the stake into the optional timer and value labels. Child 1 ends up active only when
	/// the remove toggle is on and the stake is above 0.
	/// </summary>
	public void GuiUpdateSingleTimerTriple()
	{
		if (m_singleTimerimg != null)
		{
			m_singleTimerimg.transform.GetChild(0).GetComponent<Text>().text = STMainScript.singleBet[currentButton].ToString();
		}
		if (ButtonValue != null)
		{
			ButtonValue.text = STMainScript.singleBet[currentButton].ToString();
		}
		if (STMainScript.mainScript.m_removeToggle.isOn && (bool)STMainScript.mainScript)
		{
			if (STMainScript.singleBet[currentButton] <= 0)
			{
				base.transform.GetChild(1).gameObject.SetActive(value: false);
				return;
			}
			base.transform.GetChild(1).gameObject.SetActive(STMainScript.mainScript.m_removeToggle.isOn);
		}
		else
		{
			base.transform.GetChild(1).gameObject.SetActive(STMainScript.mainScript.m_removeToggle.isOn);
		}
	}

	/// <summary>
	/// Does nothing while betting is closed or auto-spin is running. Otherwise it zeroes the spot,
	/// logging the whole removed stake as one negative undo entry.
	/// </summary>
	public void ClearBet()
	{
		if (Globals.boolInteractable && !AutoSpinControler.thisObj.loop)
		{
			STMainScript.AddToTripleUndo(new string[1] { base.tag }, new int[1] { currentButton }, new int[1] { -STMainScript.singleBet[currentButton] });
			if (STMainScript.singleBet[currentButton] != 0)
			{
				Globals.betCount--;
			}
			STMainScript.TotalBet -= STMainScript.singleBet[currentButton];
			STMainScript.singleBet[currentButton] = 0;
			base.transform.GetChild(1).gameObject.SetActive(value: false);
			// Once no stake remains, the double-up button is hidden and disabled and the last-bet
			// button is shown and enabled in its place.
			if (STMainScript.mainScript.m_doubleUpButton.interactable && STMainScript.TotalBet == 0f)
			{
				STMainScript.mainScript.m_doubleUpButton.interactable = false;
				STMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(value: false);
				STMainScript.mainScript.m_lastBetButton.gameObject.SetActive(value: true);
				STMainScript.mainScript.m_lastBetButton.interactable = true;
			}
			GuiUpdateSingleTimerTriple();
		}
	}

	/// <summary>
	/// Adds a typed amount to the spot, but only when Enter was pressed this frame. The field is
	/// always hidden afterwards, and it is emptied on every path where it held text.
	/// </summary>
	public void GetInput(InputField myInput)
	{
		if (myInput.text != "")
		{
			STMainScript.boolSubmitVal = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
			int num = int.Parse(myInput.text);
			if (num > 0 && (long)STMainScript.Balance - Globals.TotalBet >= num && STMainScript.boolSubmitVal)
			{
				// The upper limit applies to a spot that starts empty as well.
				if ((long)(STMainScript.singleBet[currentButton] + num) > Globals.SingleUpperLimitValue)
				{
					myInput.text = "";
					myInput.gameObject.SetActive(value: false);
					Globals.Server_Error = "You Reached to " + Globals.SingleUpperLimitValue;
					MessageBox.Show(Globals.Server_Error);
					return;
				}
				// The lower limit and bet count apply only to an empty spot. For example, with a
				// lower limit of 10, typing 5 is rejected on an empty spot but accepted on a spot
				// holding 20, giving 25.
				if (STMainScript.singleBet[currentButton] == 0)
				{
					if (num < Globals.SingleLowerLimitValue)
					{
						myInput.text = "";
						myInput.gameObject.SetActive(value: false);
						MessageBox.Show("Lower Limit is " + Globals.SingleLowerLimitValue);
						return;
					}
					if (Globals.betCount == Globals.betCountLimit)
					{
						myInput.text = "";
						myInput.gameObject.SetActive(value: false);
						Globals.Server_Error = "Bet Limit reached";
						MessageBox.Show(Globals.Server_Error);
						return;
					}
					Globals.betCount++;
				}
				STMainScript.boolSubmitVal = false;
				STMainScript.TotalBet += num;
				STMainScript.singleBet[currentButton] += num;
				STMainScript.AddToTripleUndo(new string[1] { base.tag }, new int[1] { currentButton }, new int[1] { num });
				GuiUpdateSingleTimerTriple();
			}
			myInput.text = "";
		}
		myInput.gameObject.SetActive(value: false);
	}
}
