/*
 * Builds a popup listing the bets of the transaction whose trans_id equals TransactionID, parented
 * to the object named "Canvas History". For that record, each tupple entry up to the first zero is
 * one bet whose digits come from the matching row of nballs. Each bet is matched against the
 * two-digit result, and its payout is nbet times a pay rate from Globals chosen by bet type. For a
 * win transaction only the winning bets are listed; otherwise every bet is listed and the winners
 * are tinted red.
 */
using Drarolia;
using UnityEngine;
using UnityEngine.UI;

public class DoubleHistoryDetailScript : MonoBehaviour
{
	public int TransactionID;
	public bool boolWinTrans;
	public AudioClip m_clip;
	public GameObject objHistoryPopUp, objHistoryPopUpElement;
	bool numberExists;
	public void OpenHistoryDetails(bool value)
	{
		boolWinTrans = value;
		float nperpoints1 = 0;
		numberExists = false;
		GameObject tempHistory = Instantiate(objHistoryPopUp);
		tempHistory.transform.SetParent(GameObject.Find("Canvas History").transform, false);
		if (boolWinTrans)
		{
			tempHistory.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "WIN POINTS";
		}
		else
		{
			tempHistory.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "BET POINTS";
		}
		tempHistory.transform.GetChild(0).transform.GetChild(3).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();
		int numClose, singleInt, doubleInt;

		string betVal;
		int lgmultiplier = 1;
		for (int i = 0; i < Globals.listHistory.Count; i++)
		{
			// The result's first two characters give the number; for "47", doubleInt is 47,
			// singleInt is 7 and numClose becomes 4, matched against Pana, AnkDown and AnkUp bets
			// respectively. This runs for every record before the trans_id test.
			numClose = System.Convert.ToInt32(Globals.listHistory[i].result.Substring(0, 2));
			doubleInt = numClose % 100;
			singleInt = numClose % 10;
			numClose = numClose / 10;

			if (System.Convert.ToInt32(Globals.listHistory[i].trans_id) == TransactionID)
			{
				if (Globals.GameList[Globals.CurrentGameNumber].lt_type[0] == 69)
				{
					// In this game type, the fifth result character is parsed as a multiplier
					// applied to every pay rate.
					lgmultiplier = System.Convert.ToInt32(Globals.listHistory[i].result.Substring(4, 1));
				}
				// A zero tupple entry ends the bet list for the record, so the array must contain
				// one.
				for (int j = 0; Globals.listHistory[i].tupple[j] != 0; j++)
				{
					betVal = "";
					for (int k = 0; k < Globals.listHistory[i].nballs.GetLength(1); k++)
					{
						// Once a digit has matched, later digits of the same bet are not checked
						// again, so the first rate found is kept.
						if (!numberExists)
						{
							switch (Globals.listHistory[i].tupple[j])
							{
								case (int)NumberLevel.AnkDown:
									if (Globals.listHistory[i].nballs[j, k] == singleInt)
									{
										nperpoints1 = Globals.FSinglePay * lgmultiplier;
										numberExists = true;
									}
									break;
								case (int)NumberLevel.AnkUp:
									if (Globals.listHistory[i].nballs[j, k] == numClose)
									{
										nperpoints1 = Globals.SSinglePay * lgmultiplier;
										numberExists = true;
									}
									break;
								case (int)NumberLevel.Pana:
									if (Globals.listHistory[i].nballs[j, k] == doubleInt)
									{
										nperpoints1 = Globals.DoublePay * lgmultiplier;
										numberExists = true;
									}
									break;

							}
						}
						// Digits equal to -1 are empty slots and are left out of the label.
						if (Globals.listHistory[i].nballs[j, k] != -1)
						{
							betVal += (Globals.listHistory[i].nballs[j, k]).ToString();
						}
					}
					if (Globals.listHistory[i].tupple[j] == (int)NumberLevel.Pana)
					{
						// Pana bets under 10 are padded, so 7 shows as 07; AnkUp and AnkDown
						// values under 10 get an OPEN or CLOSE prefix instead.
						if (System.Convert.ToInt32(betVal) < 10)
						{
							betVal = "0" + betVal;
						}
					}
					else if (Globals.listHistory[i].tupple[j] == (int)NumberLevel.AnkUp)
					{
						if (System.Convert.ToInt32(betVal) < 10)
						{
							betVal = "OPEN " + betVal;
						}
					}
					else if (Globals.listHistory[i].tupple[j] == (int)NumberLevel.AnkDown)
					{
						if (System.Convert.ToInt32(betVal) < 10)
						{
							betVal = "CLOSE " + betVal;
						}
					}
					if (boolWinTrans)
					{
						if (numberExists)
						{
							GameObject tempElement = Instantiate(objHistoryPopUpElement);
							tempElement.transform.SetParent(tempHistory.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
							tempElement.transform.GetChild(0).GetComponentInChildren<Text>().text = betVal;
							// Shows the stake and the stake times the rate, e.g. 10 : 900 at a
							// rate of 90; a losing bet shows a product of 0.
							tempElement.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[i].nbet[j] + " : " + (Globals.listHistory[i].nbet[j] * nperpoints1);
							tempElement.transform.GetComponent<Image>().color = Color.red;
						}
					}
					else
					{
						GameObject tempElement = Instantiate(objHistoryPopUpElement);
						tempElement.transform.SetParent(tempHistory.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
						tempElement.transform.GetChild(0).GetComponentInChildren<Text>().text = betVal;
						tempElement.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[i].nbet[j] + " : " + (Globals.listHistory[i].nbet[j] * nperpoints1);
						if (numberExists)
						{
							tempElement.transform.GetComponent<Image>().color = Color.red;
						}
					}
					// Reset for each bet, so a win on one entry does not carry over to the next.
					numberExists = false;
					nperpoints1 = 0;


				}
				// The first record with a matching id ends the search.
				break;
			}
		}
	}
}
