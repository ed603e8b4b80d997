/*
 * Builds a detail popup for one history transaction under the CanvasHistory canvas. The header
 * shows "TOTAL WIN" or "TOTAL BET" with the transaction ID, and each bet of the matching
 * Globals.listHistory entries becomes a row of number, stake and payout. Winning rows are tinted
 * red. In the total-win view, non-winning rows are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class STHistoryDetailScript : MonoBehaviour
{
	public int TransactionID;

	public GameObject m_historyDetail;

	public GameObject m_historyDetailElement;

	private bool numberExists;

	public bool m_totalWinOpen;

	public void OpenHistoryDetails()
	{
		GameObject gameObject = Object.Instantiate(m_historyDetail);
		gameObject.transform.SetParent(GameObject.Find("CanvasHistory").transform, worldPositionStays: false);
		numberExists = false;
		if (m_totalWinOpen)
		{
			gameObject.transform.GetChild(0).transform.GetChild(0).GetChild(0)
				.GetComponent<Text>()
				.text = "TOTAL WIN";
			gameObject.transform.GetChild(0).transform.GetChild(0).GetChild(1)
				.GetComponent<Text>()
				.text = TransactionID.ToString();
		}
		else
		{
			gameObject.transform.GetChild(0).transform.GetChild(0).GetChild(0)
				.GetComponent<Text>()
				.text = "TOTAL BET";
			gameObject.transform.GetChild(0).transform.GetChild(0).GetChild(1)
				.GetComponent<Text>()
				.text = TransactionID.ToString();
		}
		for (int i = 0; i < Globals.listHistory.Count; i++)
		{
			string winresulst = Globals.listHistory[i].result.ToString();
			// Entries are matched by converting trans_id to an int; entries for other transactions
			// are skipped.
			if (System.Convert.ToInt32(Globals.listHistory[i].trans_id) != TransactionID)
			{
				continue;
			}
			for (int j = 0; j < Globals.listHistory[i].nooftupple; j++)
			{
				float num = 0f;
				GameObject gameObject2 = Object.Instantiate(m_historyDetailElement);
				gameObject2.transform.SetParent(gameObject.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).transform, worldPositionStays: false);
				string text = "";
				text = Globals.listHistory[i].series[j];
				// A bet wins when its number, without the slot's padding, equals the result, and its
				// payout is the stake times SinglePay.
				if (text.Trim() == winresulst.Trim())
				{
					numberExists = true;
					num = Globals.SinglePay;
				}
				gameObject2.transform.GetChild(0).GetComponentInChildren<Text>().text = text.ToString();
				// For example, a stake of 10 on the winning number shows "10 : " followed by 10
				// times SinglePay. A losing row keeps num at 0 and shows "10 : 0".
				gameObject2.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[i].nbet[j] + " : " + Globals.listHistory[i].nbet[j] * num;
				if (numberExists)
				{
					numberExists = false;
					gameObject2.transform.GetComponent<Image>().color = Color.red;
				}
				else if (m_totalWinOpen)
				{
					// In the total-win view, only winning rows remain in the list.
					Object.Destroy(gameObject2);
				}
			}
		}
	}
}
