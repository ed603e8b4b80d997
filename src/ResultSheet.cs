/*
 * Builds a list of draw results for one day inside a Unity canvas, with one row per entry in
 * Globals.DrawResultListDayWise. The row prefab and the way each field is formatted depend on the
 * active scene's name. While the component is enabled, it listens to global calendar-confirm and
 * close events. Confirming a date clears the rows and the list, asks KRDB for that date's results
 * and rebuilds the rows. Closing destroys the rows, hides the canvas and turns the game tabs back
 * on.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ResultSheet : MonoBehaviour {

	public Transform M_ResultSheet;
	public GameObject m_ResultObj, JokerResultObj;
	public Sprite[] CardImages;
	public Text m_DateText;
	public Canvas M_ResultCanvas;
	public GameObject datebtn;
	public GameObject closebtn;
	public GameObject calenderbtn;
	/// <summary>
	/// Set in Awake, so it points to whichever ResultSheet woke last.
	/// </summary>
	public static ResultSheet M_Obj;
	public Canvas DatePickerCanvas;

	void OnEnable() {
		// Subscribing here and unsubscribing in OnDisable means the events only reach this sheet
		// while its GameObject is active.
		Globals.CalenderOKCliked += new Action(SelectedDate);
		Globals.CloseResultCanvas += new Action(ExitRsultCanvs);
	}

	void OnDisable() {
		// Removing a fresh delegate works because delegate equality compares the target and the
		// method, not the instance.
		Globals.CloseResultCanvas -= new Action(ExitRsultCanvs);
		Globals.CalenderOKCliked -= new Action(SelectedDate);
	}

	// Use this for initialization
	void Awake () {
		M_Obj = this;
	}

	void Start () {
		
	}

	/// <summary>
	/// Tabs are switched off first, so on an empty list they stay off after the message box. Each
	/// row is made the first sibling, so the last result in the list appears at the top. Existing
	/// rows are not removed here.
	/// </summary>
	public void ResultSheetMember() {
		GameSwtichOnTab.OnOffTabs(false);
		if(Globals.DrawResultListDayWise.Count <= 0)
		{
			MessageBox.Show("No Result Found!");
			return;
		}
		for(int i =0; i< Globals.DrawResultListDayWise.Count; i++) {
			UnityEngine.SceneManagement.Scene currentScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
			string sceneName = currentScene.name;
			GameObject objResultSheet = sceneName == "16JOKER" ? Instantiate(JokerResultObj) : Instantiate(m_ResultObj);
			objResultSheet.transform.SetParent(M_ResultSheet,false);
			objResultSheet.transform.SetAsFirstSibling();
			objResultSheet.SetActive(true);
			// Takes the first four ASCII characters of draw_time and puts a colon at index 2, so
			// "1430" becomes "14:30". The lines below then convert it from HH:mm to h:mm tt.
			string _time = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].draw_time).Substring(0, 4).Insert(2, ":").Trim();
			if(sceneName == "SingleTargetJP" || sceneName == "DOUBLEJP" || sceneName == "TripleJackpot" || sceneName == "PICKTHREE" || sceneName == "DOUBLE_DIGIT" || sceneName == "16JOKER" || sceneName == "SpotDDouble" || sceneName == "Spot3" || sceneName == "SJoker")
			{
				
				if(sceneName == "SingleTargetJP") {
					// The row tint is taken from colorstarr, indexed by slno parsed as an integer.
					objResultSheet.GetComponent<Image>().color = SingleJPMainScript.mainScript.ColorParse(SingleJPMainScript.mainScript.colorstarr[int.Parse(Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno))]);
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					objResultSheet.transform.GetChild(1).GetComponent<Text>().text = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim();
					string prizenumber = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].prize_no);
					// The shown multiplier is prize_no plus one, so "2" is displayed as "3X".
					objResultSheet.transform.GetChild(2).GetComponent<Text>().text = ((int.Parse(prizenumber) + 1).ToString() + "X").Trim();
					objResultSheet.transform.GetChild(0).GetComponent<Text>().color = Color.white;
					objResultSheet.transform.GetChild(1).GetComponent<Text>().color = Color.white;
					objResultSheet.transform.GetChild(2).GetComponent<Text>().color = Color.white;
				}
				if(sceneName == "TripleJackpot") {
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					// Drops the first character and keeps the next three, so "A123" shows "123". A
					// trimmed slno shorter than four characters throws.
					objResultSheet.transform.GetChild(1).GetComponent<Text>().text = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim().Substring(1,3);
					string prizenumber = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].prize_no);
					objResultSheet.transform.GetChild(2).GetComponent<Text>().text = ((int.Parse(prizenumber) + 1).ToString() + "X").Trim();
				}
				if(sceneName == "DOUBLEJP") {
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					// Keeps only the two characters after the first, so "A12" shows "12".
					objResultSheet.transform.GetChild(1).GetComponent<Text>().text = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim().Substring(1,2);
					string prizenumber = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].prize_no);
					objResultSheet.transform.GetChild(2).GetComponent<Text>().text = ((int.Parse(prizenumber) + 1).ToString() + "X").Trim();
				}
				if(sceneName == "PICKTHREE" || sceneName == "Spot3") {
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					objResultSheet.transform.GetChild(1).GetComponent<Text>().text = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim().Substring(1,3);
					objResultSheet.transform.GetChild(2).GetComponent<Text>().text = "";
				}
				if(sceneName == "DOUBLE_DIGIT" ||  sceneName == "SpotDDouble")
				{
					int _tableID = int.Parse(Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno));
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					// The prefix character is chosen by the tens digit of the table ID. For
					// example, slno "37" reads Table_IPArrayChar[3] and shows that character
					// followed by "37".
					objResultSheet.transform.GetChild(1).GetComponent<Text>().text = GameController.Table_IPArrayChar[_tableID / 10].ToString() + Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno);
					objResultSheet.transform.GetChild(2).GetComponent<Text>().text = "";
				}
				if(sceneName == "16JOKER")
				{
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					string prizenumber = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno);
					// Character 1 of slno is shown as text, and character 0 picks the card sprite
					// through Globals.GetCardImage.
					objResultSheet.transform.GetChild(1).GetComponent<Text>().text = prizenumber[1].ToString();
					objResultSheet.transform.GetChild(2).GetComponent<Image>().sprite = CardImages[Globals.GetCardImage(prizenumber[0])];
				}
				if(sceneName == "SJoker") {
					string _cardType = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Substring(0, 1);
					string _cardNumber = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Substring(1, 3).Trim();
					objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
					int _number = SJokerGameHolder._objSjoker.GetCardNumbers(_cardNumber);
					// The card image comes from the type character and the card number modulo 4,
					// so number 7 uses index 3.
					objResultSheet.transform.GetChild(3).GetComponent<Image>().sprite = SJokerGameHolder._objSjoker.GetCardImage(_cardType, _number % 4);
				}

			}
			else {
				objResultSheet.transform.GetChild(0).GetComponent<Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
				objResultSheet.transform.GetChild(1).GetComponent<Text>().text = Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim().Substring(1,3);			
				// The third column is the last digit of GetSumOfDigits applied to the three
				// characters after the first.
				objResultSheet.transform.GetChild(2).GetComponent<Text>().text = (MatkaMainScript.GetSumOfDigits(int.Parse(Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim().Substring(1, 3))) % 10).ToString();
			}
		}
	}

	public void SelectedDate() {
		// The calendar event is global, so confirmations are ignored while this canvas is hidden.
		if(!M_ResultCanvas.enabled) {
			return;
		}
		m_DateText.text = Globals.SelectedDateCalendare.ToString("dd-MMM-yyyy");
		// The list is emptied before Get_Results, so ResultSheetMember builds only from whatever
		// the list holds once that call returns.
		Globals.DrawResultListDayWise.Clear();
		ClearInstantitae();
		Debug.Log("DATE  " + m_DateText.text);
		KRDB.objKrdb.Get_Results(Globals.SelectedDateCalendare, true);
		ResultSheetMember();
	}

	public void DateCalendareOpen() {
		DatePickerCanvas.enabled = true;
	}

	void ClearInstantitae() {
		Transform[] children = M_ResultSheet.gameObject.GetComponentsInChildren<Transform>();
		// Index 0 is M_ResultSheet's own transform, which must survive. Unity defers Destroy until
		// the end of the frame.
		for (int i = 1; i < children.Length; i++) {
			Destroy(children[i].gameObject);
		}
	}

	public void ExitRsultCanvs() {
		ClearInstantitae();
		// Only the canvas is disabled, and the GameObject stays active, so the event subscriptions
		// remain in place.
		M_ResultCanvas.enabled = false;
		GameSwtichOnTab.OnOffTabs(true);
	}
}
