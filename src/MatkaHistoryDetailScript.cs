/*
 * Builds a popup that lists the bets of one history transaction, or only its winning bets.
 * OpenHistoryDetails instantiates the detail prefab under the scene root and keeps it in the
 * static historyDetail, which the countdown destroys near draw time. It labels the header by game
 * index and by whether wins or bets are shown. It then scans Globals.listHistory for entries whose
 * trans_id matches TransactionID. For each bet tuple it decodes the leading type digit, compares
 * the bet with the draw result and appends a row with the stake and its payout.
 */
using UnityEngine.UI;
using UnityEngine;

public class MatkaHistoryDetailScript : MonoBehaviour
{

    /// <summary>
    /// Carries whether the current bet matched the result from the switch to the row-building code;
    /// cleared after each winning row.
    /// </summary>
    private bool numberExists = false;
    /// <summary>
    /// Transaction to show; it is also written into the header's value field.
    /// </summary>
    public int TransactionID;
    public GameObject historyDetailPrefab;
    public GameObject historyDetailElementPrefab;

    /// <summary>
    /// When true, the popup lists only winning bets and the header uses win wording; otherwise
    /// every bet is listed.
    /// </summary>
    public bool m_totalWinOpen = false;
	/// <summary>
	/// Static so other scripts can reach the open popup; each call overwrites it with the newest
	/// instance.
	/// </summary>
	public static GameObject historyDetail;
    public void OpenHistoryDetails()
    {
        historyDetail = Instantiate(historyDetailPrefab);
        // worldPositionStays is false, so the prefab keeps its own local layout under the root
        // transform.
        historyDetail.transform.SetParent(transform.root, false);
        // Reset here because the field outlives each call.
        numberExists = false;

        if (m_totalWinOpen)
        {
            // Game indexes 1 and 3 use "points" wording; all others use "total" wording.
            if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
            {
                historyDetail.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "WIN POINTS";
            }
            else
            {
                historyDetail.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "TOTAL WIN";                
            }
            historyDetail.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();

        }
        else
        {
            if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
            {
                historyDetail.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "BET POINTS";
            }
            else
            {
                historyDetail.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "TOTAL BET";
            }

            historyDetail.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();
        }
        for (int j = 0; j < Globals.listHistory.Count; j++)
        {
            string result = Globals.listHistory[j].result.ToString();
            // trans_id is parsed with Convert.ToInt32, which throws on non-numeric text; every
            // matching entry adds its rows to the same popup.
            if (System.Convert.ToInt32(Globals.listHistory[j].trans_id) == TransactionID)
            {
                // Logs the list height the rows would need, at 32.7 units per tuple.
                print("SizeDeltaY:" + (Globals.listHistory[j].nooftupple * 32.7f).ToString());
                // Each tuple i pairs series[i], a type digit followed by the bet number, with its
                // stake nbet[i].
                for (int i = 0; i < Globals.listHistory[j].nooftupple; i++)
                {
                    float betValue = 0;
                    string betNumber = "";
                    betNumber = Globals.listHistory[j].series[i];
                    // The first character selects the bet type and its payout multiplier; the rest
                    // becomes the number shown in the row.
                    switch (betNumber[0])
                    {
                        #region Triple
                        case '0':
                            // Types 0, 1 and 2 win when the text after the type digit equals the
                            // whole result string; e.g. series "2123" against result "123" wins at
                            // the SP rate.
                            if (result.Equals(betNumber.Substring(1)))
                            {
                                numberExists = true;
                                betValue = Globals.MTK_TriplePay;
                            }
                            betNumber = betNumber.Substring(1);
                            break;
                        #endregion
                        #region DP
                        case '1':
                            if (result.Equals(betNumber.Substring(1)))
                            {
                                numberExists = true;
                                betValue = Globals.MTK_DPPay;
                            }
                            betNumber = betNumber.Substring(1);
                            break;
                        #endregion
                        #region SP
                        case '2':
                            if (result.Equals(betNumber.Substring(1)))
                            {
                                numberExists = true;
                                betValue = Globals.MTK_SPPay;
                            }
                            betNumber = betNumber.Substring(1);
                            break;
                        #endregion
                        #region AKDA
                        case '3':
                            // Subtracting 48 turns each digit character into its value, and the
                            // digit sum modulo 10 must equal the bet digit; e.g. result "479"
                            // gives 4+7+9=20 and 20%10=0, so series "30" wins. The result needs at
                            // least three characters.
                            if ((result[0] - 48 + result[1] - 48 + result[2] - 48) % 10 == (betNumber[1] - 48))
                            {
                                numberExists = true;
                                betValue = Globals.MTK_AkdaPay;
                            }
                            // Only the single bet digit is kept for display.
                            betNumber = betNumber[1].ToString();
                            break;
                            #endregion
                    }

                    // In the all-bets view every tuple gets a row; in the win view only matching
                    // tuples do.
                    if (m_totalWinOpen == false || numberExists == true)
                    {
                        // Grows the content container by one row height before the row is added,
                        // so the scroll area fits every row.
                        historyDetail.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(historyDetail.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<RectTransform>().sizeDelta.x, historyDetail.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<RectTransform>().sizeDelta.y + 32.7f);
                        GameObject historyDetailElement = Instantiate(historyDetailElementPrefab);
                        historyDetailElement.SetActive(true);
                        historyDetailElement.transform.SetParent(historyDetail.transform.GetChild(0).GetChild(3).GetChild(0).transform, false);
                        // Offsets each row by its position under the container; e.g. the row at
                        // child index 2 moves down 2 × 32.7 = 65.4 units.
                        historyDetailElement.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, ((historyDetail.transform.GetChild(0).GetChild(3).GetChild(0).transform.childCount) - 1) * -32.7f);
                        historyDetailElement.transform.GetChild(0).GetComponent<Text>().text = betNumber.ToString();
                        // Losing bets show a payout of zero, because betValue holds a multiplier
                        // only after a match.
                        if (numberExists == false)
                        {
                            betValue = 0;
                        }
                        // The row reads "stake : payout"; e.g. a stake of 10 with a multiplier of
                        // 9 shows "10 : 90".
                        historyDetailElement.transform.GetChild(1).GetComponent<Text>().text = Globals.listHistory[j].nbet[i].ToString() + " : " + (Globals.listHistory[j].nbet[i] * betValue).ToString();                        
                        // Winning rows are highlighted red, and the flag is cleared before the
                        // next tuple.
                        if (numberExists == true)
                        {
                            numberExists = false;
                        
                            if (Globals.isMobile)
                            {
                                historyDetailElement.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                historyDetailElement.transform.GetComponent<Image>().color = Color.red;
                            }
                        }
                        else
                        {
                            if (m_totalWinOpen)
                            {
                                Destroy(historyDetailElement);
                            }
                        }
                    }
                }
            }
        }
    }

}
