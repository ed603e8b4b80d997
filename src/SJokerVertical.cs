/*
 * Handles a column strip with the same rules as the row strip. It keeps its own amount, label and
 * highlight, checks balance and limits, and then calls SJokerGameHolder.CUSTOM_CALL. That call
 * adds the selected chip to each of the four table cells whose names carry VChar at VSortingIndex.
 * While the strip is enabled, Globals.BetNumberclear sets the amount back to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SJokerVertical : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private int VSelfAmt;
    [SerializeField] private char VChar;
    [SerializeField] private int VSortingIndex;
    [SerializeField] private TMP_Text V_text;
    [SerializeField] private Sprite NormalImage,  HighlightImage;
    /// <summary>
    /// Read once in Start from the joker limits in Globals.
    /// </summary>
    public int LowerLimit, UpperLimit;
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
    /// Setting the amount updates the highlight and the label; zero shows an empty label.
    /// </summary>
    public int VSelfBetAmount
    {
        set
        {
            VSelfAmt = value;
            VerticalChipCheked(value);
            V_text.text = value == 0 ? "" : value.ToString();
        }
        get
        {
            return VSelfAmt;
        }
    }

    public void VerticalChipCheked(int VAmmont)
    {
        // Any positive amount highlights the strip; zero or below shows the normal sprite.
        gameObject.transform.GetComponent<Image>().sprite = VAmmont > 0 ?  HighlightImage : NormalImage;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            VerticalAddOnBet();
        }
    }
    void VerticalMinusOnBet()
    {
        // Does nothing when the chip is larger than the current amount, so the amount never goes
        // negative.
        if (VSelfBetAmount - SJokerGameHolder._objSjoker.ChipSelect < 0) return;
        VSelfBetAmount -= SJokerGameHolder._objSjoker.ChipSelect;
        SJokerGameHolder.CUSTOM_CALL(VChar, VSortingIndex, VSelfBetAmount, "Minus");
    }
    public void VerticalAddOnBet()
    {
        // The chip goes on each of the strip's four cells.
        if (!CheckBalenceLimit(SJokerGameHolder._objSjoker.ChipSelect * 4))
        {
            MessageBox.Show("LOW BALENCE");
            return;
        }
        // Reads the backing field, which holds the same value as VSelfBetAmount, and checks the
        // total after adding.
        if (!CheckLowerLimit(SJokerGameHolder._objSjoker.ChipSelect, VSelfAmt))
        {
            MessageBox.Show("Lower Limit Is " + LowerLimit.ToString());
            return;
        }
        // Example: amount 95 and chip 10 against UpperLimit 100 is refused.
        if (!CheckUpperLimit(SJokerGameHolder._objSjoker.ChipSelect, VSelfAmt))
        {
            MessageBox.Show("Upper Limit Is " + UpperLimit.ToString());
            return;
        }
        // The column total is raised before the cells are asked to add their chips.
        VSelfBetAmount += SJokerGameHolder._objSjoker.ChipSelect;
        SJokerGameHolder.CUSTOM_CALL(VChar, VSortingIndex, VSelfBetAmount, "Add");
    }

    private void BetRest()
    {
        VSelfBetAmount = 0;
    }


    public bool CheckBalenceLimit(int chipamount)
    {
        // Example: chip 5 times four cells times GameMrp 2 means 40 must fit on top of
        // TotalBetPlay within Balance.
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
        // The first chip must reach LowerLimit by itself: a 5 against a limit of 10 is refused.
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
