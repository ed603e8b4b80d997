/*
 * Shows a popup for one history row: finds the transaction whose id matches TransactionID and adds
 * one line per bet tuple with the bet name, stake and stake times payout. Each tuple's first
 * character picks the bet kind and its payout from Globals; winners are judged against the stored
 * result letter and the card codes in resultArray. The win view lists only winning lines; the bet
 * view lists all, winners in red and losers at zero payout. Hovering scales the row's first child.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using System.Text;

public class BaccaratHistoryDetailScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	public int TransactionID;

	public GameObject objHistoryPopUp;
	public GameObject objHistoryPopUpElement;
	public bool boolWinTrans;
	/// <summary>
	/// Overwritten from the current game's draw type each time details open.
	/// </summary>
	public static string drtype = "";
	private bool numberExists=false;

	public void OnPointerEnter (PointerEventData eventData) {
		try{
			// A UnityException, such as one from a missing child, is ignored.
			gameObject.transform.GetChild (0).transform.localScale = new Vector3 (1.3f, 1.3f, 1f);
		}
		catch (UnityException) {
			
		}
	}

	public void OnPointerExit (PointerEventData eventData) {
		try{
			gameObject.transform.GetChild (0).transform.localScale = new Vector3 (1, 1, 1);
		}
		catch (UnityException) {
			
		}
	}
		
	/// <summary>
	/// True when the codes differ by a multiple of 13, e.g. 3 and 16; used as the double test for
	/// both hands.
	/// </summary>
	private bool isjodi(int a, int b)
	{   
		if ((a - b) % 13 == 0) { return true; }
		else return false;
	}
	public void OpenHistoryDetails(){
		bool flag = false;
		int num2 = 0, temp = 0, tempVal = 0;
		numberExists = false;
		GameObject objPopUp = GameObject.Instantiate (objHistoryPopUp) as GameObject;
		objPopUp.transform.SetParent (GameObject.Find ("Canvas History").transform, false);
		// Game index 1 or 3 uses points wording, others use totals.
		if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3) {
			objPopUp.transform.GetChild (0).transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = boolWinTrans ? "WIN POINTS" : "BET POINTS";
		} else {
			objPopUp.transform.GetChild (0).transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = boolWinTrans ? "TOTAL WIN" : "TOTAL BET";
		}
		objPopUp.transform.GetChild (0).transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = TransactionID.ToString();

		drtype = Encoding.UTF8.GetString(Globals.GameList [Globals.CurrentGameNumber].dr_type);
		float payoutVal;
		for (int cntr1 = 0; cntr1 < Globals.listHistory.Count; cntr1++) {
			
			// trans_id is converted to int for the match, so every transaction with that id is
			// listed.
			if (Convert.ToInt32(Globals.listHistory [cntr1].trans_id) == TransactionID) {
				
				for (int cntr2 = 0; cntr2 < Globals.listHistory [cntr1].nooftupple; cntr2++) {
					payoutVal = 0;
					char[] arrayTuple;
					string str = Globals.listHistory [cntr1].series [cntr2];
					arrayTuple = str.ToCharArray ();
					flag = false;

					// A first character 'C' or an unlisted one keeps the raw entry as the name
					// with payout 0.
					switch (arrayTuple [0]) {
					case 'P':
						str = "Player";
						payoutVal = Globals.B_PlayerPay;
						break;
					case 'B':
						str = "Banker";
						payoutVal = Globals.B_BankerPay;
						temp = 0;
						// Banker total from cards at indices 1, 3, 5, stopping at -1: each code is
						// reduced modulo 13 and increased by 1, and values above 10 count 0, so
						// codes 4 and 14 give 5 and 2, total 7. A total of 6 swaps in the separate
						// payout.
						for (int i = 1; i < 6; i = i + 2)
						{
							num2 = Globals.listHistory [cntr1].resultArray [i];
							if(num2 == -1)
								break;
							
							for (; num2 >= 13; num2 = num2 - 13) { }
							num2 = num2+1;
							if (num2 > 10) {
								num2 = 0;
							}
							temp += num2; 

							// Sums above 10 wrap modulo 10; a sum of exactly 10 is kept.
							if (temp > 10) {
								temp = temp % 10;
							} 
						}
						if(temp == 6)
							payoutVal = Globals.B_BankerPayWintotal6;
						break;
					case 'T':
						str = "Tie";
						payoutVal = Globals.B_TiePay;
						break;
					case 'D':
						str = "Any Double Player";
						payoutVal = Globals.B_ADPlayerPay;
						break;
					case 'E':
						str = "Any Double Banker";
						payoutVal = Globals.B_ADBankerPay;
						break;
					case 'F':
						str = "Particular Double Player ";
						flag = true;
						payoutVal = Globals.B_PDPlayerPay;
						break;
					case 'G':
						str = "Particular Double Banker ";
						payoutVal = Globals.B_PDBankerPay;
						flag=true;
						break;
					case 'C':

						break;
					}

					if (flag) {
						// The third character names the rank: T, J, Q, K give 10 to 13, digits
						// give their own value, and the rank is appended to the name.
						switch (arrayTuple [2]) {
						case 'T':
							str=str + "10";
							tempVal = 10;
							break;
						case 'J':
							str += "Jack";
							tempVal = 11;
							break;
						case 'Q':
							str += "Queen";
							tempVal = 12;
							break;
						case 'K':
							str += "King";
							tempVal = 13;
							break;
						default :
							str = str + arrayTuple [2];
							tempVal = int.Parse(arrayTuple [2].ToString ());
							break;
						}
					}                      
					// Check which bets won and should be highlighted in the history details
					if (Globals.listHistory [cntr1].result [0] == 'P' && str == "Player") {
						numberExists = true;
					} else if (Globals.listHistory [cntr1].result [0] == 'B' && str == "Banker") {
						numberExists = true;
					} else if (Globals.listHistory [cntr1].result [0] == 'T' && str == "Tie") {
						numberExists = true;
					} else if (isjodi (Globals.listHistory [cntr1].resultArray [0], Globals.listHistory [cntr1].resultArray [2]) && str == "Any Double Player") {
						numberExists = true;
					} else if (isjodi (Globals.listHistory [cntr1].resultArray [1], Globals.listHistory [cntr1].resultArray [3]) && str == "Any Double Banker") {
						numberExists = true;
					} else if (str.Contains("Particular Double Player ")){
						if(isjodi (Globals.listHistory [cntr1].resultArray [0], Globals.listHistory [cntr1].resultArray [2])){
							// The smaller code of the pair reduced modulo 13 is a 0-based rank, so
							// codes 6 and 19 give 6 and match a bet rank of 7.
							int value = Globals.listHistory [cntr1].resultArray [0] < Globals.listHistory [cntr1].resultArray [2] ? Globals.listHistory [cntr1].resultArray [0] : Globals.listHistory [cntr1].resultArray [2];
							for (; value >= 13; value = value - 13) { }
							if (tempVal - value == 1) {
								numberExists = true;
							}
						}
					} else if (str.Contains("Particular Double Banker ")){
						if(isjodi (Globals.listHistory [cntr1].resultArray [1], Globals.listHistory [cntr1].resultArray [3])){
							int value = Globals.listHistory [cntr1].resultArray [1] < Globals.listHistory [cntr1].resultArray [3] ? Globals.listHistory [cntr1].resultArray [1] : Globals.listHistory [cntr1].resultArray [3];
							for (; value >= 13; value = value - 13) { }
							if (tempVal - value == 1) {
								numberExists = true;
							}
						}
					}
					if (str == "Player" || str == "Banker") {
						// On a tie, Player and Banker bets are shown as winners paying 1 times the
						// stake.
						if(Globals.listHistory [cntr1].result [0] == 'T'){
							payoutVal = 1;
							numberExists = true;
						}
					}
					// The win view adds only winning lines; the bet view adds every line, red if
					// it won.
					if (boolWinTrans) {
						if (numberExists) {
							GameObject objHist2 = GameObject.Instantiate (objHistoryPopUpElement) as GameObject;
							objHist2.transform.SetParent (objPopUp.transform.GetChild (0).transform.GetChild (2).transform.GetChild (0).transform, false);
							objHist2.transform.GetChild (0).GetComponentInChildren<Text> ().text = str;
							objHist2.transform.GetChild (1).GetComponentInChildren<Text> ().text = Globals.listHistory [cntr1].nbet [cntr2].ToString() +" : "+(Globals.listHistory [cntr1].nbet [cntr2]*payoutVal).ToString();
							objHist2.transform.GetComponent<Image> ().color = Color.red;
						}
					} 
					else {
						GameObject objHist2 = GameObject.Instantiate (objHistoryPopUpElement) as GameObject;
						objHist2.transform.SetParent (objPopUp.transform.GetChild (0).transform.GetChild (2).transform.GetChild (0).transform, false);
						objHist2.transform.GetChild (0).GetComponentInChildren<Text> ().text = str;
						if (numberExists) {
							objHist2.transform.GetComponent<Image> ().color = Color.red;
						}
						else{
							payoutVal = 0;
						}
						objHist2.transform.GetChild (1).GetComponentInChildren<Text> ().text = Globals.listHistory [cntr1].nbet [cntr2].ToString()+" : "+(Globals.listHistory [cntr1].nbet [cntr2]*payoutVal).ToString();
					}
					// Reset so each tuple is judged on its own.
					numberExists = false;
				}
			}
		}
	}
}
