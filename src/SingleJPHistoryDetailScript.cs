/*
 * Builds the detail popup for one history transaction. The popup is placed under the CanvasHistory
 * object and titled TOTAL WIN or TOTAL BET with the transaction id. It gets one row per bet of
 * every history entry whose trans_id matches. A bet wins when its first character equals the first
 * character of the draw result; winning rows are coloured red, and in total-win mode losing rows
 * are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleJPHistoryDetailScript : MonoBehaviour {

    public int TransactionID;
    public GameObject m_historyDetail, m_historyDetailElement;
    private bool numberExists;
    public bool m_totalWinOpen;

    public void OpenHistoryDetails()
    {
        GameObject canvas = Instantiate(m_historyDetail);
        canvas.transform.SetParent(GameObject.Find("CanvasHistory").transform,false);
        numberExists = false;
        if (m_totalWinOpen)
        {
            canvas.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "TOTAL WIN";
            canvas.transform.GetChild(0).transform.GetChild(0).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();
        }
        else
        {
            canvas.transform.GetChild(0).transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "TOTAL BET";
            canvas.transform.GetChild(0).transform.GetChild(0).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();
        }
        int multiply = 1;
		for (int k = 0; k < Globals.listHistory.Count; k++) 
		{
			
			string tempsi =  Globals.listHistory[k].result.ToString();
			if (System.Convert.ToInt32(Globals.listHistory[k].trans_id) == TransactionID)
            {
                // For this game type the payout multiplier is the fourth character of the result
                // string; otherwise it stays 1.
                if(Globals.GameList[Globals.CurrentGameNumber].lt_type[0]==79)
                {
                    multiply = System.Convert.ToInt32(Globals.listHistory[k].result.Substring(3, 1));
                }
                for (int i = 0; i < Globals.listHistory[k].nooftupple; i++) 
				{
					float m_payoutValue =0;
                    GameObject go = GameObject.Instantiate(m_historyDetailElement);
					go.transform.SetParent(canvas.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).transform, false);
					string histValue = "";
                            histValue = Globals.listHistory[k].series[i];
                        if (histValue[0] == tempsi[0])
                        {
                            numberExists = true;
                            // Each row reads "bet : bet × payout", so a losing row shows 0. With a
                            // bet of 10, SinglePay 9 and multiplier 2, a winning row reads 10 :
                            // 180.
                            m_payoutValue = Globals.SinglePay* multiply;
                        }
                        
                        go.transform.GetChild(0).GetComponentInChildren<Text>().text = histValue.ToString();
					
					go.transform.GetChild (1).GetComponentInChildren<Text>().text = Globals.listHistory [k].nbet [i]+" : "+(Globals.listHistory [k].nbet [i]*m_payoutValue);
                    if (numberExists)
                    {
                        // The flag is cleared after each winning row so that the next row is
                        // judged on its own.
                        numberExists = false;
                        go.transform.GetComponent<Image>().color = Color.red;
                    }
                    else if (m_totalWinOpen)
                    {
                        Destroy(go);
                    }

                }   	
				
				
				
			}
		}
    }
}
