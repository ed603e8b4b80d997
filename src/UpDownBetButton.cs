/*
 * A bet box for the UpDown game. When UpDownGameHolder.GAMELIMIT fires, the box takes its type and
 * limits from its tag. A left click adds Globals.CURRENT_CHIP_VALUE through the inherited
 * InsertBet. On success it records the chip with Globals.ButtonDataPush and invokes
 * Globals.CALCULATION. A positive amount creates or updates a chip object under the button showing
 * the total. GameReset clears the amount and destroys that chip.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;



public class UpDownBetButton : BET_CONTROLLER, IButtonData, IPointerClickHandler
{
    [SerializeField]
    private int currentBet, _selfBetAmount;
    [SerializeField]
    private TMP_Text AmmountText;
    public int type;
    public int value;

    [SerializeField]
    private GameObject chipInstance;
    [SerializeField]
    private int TempDeletCount;
    [SerializeField]
    private GameObject CHIP_OBJ;
    public GameObject HightLightImage;
    public GameObject BetButtons;

    private void OnEnable()
    {
        UpDownGameHolder.GameReset += BetReset;
        UpDownGameHolder.GAMELIMIT += GetLimit;

    }

    private void OnDisable()
    {
        UpDownGameHolder.GameReset -= BetReset;
        UpDownGameHolder.GAMELIMIT -= GetLimit;

    }
    void Start()
    {

    }
    /// <summary>
    /// Small, Big, Odd and Even share the SMEO limits and differ only in type, from 3 to 6. A tag
    /// matching none of these branches leaves type and both limits unchanged.
    /// </summary>
    private void GetLimit()
    {
        if (this.gameObject.tag == "ParDouble")
        {
            type = 1;
            LowerLimit = Globals.TD_MinParDoubleValue;
            UpperLimit = Globals.TD_MaxParDoubleValue;
        }
        else if (this.gameObject.tag == "AnyTrio")
        {
            type = 2;
            LowerLimit = Globals.TD_MinAnyTrioValue;
            UpperLimit = Globals.TD_MaxAnyTrioValue;

        }
        else if (this.gameObject.tag == "Small")
        {
            type = 3;
            LowerLimit = Globals.TD_MinSMEOValue;
            UpperLimit = Globals.TD_MaxSMEOValue;
        }
        else if (this.gameObject.tag == "Big")
        {
            type = 4;
            LowerLimit = Globals.TD_MinSMEOValue;
            UpperLimit = Globals.TD_MaxSMEOValue;
        }
        else if (this.gameObject.tag == "Odd")
        {
            type = 5;
            LowerLimit = Globals.TD_MinSMEOValue;
            UpperLimit = Globals.TD_MaxSMEOValue;

        }
        else if (this.gameObject.tag == "Even")
        {
            type = 6;
            LowerLimit = Globals.TD_MinSMEOValue;
            UpperLimit = Globals.TD_MaxSMEOValue;

        }
        else if (this.gameObject.tag == "AnyDouble")
        {
            type = 7;
            LowerLimit = Globals.TD_MinAnyDoubleValue;
            UpperLimit = Globals.TD_MaxAnyDoubleValue;
        }
        else if (this.gameObject.tag == "Total")
        {
            type = 8;
            LowerLimit = Globals.TD_MinTotalValue;
            UpperLimit = Globals.TD_MaxTotalValue;
        }
        else if (this.gameObject.tag == "AnyOne")
        {
            type = 9;
            LowerLimit = Globals.TD_MinAnyOneValue;
            UpperLimit = Globals.TD_MaxAnyOneValue;
        }
    }

    public int SelfBetAmount
    {
        get { return _selfBetAmount; }
        set
        {
            _selfBetAmount = value;
            // Setting zero or less leaves any existing chip in place; only BetReset removes it.
            if (SelfBetAmount > 0)
            {
                chipSwapn(SelfBetAmount);
            }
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
        // The chip value is read once so that the same number goes to InsertBet and to
        // DataCollect.
        int currentChip = Globals.CURRENT_CHIP_VALUE;
        if (insertBet(SelfBetAmount, currentChip))
        {
            DataCollect(currentChip);
            Globals.CALCULATION.Invoke();
        }
    }
    private void DataCollect(int _data)
    {
        // Pushes one-element arrays that pair this button with the chip value just added.
        Globals.ButtonDataPush(new IButtonData[] { this }, new int[] { _data });
    }
    /// <summary>
    /// ///  For controling current bet amoutn
    /// </summary>
    /// <param name="_curentBoxBet"></param>
    /// <param name="_chipValue"></param>
    /// <returns></returns>
    private bool insertBet(int _curentBoxBet, int _chipValue)
    {
        GetBetBoxData Data = InsertBet(_curentBoxBet, _chipValue);
        // The returned amount is applied before the error check, so the chip can update even when
        // an error message is raised.
        SelfBetAmount = Data.Amount;
        if (Data.IsEroor)
        {


            print($" {this.name}  having   {Data.Error}");
            MessageBox.Show(Data.Error);
            return false;

        }
        return true;
    }

    private void BetReset()
    {
        if (SelfBetAmount != 0)
        {
            SelfBetAmount = 0;
            // After Destroy, Unity's overloaded null check treats chipInstance as missing, so the
            // next positive bet in chipSwapn creates a fresh chip.
            Destroy(chipInstance.gameObject);

        }
    }
    private void ChipAnmount(int _betamount)
    {
        chipInstance.transform.GetChild(0).GetComponent<TMP_Text>().text = _betamount.ToString();
    }
    private void chipSwapn(int _betamount)
    {

        if (chipInstance != null)
        {
            ChipAnmount(_betamount);
        }
        else
        {
            chipInstance = Instantiate(CHIP_OBJ);
            // Passing false keeps the prefab's local layout relative to this button instead of its
            // world position.
            chipInstance.transform.SetParent(transform, false);
            chipInstance.transform.rotation = Quaternion.EulerAngles(0f, 0f, 0f);
            // The chip is drawn at scale 1 when UpDownGameHolder.Isscreen is true and at scale 2
            // otherwise.
            if (UpDownGameHolder.Isscreen)
            {
                chipInstance.transform.localScale = new UnityEngine.Vector3(1f, 1f, 0f);
            }
            else
            {
                chipInstance.transform.localScale = new UnityEngine.Vector3(2f, 2f, 0f);
            }
            ChipAnmount(_betamount);
            // TempDeletCount goes from 0 to 1 only once and is never reset here. Globals.ChipCount
            // therefore rises by at most one per button, however many chips are recreated.
            if (TempDeletCount == 0)
            {
                TempDeletCount += 1;
                Globals.ChipCount += TempDeletCount;
            }
        }
    }


    public void ButtonClickedActions(int bet)
    {

    }
}
