/*
 * Handles one of the ten single-number bet buttons on the triple board. A left click adds the
 * selected chip to TripleMainScript.singleBet at the button's index, raised to the minimum when
 * needed, and keeps TotalBet, Globals.betCount and the undo log in step. On desktop, another
 * button opens a text field, and GetInput applies the typed amount when Enter ends the edit.
 * ClearBet removes the cell's whole stake, and GUIUpdate redraws the stake badge, the overlays
 * and, on mobile, the PLAY total. Clicks are refused while betting is closed, and left clicks are
 * checked against balance, per-cell limits and the bet count limit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System.Linq;

public class SingleBetButtonScript : MonoBehaviour, IPointerDownHandler
{
    public int currentButton;
    public Transform ButtonImageTransform;
    public Transform m_win;
    public Button clearButton;
    public InputField inputField;
    public Image m_singleTimerimg;

    string STR = "";
    /// <summary>
    /// Registry of the ten buttons, filled in Start by each button's numeric name; GUIUpdate reads
    /// its own entry back, so a button must have started before it redraws.
    /// </summary>
    public static SingleBetButtonScript[] m_singleBUtScript = new SingleBetButtonScript[10];
    /// <summary>
    /// Scratch sum for the mobile PLAY text; it is reset to zero after each use so totals do not
    /// carry over between calls.
    /// </summary>
    private int M_val;
    void Start()
    {
        // Desktop only: the clear button and the typed-amount field are wired here, and on mobile
        // they are left unwired.
        if (!Globals.isMobile)
        {
            clearButton = transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
            inputField = transform.Find("InputFieldSingle").GetComponent<InputField>();
            clearButton.onClick.AddListener(() => ClearBet());
            inputField.onEndEdit.AddListener((string a) => GetInput(inputField));
        }
        m_win = transform.Find("Win");

        ButtonImageTransform = transform.Find("ButtonImage");
        // The object's name must be an integer from 0 to 9, because it is both the index into
        // singleBet and the slot in m_singleBUtScript.
        currentButton = int.Parse(gameObject.name);
        m_singleBUtScript[currentButton] = this;

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnToggleClickScript.togleClick = false;
        // Betting closes while the game is not interactable or auto-spin is looping.
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        // With the remove toggle on, any click clears the cell instead of adding to it.
        if (TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            ClearBet();
            return;
        }
        if (TripleMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show(Globals.Server_Error);
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // val is normally the chip, but becomes the minimum limit when the chip alone would
            // leave the cell under it.
            int val = CheckBetLimit();
            if ((TripleMainScript.Balance - Globals.TotalBet) >= val)
            {

                if ((TripleMainScript.singleBet[currentButton] + TripleMainScript.chipSelected) > Globals.m_trippleSingleMaxLimit)
                {
                    Globals.Server_Error = "You Reached to " + Globals.m_trippleSingleMaxLimit.ToString();
                    MessageBox.Show(Globals.Server_Error);
                }
                else
                {
                    // Only the first stake on an empty cell counts as a new bet; at the count
                    // limit it is refused before anything changes.
                    if (TripleMainScript.singleBet[currentButton] == 0)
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
                    GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                    TripleMainScript.singleBet[currentButton] += val;
                    TripleMainScript.TotalBet += val;
                    // Recorded as one entry keyed by this object's tag, its cell and the added
                    // amount.
                    TripleMainScript.AddToTripleUndo(new string[] { tag }, new[] { currentButton }, new[] { val });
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
            // Other buttons open the typed-amount field; an empty cell at the count limit is
            // refused first, since a typed stake there would be a new bet.
            if (TripleMainScript.singleBet[currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
            {
                Globals.Server_Error = "Bet Limit reached";
                MessageBox.Show(Globals.Server_Error);
                return;
            }
            // The field opened last is hidden so only one input field is open at a time.
            if (TripleMainScript.previousGameObject != null)
            {

                TripleMainScript.previousGameObject.SetActive(false);
            }
            if(!Globals.isMobile){
            inputField.gameObject.SetActive(true);
            Globals.currentInputField = inputField;
            TripleMainScript.eventSystem.SetSelectedGameObject(inputField.gameObject);
            TripleMainScript.previousGameObject = inputField.gameObject;
            }
        }
        GUIUpdate();
    }

    private int CheckBetLimit()
    {
        
        // Example: with minimum 10, chip 5 and an empty cell, 0 + 5 < 10, so 10 is returned; once
        // the cell holds 10, 10 + 5 passes and 5 is returned.
        if ((TripleMainScript.singleBet[currentButton] + TripleMainScript.chipSelected) < Globals.m_trippleSingleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_trippleSingleMinLimit.ToString());
            return Globals.m_trippleSingleMinLimit;
        }
        else
            return TripleMainScript.chipSelected;
    }

    public void GUIUpdate()
    {
        ButtonImageTransform.gameObject.SetActive(TripleMainScript.singleBet[currentButton] != 0 ? true : false);
        if (!Globals.isMobile)
        {
            m_singleBUtScript[currentButton].m_win.gameObject.SetActive(false);
        }
        ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = (TripleMainScript.singleBet[currentButton].ToString());

        if (Globals.isMobile && TripleMainScript.mainScript)
        {
            ButtonImageTransform.Find("Overlay").gameObject.SetActive(TripleMainScript.mainScript.m_removeToggle.isOn);
        }
        else
        {
            if (!Globals.isMobile && TripleMainScript.mainScript)
            {
                ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(TripleMainScript.mainScript.m_removeToggle.isOn);
            }
        }

        if (Globals.isMobile)
        {
            for (int i = 0; i < TripleMainScript.singleBet.Length; i++)
            {
                if (TripleMainScript.singleBet[currentButton] != 0)
                {
                    TripleMainScript.mainScript.m_singleBetimg.gameObject.SetActive(true);
                }
            }
            // Hides the single-bet marker once no cell of singleBet holds a stake.
            if (TripleMainScript.singleBet.Select(s => s).Count(v => v != 0) == 0)
            {
                TripleMainScript.mainScript.m_singleBetimg.gameObject.SetActive(false);
            }
        }
        // The PLAY text shows the sum of all ten single stakes; this update is skipped while
        // OnToggleClickScript.togleClick is set.
        if (TripleMainScript.mainScript.m_singleplayText != null && !OnToggleClickScript.togleClick && Globals.isMobile)
        {
            for (int i = 0; i < TripleMainScript.singleBet.Length; i++)
            {
                if (TripleMainScript.singleBet[i] != 0)
                {
                    M_val = M_val + TripleMainScript.singleBet[i];
                    
                }
                TripleMainScript.mainScript.m_singleplayText.text = "PLAY:" + M_val.ToString();
            }
            M_val = 0;
        }
    }

    public void ClearBet()
    {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            return;
        }
        // The undo entry holds minus the current stake, and is written before the stake is zeroed
        // so that value is still available.
        TripleMainScript.AddToTripleUndo(new string[] { tag }, new[] { currentButton }, new[] { -TripleMainScript.singleBet[currentButton] });
        if (TripleMainScript.singleBet[currentButton] != 0)
        {
            // betCount drops only if the cell held a stake, so clearing an empty cell leaves the
            // count alone.
            Globals.betCount--;
        }
        TripleMainScript.TotalBet -= TripleMainScript.singleBet[currentButton];
        TripleMainScript.singleBet[currentButton] = 0;
        transform.GetChild(1).gameObject.SetActive(false);

        // When the last stake is cleared and TotalBet reaches zero, the double-up button is
        // swapped back for the last-bet button.
        if (TripleMainScript.mainScript.m_doubleUpButton.interactable && TripleMainScript.TotalBet == 0)
        {
            TripleMainScript.mainScript.m_doubleUpButton.interactable = false;
            TripleMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(false);
            TripleMainScript.mainScript.m_lastBetButton.gameObject.SetActive(true);
            TripleMainScript.mainScript.m_lastBetButton.interactable = true;
        }

        GUIUpdate();
    }

    public void GetInput(InputField myInput)
    {
        if (myInput.text != "")
        {
            // Runs from onEndEdit: the amount is applied only if Enter was pressed in this frame,
            // so leaving the field any other way discards the text.
            TripleMainScript.boolSubmitVal = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
            int val = (int.Parse(myInput.text));
            if (val > 0 && (TripleMainScript.Balance - Globals.TotalBet) >= val && TripleMainScript.boolSubmitVal)
            {
                // The upper limit is checked before a new digit is counted toward betCount.
                if (TripleMainScript.singleBet[currentButton] + val > Globals.m_trippleSingleMaxLimit)
                {
                    myInput.text = "";
                    myInput.gameObject.SetActive(false);
                    MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleSingleMaxLimit.ToString());
                    return;
                }
                // The minimum is enforced only for a first stake; a typed amount added to an
                // existing stake may be smaller.
                if (TripleMainScript.singleBet[currentButton] == 0)
                {
                    if (val < Globals.m_trippleSingleMinLimit)
                    {
                        myInput.text = "";
                        myInput.gameObject.SetActive(false);
                        MessageBox.Show("Lower Limit is " + Globals.m_trippleSingleMinLimit);
                        return;
                    }
                    Globals.betCount++;
                }

                TripleMainScript.boolSubmitVal = false;
                TripleMainScript.TotalBet += val;
                TripleMainScript.singleBet[currentButton] += val;
                TripleMainScript.AddToTripleUndo(new string[] { tag }, new[] { currentButton }, new[] { val });
                GUIUpdate();

            }
            myInput.text = "";
        }
        myInput.gameObject.SetActive(false);
    }
}
