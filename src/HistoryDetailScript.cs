/*
 * Backs one row of the transaction history. Hovering scales the row's first child to 1.5 and
 * leaving restores it to 1. OpenHistoryDetails builds a popup under CanvasMain with a bet or win
 * caption, the transaction id and this row's amount text. Every history record whose trans_id
 * converts to TransactionID then adds one line per bet, showing the numbers or the named bet and
 * "stake : stake × pay". A line is tinted red when its bet covers the draw result, and in the win
 * view lines that missed are removed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HistoryDetailScript : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
		try
		{
			// GetChild throws UnityException when there is no child at that index, so a row
			// without children ignores the hover.
			base.gameObject.transform.GetChild(0).transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
		catch (UnityException)
		{
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		try
		{
			base.gameObject.transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
		}
		catch (UnityException)
		{
		}
	}

	public void OpenHistoryDetails()
	{
		this.numberExists = false;
		float num = 0f;
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.objHistoryPopUp);
		if (Globals.isMobile && !Globals.isAmericanRoullete)
		{
			gameObject.transform.SetParent(GameObject.Find("CanvasMain").transform, false);
		}
		else
		{
			gameObject.transform.SetParent(GameObject.Find("CanvasMain").transform, false);
		}
		if (this.boolWinTrans)
		{
			// Game index 1 or 3 words the caption in points. Other games use TOTAL WIN or TOTAL
			// BET.
			if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
			{
				gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "WIN POINTS";
			}
			else
			{
				gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TOTAL WIN";
			}
			gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(1).GetComponent<Text>().text = this.TransactionID.ToString();
			gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(2).GetComponent<Text>().text = base.transform.GetChild(0).GetComponent<Text>().text;
		}
		else
		{
			if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
			{
				gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "BET POINTS";
			}
			else
			{
				gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TOTAL BET";
			}
			gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(1).GetComponent<Text>().text = this.TransactionID.ToString();
			gameObject.transform.GetChild(0).transform.GetChild(3).GetChild(2).GetComponent<Text>().text = base.transform.GetChild(0).GetComponent<Text>().text;
		}
		// If a record's trans_id cannot be converted, or its data throws while lines are built,
		// the catch below logs it and the scan moves on to the next record.
		for (int i = 0; i < Globals.listHistory.Count; i++)
		{
			try
			{
				if (Convert.ToInt32(Globals.listHistory[i].trans_id) == this.TransactionID)
				{
					for (int j = 0; j < Globals.listHistory[i].nooftupple; j++)
					{
						GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.objHistoryPopUpElement);
						gameObject2.transform.SetParent(gameObject.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
						// Bets on six or fewer numbers list the numbers themselves. Larger bets
						// are shown by name further down.
						if (Globals.listHistory[i].tupple[j] <= 6)
						{
							string text = "";
							for (int k = 0; k < Globals.listHistory[i].nballs.GetLength(1); k++)
							{
								if (Globals.listHistory[i].nballs[j, k] == Convert.ToInt32(Globals.listHistory[i].result) && !this.numberExists)
								{
									this.numberExists = true;
								}
								// Row j of nballs holds bet j's numbers, padded with -1 after the
								// last one. The number 37 is printed as 00.
								if (Globals.listHistory[i].nballs[j, k] == -1)
								{
									break;
								}
								text += ((Globals.listHistory[i].nballs[j, k].ToString() == "37") ? "00" : Globals.listHistory[i].nballs[j, k].ToString());
								// A dash is added only when another real number follows, so a row
								// of 5, 8, -1 becomes "5-8" with no trailing dash.
								if (k >= Globals.listHistory[i].nballs.GetLength(1) - 1 || Globals.listHistory[i].nballs[j, k + 1] == -1)
								{
									break;
								}
								text += "-";
							}
							// A bet that covers the draw result is tinted red. Its pay multiplier
							// is taken from the Globals pay table according to how many numbers
							// the bet covers.
							if (this.numberExists)
							{
								this.numberExists = false;
								gameObject2.transform.GetComponent<Image>().color = Color.red;
								switch (Globals.listHistory[i].tupple[j])
								{
								case 1:
									num = Globals.RSinglePay;
									break;
								case 2:
									num = Globals.RDoublePay;
									break;
								case 3:
									num = Globals.RTriplePay;
									break;
								case 4:
									num = Globals.RQuadruplePay;
									break;
								case 5:
									num = Globals.RQuintuple;
									break;
								case 6:
									num = Globals.RHextuplePay;
									break;
								case 12:
									num = Globals.RDuoDecuplePay;
									break;
								case 18:
									num = Globals.ROctoDecuplePay;
									break;
								}
							}
							else
							{
								// A missed bet pays 0. In the win view its line is destroyed and
								// the reference set to null, so the text step below is skipped.
								num = 0f;
								if (this.boolWinTrans)
								{
									UnityEngine.Object.Destroy(gameObject2);
									gameObject2 = null;
								}
							}
							if (gameObject2)
							{
								gameObject2.transform.GetChild(0).GetComponentInChildren<Text>().text = text;
								// The second column reads "stake : stake × multiplier", so a stake
								// of 10 on a missed bet shows "10 : 0".
								gameObject2.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[i].nbet[j] + " : " + Globals.listHistory[i].nbet[j] * num;
							}
						}
						else
						{
							string text2 = "";
							int[] array = new int[18];
							// Copies the bet's numbers into an 18-slot array for
							// RouletteManager.roulette_index. A returned code from 152 to 164
							// picks the label, and any other code leaves the label empty.
							for (int l = 0; l < Globals.listHistory[i].tupple[j]; l++)
							{
								array[l] = Globals.listHistory[i].nballs[j, l];
							}
							int num2 = RouletteManager.roulette_index(Globals.listHistory[i].tupple[j], array);
							switch (num2)
							{
							case 152:
								text2 = "1ST 12";
								break;
							case 153:
								text2 = "2ND 12";
								break;
							case 154:
								text2 = "3RD 12";
								break;
							case 155:
								text2 = "3RD ROW";
								break;
							case 156:
								text2 = "2ND ROW";
								break;
							case 157:
								text2 = "1ST ROW";
								break;
							case 158:
								text2 = "SNAKE";
								break;
							case 159:
								text2 = "1 TO 18";
								break;
							case 160:
								text2 = "19 TO 36";
								break;
							case 161:
								text2 = "RED";
								break;
							case 162:
								text2 = "BLACK";
								break;
							case 163:
								text2 = "ODD";
								break;
							case 164:
								text2 = "EVEN";
								break;
							}
							// Unlike the short-bet path, this scan does not stop at -1 and checks
							// every column of the row.
							for (int m = 0; m < Globals.listHistory[i].nballs.GetLength(1); m++)
							{
								if (Globals.listHistory[i].nballs[j, m] == Convert.ToInt32(Globals.listHistory[i].result) && !this.numberExists)
								{
									this.numberExists = true;
								}
							}
							if (this.numberExists)
							{
								this.numberExists = false;
								gameObject2.transform.GetComponent<Image>().color = Color.red;
								switch (Globals.listHistory[i].tupple[j])
								{
								case 1:
									num = Globals.RSinglePay;
									break;
								case 2:
									num = Globals.RDoublePay;
									break;
								case 3:
									num = Globals.RTriplePay;
									break;
								case 4:
									num = Globals.RQuadruplePay;
									break;
								case 5:
									num = Globals.RQuintuple;
									break;
								case 6:
									num = Globals.RHextuplePay;
									break;
								case 12:
									num = Globals.RDuoDecuplePay;
									break;
								case 18:
									num = Globals.ROctoDecuplePay;
									break;
								}
							}
							else
							{
								num = 0f;
								if (this.boolWinTrans)
								{
									UnityEngine.Object.Destroy(gameObject2);
									gameObject2 = null;
								}
							}
							if (gameObject2 != null)
							{
								gameObject2.transform.GetChild(0).GetComponentInChildren<Text>().text = text2;
								gameObject2.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[i].nbet[j] + " : " + Globals.listHistory[i].nbet[j] * num;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.Log("History Details");
				UnityEngine.Debug.Log(ex);
				UnityEngine.Debug.Log(string.Concat(new string[]
				{
					" i = ",
					i.ToString(),
					" ",
					Globals.listHistory[i].trans_id
				}));
			}
		}
	}

	/// <summary>
	/// Compared with each record's trans_id after integer conversion.
	/// </summary>
	public int TransactionID;

	/// <summary>
	/// True shows the win view, which keeps only bets that covered the result. False shows every
	/// bet.
	/// </summary>
	public bool boolWinTrans;

	public GameObject objHistoryPopUp;

	public GameObject objHistoryPopUpElement;

	private bool numberExists;
}
