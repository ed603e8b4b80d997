/*
 * Handles a row strip that bets on every table cell sharing a card character at one position of
 * the cell's name. It keeps its own running amount, shown in its text and by a highlight sprite.
 * Before adding, it checks the balance for four cells and its limits against that amount. It then
 * calls SJokerGameHolder.CUSTOM_CALL so that each matching cell adds the chip through its own
 * checks. While the strip is enabled, Globals.BetNumberclear resets its amount to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SJokerHorizontal : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private int HSelfAmt;
    [SerializeField] private char HChar;
    [SerializeField] private int HSortingIndex;
    [SerializeField] private Sprite NormalImage,  HighlightImage;
    [SerializeField] private TMP_Text H_text;

    

    /// <summary>
    /// Copied from Globals once in Start; later changes to the joker limits are not seen by this
    /// strip.
    /// </summary>
    public int LowerLimit ,UpperLimit;

    void Start()
    {
        LowerLimit = Globals.JokerMinLimit;
        UpperLimit = Globals.JokerMaxLimit;

    }
    private void OnEnable()
    {
        Globals.BetNumberclear += BetRest;
    }
    private void OnDisable()
    {
        Globals.BetNumberclear -= BetRest;
    }
    /// <summary>
    /// The setter keeps the stored amount, sprite and label in step; zero shows an empty label and
    /// the normal sprite.
    /// </summary>
    public int HSelfBetAmount
    {
        set
        {
            HSelfAmt = value;
            HorizontalChipCheked(value);
            H_text.text =  value == 0 ? "" : value.ToString();
        }
        get
        {
            return HSelfAmt;
        }
    }

    void HorizontalChipCheked(int HAmmont)
    {
        if (HAmmont >  0) 
        {
            gameObject.transform.GetComponent<Image>().sprite = HighlightImage;
        }
        else
        {
            gameObject.transform.GetComponent<Image>().sprite = NormalImage;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            HorizontalAddONBet();
        }
    }
    void HorizontalAddONBet() 
    {
        // The balance must cover the chip on each of the strip's four cells, as CUSTOM_CALL adds
        // it to every matching cell; each cell repeats the check for itself.
        if (!CheckBalenceLimit(SJokerGameHolder._objSjoker.ChipSelect * 4))
        {
            MessageBox.Show("LOW BALENCE");
            return;
        }
        // The lower limit applies to the total after adding: with LowerLimit 10, a first chip of 5
        // is refused.
        if (!CheckLowerLimit(SJokerGameHolder._objSjoker.ChipSelect, HSelfBetAmount))
        {
            MessageBox.Show("Lower Limit Is " + LowerLimit.ToString());
            return;
        }
        // Example: amount 95 plus chip 10 against UpperLimit 100 gives 105, which is refused.
        if (!CheckUpperLimit(SJokerGameHolder._objSjoker.ChipSelect, HSelfBetAmount))
        {
            MessageBox.Show("Upper Limit Is " + UpperLimit.ToString());
            return;
        }

        // The strip's own total rises before CUSTOM_CALL asks the cells to add their chips.
        HSelfBetAmount += SJokerGameHolder._objSjoker.ChipSelect;
        SJokerGameHolder.CUSTOM_CALL(HChar, HSortingIndex, HSelfBetAmount , "Add");
    }
    void HorizontalMinusOnBet()
    {
        // A removal that would go below zero is ignored: chip 10 on an amount of 5 leaves 5.
        if (HSelfBetAmount - SJokerGameHolder._objSjoker.ChipSelect < 0) return;
        HSelfBetAmount -= SJokerGameHolder._objSjoker.ChipSelect;
        SJokerGameHolder.CUSTOM_CALL(HChar, HSortingIndex, HSelfBetAmount, "" );
    }
    private void BetRest()
    {
        // Goes through the setter, so the label and sprite reset too.
        HSelfBetAmount = 0;
    }

    public bool CheckBalenceLimit(int chipamount)
    {
        // The caller passes four chips. With chip 5 and GameMrp 2, TotalBetPlay + 40 must not
        // exceed Balance.
        if ((GameController.TotalBetPlay + (chipamount * Globals.GameMrp)) <= GameController.Balance)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    private bool CheckLowerLimit(int chip, int currentBet)
    {
        if ((chip + currentBet) >= LowerLimit)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CheckUpperLimit(int chip_value, int currentBet)
    {
        if (currentBet + chip_value <= UpperLimit)
        {
            return true;

        }
        else
        {
            print(" chip " + chip_value.ToString() + "_curentBoxBet  " + currentBet.ToString());
            return false;
        }
    }
}
