/*
 * Handles one table cell of the card grid, using BET_CONTROLLER for its limit checks. The cell's
 * amount grows on a left click, on a strip's CUSTOM_CALL or on DoubleBet. That amount drives the
 * cell's label and highlight sprite. After an accepted change the cell invokes Globals.CALCULATION
 * so the holder re-sums every cell. AddOnBet then refreshes which holder buttons are interactable.
 * While the cell is enabled, BetNumberclear zeroes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SjokerBetButton : BET_CONTROLLER, IPointerClickHandler
{
    [SerializeField] private int currentBet;
    [SerializeField] private int _selfBetAmount;
    [SerializeField] private TMP_Text AmmountText;
    [SerializeField] private Sprite NormalImage, HiglightImage;
    private void Awake()
    {
        // Limits are read in Awake, so the joker limits in Globals must already be set when the
        // cell wakes.
        LowerLimit = Globals.JokerMinLimit;
        UpperLimit = Globals.JokerMaxLimit;
    }
    void Start()
    {
    }

    private void OnEnable()
    {
        Globals.BetNumberclear += BetRest;
        SJokerGameHolder.DoubleBet+= DoubleUpBet;
    }
    private void OnDisable()
    {
        Globals.BetNumberclear -= BetRest;
        SJokerGameHolder.DoubleBet-= DoubleUpBet;
    }
    public int SelfBetAmount
    {
        set
        {
            _selfBetAmount = value;
            // The label doubles as the value Calaculation sums, so it must always match the stored
            // amount.
            AmmountText.text = value == 0? "" : value.ToString() ;
            ChipChekValue(value);

        }
        get
        {
            return _selfBetAmount;
        }
    }

    public void ChipChekValue(int betamt) 
    {
        if (betamt > 0) {
            gameObject.transform.GetComponent<Image>().sprite = HiglightImage;
        } else {
            gameObject.transform.GetComponent<Image>().sprite = NormalImage;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
           
            AddOnBet();
        }
    }
    public void AddOnBet()
    {
        // A refused chip skips recalculation, but button states are refreshed either way.
        if (insertBet(SelfBetAmount, SJokerGameHolder._objSjoker.ChipSelect))
        {
            Globals.CALCULATION.Invoke();
        }
        SJokerGameHolder._objSjoker.ButtonIntractable();
    }
    public void MinusOnBet()
    {
        if (minusBet(SelfBetAmount, SJokerGameHolder._objSjoker.ChipSelect))
        {
            Globals.CALCULATION.Invoke();
        }
    }
    private bool insertBet(int _curentBoxBet, int _chipValue)
    {
        GetBetBoxData Data = InsertBet(_curentBoxBet, _chipValue);
        // Written even on error, because InsertBet then returns the unchanged amount.
        SelfBetAmount = Data.Amount;
        if (Data.IsEroor )
        {
            print(" {this.name}  having   {Data.Error}");
            MessageBox.Show(Data.Error);
            return false;
        }
        else
        {
            return true;
        }
    }

    private bool minusBet(int _curentBoxBet, int _chipValue)
    {
        GetBetBoxData Data = MinusBet(_curentBoxBet, _chipValue);
        // MinusBet returns 0 when the remainder would fall below LowerLimit. For example,
        // LowerLimit 10, amount 15 and chip 10 clear the cell here and recalculate, and false
        // stops MinusOnBet from recalculating again.
        if (Data.Amount <= 0 )
        {   if( SelfBetAmount > 0)
            {
                print("low amt");
                SelfBetAmount = Data.Amount;
                Globals.CALCULATION.Invoke();
            }
            
            return false;
        }
        else
        {
            SelfBetAmount = Data.Amount;
        }

        if (Data.IsEroor)
        {
            print(" data amount " + Data.Amount.ToString());
            return false;
        }
        else
        {
            return true;
        }
    }


    private void BetRest()
    {
        SelfBetAmount = 0;
    }

    private void DoubleUpBet()
    {
        // The cell's own amount is used as the chip, so 20 becomes 40 when balance and UpperLimit
        // allow; empty cells are skipped.
        if (SelfBetAmount>0 && insertBet(SelfBetAmount, SelfBetAmount))
        {
          Globals.CALCULATION.Invoke();
        }
    }
}
