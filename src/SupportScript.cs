/*
 * Fills the payout labels each time the panel is enabled, showing the net win on a stake of 10 for
 * each bet type.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SupportScript : MonoBehaviour {
    public GameObject Single;
    public GameObject Double;
    public GameObject Triple;
    public GameObject Quadruple1;
    public GameObject Quadruple2;
    public GameObject Hextuple;
    public GameObject DuoDecouple;
    public GameObject OctoDecouple;

    void OnEnable()
    {
        // The net win is (pay - 1) × 10. For example, RSinglePay 36 gives "10 : 350". Both
        // Quadruple labels show RQuadruplePay.
        Single.GetComponent<Text>().text = "10 : "+((Globals.RSinglePay - 1 )*10).ToString();
        Double.GetComponent<Text>().text = "10 : " + ((Globals.RDoublePay -1) * 10).ToString();
        Triple.GetComponent<Text>().text = "10 : " + ((Globals.RTriplePay - 1) * 10).ToString();

        Quadruple1.GetComponent<Text>().text = "10 : " +((Globals.RQuadruplePay - 1) * 10).ToString();
        Quadruple2.GetComponent<Text>().text = "10 : " +((Globals.RQuadruplePay - 1) * 10).ToString();

        Hextuple.GetComponent<Text>().text = "10 : " + ((Globals.RHextuplePay - 1) * 10).ToString();

        DuoDecouple.GetComponent<Text>().text = "10 : " + ((Globals.RDuoDecuplePay-1) * 10).ToString();

        OctoDecouple.GetComponent<Text>().text = "10 : " + ((Globals.ROctoDecuplePay-1) * 10).ToString();

}
}
