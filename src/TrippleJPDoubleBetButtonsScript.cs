/*
 * Handles input on one double-bet cell of the triple jackpot board. A left click stakes the
 * selected chip, raised to the double minimum when the cell would otherwise fall short, after
 * balance, maximum and bet-count checks. A right click opens the cell's input field, and GetInput
 * applies the typed amount when editing ends. ClearBet removes the cell's whole stake. Each change
 * updates TrippleJPMainScript.doubleBet and TotalBet, Globals.betCount and the undo list, then
 * redraws the cell through GUIUpdate.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TrippleJPDoubleBetButtonsScript : MonoBehaviour, IPointerDownHandler
{
    public int currentButton;
    public Transform ButtonImageTransform;
    public Transform m_win;
    public Button clearButton;
    public InputField inputField;
    /// <summary>
    /// Filled in Start, using the number parsed from each cell's GameObject name as the slot.
    /// </summary>
    public static TrippleJPDoubleBetButtonsScript[] m_doubleButtonScript = new TrippleJPDoubleBetButtonsScript[100];
    private int M_val;
    // Use this for initialization
    void Start()
    {
        // Desktop builds find the clear button and input field under this object and wire them;
        // mobile builds keep the serialized references.
        if (!Globals.isMobile)
        {
            clearButton = transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
            inputField = transform.Find("InputFieldDouble").GetComponent<InputField>();
            clearButton.onClick.AddListener(() =>
            {
                ClearBet();
            });
            // onEndEdit passes the text, but GetInput reads the field itself.
            inputField.onEndEdit.AddListener((string STR) =>
            {
                GetInput(inputField);
            });
        }
        m_win = this.transform.Find("Win");
        ButtonImageTransform = transform.Find("ButtonImage");
        // The GameObject name must parse as an integer; that number is both this cell's index into
        // doubleBet and its slot in m_doubleButtonScript.
        currentButton = int.Parse(gameObject.name);
        m_doubleButtonScript[currentButton] = this;
    }
    private string STR = "";
    public void OnPointerDown(PointerEventData eventData)
    {
        TrippleJPOnToggleClickScript.togleClick = false;
        // Bets are refused while Globals disallows interaction or an auto-spin loop is running.
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        // With the remove toggle on, any mouse button clears this cell.
        if (TrippleJPMainScript.mainScript.m_removeToggle.isOn)//Delete mode.
        {
            ClearBet();
            return;
        }
        else if (TrippleJPMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            // A left click with no chip selected only shows a prompt; right clicks go on to the
            // input field.
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }
        else
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                // Example: with chipSelected 10, a minimum of 50 and an empty cell, 0 + 10 < 50,
                // so 50 is staked; once the cell holds 50, each later click adds 10.
                int SelectedChip = CheckBetLimit();
                // Free balance is Balance minus the amount already bet.
                if (TrippleJPMainScript.Balance - Globals.TotalBet >= SelectedChip)
                {
                    if (TrippleJPMainScript.doubleBet[currentButton] + TrippleJPMainScript.chipSelected > Globals.m_trippleDoubleMaxLimit)
                    {
                        Globals.Server_Error = "You Reached to " + Globals.m_trippleDoubleMaxLimit;
                        MessageBox.Show(Globals.Server_Error);
                    }
                    else
                    {
                        // betCount counts cells that hold a bet, so it grows only when an empty
                        // cell gets its first chips, and such a click is refused once
                        // betCountLimit is reached.
                        if (TrippleJPMainScript.doubleBet[currentButton] == 0)
                        {
                            if (Globals.betCount == Globals.betCountLimit)
                            {
                                Globals.Server_Error = "Bet Limit reached";
                                MessageBox.Show(Globals.Server_Error);
                                return;
                            }
                            else
                            {
                                Globals.betCount++;
                            }
                        }

                        GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
                        TrippleJPMainScript.doubleBet[currentButton] += SelectedChip;
                        TrippleJPMainScript.TotalBet += SelectedChip;
                        // The undo entry records the tag, the cell and the amount actually staked,
                        // which may be the raised minimum.
                        TrippleJPMainScript.AddToTripleUndo(new string[] { tag }, new int[] { currentButton }, new int[] { SelectedChip });
                    }
                }
                else
                {
                    Globals.Server_Error = "No enough balance";
                    MessageBox.Show("Low Points");
                }
            }
            else if (eventData.button == PointerEventData.InputButton.Right)
            {
                // A right click on an empty cell is refused at the bet-count limit, but the count
                // itself changes only when GetInput commits an amount.
                if (TrippleJPMainScript.doubleBet[currentButton] == 0)
                {
                    if (Globals.betCount == Globals.betCountLimit)
                    {
                        Globals.Server_Error = "Bet Limit reached";
                        MessageBox.Show("Bet Limit reached");
                        return;
                    }
                }
                // Only one input field stays open: a field opened earlier by another cell is
                // hidden first.
                if (TrippleJPMainScript.previousGameObject != null && TrippleJPMainScript.previousGameObject != this.gameObject)
                {
                    TrippleJPMainScript.previousGameObject.SetActive(false);
                }
                inputField.gameObject.SetActive(true);
                Globals.currentInputField = inputField;
                // Focus goes to the field, so the typed amount reaches GetInput when editing ends.
                TrippleJPMainScript.eventSystem.SetSelectedGameObject(inputField.gameObject);
                TrippleJPMainScript.previousGameObject = inputField.gameObject;
            }
        }
        // Paths that return early skip this redraw; every other path refreshes the cell.
        GUIUpdate();
    }
    /// <summary>
    /// Returns the amount a left click should stake: the double minimum, with a message, when the
    /// cell would stay below it, or else the selected chip.
    /// </summary>
    private int CheckBetLimit()
    {
        if (TrippleJPMainScript.doubleBet[currentButton] + TrippleJPMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
            return Globals.m_trippleDoubleMinLimit;
        }
        else
        {
            return TrippleJPMainScript.chipSelected;
        }
    }
    public void GUIUpdate()
    {
        // The chip image shows only while this cell holds a bet.
        ButtonImageTransform.gameObject.SetActive(TrippleJPMainScript.doubleBet[currentButton] == 0 ? false : true);
        if (!Globals.isMobile)
        {
            m_doubleButtonScript[currentButton].m_win.gameObject.SetActive(false);
        }
        ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = TrippleJPMainScript.doubleBet[currentButton].ToString();
        // Mobile and desktop layouts use differently named overlays to mark delete mode.
        if (TrippleJPMainScript.mainScript && Globals.isMobile)
            ButtonImageTransform.Find("Overlay").gameObject.SetActive(TrippleJPMainScript.mainScript.m_removeToggle.isOn);
        else if (!Globals.isMobile && TrippleJPMainScript.mainScript)
            ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(TrippleJPMainScript.mainScript.m_removeToggle.isOn);

        if(Globals.isMobile)
        {
            // On mobile, the double-bet indicator shows if any cell holds a bet and hides when
            // none does.
            for (int i = 0; i < TrippleJPMainScript.doubleBet.Length; i++)
            {
                if ((TrippleJPMainScript.doubleBet[i] != 0))
                {
                    TrippleJPMainScript.mainScript.m_doubleBetimg.gameObject.SetActive(true);
                }
            }
            if (TrippleJPMainScript.doubleBet.Select(s => s).Count(v => v != 0) == 0)
            {
                TrippleJPMainScript.mainScript.m_doubleBetimg.gameObject.SetActive(false);
            }
        }
        
       
        // Sums all double bets into the PLAY label, so bets of 10 and 20 give "PLAY:30"; M_val is
        // reset afterwards so the next refresh starts from zero.
        if (TrippleJPMainScript.mainScript.m_doublePlayText != null && TrippleJPOnToggleClickScript.togleClick == false && Globals.isMobile)
        {
            for (int i = 0; i < TrippleJPMainScript.doubleBet.Length; i++)
            {
                if ((TrippleJPMainScript.doubleBet[i] != 0))
                {
                    M_val += TrippleJPMainScript.doubleBet[i];
                }
                TrippleJPMainScript.mainScript.m_doublePlayText.text = "PLAY:" + M_val;
            }
            M_val = 0;
        }
    }
    public void ClearBet()
    {
        TrippleJPOnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
            return;
        // The undo entry stores the negated stake before the cell is zeroed, so undo can put it
        // back.
        TrippleJPMainScript.AddToTripleUndo(new string[] { tag }, new int[] { currentButton }, new int[] { -TrippleJPMainScript.doubleBet[currentButton] });
        // Clearing an empty cell leaves betCount unchanged.
        if (TrippleJPMainScript.doubleBet[currentButton] != 0)
            Globals.betCount--;
        TrippleJPMainScript.TotalBet = TrippleJPMainScript.TotalBet - TrippleJPMainScript.doubleBet[currentButton];
        TrippleJPMainScript.doubleBet[currentButton] = 0;
        // When no bet remains, the double-up button is swapped for the last-bet button.
        if (TrippleJPMainScript.mainScript.m_doubleUpButton.interactable == true && TrippleJPMainScript.TotalBet == 0)
        {
            TrippleJPMainScript.mainScript.m_doubleUpButton.interactable = false;
            TrippleJPMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(false);
            TrippleJPMainScript.mainScript.m_lastBetButton.gameObject.SetActive(true);
            TrippleJPMainScript.mainScript.m_lastBetButton.interactable = true;
        }
        GUIUpdate();
    }
    public void GetInput(InputField myInput)
    {
        if (myInput.text != "")
        {
            // An amount is submitted only when Return or keypad Enter is down in this frame;
            // ending the edit any other way discards the text.
            TrippleJPMainScript.boolSubmitVal = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
            // int.Parse throws if the text is not an integer.
            int SelectChip = int.Parse(myInput.text);
            // Zero and amounts above the free balance are dropped. This path does not apply
            // betCountLimit.
            if (SelectChip > 0 && TrippleJPMainScript.Balance - Globals.TotalBet >= SelectChip)
            {
                if (TrippleJPMainScript.boolSubmitVal)
                {
                    // Unlike a click, a typed amount that breaks the maximum or minimum is
                    // rejected outright, not adjusted.
                    if (TrippleJPMainScript.doubleBet[currentButton]+SelectChip > Globals.m_trippleDoubleMaxLimit)
                    {
                        myInput.text = "";
                        myInput.gameObject.SetActive(false);
                        MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleDoubleMaxLimit);
                        return;
                    }
                    // The minimum applies only to the first amount in an empty cell; later typed
                    // amounts may be smaller.
                    if (TrippleJPMainScript.doubleBet[currentButton] == 0)
                    {
                        if (SelectChip < Globals.m_trippleDoubleMinLimit)
                        {
                            myInput.text = "";
                            myInput.gameObject.SetActive(false);
                            MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                            return;
                        }
                        Globals.betCount++;
                    }
                    TrippleJPMainScript.boolSubmitVal = false;
                    TrippleJPMainScript.TotalBet = TrippleJPMainScript.TotalBet + SelectChip;
                    TrippleJPMainScript.doubleBet[currentButton] = TrippleJPMainScript.doubleBet[currentButton] + SelectChip;
                    TrippleJPMainScript.AddToTripleUndo(new string[] { tag }, new int[] { currentButton }, new int[] { SelectChip });
                    GUIUpdate();
                }
            }
            // Whether or not the amount was applied, the field is emptied and then hidden.
            myInput.text = "";
        }
        myInput.gameObject.SetActive(false);
    }
}
