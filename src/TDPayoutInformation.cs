/*
 * Fills the payout table once on Start. Every label reads "1 : n", where n is the stored pay value
 * minus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TDPayoutInformation : MonoBehaviour {

	public Text[] ParTrio;
	public Text AnyTrio;
	public Text[] ParDouble;
	public Text[] AnyDouble;
	public  Text[] SMEO;
	public Text AnyOne;
	public Text AnyTwo;
	public Text AnyThree;
	public Text[] Total_4_17;
	public Text[] Total_5_16;
	public Text[] Total_6_15;
	public Text[] Total_7_14;
	public Text[] Total_8_13;
	public Text[] Total_9_12;
	public Text[] Total_10_11;

	/// <summary>
	/// A single counter field reused by every loop below.
	/// </summary>
	int i;
	// Use this for initialization
	void Start () 
	{
		
		for(i=0;i<ParTrio.Length;i++)
		{
			// Subtracting one turns the stored pay value into the odds shown; for example, a
			// TD_ParTrioPay of 31 displays "1 : 30".
			ParTrio[i].text= "1 : " + (Globals.TD_ParTrioPay - 1);
		}
		
		AnyTrio.text= "1 : " + (Globals.TD_AnyTrioPay - 1);
		
		for(i=0;i<ParDouble.Length;i++)
		{
			ParDouble[i].text= "1 : " + (Globals.TD_ParDoublePay - 1);
		}
		
		for(i=0;i<AnyDouble.Length;i++)
		{
			AnyDouble[i].text= "1 : " + (Globals.TD_2DicePay - 1);
		}
		
		for(i=0;i<SMEO.Length;i++)
		{
			SMEO[i].text= "1 : " + (Globals.TD_SMEOPay - 1);
		}
		
		AnyOne.text= "1 : " + (Globals.TD_AnyOne_1Pay - 1);
		AnyTwo.text= "1 : " + (Globals.TD_AnyOne_2Pay - 1);
		AnyThree.text= "1 : " + (Globals.TD_AnyOne_3Pay - 1);
		
		// Each Total array needs at least two labels. Both labels of a pair (for example, totals 4
		// and 17) show the same pay value.
		Total_4_17[0].text= "1 : " + (Globals.TD_Total_4_17Pay - 1);
		Total_4_17[1].text= "1 : " + (Globals.TD_Total_4_17Pay - 1);
		
		Total_5_16[0].text= "1 : " + (Globals.TD_Total_5_16Pay - 1);
		Total_5_16[1].text= "1 : " + (Globals.TD_Total_5_16Pay - 1);
		
		
		Total_6_15[0].text= "1 : " + (Globals.TD_Total_6_15Pay - 1);
		Total_6_15[1].text= "1 : " + (Globals.TD_Total_6_15Pay - 1);
		
		Total_7_14[0].text= "1 : " + (Globals.TD_Total_7_14Pay - 1);
		Total_7_14[1].text= "1 : " + (Globals.TD_Total_7_14Pay - 1);
		
		Total_8_13[0].text= "1 : " + (Globals.TD_Total_8_13Pay - 1);
		Total_8_13[1].text= "1 : " + (Globals.TD_Total_8_13Pay - 1);
		
		Total_9_12[0].text= "1 : " + (Globals.TD_Total_9_12Pay - 1);
		Total_9_12[1].text= "1 : " + (Globals.TD_Total_9_12Pay - 1);
		
		Total_10_11[0].text= "1 : " + (Globals.TD_Total_10_11Pay - 1);
		Total_10_11[1].text= "1 : " + (Globals.TD_Total_10_11Pay - 1);
		
		
	}

}
