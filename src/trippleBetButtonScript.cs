/*
 * Drives the hundred triple-number bet buttons of the pane on show. Each button's cell in
 * TripleMainScript.trippleBet is its numeric name plus the shared pane offset paneSelected, so the
 * same buttons serve cells 000 to 999 as the pane changes, and GUIUpdate recomputes that cell
 * every time it redraws. A left click adds the chip, raised to the minimum if needed, and a right
 * click opens the typed-amount field whose entry GetInput applies on Enter. ClearBet removes a
 * cell's stake, and each path keeps TotalBet, Globals.betCount and the undo log in step before
 * redrawing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System.Linq;

public class TrippleBetButtonScript : MonoBehaviour, IPointerDownHandler
{
    public int currentButton;
    public Transform ButtonImageTransform;
    public Transform m_win;
    public Button clearButton;
    public InputField inputField;
    /// <summary>
    /// Hundreds offset of the pane on show (0, 100, ... 900), shared by all buttons and set by the
    /// pane toggles.
    /// </summary>
    public static int paneSelected;
    private int M_val;
    void Start()
    {
        // Every button's Start resets the shared offset, so the board opens on the first pane.
        paneSelected = 0;
        if (!Globals.isMobile)
        {
            clearButton = transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
            inputField = transform.Find("InputFieldTriple").GetComponent<InputField>();
            clearButton.onClick.AddListener(() => ClearBet());
            inputField.onEndEdit.AddListener((string a) => GetInput(inputField));
        }
        ButtonImageTransform = transform.Find("ButtonImage");
        // Example: button "45" with pane offset 300 stands for cell 345.
        currentButton = int.Parse(gameObject.name) + paneSelected;
        m_win = transform.Find("Win");
        GUIUpdate();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        // Unlike the single buttons, the chip check comes before the remove toggle, so with no
        // chip selected a left click in remove mode shows the chip message instead of clearing.
        if (TripleMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            MessageBox.Show(Globals.Server_Error = "Please select a chip");
            return;
        }
        if (TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            ClearBet();
            return;
        }
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            int val = CheckBetLimit();

            // The funds test compares val, the possibly raised amount, with the balance less
            // Globals.TotalBet.
            if ((TripleMainScript.Balance - Globals.TotalBet) >= val)
            {
                if ((TripleMainScript.trippleBet[currentButton] + TripleMainScript.chipSelected) > Globals.m_trippleMaxLimit)
                {
                    MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleMaxLimit.ToString());

                }
                else
                {
                    // A first stake on an empty cell is a new bet and must fit under
                    // betCountLimit.
                    if (TripleMainScript.trippleBet[currentButton] == 0)
                    {
                        if (Globals.betCount == Globals.betCountLimit)
                        {
                            MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                            return;
                        }
                        else
                        {
                            Globals.betCount++;
                        }
                    }


                    GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                    TripleMainScript.trippleBet[currentButton] += val;
                    TripleMainScript.TotalBet += val;
                    TripleMainScript.AddToTripleUndo(new string[] { tag }, new[] { currentButton }, new[] { val });
                }
            }
            else
            {
                MessageBox.Show(Globals.Server_Error = "Low Points");
            }
        }
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            // Only the right button opens the field; a middle click falls through to the redraw
            // with no change.
            if (TripleMainScript.trippleBet[currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
            {
                Globals.Server_Error = "Bet Limit reached";
                MessageBox.Show("Bet Limit reached");
                return;
            }
            // Hides the field opened by the previous right click so only one field stays open.
            if (TripleMainScript.previousGameObject != null && TripleMainScript.previousGameObject != gameObject)
            {
                TripleMainScript.previousGameObject.SetActive(false);
            }
            inputField.gameObject.SetActive(true);
            Globals.currentInputField = inputField;
            TripleMainScript.eventSystem.SetSelectedGameObject(inputField.gameObject);
            TripleMainScript.previousGameObject = inputField.gameObject;
        }
        GUIUpdate();
    }


    private int CheckBetLimit()
    {
        // Follows the same rule as the single buttons with the triple limits: the amount is lifted
        // to m_trippleMinLimit whenever stake plus chip falls short of it.
        if ((TripleMainScript.trippleBet[currentButton] + TripleMainScript.chipSelected) < Globals.m_trippleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit.ToString());
            return Globals.m_trippleMinLimit;
        }
        else
            return TripleMainScript.chipSelected;
    }

    public void GUIUpdate()
    {
        // Recomputed on each redraw so that a pane switch points this button at its new cell
        // before anything is read.
        currentButton = int.Parse(gameObject.name) + paneSelected;
        // Registers by name (0 to 99), not by cell, so the slot is reused across panes.
        TripleMainScript.m_trippleBUtScript[int.Parse(gameObject.name)] = this;

        string obj = Globals.isMobile ? "TrippleButtonText" : "Text";
        // Pads the cell number to three digits for both labels: 7 shows as 007, 45 as 045 and 345
        // as 345.
        transform.Find(obj).GetComponent<Text>().text = transform.Find("ButtonImage/ButtonLabel").GetComponent<Text>().text = (currentButton < 10) ? ("00" + currentButton.ToString()) : (currentButton >= 10 && currentButton <= 99) ? ("0" + currentButton.ToString()) : currentButton.ToString();
        ButtonImageTransform.gameObject.SetActive(TripleMainScript.trippleBet[currentButton] != 0 ? true : false);
        ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = (TripleMainScript.trippleBet[currentButton].ToString());

        // The win marker is hidden on every redraw, guarded against a missing registration or Win
        // child.
        if (TripleMainScript.m_trippleBUtScript[int.Parse(gameObject.name)] != null && TripleMainScript.m_trippleBUtScript[int.Parse(gameObject.name)].m_win != null && TripleMainScript.m_trippleBUtScript[int.Parse(gameObject.name)].m_win.gameObject != null)
        {
            TripleMainScript.m_trippleBUtScript[int.Parse(gameObject.name)].m_win.gameObject.SetActive(false);
        }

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
            for (int i = 0; i < TripleMainScript.trippleBet.Length; i++)
            {
                if (TripleMainScript.trippleBet[i] != 0)
                {
                    TripleMainScript.mainScript.m_tripleBetimg.gameObject.SetActive(true);
                }
            }
            // Hides the triple-bet marker once every cell of trippleBet is empty.
            if (TripleMainScript.trippleBet.Select(s => s).Count(v => v != 0) == 0)
            {
                TripleMainScript.mainScript.m_tripleBetimg.gameObject.SetActive(false);
            }
        }

        // The PLAY text sums the stakes in every cell of trippleBet, all panes included, and is
        // skipped while togleClick is set.
        if (TripleMainScript.mainScript.m_tripplePlayText != null && !OnToggleClickScript.togleClick && Globals.isMobile)
        {
            for (int i = 0; i < TripleMainScript.trippleBet.Length; i++)
            {
                if (TripleMainScript.trippleBet[i] != 0)
                {
                    M_val = M_val + TripleMainScript.trippleBet[i];

                }
                TripleMainScript.mainScript.m_tripplePlayText.text = "PLAY:" + M_val.ToString();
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
        // Written before zeroing so the entry carries minus the stake being removed.
        TripleMainScript.AddToTripleUndo(new string[] { tag }, new[] { currentButton }, new[] { -TripleMainScript.trippleBet[currentButton] });

        if (TripleMainScript.trippleBet[currentButton] != 0)
        {
            Globals.betCount--;
        }
        TripleMainScript.TotalBet -= TripleMainScript.trippleBet[currentButton];
        TripleMainScript.trippleBet[currentButton] = 0;

        // Once TotalBet reaches zero, the double-up button gives way to the last-bet button.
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
            // The amount applies only when Enter was pressed in the frame the edit ended;
            // otherwise the text is dropped and the field is hidden.
            TripleMainScript.boolSubmitVal = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
            int val;
            // Non-numeric, zero and negative entries are discarded.
            if (!int.TryParse(myInput.text, out val) || val <= 0)
            {
                myInput.text = "";
                myInput.gameObject.SetActive(false);
                return;
            }
            if ((TripleMainScript.Balance - Globals.TotalBet) >= val && TripleMainScript.boolSubmitVal)
            {
                // The upper limit is checked first, so an over-limit entry on an empty cell leaves
                // betCount unchanged.
                if (TripleMainScript.trippleBet[currentButton] + val > Globals.m_trippleMaxLimit)
                {
                    myInput.text = "";
                    myInput.gameObject.SetActive(false);
                    MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleMaxLimit.ToString());
                    return;
                }
                // Only a first stake must meet the minimum, and it also counts as a new bet.
                if (TripleMainScript.trippleBet[currentButton] == 0)
                {
                    if (val < Globals.m_trippleMinLimit)
                    {
                        myInput.text = "";
                        myInput.gameObject.SetActive(false);
                        MessageBox.Show("Lower Limit is " + Globals.m_trippleMinLimit);
                        return;
                    }
                    Globals.betCount++;
                }
                TripleMainScript.boolSubmitVal = false;
                TripleMainScript.TotalBet += val;
                TripleMainScript.trippleBet[currentButton] += val;
                TripleMainScript.AddToTripleUndo(new string[] { tag }, new[] { currentButton }, new[] { val });
                GUIUpdate();
            }
            myInput.text = "";
        }
        myInput.gameObject.SetActive(false);
    }
}
