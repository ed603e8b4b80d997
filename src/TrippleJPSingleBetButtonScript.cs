/*
 * Drives one single-bet number button, whose stake is kept in TrippleJPMainScript.singleBet at the
 * index given by its numeric name. A left click adds the selected chip. On desktop, a right click
 * opens a text field, and GetInput commits the typed amount. The remove toggle or the clear button
 * zeroes the stake through ClearBet. Each change updates TotalBet and Globals.betCount and logs an
 * undo entry under this object's tag. GUIUpdate then redraws the stake and the removal overlay,
 * plus the shared single-bet image and the PLAY total on mobile.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DraroliaGames.UI;
public class TrippleJPSingleBetButtonScript : MonoBehaviour, IPointerDownHandler
{
    public int currentButton;
    /// <summary>
    /// Registry filled in Start and indexed by button number, so names must parse to 0–9 or the
    /// assignment throws IndexOutOfRangeException.
    /// </summary>
    public static TrippleJPSingleBetButtonScript[] m_singleBUtScript = new TrippleJPSingleBetButtonScript[10];

    public Transform ButtonImageTransform;
    public Transform m_win;
    public Button clearButton;
    public InputField inputField;
    public Image m_singleTimerimg;
    /// <summary>
    /// Scratch sum for the PLAY label; GUIUpdate resets it to 0 after each use.
    /// </summary>
    private int M_val = 0;

    void Start()
    {
        // The clear button and the typed-entry field are looked up and wired only on desktop.
        if (!Globals.isMobile)
        {
            clearButton = transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
            inputField = transform.Find("InputFieldSingle").GetComponent<InputField>();
            clearButton.onClick.AddListener(() => {
                if (!Globals.boolInteractable)
                {
                    MessageBox.Show("No More Bets Allowed");
                    return;
                }
                ClearBet();
            });

            // onEndEdit also fires when focus is lost; GetInput commits only if Enter was pressed
            // in that frame.
            inputField.onEndEdit.AddListener((string x) => {
                GetInput(inputField);
            });
        }
        m_win = transform.Find("Win");
        ButtonImageTransform = transform.Find("ButtonImage");

        currentButton = int.Parse(this.gameObject.name);
        
        m_singleBUtScript[currentButton] = this;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TrippleJPOnToggleClickScript.togleClick = false;

        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        // With the remove toggle on, any click clears this number, before the chip is even
        // checked.
        if (TrippleJPMainScript.mainScript.m_removeToggle.isOn)
        {
            ClearBet();
            return;
        }
            
        if ((TrippleJPMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left))
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show(Globals.Server_Error);
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // The stake is the chip, raised to the single minimum when the cell total would
            // otherwise fall below it.
            int _betValue = CheckBetLimit();
            if (TrippleJPMainScript.Balance - Globals.TotalBet >= _betValue)
            {
                // Rejects the click when the current stake plus the selected chip exceeds the
                // single maximum. Example: max 500, stake 480, chip 25 gives 505, so nothing
                // changes.
                if (TrippleJPMainScript.singleBet[currentButton] + TrippleJPMainScript.chipSelected > Globals.m_trippleSingleMaxLimit)
                {
                    Globals.Server_Error = "You Reached to " + Globals.m_trippleSingleMaxLimit;
                    MessageBox.Show(Globals.Server_Error);
                }
                else
                {
                    // Only a cell that goes from empty to staked uses a bet slot, and it is
                    // refused when betCount already equals the limit.
                    if (TrippleJPMainScript.singleBet[currentButton] == 0)
                    {
                        if (Globals.betCount == Globals.betCountLimit)
                        {
                            Globals.Server_Error = "Bet Limit reached";
                            MessageBox.Show(Globals.Server_Error);
                            return;
                        }
                        else
                            Globals.betCount++;
                    }
                    this.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.m_clip);
                    TrippleJPMainScript.singleBet[currentButton] += _betValue;
                    TrippleJPMainScript.TotalBet += _betValue;
                    TrippleJPMainScript.AddToTripleUndo(new string[] { this.tag }, new int[] { currentButton }, new int[] { _betValue });
                }
            }
            else
            {
                Globals.Server_Error = "Low Points";
                MessageBox.Show(Globals.Server_Error);
            }
        }
        else
        {
            // Right click: an empty cell may not open the entry field when no bet slot is left.
            if (TrippleJPMainScript.singleBet[currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
            {

                Globals.Server_Error = "Bet Limit reached";
                MessageBox.Show(Globals.Server_Error);
                return;
            }
            // Only one entry field stays open: the one opened last is hidden before this one is
            // shown.
            if (TrippleJPMainScript.previousGameObject != null)
            {
                TrippleJPMainScript.previousGameObject.SetActive(false);
            }
            if (!Globals.isMobile)
            {
                inputField.gameObject.SetActive(true);
                Globals.currentInputField = inputField;
                TrippleJPMainScript.eventSystem.SetSelectedGameObject(inputField.gameObject);
                TrippleJPMainScript.previousGameObject = inputField.gameObject;
            }
        }
        GUIUpdate();
    }
    int CheckBetLimit()
    {
        if (TrippleJPMainScript.singleBet[currentButton] + TrippleJPMainScript.chipSelected < Globals.m_trippleSingleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_trippleSingleMinLimit );
            return Globals.m_trippleSingleMinLimit;
        }
        else
        {
            return TrippleJPMainScript.chipSelected;
        }
    }
    public void GUIUpdate()
    {
        // The stake image is visible only while this number holds a stake.
        ButtonImageTransform.gameObject.SetActive(TrippleJPMainScript.singleBet[currentButton] == 0 ? false : true);
        if (!Globals.isMobile)
        {
            m_singleBUtScript[currentButton].m_win.gameObject.SetActive(false);
        }
        ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = TrippleJPMainScript.singleBet[currentButton].ToString();

        if (Globals.isMobile && (bool)TrippleJPMainScript.mainScript)
        {
            ButtonImageTransform.Find("Overlay").gameObject.SetActive(TrippleJPMainScript.mainScript.m_removeToggle.isOn);
        }
        else if (!Globals.isMobile && (bool)TrippleJPMainScript.mainScript)
        {
            ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(TrippleJPMainScript.mainScript.m_removeToggle.isOn);
        }
        if (Globals.isMobile)
        {
            // Shows the shared single-bet image when this number holds a stake; the loop repeats
            // the same test on each pass.
            for (int i = 0; i < TrippleJPMainScript.singleBet.Length; i++)
            {
                if (TrippleJPMainScript.singleBet[currentButton] != 0)
                {
                    TrippleJPMainScript.mainScript.m_singleBetimg.gameObject.SetActive(true);
                }
            }
            // Hides that image again once every single stake is zero.
            if (TrippleJPMainScript.singleBet.Select(s => s).Count(v => v != 0) == 0)
            {
                TrippleJPMainScript.mainScript.m_singleBetimg.gameObject.SetActive(false);
            }
        }
        // Sums all single stakes into the PLAY label. Example: stakes 10, 0 and 25 give "PLAY:35".
        // The label is rewritten on each pass and ends with the full total.
        if (TrippleJPMainScript.mainScript.m_singleplayText != null && !TrippleJPOnToggleClickScript.togleClick && Globals.isMobile)
        {
            for (int i = 0; i < TrippleJPMainScript.singleBet.Length; i++)
            {
                if (TrippleJPMainScript.singleBet[i] != 0)
                {
                    M_val += TrippleJPMainScript.singleBet[i];
                }
                TrippleJPMainScript.mainScript.m_singleplayText.text = "PLAY:" + M_val.ToString();
            }
            M_val = 0;
        }
    }
    public void ClearBet()
    {
        TrippleJPOnToggleClickScript.togleClick = false;
        if (AutoSpinControler.thisObj.loop)
            return;

        // The undo entry stores the negative of the current stake, even when that stake is already
        // 0.
        TrippleJPMainScript.AddToTripleUndo(new string[] { this.tag }, new int[] { currentButton }, new int[] { -TrippleJPMainScript.singleBet[currentButton] });
        // betCount drops only when the cell actually held a stake.
        if (TrippleJPMainScript.singleBet[currentButton] != 0)
            Globals.betCount--;
        TrippleJPMainScript.TotalBet -= TrippleJPMainScript.singleBet[currentButton];
        TrippleJPMainScript.singleBet[currentButton] = 0;
        // Child index 1 of this object is hidden directly, on top of the redraw at the end.
        this.transform.GetChild(1).gameObject.SetActive(false);
        // When the last stake on the table is removed, the double-up button is swapped for the
        // last-bet button.
        if (TrippleJPMainScript.mainScript.m_doubleUpButton.interactable && TrippleJPMainScript.TotalBet == 0)
        {
            TrippleJPMainScript.mainScript.m_doubleUpButton.interactable = false;
            TrippleJPMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(false);
            TrippleJPMainScript.mainScript.m_lastBetButton.gameObject.SetActive(true);
            TrippleJPMainScript.mainScript.m_lastBetButton.interactable = true;
        }
        GUIUpdate();
    }
    string STR = "";
    public void GetInput(InputField myInput)
    {
        if (myInput.text != "")
        {
            // GetKeyDown is true only in the frame the key went down. Leaving the field by
            // clicking elsewhere keeps boolSubmitVal false, and the amount is dropped.
            TrippleJPMainScript.boolSubmitVal = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
            // int.Parse throws FormatException on non-numeric text and OverflowException beyond
            // the int range.
            int _betValue = int.Parse(myInput.text);
            if (_betValue > 0 && TrippleJPMainScript.Balance - Globals.TotalBet >= _betValue && TrippleJPMainScript.boolSubmitVal)
            {
                // Example: max 500, stake 450, typed 60 gives 510 > 500, so the field is emptied
                // and closed.
                if (TrippleJPMainScript.singleBet[currentButton] + _betValue > Globals.m_trippleSingleMaxLimit)
                {
                    myInput.text = "";
                    myInput.gameObject.SetActive(false);
                    MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleSingleMaxLimit);
                    return;
                }
                // The minimum applies only to a first stake on an empty cell; later top-ups of any
                // positive amount pass.
                if (TrippleJPMainScript.singleBet[currentButton] == 0)
                {
                    if (_betValue < Globals.m_trippleSingleMinLimit)
                    {
                        myInput.text = "";
                        myInput.gameObject.SetActive(false);
                        MessageBox.Show("Lower Limit is " + Globals.m_trippleSingleMinLimit);
                        return;
                    }
                    Globals.betCount++;
                }
                TrippleJPMainScript.boolSubmitVal = false;
                TrippleJPMainScript.TotalBet += _betValue;
                TrippleJPMainScript.singleBet[currentButton] += _betValue;
                TrippleJPMainScript.AddToTripleUndo(new string[] { this.tag }, new int[] { currentButton }, new int[] { _betValue });
                GUIUpdate();
            }
            // The field is emptied after any non-empty entry, accepted or not, and it is hidden in
            // every case.
            myInput.text = "";
        }
        myInput.gameObject.SetActive(false);
    }
}
