/*
 * Builds a pop-up listing the bets of one history entry when its row is clicked, and enlarges the
 * row's first child while the pointer is over it. OpenHistoryDetails finds the Globals.listHistory
 * entry whose trans_id equals TransactionID. It turns each bet code in the entry's series into a
 * label and a payout multiplier, then checks that label against the entry's result string. In win
 * mode (boolWinTrans) only winning bets get a row; otherwise every bet gets one and losing bets
 * show zero payout. The numberExists field carries the win flag from the matching step to the
 * row-building step and is cleared after each bet.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ABHistoryDetailScript : MonoBehaviour , IPointerEnterHandler , IPointerExitHandler
{
	/// <summary>
	/// Matched against the trans_id of Globals.listHistory entries and also shown as the header
	/// value of the pop-up.
	/// </summary>
	public int TransactionID;
	/// <summary>
	/// Selects win mode: the header uses win wording and only winning bets are listed.
	/// </summary>
	public bool boolWinTrans=false;
	public GameObject objHistoryPopUp;
	/// <summary>
	/// Win flag for the bet being processed; set by the label-against-result checks and cleared at
	/// the end of each bet.
	/// </summary>
	private bool numberExists;
	public ABMouseEventScript[] m_betBUttonChilds;
	 
	public GameObject objHistoryPopUpElement;
	public List<GameObject> m_rows = new List<GameObject>();

	/// <summary>
	/// Scales the first child to 1.5 while hovered; a UnityException from the child lookup, such as
	/// when there is no child, is caught and ignored.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		try
		{
			gameObject.transform.GetChild(0).transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
		catch (UnityEngine.UnityException e)
		{

		}
	}

	/// <summary>
	/// Restores the scale that OnPointerEnter enlarged.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{
		try
		{
			gameObject.transform.GetChild(0).transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		}
		catch (UnityEngine.UnityException e)
		{

		}
	}

	public void OpenHistoryDetails()
	{
		m_betBUttonChilds = ABMainScript.mainScriptObj.betButtonsChilds;
		// Holds the matched id so only the first list entry with this TransactionID is expanded
		// and later duplicates are skipped; a TransactionID of 0 is never expanded because
		// temptrans starts at 0.
		int temptrans = 0;
		numberExists = false;
		GameObject historypopup = Instantiate (objHistoryPopUp);
		// worldPositionStays is false so the pop-up keeps its prefab layout under the "Canvas
		// History" object.
		historypopup.transform.SetParent (GameObject.Find ("Canvas History").transform, false);
		if (boolWinTrans) {
			// Game indexes 1 and 3 use points wording; any other index uses total wording.
			if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3) {
				historypopup.transform.GetChild (0).transform.GetChild (0).GetChild (0).GetComponent<Text > ().text = "WIN POINTS";
			} else {
				historypopup.transform.GetChild (0).transform.GetChild (0).GetChild (0).GetComponent<Text > ().text = "TOTAL WIN";
			}
			historypopup.transform.GetChild (0).transform.GetChild (0).GetChild (1).GetComponent<Text > ().text = TransactionID.ToString ();
		} else {
			
			if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3) {
				historypopup.transform.GetChild (0).transform.GetChild (0).GetChild (0).GetComponent<Text > ().text = "BET  POINTS";
			} else {
				historypopup.transform.GetChild (0).transform.GetChild (0).GetChild (0).GetComponent<Text > ().text = "TOTAL BET";
			}
			historypopup.transform.GetChild (0).transform.GetChild (0).GetChild (1).GetComponent<Text > ().text = TransactionID.ToString ();
		}
		for (int historyIndex = 0; historyIndex < Globals.listHistory.Count; historyIndex++) {
			if (Convert.ToInt32 (Globals.listHistory [historyIndex].trans_id) == TransactionID && temptrans != TransactionID) {
				temptrans = TransactionID;
				for (int w = 0; w < Globals.listHistory [historyIndex].nooftupple; w++) {
					float pay = 0;
					string comp = Globals.listHistory [historyIndex].series [w];
					char[] cArr = comp.ToCharArray ();
					char six = ' ';
					// The result is read by position: index 0 is 'A' or 'B' for the winning side,
					// index 1 a suit letter and index 2 a rank character, so it needs at least
					// three characters.
					char[] resultcomp = Globals.listHistory [historyIndex].result.ToCharArray ();
					// Diamonds and Hearts count as red; any other suit counts as black.
					char color = (resultcomp [1] == 'D' || resultcomp [1] == 'H' ? 'R' : 'B');
					// T, J, Q, K, 8 or 9 gives 'B', a 7 leaves a blank so neither range wins, and
					// any other rank gives 'S'.
					if (resultcomp [2] == 'T' || resultcomp [2] == 'J' || resultcomp [2] == 'Q' || resultcomp [2] == 'K' || resultcomp [2] == '8' || resultcomp [2] == '9') {
						six = 'B';
					} else if (resultcomp [2] != '7') {
						six = 'S';
					}

					bool IsCardNumberSelected = false;
					bool IsCardTypeSelected = false;
					// The first character of the bet code picks the bet kind and its multiplier;
					// an unknown code keeps the raw code as its label with a pay of 0.
					switch (cArr [0]) {
					case 'A':
						comp = "Andar";
						pay = Globals.AB_ABPay;
						// The first-card payout applies when resultArray[0] and resultArray[2]
						// differ by a multiple of 13; for example, 5 and 18 give 13 % 13 == 0.
						if (resultcomp [0] == 'A' && ((Globals.listHistory [historyIndex].resultArray [0] - Globals.listHistory [historyIndex].resultArray [2]) % 13) == 0) {
							pay = Globals.AB_ABPay1stCard;
						}
						break;
					case 'B':
						comp = "Bahar";
						pay = Globals.AB_ABPay;
						if (resultcomp [0] == 'B' && ((Globals.listHistory [historyIndex].resultArray [0] - Globals.listHistory [historyIndex].resultArray [1]) % 13) == 0) {
							pay = Globals.AB_ABPay1stCard;
						}
						break;
					// Card-number and card-type bets start with an empty label that the switches
					// below fill with a rank or suit name.
					case '0':
						comp = "";
						IsCardNumberSelected = true;
						pay = Globals.AB_PCardPay;
						break;
					case '1':
						IsCardTypeSelected = true;
						pay = Globals.AB_CardTypePay;
						comp = "";
						break;
					case '2':
						// A 'C' at position 1 of the bet code shows as Black; anything else shows
						// as Red.
						if (cArr [1].ToString ().Contains ("C")) {
							comp = "Black";
						} else {
							comp = "Red";
						}
						pay = Globals.AB_ColorPay;
						break;
					case '3':
						// A '1' at position 2 of the bet code shows as A to 6; anything else shows
						// as 8 to K.
						if (cArr [2].ToString ().Contains ("1")) {
							comp = "A to 6";
						} else {
							comp = "8 to K";
						}
						pay = Globals.AB_SixCardPay;
						break;
					default:
						break;
					}
					if (IsCardTypeSelected) {
						switch (cArr [1]) {
						case 'C':
							comp = comp + "Clubs";
							break;
						case 'D':
							comp = comp + "Diamonds";
							break;
						case 'H':
							comp = comp + "Hearts";
							break;
						case 'S':
							comp = comp + "Spades";
							break;
						default:
							break;
						}
					}
					// Rank codes T, J, Q and K become words; any other character is used as is, so
					// a bet on 5 gets the label "5".
					if (IsCardNumberSelected) {
						switch (cArr [2]) {
						case 'T':
							comp = comp + "10";
							break;
						case 'J':
							comp = comp + "Jack";
							break;
						case 'Q':
							comp = comp + "Queen";
							break;
						case 'K':
							comp = comp + "King";
							break;
						default:
							comp = comp + cArr [2].ToString ();
							break;
						}
					}
					// The label, not the raw code, is compared with the result, so these strings
					// must match the labels set above exactly.
					if (resultcomp [0] == 'A' && comp == "Andar") {
						numberExists = true;
					} else if (resultcomp [0] == 'B' && comp == "Bahar") {
						numberExists = true;
					} else if (resultcomp [1] == 'H' && comp == "Hearts") {
						numberExists = true;
					} else if (resultcomp [1] == 'S' && comp == "Spades") {
						numberExists = true;
					} else if (resultcomp [1] == 'D' && comp == "Diamonds") {
						numberExists = true;
					} else if (resultcomp [1] == 'C' && comp == "Clubs") {
						numberExists = true;
					} else if (color == 'R' && comp == "Red") {
						numberExists = true;
					} else if (color == 'B' && comp == "Black") {
						numberExists = true;
					} else if (six == 'S' && comp == "A to 6") {
						numberExists = true;
					} else if (six == 'B' && comp == "8 to K") {
						numberExists = true;
					} else if (resultcomp [2] == '1' && comp == "1") {
						numberExists = true;
					} else if (resultcomp [2] == 'T' && comp == "10") {
						numberExists = true;
					} else if (comp != "10" && comp == resultcomp [2].ToString ()) {
						numberExists = true;
					} else if (resultcomp [2] == 'J' && comp == "Jack") {
						numberExists = true;
					} else if (resultcomp [2] == 'Q' && comp == "Queen") {
						numberExists = true;
					} else if (resultcomp [2] == 'K' && comp == "King") {
						numberExists = true;
					}

					GameObject gamehistoryelement;
					if (boolWinTrans) {
						if (numberExists == true) {
							gamehistoryelement = Instantiate (objHistoryPopUpElement);
							gamehistoryelement.transform.SetParent (historypopup.transform.GetChild (0).transform.GetChild (2).transform.GetChild (0).transform, false);
							gamehistoryelement.transform.GetChild (0).GetComponentInChildren<Text > ().text = comp;
							// The row reads stake : stake × pay; for example, a stake of 10 at pay
							// 2 shows "10 : 20".
							gamehistoryelement.transform.GetChild (1).GetComponentInChildren<Text > ().text = Globals.listHistory [historyIndex].nbet [w].ToString () + " : " + (Globals.listHistory [historyIndex].nbet [w] * pay).ToString ();
							gamehistoryelement.GetComponent<Image > ().color = Color.red;
						}
					} else {
						gamehistoryelement = Instantiate (objHistoryPopUpElement);
						gamehistoryelement.transform.SetParent (historypopup.transform.GetChild (0).transform.GetChild (2).transform.GetChild (0).transform, false);
						gamehistoryelement.transform.GetChild (0).GetComponentInChildren<Text > ().text = comp;
						if (numberExists == true) {
							gamehistoryelement.GetComponent<Image > ().color = Color.red;
						} else {
							// Losing bets keep their row but show a payout of 0.
							pay = 0;
						}

						gamehistoryelement.transform.GetChild (1).GetComponentInChildren<Text > ().text = Globals.listHistory [historyIndex].nbet [w].ToString () + " : " + (Globals.listHistory [historyIndex].nbet [w] * pay).ToString ();
					}
					// Cleared so the next bet's check starts from false.
					numberExists = false;
				}
			}
		}
	}

}
