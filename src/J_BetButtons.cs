/*
 * A bet box for the JOKER game. A left click adds JOKER.instance.ChipSelect to this box through
 * the inherited InsertBet. On success it invokes JOKER.JokerCalucaltltions so totals can be
 * recalculated. The SelfBetAmount setter is the one place that updates the label and switches
 * between the normal and highlighted sprites. While enabled, the box listens to
 * JOKER.BetNumberclear to reset itself to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
public class J_BetButtons : BET_CONTROLLER, IPointerClickHandler
{
    [SerializeField]
    private int currentBet, _selfBetAmount;
    [SerializeField]
    private TMP_Text AmmountText;
    [SerializeField]
    private Sprite NormalImage, HiglightImage;
    private void OnEnable()
    {
        JOKER.BetNumberclear += BetRest;

    }

    private void OnDisable()
    {
        JOKER.BetNumberclear -= BetRest;
    }
    void Start()
    {

    }
    public void GetLimit()
    {
        // This must run before InsertBet checks a chip.
        LowerLimit = Globals.JokerMinLimit;
        UpperLimit = Globals.JokerMaxLimit;
    }
    public int SelfBetAmount
    {
        get { return _selfBetAmount; }
        set
        {
            _selfBetAmount = value;
            // A zero bet shows an empty label rather than "0".
            AmmountText.text = (value == 0) ? "" : value.ToString();
            ChipChekValue(value);
        }
    }
    public void ChipChekValue(int betamt)
    {

        if (betamt > 0)
        {
            transform.GetComponent<Image>().sprite = HiglightImage;
        }
        else
        {
            transform.GetComponent<Image>().sprite = NormalImage;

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
        if (insertBet(SelfBetAmount, JOKER.instance.ChipSelect))
        {
            JOKER.JokerCalucaltltions.Invoke();
        }
    }
    private bool insertBet(int _curentBoxBet, int _chipValue)
    {
        GetBetBoxData Data = InsertBet(_curentBoxBet, _chipValue);
        // The amount returned by InsertBet is applied before the error check, so it is shown even
        // when an error message is raised.
        SelfBetAmount = Data.Amount;
        if (Data.IsEroor)
        {
            print($" {this.name}  having   {Data.Error}");
            MessageBox.Show(Data.Error);
            return false;
        }
        return true;
    }
    private bool minusBet(int _curentBoxBet, int _chipValue)
    {
        GetBetBoxData Data = MinusBet(_curentBoxBet, _chipValue);
        // When the result drops to zero or below, the box is only reset and totals recalculated if
        // something had been bet. The call then returns false.
        if (Data.Amount <= 0)
        {
            if (SelfBetAmount > 0)
            {
                print("low amt");
                SelfBetAmount = Data.Amount;
                JOKER.JokerCalucaltltions.Invoke();
            }

            return false;
        }
        else
        {
            SelfBetAmount = Data.Amount;
            if (Data.IsEroor)
            {


                print(" data amount " + Data.Amount);

                return false;

            }
            return true;


        }




    }
    public void BetRest()
    {
        SelfBetAmount = 0;
    }
    /// <summary>
    /// Passes the current amount as the chip, asking InsertBet to add it again; for example, 50 is
    /// submitted with a chip of 50.
    /// </summary>
    private void DoubleUpBet()
    {
        if (SelfBetAmount > 0)
        {
            insertBet(SelfBetAmount, SelfBetAmount);
        }

    }



}
