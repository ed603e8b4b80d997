/*
 * Builds a pop-up that itemises one dice round from the shared history list: it creates a detail
 * panel from a prefab, puts it under the object named "CanvasHistory", and fills its header with
 * the bet or win heading and the value of TransactionID. It then finds every entry in
 * Globals.listHistory whose trans_id equals TransactionID and adds one row per bet, decoding each
 * bet code into a readable label. For each bet it checks the entry's three dice against that bet's
 * rule and multiplies the stake by the matching Globals.TD_ pay value, showing zero for a losing
 * bet. The numberExists field carries the win flag from the rule check to the row display and is
 * cleared before the next row. The m_totalWinOpen flag sets the header wording and, when true,
 * removes losing rows so only winning bets remain.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Set TransactionID and m_totalWinOpen before calling OpenHistoryDetails, since both are read only
/// at that point. Each call builds a new panel and does not remove one built earlier.
/// </summary>
public class DiceHistoryDetailScript : MonoBehaviour
{
    /// <summary>
    /// Compared with each history entry's trans_id after Convert.ToInt32, so only entries with that
    /// exact number are listed. The header shows it in its second text field.
    /// </summary>
    public int TransactionID = 0;

    /// <summary>
    /// Panel prefab. The code expects child(0) to hold a header at child(0) with two Text children,
    /// and a row container at child(2).child(0).
    /// </summary>
    public GameObject m_historyDetail = null;
    /// <summary>
    /// Row prefab. Child(0) holds the bet label Text, child(1) holds the stake and payout Text, and
    /// the root needs an Image so a winning row can be tinted.
    /// </summary>
    public GameObject m_historyDetailElement = null;
    /// <summary>
    /// Win flag for the row being built. It lives on the object rather than in the loop, so it is
    /// cleared at the start of the method and again after each winning row. Without those resets
    /// one win would mark every later row as won.
    /// </summary>
    private bool numberExists = false;

    /// <summary>
    /// When true the header shows a win heading and rows that did not win are destroyed. When false
    /// the header shows a bet heading and every row stays, with losing rows showing a zero payout.
    /// </summary>
    public bool m_totalWinOpen = false;
    /// <summary>
    /// Runs in one pass. It logs the pay values, creates the panel, writes the header, then walks
    /// the history list and adds rows for the matching entry. Nothing is cached, so the history and
    /// pay values are read as they stand when it is called.
    /// </summary>
    public void OpenHistoryDetails()
    {
        // Writes each Globals pay value to the Unity console. The rows below use these same fields
        // as multipliers.
        print("Globals.TD_AnyTrioPay = " + Globals.TD_AnyTrioPay);
        print("Globals.TD_ParTrioPay = " + Globals.TD_ParTrioPay);
        print("Globals.TD_ParDoublePay = " + Globals.TD_ParDoublePay);
        print("Globals.TD_2DicePay = " + Globals.TD_2DicePay);
        print("Globals.TD_Total_4_17Pay = " + Globals.TD_Total_4_17Pay);
        print("Globals.TD_Total_5_16Pay = " + Globals.TD_Total_5_16Pay);
        print("Globals.TD_Total_6_15Pay = " + Globals.TD_Total_6_15Pay);
        print("Globals.TD_Total_7_14Pay = " + Globals.TD_Total_7_14Pay);
        print("Globals.TD_Total_8_13Pay = " + Globals.TD_Total_8_13Pay);
        print("Globals.TD_Total_9_12Pay = " + Globals.TD_Total_9_12Pay);
        print("Globals.TD_Total_10_11Pay = " + Globals.TD_Total_10_11Pay);
        print("Globals.TD_AnyOne_1Pay = " + Globals.TD_AnyOne_1Pay);
        print("Globals.TD_AnyOne_2Pay = " + Globals.TD_AnyOne_2Pay);
        print("Globals.TD_AnyOne_3Pay = " + Globals.TD_AnyOne_3Pay);
        print("Globals.TD_SMEOPay = " + Globals.TD_SMEOPay);

        // Creates a fresh panel from the prefab on each call.
        GameObject details = (GameObject)Instantiate(m_historyDetail);
        // GameObject.Find looks the canvas up by name, so an object named exactly "CanvasHistory"
        // must be active in the scene. Passing false keeps the prefab's local layout instead of
        // its world position.
        details.transform.SetParent(GameObject.Find("CanvasHistory").transform, false);
        // Clears any win flag left over from an earlier call before rows are evaluated.
        numberExists = false;

        if (m_totalWinOpen == true)
        {
            // Game indexes 1 and 3 get points wording. Every other index gets the plain total
            // wording.
            if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
                details.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "WIN POINTS";
            else
                details.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "TOTAL WIN";
            // The header's second text shows TransactionID in both modes.
            details.transform.GetChild(0).transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = TransactionID.ToString();
        }
        else
        {
            // Same split by game index as the win branch, but with bet wording.
            if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
                details.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "BET POINTS";
            else
                details.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "TOTAL BET";
            details.transform.GetChild(0).transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = TransactionID.ToString();
        }


        // Scans the whole list rather than stopping at the first match. If several entries share
        // the id, all their bets are added to the same panel.
        for (int i = 0; i < Globals.listHistory.Count; i++)
        {
            // String form of the dice result. Characters 0 to 2 are read as the three dice, so the
            // result must hold at least three characters.
            string diceResult = Globals.listHistory[i].result.ToString();
            // Turns each element into a number by subtracting the character '0'. For example, the
            // digits '2', '5' and '6' become 2, 5 and 6, and these feed the total and count rules
            // below.
            var diceResults = Globals.listHistory[i].result.Select(x => x - '0').ToArray();
            // Set only when all three dice show the same face. It is used to refuse the Even,
            // Small, Big and Odd bets on a triple.
            bool IsDoublesPair=false;
             
            // Convert.ToInt32 throws a FormatException if trans_id is not numeric text.
            if (Convert.ToInt32(Globals.listHistory[i].trans_id) == TransactionID)
            {
                    // Compares the three dice characters, so a result such as 444 sets the flag
                    // and 443 does not.
                    if (diceResult[0] == diceResult[1] && diceResult[1] == diceResult[2])
                    {
                        IsDoublesPair = true;
                    }

                    // Each index x pairs series[x], the bet code, with nbet[x], the stake. Both
                    // arrays need at least nooftupple items.
                    for (int x = 0; x < Globals.listHistory[i].nooftupple; x++)
                    {
                        // Starts at zero for every bet. Codes the switch does not handle, and
                        // Even, Small, Big and Odd on a triple, keep zero.
                        float payoutResult = 0;
                        GameObject detailElement = (GameObject)Instantiate(m_historyDetailElement);
                        // Rows go into the container at child(2).child(0) of the panel's first
                        // child, in bet order.
                        detailElement.transform.SetParent(details.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).transform, false);
                        string series = "";

                        // Bet codes are four characters. The first character picks the bet family
                        // and the remaining ones carry its numbers.
                        series = Globals.listHistory[i].series[x];

                        // Codes starting with '1' are single-number bets on the face in character
                        // 1. The checks run from three matches down to one, so the highest count
                        // found sets the pay. For example, code 1444 with dice 434 fails the
                        // triple test, passes the pair test, and pays TD_AnyOne_2Pay.
                        if (series[0] == '1')
                        {
                            if (diceResult[0] == series[1] && diceResult[1] == series[1] && diceResult[2] == series[1])
                            {
                                numberExists = true;
                                payoutResult = Globals.TD_AnyOne_3Pay;
                            }
                            else if ((diceResult[0] == series[1] && diceResult[1] == series[1]) || (diceResult[0] == series[1] && diceResult[2] == series[1]) || (diceResult[1] == series[1] && diceResult[2] == series[1]))
                            {
                                numberExists = true;
                                payoutResult = Globals.TD_AnyOne_2Pay;
                            }
                            else if (diceResult[0] == series[1] || diceResult[1] == series[1] || diceResult[2] == series[1])
                            {
                                numberExists = true;
                                payoutResult = Globals.TD_AnyOne_1Pay;
                            }

                        }


                        // Replaces the code with a display label and, for most families, sets the
                        // win flag and pay value. Codes with no case keep the raw code as their
                        // label, and the win flag stays as it was.
                        switch (series)
                        {
                            // 1 any dice
                            case "1111":
                                // The single-number cases only set the label. Their win and pay
                                // were already worked out in the block above.
                                series = "One On Any Dice";
                                break;
                            // 2 any dice
                            case "1222":
                                series = "Two On Any Dice";
                                break;
                            // 3 any dice
                            case "1333":
                                series = "Three On Any Dice";
                                break;
                            // 4 any dice
                            case "1444":
                                series = "Four On Any Dice";
                                break;
                            // 5 any dice
                            case "1555":
                                series = "Five On Any Dice";
                                break;
                            // 6 any dice
                            case "1666":
                                series = "Six On Any Dice";
                                break;
                            // 1-2
                            case "2112":
                                series = "One-Two";
                                // Two-face bets win when both faces appear anywhere among the
                                // dice, in any order. For example, dice 515 contain both 1 and 5,
                                // so One-Five wins.
                                numberExists = (diceResult.Contains("1") && diceResult.Contains("2"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 1-3
                            case "2113":
                                series = "One-Three";
                                numberExists = (diceResult.Contains("1") && diceResult.Contains("3"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 1-4
                            case "2114":
                                series = "One-Four";
                                numberExists = (diceResult.Contains("1") && diceResult.Contains("4"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 1-5
                            case "2115":
                                series = "One-Five";
                                numberExists = (diceResult.Contains("1") && diceResult.Contains("5"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 1-6
                            case "2116":
                                series = "One-Six";
                                numberExists = (diceResult.Contains("1") && diceResult.Contains("6"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 2-3
                            case "2123":
                                series = "Two-Three";
                                numberExists = (diceResult.Contains("2") && diceResult.Contains("3"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 2-4
                            case "2124":
                                series = "Two-Four";
                                numberExists = (diceResult.Contains("2") && diceResult.Contains("4"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 2-5
                            case "2125":
                                series = "Two-Five";
                                numberExists = (diceResult.Contains("2") && diceResult.Contains("5"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 2-6
                            case "2126":
                                series = "Two-Six";
                                numberExists = (diceResult.Contains("2") && diceResult.Contains("6"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 3-4
                            case "2134":
                                series = "Three-Four";
                                numberExists = (diceResult.Contains("3") && diceResult.Contains("4"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 3-5
                            case "2135":
                                series = "Three-Five";
                                numberExists = (diceResult.Contains("3") && diceResult.Contains("5"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 3-6
                            case "2136":
                                series = "Three-Six";
                                numberExists = (diceResult.Contains("3") && diceResult.Contains("6"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 4-5
                            case "2145":
                                series = "Four-Five";
                                numberExists = (diceResult.Contains("4") && diceResult.Contains("5"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 4-6
                            case "2146":
                                series = "Four-Six";
                                numberExists = (diceResult.Contains("4") && diceResult.Contains("6"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // 5-6
                            case "2156":
                                series = "Five-Six";
                                numberExists = (diceResult.Contains("5") && diceResult.Contains("6"));
                                payoutResult = Globals.TD_2DicePay;
                                break;
                            // total -4
                            case "M112":
                                series = "Total-4";
                                // Total bets win on the exact sum of the three dice. Pay values
                                // are shared by totals that sum to 21, such as 4 and 17 or 9 and
                                // 12. For example, dice 2, 3 and 4 sum to 9 and pay
                                // TD_Total_9_12Pay.
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 4));
                                payoutResult = Globals.TD_Total_4_17Pay;
                                break;
                            // total -5
                            case "M113":
                                series = "Total-5";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 5));
                                payoutResult = Globals.TD_Total_5_16Pay;
                                break;
                            // total -6
                            case "M114":
                                series = "Total-6";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 6));
                                payoutResult = Globals.TD_Total_6_15Pay;
                                break;
                            // total -7
                            case "M115":
                                series = "Total-7";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 7));
                                payoutResult = Globals.TD_Total_7_14Pay;
                                break;
                            // total -8
                            case "M116":
                                series = "Total-8";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 8));
                                payoutResult = Globals.TD_Total_8_13Pay;
                                break;
                            // total -9
                            case "M126":
                                series = "Total-9";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 9));
                                payoutResult = Globals.TD_Total_9_12Pay;
                                break;
                            // total -10
                            case "M136":
                                series = "Total-10";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 10));
                                payoutResult = Globals.TD_Total_10_11Pay;
                                break;
                            // total -11
                            case "M146":
                                series = "Total-11";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 11));
                                payoutResult = Globals.TD_Total_10_11Pay;
                                break;
                            // total -12
                            case "M156":
                                series = "Total-12";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 12));
                                payoutResult = Globals.TD_Total_9_12Pay;
                                break;
                            // total -13
                            case "M166":
                                series = "Total-13";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 13));
                                payoutResult = Globals.TD_Total_8_13Pay;
                                break;
                            // total -14
                            case "M266":
                                series = "Total-14";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 14));
                                payoutResult = Globals.TD_Total_7_14Pay;
                                break;
                            // total -15
                            case "M366":
                                series = "Total-15";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 15));
                                payoutResult = Globals.TD_Total_6_15Pay;
                                break;
                            // total -16
                            case "M466":
                                series = "Total-16";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 16));
                                payoutResult = Globals.TD_Total_5_16Pay;
                                break;
                            // total -17
                            case "M566":
                                series = "Total-17";
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2] == 17));
                                payoutResult = Globals.TD_Total_4_17Pay;
                                break;
                            // SMEO
                            // even
                            case "E666":
                                // On a triple this case ends early. The label stays as the raw
                                // code E666 and the win flag stays false, so the row shows a zero
                                // payout. The same applies to Small, Big and Odd.
                                if (IsDoublesPair == true)
                                    break;
                                series = "Even";
                                // Even wins when the dice sum divides by two. For example, 1 + 2 +
                                // 5 = 8 wins.
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2]) % 2 == 0);
                                payoutResult = Globals.TD_SMEOPay;
                                break;
                            // small
                            case "S111":
                                if (IsDoublesPair == true)
                                    break;
                                series = "Small";
                                // Small covers sums 3 to 10, and 3 is the lowest sum three dice
                                // can reach. Triples have already been turned away above.
                                numberExists = (((diceResults[0] + diceResults[1] + diceResults[2]) >=3) && ((diceResults[0] + diceResults[1] + diceResults[2]) <= 10));
                                payoutResult = Globals.TD_SMEOPay;
                                break;
                            // big
                            case "B666":
                                if (IsDoublesPair == true)
                                    break;
                                series = "Big";
                                // Big covers sums 11 to 18, and 18 is the highest sum of three
                                // six-sided dice.
                                numberExists = (((diceResults[0] + diceResults[1] + diceResults[2]) >= 11) && ((diceResults[0] + diceResults[1] + diceResults[2]) <= 18));
                                payoutResult = Globals.TD_SMEOPay;
                                break;
                            // odd
                            case "O111":
                                if (IsDoublesPair == true)
                                    break;
                                series = "Odd";
                                // Odd wins when the sum leaves a remainder. For example, 1 + 2 + 4
                                // = 7 wins.
                                numberExists = ((diceResults[0] + diceResults[1] + diceResults[2]) % 2 != 0);
                                payoutResult = Globals.TD_SMEOPay;
                                break;
                            // doubles pair
                            // 1-1
                            case "D111":
                                series = "One-One";
                                // Counts how many dice show 1. More than one wins, so a triple of
                                // ones also wins this pair bet. The other pair cases follow the
                                // same rule for their faces.
                                int[] ones = Array.FindAll(diceResults,o => (o.Equals(1)));
                                numberExists = (ones.Length>1);
                                payoutResult = Globals.TD_ParDoublePay;
                                break;
                            // 2-2
                            case "D222":
                                series = "Two-Two";
                                int[] twos = Array.FindAll(diceResults,o => (o.Equals(2)));
                                numberExists = (twos.Length>1);
                                payoutResult = Globals.TD_ParDoublePay;
                                break;
                            // 3-3
                            case "D333":
                                series = "Three-Three";
                                int[] threes = Array.FindAll(diceResults,o => (o.Equals(3)));
                                numberExists = (threes.Length>1);
                                payoutResult = Globals.TD_ParDoublePay;
                                break;
                            // 4-4
                            case "D444":
                                series = "Four-Four";
                                int[] fours = Array.FindAll(diceResults,o => (o.Equals(4)));
                                numberExists = (fours.Length>1);
                                payoutResult = Globals.TD_ParDoublePay;
                                break;
                            // 5-5
                            case "D555":
                                series = "Five-Five";
                                int[] fives = Array.FindAll(diceResults,o => (o.Equals(5)));
                                numberExists = (fives.Length>1);
                                payoutResult = Globals.TD_ParDoublePay;
                                break;
                            // 6-6
                            case "D666":
                                series = "Six-Six";
                                int[] sixes = Array.FindAll(diceResults,o => (o.Equals(6)));
                                numberExists = (sixes.Length>1);
                                payoutResult = Globals.TD_ParDoublePay;
                                break;
                            // parity trio
                            // 1-1-1
                            case "T111":
                                series = "One-One-One";
                                int[] ones_t = Array.FindAll(diceResults,o => (o.Equals(1)));
                                // More than two matches means all three dice show 1. The other
                                // trio cases use the same count rule for their faces.
                                numberExists = (ones_t.Length>2);
                                payoutResult = Globals.TD_ParTrioPay;
                                break;
                            // 2-2-2
                            case "T222":
                                series = "Two-Two-Two";
                                int[] twos_t = Array.FindAll(diceResults,o => (o.Equals(2)));
                                numberExists = (twos_t.Length>2);
                                payoutResult = Globals.TD_ParTrioPay;
                                break;
                            // 3-3-3
                            case "T333":
                                series = "Three-Three-Three";
                                int[] threes_t = Array.FindAll(diceResults,o => (o.Equals(3)));
                                numberExists = (threes_t.Length>2);
                                payoutResult = Globals.TD_ParTrioPay;
                                break;
                            // 4-4-4
                            case "T444":
                                series = "Four-Four-Four";
                                int[] four_t = Array.FindAll(diceResults,o => (o.Equals(4)));
                                numberExists = (four_t.Length>2);
                                payoutResult = Globals.TD_ParTrioPay;
                                break;
                            // 5-5-5
                            case "T555":
                                series = "Five-Five-Five";
                                int[] fives_t = Array.FindAll(diceResults,o => (o.Equals(5)));
                                numberExists = (fives_t.Length>2);
                                payoutResult = Globals.TD_ParTrioPay;
                                break;
                            // 6-6-6
                            case "T666":
                                series = "Six-Six-Six";
                                int[] sixes_t = Array.FindAll(diceResults,o => (o.Equals(6)));
                                numberExists = (sixes_t.Length>2);
                                payoutResult = Globals.TD_ParTrioPay;
                                break;
                            // any trio
                            case "A111":
                                series = "Same Number on all Dices";
                                // Wins on any triple, whatever the face. This is the same test
                                // that set IsDoublesPair.
                                numberExists = ((diceResults[0] == diceResults[1] && diceResults[1] == diceResults[2]));
                                payoutResult = Globals.TD_AnyTrioPay;
                                break;
                        }
                        // Writes the label after the switch, so a mapped code shows its name and
                        // an unmapped one shows the raw code.
                        detailElement.transform.GetChild(0).GetComponentInChildren<UnityEngine.UI.Text>().text = series.ToString();
                        // Every case sets a pay value whether or not the bet won, so the value is
                        // cleared here when the win flag is false.
                        if(numberExists == false)
                        {
                            payoutResult = 0;
                        }
                        // Shows the stake, a colon, and the stake times the pay value. For
                        // example, a stake of 10 with pay 5 shows "10 : 50", and a losing stake of
                        // 10 shows "10 : 0".
                        detailElement.transform.GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = Globals.listHistory[i].nbet[x].ToString() + " : " + (Globals.listHistory[i].nbet[x] * payoutResult);



                        // A winning row clears the shared flag for the next bet and is tinted red
                        // through the row's Image component.
                        if (numberExists == true)
                        {
                            numberExists = false;
                            detailElement.transform.GetComponent<UnityEngine.UI.Image>().color = Color.red;
                        }
                        else if (m_totalWinOpen == true)
                        {
                            // In win mode a losing row is removed right after being filled.
                            // Unity's Destroy takes effect at the end of the frame, so only
                            // winning rows are shown.
                            Destroy(detailElement);
                        }

                    }
            }
        }
    }
}
