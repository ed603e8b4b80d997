/*
 * Shows Amount on the optional label. When isdefoultChip is set, Amount also becomes
 * Globals.CURRENT_CHIP_VALUE at Start, so if several chips are marked, the last Start to run wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChipAmount : MonoBehaviour
{
    public enum SetDefoultChip
    {
        none,
        set
    }
    public ChipAmount.SetDefoultChip isdefoultChip;
    public int Amount;
    public Text chiptext;

    void Start()
    {
        if (isdefoultChip == ChipAmount.SetDefoultChip.set)
        {
            Globals.CURRENT_CHIP_VALUE = Amount;
            print("CHIP SELECT AMOUNT " + Amount);
        }
        if (chiptext != null)
        {
            chiptext.text = Amount.ToString();
        }

    }

}
