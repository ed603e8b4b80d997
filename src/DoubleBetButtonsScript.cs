/*
 * Each instance is one cell of a 100-slot grid of double bets, indexed by its GameObject name, and
 * registers itself in a shared static array. A left press adds the selected chip to
 * `TripleMainScript.doubleBet` for that cell, or the minimum limit if the chip is too small. It
 * also updates `TripleMainScript.TotalBet`, `Globals.betCount` and the undo log. A right press
 * opens the cell's input field, and `GetInput` then adds the typed amount. `ClearBet` removes the
 * cell's whole stake, and after each change `GUIUpdate` redraws the cell and, on mobile, the
 * shared double-bet image and PLAY total.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoubleBetButtonsScript : MonoBehaviour, IPointerDownHandler, IDeselectHandler
{
    /// <summary>
    /// Index into `doubleBet` and `m_doubleButtonScript`, parsed from the object name in `Start`,
    /// so the name must be an integer below 100.
    /// </summary>
    public int currentButton;
    public Transform ButtonImageTransform;
    public Transform m_win;
    public Button clearButton;
    public InputField inputField;

    private void Start()
    { 
        // On mobile these two references are not looked up here and keep whatever was assigned in
        // the Inspector; the right-press path still uses `inputField`.
        if (!Globals.isMobile)
        {
            clearButton = transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
            inputField = transform.Find("InputFieldDouble").GetComponent<InputField>();
            clearButton.onClick.AddListener(() => ClearBet());
            // The edited string is ignored; `GetInput` reads `inputField.text` itself.
            inputField.onEndEdit.AddListener((string a) => GetInput(inputField));
        }
        m_win = transform.Find("Win");
        ButtonImageTransform = transform.Find("ButtonImage");
        currentButton = int.Parse(this.gameObject.name);
        // `GUIUpdate` reaches the Win object through this registry, so `Start` must have run
        // before the cell is refreshed.
        m_doubleButtonScript[currentButton] = this;
    }

    /// <summary>
    /// Shared by every cell; slot n holds the cell whose name is n.
    /// </summary>
    public static DoubleBetButtonsScript[] m_doubleButtonScript = new DoubleBetButtonsScript[100];

    public void OnPointerDown(PointerEventData eventData)
    {
        // Clearing this flag lets `GUIUpdate` rebuild the PLAY total on mobile.
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop) { MessageBox.Show("No More Bets Allowed"); return; }
        // While the remove toggle is on, any press clears the cell instead of betting.
        if (TripleMainScript.mainScript.m_removeToggle.isOn)
        {
            ClearBet();
            return;
        }
        // Only left presses need a chip; a right press with no chip still opens the input field.
        if (TripleMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show("Please select a chip");
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // For example, with a minimum of 10, an empty cell and a chip of 5, the sum 5 is below
            // 10, so `chipValue` becomes 10.
            int chipValue = CheckBetLimit();
            // The free balance is `Balance` minus `Globals.TotalBet`, and it must cover the stake
            // about to be added.
            if (TripleMainScript.Balance - Globals.TotalBet >= chipValue)
             {
                // The ceiling is tested with the selected chip added to the current stake: a cell
                // at 95 with chip 10 and maximum 100 is refused.
                if (TripleMainScript.doubleBet[currentButton] + TripleMainScript.chipSelected > Globals.m_trippleDoubleMaxLimit)
                {
                    Globals.Server_Error = "You Reached to " + Globals.m_trippleDoubleMaxLimit;
                    MessageBox.Show(Globals.Server_Error);
                }
                else
                {
                    // Only the first stake on an empty cell uses one of the `betCountLimit` slots;
                    // adding to a cell that already holds a stake does not.
                    if (TripleMainScript.doubleBet[currentButton] == 0)
                    {
                        if (Globals.betCount == Globals.betCountLimit)
                        {
                            Globals.Server_Error = "Bet Limit reached";
                            MessageBox.Show(Globals.Server_Error);
                            return;
                        }
                        Globals.betCount++;
                    }

                    GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.m_clip);
                    TripleMainScript.doubleBet[currentButton] += chipValue;
                    TripleMainScript.TotalBet += chipValue;
                    // The positive amount is logged with the tag and index so the undo can
                    // subtract exactly this stake.
                    TripleMainScript.AddToTripleUndo(new string[] { this.tag }, new int[] { currentButton }, new int[] { chipValue });
                }
            }
            else
            {
                Globals.Server_Error = "Low Points";
                  MessageBox.Show(Globals.Server_Error);
            }
        }
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            if (TripleMainScript.doubleBet[currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
            {                
                Globals.Server_Error = "Bet Limit reached";
                MessageBox.Show("Bet Limit reached");
                return;
            }

            // Only one input field is open at a time, so the one opened from another cell is
            // hidden first.
            if (TripleMainScript.previousGameObject != null && TripleMainScript.previousGameObject != this.gameObject)
            {
                TripleMainScript.previousGameObject.SetActive(false);
            }
            inputField.gameObject.SetActive(true);
            Globals.currentInputField = inputField;
            // Focusing the field sends typing to it, and remembering it lets the next right press
            // on another cell close it.
            TripleMainScript.eventSystem.SetSelectedGameObject(inputField.gameObject);
            TripleMainScript.previousGameObject = inputField.gameObject;
        }
        // The refresh also runs after the Low Points and ceiling messages, since those branches do
        // not return.
        GUIUpdate();
    }
    /// <summary>
    /// Returns the stake to add: the chip, unless stake plus chip stays under the minimum. For
    /// example, with a cell at 4, chip 2 and minimum 10, the sum 6 &lt; 10 returns 10 and the cell
    /// becomes 14.
    /// </summary>
    int CheckBetLimit()
    {
        if (TripleMainScript.doubleBet[currentButton] + TripleMainScript.chipSelected < Globals.m_trippleDoubleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
            return Globals.m_trippleDoubleMinLimit;
        }
        return TripleMainScript.chipSelected;
    }

    public void OnDeselect(BaseEventData data)
    {
        // Warns on leaving a cell whose nonzero bet is below the minimum.
        if (TripleMainScript.doubleBet[currentButton] != 0 && TripleMainScript.doubleBet[currentButton] < Globals.m_trippleDoubleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
        }
    }
    public void GUIUpdate()
    {
        // The chip image is shown only while the cell holds a stake.
        ButtonImageTransform.gameObject.SetActive(TripleMainScript.doubleBet[currentButton] != 0);

        if (!Globals.isMobile)
        {
            // On desktop every refresh hides this cell's win marker.
            m_doubleButtonScript[currentButton].m_win.gameObject.SetActive(false);
        }
        
        // The text is written even when the image is hidden, so it reads "0" after a clear.
        ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = (TripleMainScript.doubleBet[currentButton]).ToString();

        // Mobile and desktop use differently named overlay children, each shown while the remove
        // toggle is on.
        if (TripleMainScript.mainScript && Globals.isMobile)
            ButtonImageTransform.Find("Overlay").gameObject.SetActive(TripleMainScript.mainScript.m_removeToggle.isOn);
        else if(!Globals.isMobile && TripleMainScript.mainScript)
            ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(TripleMainScript.mainScript.m_removeToggle.isOn);


        if (Globals.isMobile)
        {
            // This loop can only switch the shared image on, and the count below switches it off
            // when every cell is zero, so it is visible exactly when some cell holds a stake.
            for (int c = 0; c < TripleMainScript.doubleBet.Length; c++)
            {
                if (TripleMainScript.doubleBet[c] != 0)
                {
                    TripleMainScript.mainScript.m_doubleBetimg.gameObject.SetActive(true);
                }
            }
            if ((from s in TripleMainScript.doubleBet
                 select s into v
                 where v != 0
                 select v).Count() == 0)
            {
                TripleMainScript.mainScript.m_doubleBetimg.gameObject.SetActive(false);
            }
        }

        

        // Skipped while `togleClick` is true; each betting path clears the flag before it
        // refreshes.
        if (TripleMainScript.mainScript.m_doublePlayText != null && OnToggleClickScript.togleClick == false && Globals.isMobile)
        {
            for (int Y = 0; Y < TripleMainScript.doubleBet.Length; Y++)
            {
                if (TripleMainScript.doubleBet[Y] != 0)
                {
                    M_val += TripleMainScript.doubleBet[Y];
                }

                // The text is rewritten on every pass, so after the loop it holds the sum of all
                // cells, e.g. stakes 5 and 10 give "PLAY:15".
                TripleMainScript.mainScript.m_doublePlayText.text = ("PLAY:" + M_val.ToString());
            }
            // `M_val` is reset so the next refresh sums from zero.
            M_val = 0;

        }

    }
    private string STR = "";

    public void ClearBet()
    {
        OnToggleClickScript.togleClick = false;
        // Unlike `OnPointerDown`, this returns without a message when betting is closed.
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop) return;

        // The negative of the current stake is logged before the cell is zeroed, even when that
        // stake is 0.
        TripleMainScript.AddToTripleUndo(new string[] { this.tag }, new int[] { currentButton }, new int[] { -TripleMainScript.doubleBet[currentButton] });
        if (TripleMainScript.doubleBet[currentButton] != 0)
            Globals.betCount--; 
        TripleMainScript.TotalBet -= TripleMainScript.doubleBet[currentButton];
        TripleMainScript.doubleBet[currentButton] = 0;

        // When the total drops to zero, the double-up button is replaced by the last-bet button.
        if (TripleMainScript.mainScript.m_doubleUpButton.interactable && TripleMainScript.TotalBet == 0)
        {
            TripleMainScript.mainScript.m_doubleUpButton.interactable = false;
            TripleMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(false);
            TripleMainScript.mainScript.m_lastBetButton.gameObject.SetActive(true);
            TripleMainScript.mainScript.m_lastBetButton.interactable = true;
        }
        GUIUpdate();
    }

    /// <summary>
    /// Running sum used only by the PLAY total in `GUIUpdate`.
    /// </summary>
    int M_val = 0;
    /// <summary>
    /// Called when editing ends; empty text skips straight to hiding the field.
    /// </summary>
    public void GetInput(InputField myInput)
    {
        if(myInput.text != "")
        {
            // This is true only if Return or keypad Enter went down this frame, so ending the edit
            // any other way discards the amount.
            TripleMainScript.boolSubmitVal = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter);
            // `int.Parse` throws on text that is not an integer or does not fit in an int.
            int a = int.Parse(myInput.text);
            if (a > 0 && TripleMainScript.Balance - Globals.TotalBet >= a && TripleMainScript.boolSubmitVal)
            {
                // An empty cell takes a count slot with no cap check, and the max-limit check runs
                // for every cell.
                if (TripleMainScript.doubleBet[currentButton] + a > Globals.m_trippleDoubleMaxLimit)
                {
                    myInput.text = "";
                    myInput.gameObject.SetActive(false);
                    MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_trippleDoubleMaxLimit);
                    return;
                }
                if (TripleMainScript.doubleBet[currentButton] == 0)
                {
                    // The minimum is enforced only for a first stake; a cell that already holds a
                    // stake accepts any positive amount.
                    if (a < Globals.m_trippleDoubleMinLimit)
                    {
                        myInput.text = "";
                        myInput.gameObject.SetActive(false);
                        MessageBox.Show("Lower Limit is " + Globals.m_trippleDoubleMinLimit);
                        return;
                    }
                    Globals.betCount++;
                }
                // The flag is reset so the next entry needs a fresh Enter.
                TripleMainScript.boolSubmitVal = false;
                TripleMainScript.TotalBet += a;
                TripleMainScript.doubleBet[currentButton] += a;
                TripleMainScript.AddToTripleUndo(new string[] { this.tag }, new int[] { currentButton }, new int[] { a });
                GUIUpdate();                
            }
            // The text is cleared whether or not the amount was accepted.
            myInput.text = "";
        }
        // The field is hidden on every path that reaches the end.
        myInput.gameObject.SetActive(false);
    }
    
}
