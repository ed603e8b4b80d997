/*
 * When enabled, fills the four payout labels with Globals.SinglePay times 10, 20, 30 and 40, so a
 * SinglePay of 2 shows 20, 40, 60 and 80.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleJPPayoutScript : MonoBehaviour
{
    public Text jp1x;
    public Text jp2x;
    public Text jp3x;
    public Text jp4x;
    void OnEnable()
    {
        jp1x.text = (Globals.SinglePay*10).ToString();
        jp2x.text = (Globals.SinglePay * 20).ToString();
        jp3x.text = (Globals.SinglePay * 30).ToString();
        jp4x.text = (Globals.SinglePay * 40).ToString();
    }
}
