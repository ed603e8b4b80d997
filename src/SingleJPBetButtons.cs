/*
 * Handles placing, reducing and clearing bets on one number button of a ten-number board, keeping
 * per-number amounts in SingleJPMainScript.singleBet and the running total in
 * SingleJPMainScript.TotalBet. A left click adds the selected chip through CommonBetplace and a
 * right click takes one chip off through MinusBet. Remove mode or the clear button zeroes the
 * number through ClearBet, and on desktop a typed amount goes through GetInput. Changes made by
 * these methods are pushed to the undo list with AddToTripleUndo, and Globals.betCount counts the
 * numbers holding a bet, capped at Globals.betCountLimit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SingleJPBetButtons : MonoBehaviour,IPointerDownHandler,IPointerExitHandler {
    public int currentButton= 0;
    public  Transform ButtonImageTransform;
    /// <summary>
    /// Indexed by the number each button parses from its GameObject name, so there are ten slots,
    /// for numbers 0 to 9.
    /// </summary>
    public static SingleJPBetButtons[] m_singleBUtScript = new SingleJPBetButtons[10] ;
	public Transform m_win;
	public Button clearButton;
	public InputField inputField;
	public Image m_singleTimerimg;
	public Text ButtonValue;
	void Start ()
	{ 
        // Only on desktop are the clear button and the typed-amount field looked up by path and
        // given listeners; on mobile no listeners are added here.
        if (!Globals.isMobile)
		{
		if (transform.Find("ButtonImage/ClearButton") != null)
			clearButton = transform.Find("ButtonImage/ClearButton").GetComponent<Button>();
		if (transform.Find("InputFieldSingle") != null)
			inputField = transform.Find("InputFieldSingle").GetComponent<InputField>();
		if (clearButton != null)
				clearButton.onClick.AddListener(() => {
					ClearBet();
				});
		if (inputField != null)
		{
			inputField.onEndEdit.AddListener((string transient) =>
			{
				GetInput(inputField);
			});
		}
		}
        if (transform.Find("ButtonImage") != null)
        {
            ButtonImageTransform = transform.Find("ButtonImage");
        }
        // The GameObject name must parse as an integer from 0 to 9, or this parse or the array
        // store below throws.
        currentButton = int.Parse(gameObject.name);     
        m_singleBUtScript[currentButton] = this;  
	}
    public void OnPointerExit(PointerEventData eventdata)
    {
        gameObject.GetComponent<Button>().OnDeselect(eventdata);
    }
    public void CommonBetplace(string mytag)
    {
		// temp is the amount actually added: normally the chip value, but raised to the lower
		// limit when the number's total would stay below it. With lower limit 10, an empty number
		// and a 5 chip, temp is 10.
		int temp = CheckBetLimit();
        if (SingleJPMainScript.Balance - Globals.TotalBet >= temp)
        {
            // The upper-limit test uses the chip value, not temp.
            if(SingleJPMainScript.singleBet[currentButton]+SingleJPMainScript.chipSelected>Globals.SingleUpperLimitValue)
            {
                Globals.Server_Error = "You Reached to " + Globals.SingleUpperLimitValue.ToString();
                MessageBox.Show(Globals.Server_Error);
            }
            else
            {
                // A number going from zero to a bet counts as one more distinct number against
                // betCountLimit; adding to an existing bet does not.
                if (SingleJPMainScript.singleBet[currentButton] == 0)
                {
                    if(Globals.betCount==Globals.betCountLimit)
                    {
                        Globals.Server_Error = "Bet Limit reached";
                        MessageBox.Show(Globals.Server_Error);
                        return;
                    }
                    Globals.betCount++;
                }
                this.GetComponent<AudioSource>().PlayOneShot(SingleJPMainScript.mainScript.m_clip);
                SingleJPMainScript.singleBet[currentButton] += temp;
                SingleJPMainScript.TotalBet += temp;
                Globals.AdvdrawChipvalue = temp;
				// Callers passing Odd or Even keep that tag in the undo entry, and any other
				// caller, including the empty string from a click, records this GameObject's tag.
				mytag = (mytag == "Odd" || mytag == "Even")?mytag: tag;
			
				SingleJPMainScript.AddToTripleUndo(new string[] { mytag }, new int[]{ currentButton }, new int[] { temp });
                
            }
        }
        else
        {
            Globals.Server_Error = "No enough balance";
            MessageBox.Show(Globals.Server_Error);
        }
        // The display refresh also runs after a balance or upper-limit refusal, but not after the
        // bet-limit return.
        GuiUpdateSingleTimerTriple();
    }
    public void OnPointerDown(PointerEventData eventData)
    {        
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // The same three guards, in the same order, open the right-click branch below, and in
            // remove mode any click becomes a clear.
            if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
            {
                MessageBox.Show("No More Bets Allowed");
                return;
            }
            if (SingleJPMainScript.mainScript.m_removeToggle.isOn==true)
            {
                ClearBet();
                return;
            }
            if (SingleJPMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
            {
                Globals.Server_Error = "Please select a chip";
                MessageBox.Show(Globals.Server_Error);
                return;
            }
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                CommonBetplace("");
            }
            else
            {
                if (SingleJPMainScript.singleBet[currentButton] == 0 && Globals.betCount == Globals.betCountLimit)
                {
                    Globals.Server_Error = "Bet Limit reached";
                    MessageBox.Show(Globals.Server_Error);
                    return;
                }
                if (SingleJPMainScript.previousGameObject != null)
                {
                    SingleJPMainScript.previousGameObject.SetActive(false);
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
            if (SingleJPMainScript.mainScript.m_removeToggle.isOn == true)
            {
                ClearBet();
                return;
            }
            if (SingleJPMainScript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Right)
            {
                Globals.Server_Error = "Please select a chip";
                MessageBox.Show(Globals.Server_Error);
                return;
            }
            // A right click takes one chip off only while the amount left stays at or above the
            // lower limit. With lower limit 10 and a bet of 15, a 5 chip leaves 10 and is allowed,
            // while a 10 chip would leave 5 and is refused. A bet therefore cannot reach zero this
            // way when the lower limit is positive; ClearBet does that.
            int tempMinus = 0;
            tempMinus = SingleJPMainScript.singleBet[currentButton] - SingleJPMainScript.chipSelected;
            if (tempMinus >= Globals.SingleLowerLimitValue)
            {
                this.GetComponent<AudioSource>().PlayOneShot(SingleJPMainScript.mainScript.m_clip);
                MinusBet();
            }
            else if (tempMinus <= Globals.SingleLowerLimitValue)
            {
                Globals.Server_Error = "Lower Limit is " + Globals.SingleLowerLimitValue.ToString();
                MessageBox.Show(Globals.Server_Error);
                return;
            }            
        }
        GuiUpdateSingleTimerTriple();
    }
    private int CheckBetLimit()
    {
        // The lower-limit message is shown here even though the caller still places the bet at the
        // raised amount.
        if (SingleJPMainScript.singleBet[currentButton] + SingleJPMainScript.chipSelected < Globals.SingleLowerLimitValue )
        {
            MessageBox.Show("Lower Limit is "+ Globals.SingleLowerLimitValue.ToString());
            return (int)(Globals.SingleLowerLimitValue);
        }
        return SingleJPMainScript.chipSelected;
    }
    void MinusBet()
    {
        // The undo entry is recorded before the amounts change and holds the negative chip value;
        // betCount is not touched here.
        if (SingleJPMainScript.singleBet[currentButton] >= SingleJPMainScript.chipSelected)
        {               
			SingleJPMainScript.AddToTripleUndo(new string[] { tag }, new int[]{currentButton}, new int[]{-SingleJPMainScript.chipSelected});
            SingleJPMainScript.singleBet[currentButton] -= SingleJPMainScript.chipSelected;                
            SingleJPMainScript.TotalBet -= SingleJPMainScript.chipSelected;
        }
    }
    public void GUIUpdate()
    {
            // The bet image is shown only while this number holds a bet.
            ButtonImageTransform.gameObject.SetActive(SingleJPMainScript.singleBet[currentButton] == 0 ? false : true);
        if (!Globals.isMobile)
        {
            m_singleBUtScript[currentButton].m_win.gameObject.SetActive(false);
        }
            ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = ("" + SingleJPMainScript.singleBet[currentButton]);
        // The delete overlay has a different child name on mobile and on desktop, and both mirror
        // the remove toggle.
        if (Globals.isMobile && SingleJPMainScript.mainScript)
			ButtonImageTransform.Find("Overlay").gameObject.SetActive(SingleJPMainScript.mainScript.m_removeToggle.isOn);
		else if(!Globals.isMobile && SingleJPMainScript.mainScript)
            ButtonImageTransform.Find("DelOverlay").gameObject.SetActive(SingleJPMainScript.mainScript.m_removeToggle.isOn);
    }
	public void GuiUpdateSingleTimerTriple()
	{
			if(m_singleTimerimg!=null)
			    m_singleTimerimg.transform.GetChild(0).GetComponent<Text>().text = ("" + SingleJPMainScript.singleBet[currentButton]);
		if (ButtonValue != null)
			ButtonValue.text = ("" + SingleJPMainScript.singleBet[currentButton]);
	    // Child 1 ends up visible only when remove mode is on and this number holds a bet, and it
	    // is hidden in every other case.
	    if (SingleJPMainScript.mainScript.m_removeToggle.isOn && SingleJPMainScript.mainScript) 
		{
			if (SingleJPMainScript.singleBet [currentButton] > 0) {
				this.transform.GetChild (1).gameObject.SetActive (SingleJPMainScript.mainScript.m_removeToggle.isOn);
			} else {
				this.transform.GetChild (1).gameObject.SetActive (false);
			}
		} 
		else 
			this.transform.GetChild (1).gameObject.SetActive (SingleJPMainScript.mainScript.m_removeToggle.isOn);
	}
	 public void ClearBet()
    {
		 if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
			return;
          // The undo entry stores the negative of the whole amount and is recorded before the
          // amount is zeroed, even when the number held nothing.
          SingleJPMainScript.AddToTripleUndo(new string[] { tag }, new int[]{currentButton}, new int[]{-SingleJPMainScript.singleBet[currentButton]});
            // betCount drops only when a bet existed, matching the increment made when the number
            // first received one.
            if (SingleJPMainScript.singleBet[currentButton] > 0)
                Globals.betCount--;
            SingleJPMainScript.TotalBet -= SingleJPMainScript.singleBet[currentButton];       
            SingleJPMainScript.singleBet[currentButton] = 0;
            this.transform.GetChild(1).gameObject.SetActive(false); 
            // Once the total reaches zero, an enabled double-up button is swapped for the last-bet
            // button.
            if (SingleJPMainScript.mainScript.m_doubleUpButton.interactable==true && SingleJPMainScript.TotalBet==0)
            {
                SingleJPMainScript.mainScript.m_doubleUpButton.interactable = false;
                SingleJPMainScript.mainScript.m_doubleUpButton.gameObject.SetActive(false);
                SingleJPMainScript.mainScript.m_lastBetButton.gameObject.SetActive(true);
                SingleJPMainScript.mainScript.m_lastBetButton.interactable = true;
            }
            GuiUpdateSingleTimerTriple();
       
    }
	/// <summary>
	/// A typed amount is applied only when Enter submitted it, it is positive, and the balance
	/// covers it. The input field is always hidden afterwards.
	/// </summary>
	public void GetInput(InputField myInput)
	{
		if (myInput.text != "")
		{
            // The flag is true only if Enter was pressed in this frame, so an edit ended any other
            // way, such as focus moving away, is discarded.
            SingleJPMainScript.boolSubmitVal = (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter));
			int temp = int.Parse(myInput.text);
			if (temp > 0 && (SingleJPMainScript.Balance - Globals.TotalBet >= temp) && SingleJPMainScript.boolSubmitVal)
			{
                    // The upper limit is checked first, for a number's first bet as well.
                    if (SingleJPMainScript.singleBet[currentButton] + temp > Globals.SingleUpperLimitValue)
                    {
                        myInput.text = "";
                        myInput.gameObject.SetActive(false);
                        MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.SingleUpperLimitValue.ToString());
                        return;
                    }
                    // The lower limit and the bet count are checked only for a number's first bet,
                    // so a later typed top-up may be smaller than the lower limit. Unlike a chip
                    // click, a first amount below the limit is refused rather than raised.
                    if (SingleJPMainScript.singleBet[currentButton] == 0)
                    {
                         if (temp < Globals.SingleLowerLimitValue)
                         {
                             myInput.text = "";
                             myInput.gameObject.SetActive(false);
                             MessageBox.Show("Lower Limit is " + Globals.SingleLowerLimitValue);
                             return;
                         }
                         if (Globals.betCount == Globals.betCountLimit)
                         {
                             myInput.text = "";
                             myInput.gameObject.SetActive(false);
                             MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                             return;
                         }
                         Globals.betCount++;
                    }
                    SingleJPMainScript.boolSubmitVal = false;;
				SingleJPMainScript.TotalBet += temp;
				SingleJPMainScript.singleBet[currentButton] += temp;
				SingleJPMainScript.AddToTripleUndo(new string[]{ tag }, new int[]{ currentButton }, new int[] {temp });
                GuiUpdateSingleTimerTriple();
			}
			myInput.text = "";
		}
		myInput.gameObject.SetActive(false);
	}

}
