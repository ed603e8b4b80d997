/*
 * Whenever the panel is enabled, writes the single, double and triple payouts from Globals into
 * the three labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrippleJPPayoutSchemeScript : MonoBehaviour
{
    public GameObject Single;
    public GameObject Double;
    public GameObject Triple;
    void OnEnable()
    {
        Single.GetComponent<Text>().text = Globals.TSinglePay.ToString();
        Double.GetComponent<Text>().text = Globals.TDoublePay.ToString();
        Triple.GetComponent<Text>().text = Globals.TTriplePay.ToString();
    }
}
