/*
 * Runs the main betting screen of a three-digit draw game in Unity. Stakes are kept per number in
 * static arrays for the last digit (10 slots), the last two digits (100) and all three digits
 * (1000), and are copied into a "last bet" snapshot whenever a play carries stakes. Every change
 * to the stake total goes through the TotalBet property, so the clear, undo, remove and play
 * buttons follow it. Stakes change through repeat, double-up, per-category resets and an undo
 * stack of parallel tag/index/amount arrays. After a result, ShoWin marks the winners, StartBlink
 * flashes them, Move animates win and loss objects and OffWin clears the round, while Countdown
 * locks betting in the last five seconds of timed draws.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Text;
using Drarolia.Intitialize.Scripts;

/// <summary>
/// One instance is expected per scene. Start stores it in the static mainScript, which the static
/// TotalBet setter and OffWin dereference.
/// </summary>
public class TrippleJPMainScript : MonoBehaviour {

	public Canvas historyCanvas;
	public Canvas m_ResultCanvas;
	public Canvas m_ReportCanvas;
	public Canvas m_gamewisereportcanvas;
	/// <summary>
	/// Current phase of the winning-overlay blink. ColorCount flips it, ShoWin forces it true
	/// before blinking starts, and OffWin forces it false.
	/// </summary>
	private bool m_blink;


	public Color[] resultColors;
	public string messageTriple;
	private bool Exit = false;
	private bool templastbet = false;
	/// <summary>
	/// Frame counters for the two blink phases in ColorCount. Each phase lasts until its counter
	/// passes 10, which is about eleven frames.
	/// </summary>
	private int m_timerOff,m_timeron;



	public static int totalSingleBet = 0;
	public static int totalDoubleBet = 0;
	public static int totalTripleBet = 0;
	public static int totalSingleBetWin = 0;
	public static int totalDoubleBetWin = 0;
	public static int totalTripleBetWin = 0;
	/// <summary>
	/// Set true by Play only when the submitted round had a non-zero stake. OnClickLastBet refuses
	/// to repeat while it is false.
	/// </summary>
	public static bool isLastBetPresent;
	public static int chipSelected = 0;
	/// <summary>
	/// Sum of the snapshot arrays, recomputed by Play. OnClickLastBet compares it against the
	/// balance before restoring anything.
	/// </summary>
	public static int totalLastBet = 0;
	/// <summary>
	/// Decoded from the current game's dr_type bytes in Start. Several members read drtype[0]
	/// directly, so it has to be filled before the TotalBet setter can reach the branch for a zero
	/// total.
	/// </summary>
	public static string drtype="";
	/// <summary>
	/// Seconds left until the draw, computed as Minutes*60 + Seconds and rewritten every frame by
	/// Countdown.
	/// </summary>
	public static int counter = 1000;
	/// <summary>
	/// Each array index is the number it pays on. For a result of 347, singleBet[7], doubleBet[47]
	/// and trippleBet[347] are the stakes that win.
	/// </summary>
	public static int[] singleBet = new int[10];
	public static int[] doubleBet = new int[100];
	public static int[] trippleBet = new int[1000];
	/// <summary>
	/// Snapshot of the three stake arrays, written by Play. OnClickLastBet reads it to restore the
	/// previous round, and DoubleBet uses it as a mask.
	/// </summary>
	public static int[] lsingleBet = new int[10];
	public static int[] ldoubleBet = new int[100];
	public static int[] ltrippleBet = new int[1000];
    public static string message;

	public Text totalWinText;
	public Text countDownText;
	public int m_bets;

	public GameObject ReportPop;
	public GameObject objServerTime;
	public GameObject m_screenBlock;
	public GameObject InfoWindowPrefab;
	public GameObject exitMsgPrefab;
    public GameObject eventSystemGameObject;
	public GameObject objHistoryToggle;
	public GameObject objPayoutToggle;
	public GameObject objRulesToggle;
	public GameObject arrow;
	public GameObject messageBox;
	public GameObject objPrefabElement;
	public GameObject objPlay;
	public GameObject objCountdownTimer;
    public GameObject m_upObj, m_downObj;
	public GameObject objElement,tempHistory;
    public GameObject m_objElementRc,m_objElementMob,m_objElementRcMob;
	public GameObject[] singleBetButtons;
    public GameObject ReprintPanel, Sphere;
	public TrippleJPWheelRotationScript wheelRotationScript;
    public GameObject[] m_winresetPos = new GameObject[3];
    /// <summary>
    /// Make each countdown warning clip start only once per round. Countdown clears and re-arms
    /// them.
    /// </summary>
    private bool boolclipUnder15 = true, boolclipUnder5 = true;
	[HideInInspector]
	public Vector3[] winPos= new Vector3[3];
	public static GameObject previousGameObject;
    public static GameObject[] doubleBetButtons, trippleBetButtons;
	/// <summary>
	/// Static handle to the live instance. It is assigned in Start before anything touches
	/// TotalBet.
	/// </summary>
	public static TrippleJPMainScript mainScript;
    public static EventSystem eventSystem;

    //buttons
    public Text balanceText,totalPlayText,txttranid;
	public Toggle[] m_toglesDesktop,m_toglesMobile,triplePaneToggles;
	public Toggle m_removeToggle;
	public Button m_doubleUpButton,m_lastBetButton, undoButton, info, history, clearButton, autoButton,m_exitButton,Resultbtn,Reportbtn;
	public AudioClip m_clip,clipUnder15, clipNoMoreBets, clipUnder5, win,Winning;
    public Image m_singleBetPlayImg, m_singleBetimg, m_singleWinImg;
    public Image m_doublebetPlayImg, m_doubleBetimg, m_doubleWinImg;
    public Image m_tripleBetPlayImg,m_tripleBetimg,m_tripleWinImg;
    public Image m_singleWinPlayImg, m_doubleWinPlayIMg,m_tripleWinPlayIMG;


    [HideInInspector]
    public Text singleText, doubleText, trippleText;
    [HideInInspector]
    public Text singlePlayText, doublePlayText, tripplePlayText;
    [HideInInspector]
    public Text singleWinText, doubleWinText, trippleWinText;
    public Text m_singleplayText, m_doublePlayText, m_tripplePlayText;
    public Text m_singleWintext, m_doubleWIntext, m_trippleWinText;
    public Text m_singleLimitText, m_doubleLimitText, m_trippleLimitText;
	public bool ShowTripleWin { get; private set; }

	/// <summary>
	/// Stake total for the round, stored in Globals. Every write also updates the betting buttons,
	/// but only when the auto-spin controller exists and is not spinning.
	/// </summary>
	public static float TotalBet {
		get {
			return Globals.TotalBet;
		}
		set {
			Globals.TotalBet = value;
				// When auto-spin is running or missing, only the stored value changes and the
				// button states are left as they are.
				if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0) {
					if (Globals.TotalBet <= 0) {
						mainScript.clearButton.interactable = false;
						// With nothing staked, undo stays usable if the stack still holds entries,
						// so a reset can be undone back to a non-zero total.
						if (Globals.tripleUndoStack.Count <= 0) {
							mainScript.undoButton.interactable = false;
						} else {
							mainScript.undoButton.interactable = true;
						}
                        mainScript.m_removeToggle.interactable = false;
                        mainScript.m_removeToggle.isOn = false;
						// Only on-demand ('O') draws disable play at a zero total; timed draws
						// leave the play button as it was.
						if (drtype[0] == 'O') {
							mainScript.objPlay.GetComponent<Button> ().interactable = false;
						}
					} else {
						mainScript.clearButton.interactable = true;
						mainScript.undoButton.interactable = true;
                        mainScript.m_removeToggle.interactable = true;
						// Play is re-enabled only while the auto-spin controller's flag is false.
						if (!AutoSpinControler.thisObj.flag)
							mainScript.objPlay.GetComponent<Button> ().interactable = true;
					}
				}
		}
	}

	/// <summary>
	/// Read-only view of the player's balance held in Globals.
	/// </summary>
	public static double Balance {
		get {
			return Globals.UserMoney;
		}
	}
    public void SetFlag(int input)
    {
        Flag = input;
    }
    public int GetFlag()
    {
        return Flag;
    }
    public int GetWinningNo()
    {
        return winNumber;
    }

    /// <summary>
    /// Wires up the screen for a new session. mainScript has to be set before the first TotalBet
    /// write, because that setter dereferences it.
    /// </summary>
    void Start()
    {
        // Starts the session with transaction id 0.
        Client.clientObj.trans_id = 0;

        VirtualKeybourdScript.current = EventSystem.current;
        clearButton.interactable = undoButton.interactable = objPlay.GetComponent<Button>().interactable = false;
        // Allocates one entry per button on a triple pane. A triple number n is always reached
        // through entry n % 100.
        m_trippleBUtScript = new TrippleJPBetButtonScript[100];
        txtplayerid.text ="PlayerID: "+ Globals.machine.ToString();
        mainScript = this;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        Globals.totalBettext = totalPlayText;
        Globals.balanceText = balanceText;
        Globals.UserMoney = Globals.UserMoney;
        // Reads the draw type of the selected game. Its first letter picks timed ('F') or
        // on-demand ('O') behaviour everywhere else in this class.
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        // Goes through the property setter, so drtype and mainScript must already be assigned at
        // this point.
        TotalBet = 0;
        Globals.ecount = 0;
        m_singleLimitText.text = "Min : " + Globals.m_trippleSingleMinLimit.ToString() + "\t Max : " + Globals.m_trippleSingleMaxLimit.ToString();
        m_doubleLimitText.text = "Min : " + Globals.m_trippleDoubleMinLimit.ToString() + "\t Max : " + Globals.m_trippleDoubleMaxLimit.ToString();
        m_trippleLimitText.text = "Min : " + Globals.m_trippleMinLimit.ToString() + "\t Max : " + Globals.m_trippleMaxLimit.ToString();
        totalWinText.text = Globals.ConvertToDisplayMoney(0);
        Exit = isLastBetPresent = templastbet = false;
        eventSystem = EventSystem.current;


        // Collects the bet buttons sorted by their numeric object names, so array position i is
        // the button for number i. Any button name that is not an integer makes the sort throw.
        doubleBetButtons = FindGameObjectsWithTagAdv("DoubleBetButton");
        trippleBetButtons = FindGameObjectsWithTagAdv("TrippleBetButton");
        m_lastBetButton.interactable = false;

        // Listeners are added in code, so clicks on repeat, undo, info and history run these
        // methods.
        m_lastBetButton.onClick.AddListener(() => { OnClickLastBet(); });
        undoButton.onClick.AddListener(() => { Undone(); });
        info.onClick.AddListener(() => { InfoWindowShow(info); });
        history.onClick.AddListener(() => { InfoWindowShow(history); });
        boolShowTripleResultList = true;
        // Requests recent draw data. ShowTripleResult builds the result list from
        // Globals.DrawResultList.
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        // Parent of the result rows. ShowTripleResult compares its child count with the number of
        // draws to decide how many rows to add.
        objListParent = GameObject.Find("ResultList");
        // Timed draws run the countdown and fill the result list right away; on-demand draws hide
        // the timer and unlock the UI.
        if (drtype.Contains("F"))
        {
            StartCoroutine(Countdown());
            
            ShowTripleResult(true);
            objCountdownTimer.SetActive(true);
        }
        else if (drtype.Contains("O"))
        {
			objCountdownTimer.SetActive(false);
            UIInteractable = true;
            m_lastBetButton.interactable = isLastBetPresent;
        }
        autoButton.gameObject.SetActive(true);
        m_removeToggle.interactable = false;
        chipSelected = 2;
		// Looked up by exact object name; GameObject.Find returns null if no active object has
		// that name.
		AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");

        GameSwtichOnTab.OnOffTabs(true);

    }

    /// <summary>
    /// Opens the result sheet for today's date.
    /// </summary>
    public void OpenResultCanvas()
    {
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = DateTime.Now;
        ResultSheet.M_Obj.SelectedDate();
    }
    public void OpenReportCanvas()
    {
        m_ReportCanvas.enabled = true;
        ReportPop.SetActive(false);
        Globals.SelectedDateCalendare = DateTime.Now;
    }
    public void OpenGameWiseReportCanvas()
    {
        m_gamewisereportcanvas.enabled = true;
        ReportPop.SetActive(false);
    }
    public void OpenReportPopup()
    {
        ReportPop.SetActive(true);
    }
    public void ColseReportPopup()
    {
        ReportPop.SetActive(false);
    }


    /// <summary>
    /// Opening advance draws is refused in the final five seconds (zero hours and minutes), which
    /// is the same window in which Countdown locks betting.
    /// </summary>
    public void OpenAdvanceDrawCanvas()
    {
        if ((Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0))
        {
            return;
        }
        AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
        AdvanceDraw.Advobj.AdvanceDrawCreate();
    }


	/// <summary>
	/// With nothing staked, this only switches the remove toggle back off. Otherwise it asks every
	/// single, double and triple button to redraw itself.
	/// </summary>
	public void RemoveBet(){

        if (TotalBet == 0)
        {
            if (m_removeToggle.isOn)
            {
                m_removeToggle.isOn = false;
            }
        }
		else
		{
			for (int i = 0; i < singleBetButtons.Length; i++)
			{
				singleBetButtons[i].GetComponent<TrippleJPSingleBetButtonScript>().GUIUpdate();
			}
			for (int i = 0; i < doubleBetButtons.Length; i++)
			{
				doubleBetButtons[i].GetComponent<TrippleJPDoubleBetButtonsScript>().GUIUpdate();
			}
			for (int i = 0; i < trippleBetButtons.Length; i++)
			{
				trippleBetButtons[i].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
			}
		}
	}

	public void QuitGame(){
		Application.Quit();
	}
	public void GameTabOff(){
		GameSwtichOnTab.OnOffTabs(false);
	}
    public static bool GUIUpadteFlag = true;
    public static bool removeFlag = false;

    /// <summary>
    /// Wraps the static flag so that, on desktop, the full-screen blocker is shown exactly while
    /// the UI is not interactable.
    /// </summary>
    public bool UIInteractable
    {
        get { return boolTripleUIInteractable; }
        set
        {
            boolTripleUIInteractable = value;
            if (!Globals.isMobile)
            {
                m_screenBlock.gameObject.SetActive(!boolTripleUIInteractable);
            }
        }
    }
    public static bool boolTripleUIInteractable = true;
    public static bool boolAnimover = true;
    public static bool boolSubmitVal = false;

    /// <summary>
    /// Refreshes the server-time label every frame and adds a second space at the first space in
    /// the time string. textspace is assigned before IndexOf runs, because the left operand is
    /// evaluated first.
    /// </summary>
    void Update()
    {
        objServerTime.GetComponent<Text>().text = (textspace = Globals.GetServerTime().ToString()).Insert(textspace.IndexOf(' '), " ");
    }

    public static bool boolShowTripleResultList = true;

    /// <summary>
    /// Reverts the newest undo entry by subtracting each recorded amount from its slot. Reset
    /// entries store negative amounts, so subtracting them puts the stakes back.
    /// </summary>
    void Undone()
    {
        // Nothing can be undone while the global interaction lock is on.
        if (!Globals.boolInteractable)
        {
            return;
        }
        if (Globals.tripleUndoStack.Count <= 0)
            return;
        Globals.TripleUndo popObj = Globals.tripleUndoStack.Pop();
        // Once the last entry is popped, the bet-editing controls are switched off and the repeat
        // button comes back in place of double-up.
        if (Globals.tripleUndoStack.Count <= 0)
        {
            undoButton.interactable = false;
            m_removeToggle.interactable = false;
            m_removeToggle.isOn = false;
            m_doubleUpButton.interactable = false;
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = isLastBetAvailable();

        }
        // Entries are parallel arrays: tag i names the category, index i the slot and bet i the
        // amount.
        for (int i = 0; i < popObj.prevButtonIndices.Length; i++)
        {
            switch (popObj.prevButtonTag[i])
            {
                case "SingleBetButton":
                    // Keeps betCount equal to the number of non-zero slots. Undoing a reset of -20
                    // on an empty slot adds one, since the slot becomes 20; undoing a fresh 10
                    // removes one, since the slot returns to 0.
                    if (singleBet[popObj.prevButtonIndices[i]] == 0)
                    {
                        Globals.betCount++;
                    }
                    singleBet[popObj.prevButtonIndices[i]] -= popObj.prevBets[i];
                    TotalBet -= popObj.prevBets[i];
                    TrippleJPSingleBetButtonScript.m_singleBUtScript[popObj.prevButtonIndices[i]].GUIUpdate();
                    if (singleBet[popObj.prevButtonIndices[i]] == 0)
                    {
                        Globals.betCount--;
                    }
                    break;
                case "DoubleBetButton":
                    if (doubleBet[popObj.prevButtonIndices[i]] == 0)
                    {
                        Globals.betCount++;
                    }
                    doubleBet[popObj.prevButtonIndices[i]] -= popObj.prevBets[i];
                    TotalBet -= popObj.prevBets[i];
                    TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[popObj.prevButtonIndices[i]].GUIUpdate();
                    if (doubleBet[popObj.prevButtonIndices[i]] == 0)
                    {
                        Globals.betCount--;
                    }
                    break;
                case "TrippleBetButton":
                    if (trippleBet[popObj.prevButtonIndices[i]] == 0)
                    {
                        Globals.betCount++;
                    }
                    trippleBet[popObj.prevButtonIndices[i]] -= popObj.prevBets[i];
                    TotalBet -= popObj.prevBets[i];
                    // Triple buttons are shared by all ten panes, so slot 347 is redrawn through
                    // button 47.
                    m_trippleBUtScript[popObj.prevButtonIndices[i] % 100].GUIUpdate();
                    if (trippleBet[popObj.prevButtonIndices[i]] == 0)
                    {
                        Globals.betCount--;
                    }
                    break;
            }
        }
    }
    public InputField m_BarcodeScanner;
	/// <summary>
	/// Pressing F12 selects the barcode-scanner input field and simulates a click on it so it takes
	/// focus.
	/// </summary>
	private void OnGUI()
	{
		Event e = Event.current;
		if (e.isKey && e.keyCode== KeyCode.F12)
		{
            EventSystem.current.SetSelectedGameObject(m_BarcodeScanner.gameObject, null);
            m_BarcodeScanner.OnPointerClick(new PointerEventData(EventSystem.current));
		}
	}

	/// <summary>
	/// Pushes one undo entry made of three parallel arrays. Callers must pass arrays of equal
	/// length, because Undone indexes all three with the same counter.
	/// </summary>
	public static void AddToTripleUndo(string[] prevButtonTags, int[] currentButton, int[] bet)
	{
		Globals.TripleUndo obj = new Globals.TripleUndo();
		obj.prevButtonTag = prevButtonTags;
		obj.prevButtonIndices = currentButton;
		obj.prevBets = bet;
		Globals.tripleUndoStack.Push(obj);
	}
	/// <summary>
	/// Adds rows for draws that are not yet in the result list and decodes each draw's digits. When
	/// lastres is true, it hands the last decoded result and jackpot number to the wheel.
	/// </summary>
	public void ShowTripleResult(bool lastres)
	{
		bool histry = false;
		if (Globals.DrawResultList.Count > 0)
		{
			boolShowTripleResultList = false;
			winners = new int[3];
			// The list parent keeps one extra child besides the result rows, so childCount - 1
			// rows are already shown. For example, 12 draws against 11 children gives 2 new rows.
			int iLastDrawCount = Globals.DrawResultList.Count - (objListParent.transform.childCount - 1);
			// A count of -1 means the list has one more row than there are draws; it is treated as
			// one row to add.
			if (iLastDrawCount == -1)
				iLastDrawCount = 1;
			// If only the extra child exists, every draw is added. Otherwise only the newest
			// iLastDrawCount draws are added, taken from the end of the list.
			if (objListParent.transform.childCount == 1)
				iLastDrawCount = Globals.DrawResultList.Count;
			else
				histry = true;
			for (var ctr = 0; ctr < iLastDrawCount; ctr++)
			{
				GameObject graph = Instantiate(objPrefabElement) as GameObject;

				graph.transform.SetParent(objListParent.transform, false);
				// Each new row is placed right after the first child, so rows added later sit
				// above rows added earlier.
				graph.transform.SetSiblingIndex(1);

				graph.SetActive(true);
				// In history mode this index equals Count - iLastDrawCount + ctr, which walks the
				// tail of the list. For 12 draws and 2 new rows, it reads entries 10 and 11.
				string last = Encoding.ASCII.GetString(histry ? Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (iLastDrawCount - 1) + ctr].slno : Globals.DrawResultList[ctr].slno);
				string number = Encoding.ASCII.GetString(histry ? Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (iLastDrawCount - 1) + ctr].prize_no : Globals.DrawResultList[ctr].prize_no);
                winJackpot = int.Parse(number);
                // num is the prize number plus one; it is shown as the "Nx" multiplier and used to
                // scale the payout previews.
                int num = int.Parse(number) + 1;
				string settime = Encoding.ASCII.GetString(histry ? Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (iLastDrawCount - 1) + ctr].draw_time : Globals.DrawResultList[ctr].draw_time);
				// The serial field is parsed as an integer and split into its hundreds, tens and
				// units digits.
				SeparateNumbers(out winners[0], out winners[1], out winners[2], Convert.ToInt32(last));
				// The desktop row shows the three-, two- and one-digit results in separate
				// coloured cells, and below them the draw time.
				if (!Globals.isMobile)
				{
					graph.transform.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = winners[0].ToString();
					graph.transform.GetChild(0).GetChild(0).GetChild(1).GetComponentInChildren<Text>().text = winners[1].ToString();
					graph.transform.GetChild(0).GetChild(0).GetChild(2).GetComponentInChildren<Text>().text = winners[2].ToString();
					graph.transform.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().color = resultColors[0];
					graph.transform.GetChild(0).GetChild(0).GetChild(1).GetComponentInChildren<Text>().color = resultColors[1];
					graph.transform.GetChild(0).GetChild(0).GetChild(2).GetComponentInChildren<Text>().color = resultColors[2];
					graph.transform.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = winners[1].ToString();
					graph.transform.GetChild(1).GetChild(0).GetChild(1).GetComponentInChildren<Text>().text = winners[2].ToString();
					graph.transform.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().color = resultColors[1];
					graph.transform.GetChild(1).GetChild(0).GetChild(1).GetComponentInChildren<Text>().color = resultColors[2];
					graph.transform.GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = winners[2].ToString();
					graph.transform.GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().color = resultColors[2];
					// Uses the first four characters of the draw time and puts a colon after the
					// second, so "1530…" is shown as "15:30".
					graph.transform.GetChild(3).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = settime.Substring(0, 4).Insert(2, ":");
				}
				else
				{
					// The mobile row shows the results as joined strings plus the multiplier, and
					// also previews the current stakes' payouts.
					graph.transform.GetChild(0).GetComponentInChildren<Text>().text = winners[0].ToString() + winners[1].ToString() + winners[2].ToString();
					graph.transform.GetChild(1).GetComponentInChildren<Text>().text = winners[1].ToString() + winners[2].ToString();
					graph.transform.GetChild(2).GetComponentInChildren<Text>().text = winners[2].ToString();
                    graph.transform.GetChild(3).GetComponentInChildren<Text>().text = num.ToString()+"x";

                    // Both draw types read the same global result. A negative value means no
                    // result is known, and the preview is skipped.
                    if (GetWinningNumber() >= 0)
                    {
                        
                        winno = -1;
                        if (drtype.Contains("F"))
                        {
                            winno = Globals.valTrippleJP;
                        }
                        else if (drtype.Contains("O"))
                        {
                            winno = Globals.valTrippleJP;
                        }
                        
                        int ones;
                        int twos;
                        // Digits of the result: tempwinno is the full three-digit number, twos the
                        // last two digits and ones the last digit.
                        int tempwinno = winno % 1000;
                        twos = winno % 100;
                        ones = winno % 10;
                        int chidx = !Globals.isMobile ? 3 : 1;
                        if (singleBet[ones] > 0)
                        {
                            TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text = singleBet[ones].ToString();
                            int val = int.Parse(TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text);
                            // Payout preview is stake × category pay × num. For example, a stake
                            // of 10 with a pay factor of 9 and prize number 1 (num 2) shows
                            // WIN:180.
                            val = val * (int)Globals.TSinglePay * num;
                           
                            m_singleWintext.text = "WIN:" + val.ToString();
                            this.m_singleWinImg.gameObject.SetActive(true);
                            
                        }

                        if (doubleBet[twos] > 0)
                        {
                            TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text = doubleBet[twos].ToString();
                            int val = int.Parse(TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text);
                            val = val * (int)Globals.TDoublePay * num;
                            
                            m_doubleWIntext.text = "WIN:" + val.ToString();
                            this.m_doubleWinImg.gameObject.SetActive(true);
                          
                        }

                        if (trippleBet[tempwinno] > 0)
                        {
                            // The triple stake is indexed by the full number, but the button by
                            // number % 100.
                            m_trippleBUtScript[tempwinno % 100].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text = trippleBet[tempwinno].ToString();
                            int val;
                            val = int.Parse(m_trippleBUtScript[tempwinno % 100].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text);
                            val = val*(int)Globals.TTriplePay*num;
                            m_trippleWinText.text = "WIN:" + val.ToString();
                            this.m_tripleWinImg.gameObject.SetActive(true);
                        }

                    }
				}
			}
            // Only the last row decoded in the loop reaches the wheel, because winners is
            // overwritten on every pass.
            if (lastres)
            {
                wheelRotationScript.SetWheelNumbers(winners);
                wheelRotationScript.SetJackpotNumber(winJackpot);
            }
		}
	}
    /// <summary>
    /// Writes the winning stakes onto their buttons, switches to the pane holding the triple result
    /// and then blinks the win overlays without end. StartBlink stops it by name after three
    /// seconds, which is why it is started with a string.
    /// </summary>
    IEnumerator ColorCount()
    {
        if (winno == -1)
            yield return null;

        int obj = winno % 100;
        int twos = winno % 100;
        int ones = winno % 10;
		// Child 3 holds the labels on desktop and child 2 on mobile.
		int chidx = !Globals.isMobile ? 3 : 2;

		TrippleJPSingleBetButtonScript.m_singleBUtScript [ones].transform.GetChild (chidx).Find ("BetValue").GetComponent<Text> ().text = singleBet[ones]>0?singleBet[ones].ToString ():"";
		TrippleJPDoubleBetButtonsScript.m_doubleButtonScript [twos].transform.GetChild (chidx).Find ("BetValue").GetComponent<Text> ().text = doubleBet[twos]>0?doubleBet[twos].ToString ():"";

		TrippleJPSingleBetButtonScript.m_singleBUtScript [ones].transform.GetChild (chidx).GetComponent<Image>().enabled= singleBet[ones]>0;
		TrippleJPDoubleBetButtonsScript.m_doubleButtonScript [twos].transform.GetChild (chidx).GetComponent<Image>().enabled= doubleBet[twos]>0;
		TrippleJPSingleBetButtonScript.m_singleBUtScript [ones].transform.GetChild (chidx).Find ("ButtonLabel").GetComponent<Text> ().enabled= singleBet[ones]>0;
		TrippleJPDoubleBetButtonsScript.m_doubleButtonScript [twos].transform.GetChild (chidx).Find ("ButtonLabel").GetComponent<Text> ().enabled= doubleBet[twos]>0;

        Toggle[] pwin = !Globals.isMobile ? m_toglesDesktop : m_toglesMobile;

        // The hundreds digit picks the pane. 347 selects pane offset 300 and toggle 3, and the
        // triple buttons then redraw for that pane.
        TrippleJPBetButtonScript.paneSelected = (winno % 1000 / 100) * 100;
        pwin[(winno % 1000 / 100)].isOn = true;
        for (int i = 0; i < trippleBetButtons.Length; i++)
        {
            trippleBetButtons[i].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
        }
		m_trippleBUtScript [obj].ButtonImageTransform.gameObject.SetActive (false);
		// The label is zero-padded to three digits, so 7 becomes "007" and 42 becomes "042".
		m_trippleBUtScript [obj].transform.GetChild(chidx).Find("ButtonLabel").GetComponent<Text> ().text= winno%1000 < 10 ? "00" + (winno%1000).ToString() : winno%1000 >= 10 && winno%1000 < 100 ? "0" + (winno%1000).ToString() : (winno % 1000).ToString();
		m_trippleBUtScript [obj].transform.GetChild(chidx).Find("ButtonLabel").GetComponent<Text> ().enabled = trippleBet[winno%1000] > 0 ;
		m_trippleBUtScript [obj].transform.GetChild (chidx).Find("BetValue").GetComponent<Text> ().text= trippleBet[winno%1000]> 0 ? trippleBet[winno%1000].ToString() :"";
		m_trippleBUtScript [obj].transform.GetChild (chidx).GetComponent<Image>().enabled = trippleBet[winno%1000] > 0 ;


        // Waits one frame so the pane change and redraw above take effect before blinking starts.
        yield return null;
        while (true)
        {
            yield return new WaitForEndOfFrame();

            TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].m_win.gameObject.SetActive(true);
            TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].m_win.gameObject.SetActive(true);
            m_trippleBUtScript[(winno % 1000)%100].m_win.gameObject.SetActive(true);

            TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].m_win.GetChild(3).gameObject.SetActive(m_blink);
            TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].m_win.GetChild(3).gameObject.SetActive(m_blink);
            m_trippleBUtScript[(winno % 1000)%100].m_win.GetChild(3).gameObject.SetActive(m_blink);

            // The phase alternates: after about eleven frames off, m_blink turns on, and after
            // about eleven frames on, it turns off again.
            if (m_timeron > 10)
            {
                m_timeron = 0;
                m_blink = true;
            }
            else if (m_timerOff > 10)
            {
                m_timerOff = 0;
                m_blink = false;
            }
            if (m_blink)
            {
                m_timerOff++;
            }
            else
            {
                m_timeron++;
            }

        }

    }

    /// <summary>
    /// Animates the round's loss objects toward m_upObj first, then its win objects toward
    /// m_downObj, and calls OffWin once they have all arrived. A non-zero Globals.ecount skips the
    /// animation and goes straight to OffWin.
    /// </summary>
    IEnumerator Move()
    {
        if (Globals.ecount != 0)
        {
            StartCoroutine("OffWin");
        }
        else
        {
            if (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0)
            {
                yield return new WaitForSeconds(0);
            }

            while (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0)
            {
                yield return new WaitForEndOfFrame();

                float temp = 0, dis = 0;
                int r = 0;
                int g = 0;
                if (Globals.m_looseObj.Count > 0)
                {
                    for (r = 0; r < Globals.m_looseObj.Count; r++)
                    {
                        // The Lerp fraction is speed*dt/distance, so each frame moves a fixed
                        // speed*dt units: at 500 units/s and dt 0.02, each object moves 10 units
                        // whatever its distance.
                        dis = Vector2.Distance(Globals.m_looseObj[r].LooseObj.transform.position, m_upObj.
                                                                             transform.position);
                        temp = 500 * Time.deltaTime / dis;
                        Globals.m_looseObj[r].LooseObj.transform.position = Vector2.Lerp(Globals.m_looseObj[r].LooseObj.
                                                                                         transform.position, m_upObj.transform.position, temp);

                        // Objects within 2 units count as arrived. g counts arrivals during this
                        // pass over the list.
                        if (Vector2.Distance(Globals.m_looseObj[r].LooseObj.transform.position, m_upObj.transform.position) <= 2f)
                        {
                            g++;

                        }
                        // When every object in the list arrives in the same pass, the list is
                        // emptied, which also ends the while loop once the other list is empty.
                        if (g == Globals.m_looseObj.Count)
                        {
                            Globals.m_looseObj.Clear();
                            if (Globals.m_winObj.Count == 0)
                            {
                                StartCoroutine("OffWin");
                            }

                        }
                    }
                }
                else if (Globals.m_winObj.Count > 0)
                {
                    for (r = 0; r < Globals.m_winObj.Count; r++)
                    {
                        dis = Vector2.Distance(Globals.m_winObj[r].WinObj.transform.position,
                                                                                     m_downObj.transform.position);
                        // Each win object carries its own speed, set by ShoWin to 1500, 1200 or
                        // 900 for single, double and triple.
                        temp = Globals.m_winObj[r].m_sped * Time.deltaTime / dis;
                        Globals.m_winObj[r].WinObj.transform.position = Vector2.Lerp(Globals.m_winObj[r].WinObj.transform.position,
                                                                                     m_downObj.transform.position, temp);

                        if (Vector2.Distance(Globals.m_winObj[r].WinObj.transform.position, m_downObj.transform.position) <= 2f)
                        {
                            g++;
                        }
                        if (g == Globals.m_winObj.Count)
                        {
                            Globals.m_winObj.Clear();
                            foreach (var wcolor in Globals.m_winObj)
                            {
                                wcolor.WinObj.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                                
                            }
                            StartCoroutine("OffWin");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hands the cancel request for the current transaction to the network client.
    /// </summary>
    public void TripleJpCancelTicket()
    {
        Client.clientObj.CancelTranRequest();
    }

    public void EnableSpere()
    {
        Sphere.SetActive(true);
    }

    /// <summary>
    /// Hides the sphere and shows the reprint panel; EnableSpere brings the sphere back.
    /// </summary>
    public void TripleJpReprintTicket()
    {
        Sphere.SetActive(false);
        ReprintPanel.SetActive(true);
    }
    /// <summary>
    /// Splits the last three decimal digits of input. 347 gives 3, 4, 7, and 1347 gives the same
    /// digits.
    /// </summary>
    void SeparateNumbers(out int num1, out int num2, out int num3, int input)
    {
        num1 = (input / 100) % 10;
        num2 = (input / 10) % 10;
        num3 = input % 10;
    }

    /// <summary>
    /// Locks the UI, submits the current stakes through the client and, if any slot is non-zero,
    /// copies all three arrays into the last-bet snapshot and totals them.
    /// </summary>
    public void Play()
    {
        print("Play()");
        UIInteractable = templastbet= false;
        undoButton.interactable = clearButton.interactable = false;
        m_removeToggle.interactable = false;
        m_removeToggle.isOn = false;
        if (Globals.currentInputField != null)
        {
            Globals.currentInputField.gameObject.SetActive(false);
            Globals.currentInputField = null;
        }

		// templastbet is true if at least one slot in any category is non-zero. It is later read
		// by ShoWin to decide whether win overlays are shown.
		for (int i = 0; i < singleBet.Length; i++){
			if (singleBet [i] != 0) {
				templastbet = true;
				break;
			}
		}

		for (int i = 0; i < doubleBet.Length; i++){
			if (doubleBet [i] != 0) {
				templastbet = true;
				break;
			}
		}

		for (int i = 0; i < trippleBet.Length; i++){
			if (trippleBet [i] != 0) {
				templastbet = true;
				break;
			}
		}
        // Sends the round using this object; the snapshot copy below does not depend on the result
        // of this call.
        Client.clientObj.Submit_Data(this.gameObject);

		objPlay.GetComponent<Button>().interactable = m_lastBetButton.interactable = false;

		this.history.interactable = false;
		this.info.interactable = false;
		m_lastBetButton.gameObject.SetActive(true);
		m_doubleUpButton.gameObject.SetActive(false);
		autoButton.interactable = false;

        if (m_removeToggle.isOn)
        {
            m_removeToggle.isOn = false;
        }
        // An empty round keeps the previous snapshot, so repeat still restores the last round that
        // had stakes.
        if (templastbet)
		{
			totalLastBet = 0;
			isLastBetPresent = templastbet;
			for (int i = 0; i < singleBet.Length; i++)
			{
				lsingleBet[i] = singleBet[i];
				totalLastBet += singleBet[i];
			}
			for (int i = 0; i < doubleBet.Length; i++)
			{
				ldoubleBet[i] = doubleBet[i];
				totalLastBet += doubleBet[i];
			}
			for (int i = 0; i < trippleBet.Length; i++)
			{
				ltrippleBet[i] = trippleBet[i];
				totalLastBet += trippleBet[i];
			}
		}
    }

    /// <summary>
    /// Ends a round: resets the blink state, asks for the latest draw, restarts the countdown for
    /// timed draws, waits one second, hides every win overlay and clears all stakes.
    /// </summary>
    IEnumerator OffWin()
    {
        m_blink = false;
        m_timerOff = m_timeron = 0;
        Globals.GetLastDraw();
        // Countdown ends itself at zero, so each timed round has to start it again here.
        if (drtype[0] == 'F')
        {
            this.StartCoroutine("Countdown");
        }

        Globals.RestartBroadcastReseiver(false);
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < TrippleJPSingleBetButtonScript.m_singleBUtScript.Length; i++)
        {
            if (TrippleJPSingleBetButtonScript.m_singleBUtScript[i].m_win != null)
            {
                TrippleJPSingleBetButtonScript.m_singleBUtScript[i].m_win.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < TrippleJPDoubleBetButtonsScript.m_doubleButtonScript.Length; i++)
        {
            if (TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[i].m_win != null)
            {
                TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[i].m_win.gameObject.SetActive(false);
            }
        }

        // The triple array of button scripts always has 100 entries, one per button on a pane.
        for (int i = 0; i < 100; i++)
        {
            if (m_trippleBUtScript[i].m_win != null)
            {
                m_trippleBUtScript[i].m_win.gameObject.SetActive(false);
            }
        }

        mainScript.txttranid.text = "";

        // ClearBets does nothing while Globals.boolInteractable is false, so in that state the
        // stakes stay in place.
        ClearBets();

        yield return null;
    }
	/// <summary>
	/// Replaces the current stakes with the snapshot. This needs the interaction lock open, a
	/// stored last bet and a balance of at least totalLastBet.
	/// </summary>
	public void OnClickLastBet(){

        TrippleJPOnToggleClickScript.togleClick = false;

		if (!Globals.boolInteractable)
		{
			return;
		}

		if (totalLastBet > Globals.UserMoney)
		{
			MessageBox.Show("Low Points");
			return;
		}
				

		List<int> buttonIndex = new List<int>();
		List<int> bets = new List<int>();
		List<string> tags = new List<string>();
		bool istrue = false;
		if (!isLastBetPresent)
		{
			Globals.Server_Error = "No last bet is available.";
			MessageBox.Show(Globals.Server_Error);
		}
		else
		{
			// The board is cleared first, so the restored amounts replace the current stakes
			// instead of adding to them.
			ClearBets();
			if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
			{
                undoButton.interactable = true;
                m_removeToggle.interactable = true;
                m_doubleUpButton.gameObject.SetActive(true);
                m_lastBetButton.gameObject.SetActive(false);
			}
			// Each non-zero snapshot slot is copied back and added to TotalBet and betCount, and
			// its position, amount and tag are collected for the undo entry.
			for (int i = 0; i < lsingleBet.Length; i++)
			{
				if (lsingleBet [i] != 0) {
					singleBet [i] = lsingleBet [i];
					TotalBet += lsingleBet [i];
					Globals.betCount++;
					singleBetButtons[i].GetComponent<TrippleJPSingleBetButtonScript>().GUIUpdate();
					buttonIndex.Add (i);
					bets.Add (lsingleBet [i]);
					tags.Add ("SingleBetButton");
					istrue = true;

				}
			}
			for (int i = 0; i < ldoubleBet.Length; i++){
				if (ldoubleBet [i] != 0) {
					doubleBet [i] = ldoubleBet [i];
					TotalBet += ldoubleBet [i];
					Globals.betCount++;
					doubleBetButtons[i].GetComponent<TrippleJPDoubleBetButtonsScript>().GUIUpdate();
					buttonIndex.Add (i);
					bets.Add (ldoubleBet [i]);
					tags.Add ("DoubleBetButton");
					istrue = true;

				}
			}
			// Triple buttons are not redrawn per slot here, because the 1000 slots share 100
			// buttons; all of them are redrawn once at the end.
			for (int i = 0; i < ltrippleBet.Length; i++) {
				if (ltrippleBet [i] != 0) {
					trippleBet [i] = ltrippleBet [i];
					TotalBet += ltrippleBet [i];
					Globals.betCount++;
					buttonIndex.Add (i);
					bets.Add (ltrippleBet [i]);
					tags.Add ("TrippleBetButton");
					istrue = true;
				}
			}

			// The whole repeat becomes one undo entry, so a single undo removes it. The entry is
			// recorded only while auto-spin is idle.
			if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
			{
				if (istrue)
				{
					istrue = false;
                    m_doubleUpButton.gameObject.SetActive(true);
                    m_doubleUpButton.interactable = true;
					m_lastBetButton.interactable = false;
					m_lastBetButton.gameObject.SetActive(false);
					AddToTripleUndo(tags.ToArray(), buttonIndex.ToArray(), bets.ToArray());
				}
			}
			for (int i = 0; i < trippleBetButtons.Length; i++) {
				trippleBetButtons [i].GetComponent<TrippleJPBetButtonScript> ().GUIUpdate ();
			}
		}
	}

	public bool isLastBetAvailable()
	{
		return isLastBetPresent;
	}

	/// <summary>
	/// Removes all stakes and win state and, when auto-spin is idle, returns the buttons to their
	/// between-rounds state and empties the undo stack. It does nothing while the global
	/// interaction lock is on.
	/// </summary>
	public void ClearBets()
	{
        if (!Globals.boolInteractable)
        {
            return;
        }
        Globals.SelectedAdvanceDraw.Clear();
        // The alpha is 0, which makes the advance-draw badge invisible, and its text is cleared.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
		// Passing null skips the auto-spin check inside each reset. Each reset still pushes an
		// undo entry.
		SingleBetReset(null);
		DoubleBetReset(null);
		TripleBetReset(null);
		totalSingleBet = totalDoubleBet = totalTripleBet = Globals.betCount= 0;
		TotalBet = 0;
		totalWinText.text = Globals.ConvertToDisplayMoney(0);
		Globals.TotalWin = 0;
		Globals.m_winObj.Clear();

		if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
		{
			
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = isLastBetPresent;
			if(!AutoSpinControler.thisObj.flag)
				this.info.interactable = this.history.interactable = true;
            m_autoButton.interactable = true;
            Resultbtn.interactable = true;
            Reportbtn.interactable = true;
            // Also throws away the entries the three resets above just pushed, so a cleared board
            // cannot be undone.
            Globals.tripleUndoStack.Clear();
            UIInteractable = true;
            TrippleJPWheelRotationScript.wheelRotationScript.m_exitButton.interactable = true;
            TrippleJPWheelRotationScript.wheelRotationScript.autoInputField.interactable = true;
			autoButton.interactable = true;
            m_removeToggle.interactable = false;
            m_removeToggle.isOn = false;
		}
		// Ends the auto-spin loop whether or not the idle-state block above ran.
		AutoSpinControler.thisObj.loop = false;
	}

    /// <summary>
    /// Clears every single-digit stake and records the removed amounts as one undo entry. It then
    /// hides the desktop win overlay for the last winning digit and moves it back to its recorded
    /// position.
    /// </summary>
    public void SingleBetReset(Button button = null)
    {

        TrippleJPOnToggleClickScript.togleClick = false;

        // A call from a button, meaning a non-null argument, is ignored while auto-spin is
        // running; internal calls pass null and are never blocked by this check.
        if (!Globals.boolInteractable || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> buttonIndexses = new List<int>();
        List<int> array = new List<int>();
            for (int i = 0; i < singleBetButtons.Length; i++)
            {
                if (singleBet[i] > 0)
                {

                    buttonIndexses.Add(i);
                    // Amounts are stored as negatives, so Undone's subtraction adds them back: a
                    // cleared 20 is recorded as -20.
                    array.Add(-singleBet[i]);
                    TotalBet -= singleBet[i];
                    singleBet[i] = 0;
                    Globals.betCount--;
                    singleBetButtons[i].GetComponent<TrippleJPSingleBetButtonScript>().GUIUpdate();
                }
            }
            // Once the total reaches zero, the double-up button gives way to the repeat button.
            if (TotalBet == 0 && this.m_doubleUpButton.IsActive())
            {
                this.m_doubleUpButton.interactable = false;
                this.m_doubleUpButton.gameObject.SetActive(false);
                m_lastBetButton.gameObject.SetActive(true);
                this.m_lastBetButton.interactable = true;
            }
            // Pushed even when no slot was cleared; undoing that empty entry changes no stakes.
            AddToTripleUndo(Enumerable.Repeat("SingleBetButton", buttonIndexses.Count).ToArray(), buttonIndexses.ToArray(), array.ToArray());

        // winno % 10 is the last winning digit; the overlay's local position is restored from
        // winPos[0], which ShoWin recorded.
        if (!Globals.isMobile)
        {
            TrippleJPSingleBetButtonScript.m_singleBUtScript[winno % 10].m_win.gameObject.SetActive(false);
            Vector3 objbcg = winPos[0];
            TrippleJPSingleBetButtonScript.m_singleBUtScript[winno % 10].m_win.localPosition = winPos[0];
        }
			if (!Globals.isMobile)
			{
				TrippleJPSingleBetButtonScript.m_singleBUtScript[winno % 10].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
			}
    }

    /// <summary>
    /// Same steps as SingleBetReset for the 100 two-digit slots, restoring the overlay at winno %
    /// 100 to winPos[1].
    /// </summary>
    public void DoubleBetReset(Button button = null)
    {

        TrippleJPOnToggleClickScript.togleClick = false;

        if (!Globals.boolInteractable || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> buttonIndexses = new List<int>();
        List<int> array = new List<int>();
            for (int i = 0; i < doubleBetButtons.Length; i++)
            {
                if (doubleBet[i] > 0)
                {
                    buttonIndexses.Add(i);
                    array.Add(-doubleBet[i]);
                    TotalBet -= doubleBet[i];
                    doubleBet[i] = 0;
                    Globals.betCount--;
                    doubleBetButtons[i].GetComponent<TrippleJPDoubleBetButtonsScript>().GUIUpdate();
                }
            }
            if (TotalBet == 0 && this.m_doubleUpButton.IsActive())
            {
                this.m_doubleUpButton.interactable = false;
                this.m_doubleUpButton.gameObject.SetActive(false);
                m_lastBetButton.gameObject.SetActive(true);
                this.m_lastBetButton.interactable = true;
            }
            AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", buttonIndexses.Count).ToArray(), buttonIndexses.ToArray(), array.ToArray());

        if (!Globals.isMobile)
        {
            TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[winno % 100].m_win.gameObject.SetActive(false);
            Vector3 obj = winPos[1];
            TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[winno % 100].m_win.localPosition = winPos[1];
            TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[winno % 100].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Same steps for all 1000 three-digit slots. The winning overlay is reached through button
    /// winno % 100 and restored to winPos[2].
    /// </summary>
    public void TripleBetReset(Button button = null)
    {

        TrippleJPOnToggleClickScript.togleClick = false;

        if (!Globals.boolInteractable || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> buttonIndexses = new List<int>();
        List<int> array = new List<int>();
            for (int i = 0; i < trippleBet.Length; i++)
            {
                if (trippleBet[i] > 0)
                {

                    buttonIndexses.Add(i);
                    array.Add(-trippleBet[i]);
                    TotalBet -= trippleBet[i];
                    Globals.betCount--;
                    trippleBet[i] = 0;
                }
            }
            if (TotalBet == 0 && this.m_doubleUpButton.IsActive())
            {
                m_doubleUpButton.interactable = false;
                m_doubleUpButton.gameObject.SetActive(false);
                m_lastBetButton.gameObject.SetActive(true);
                m_lastBetButton.interactable = true;
            }
            AddToTripleUndo(Enumerable.Repeat("TrippleBetButton", buttonIndexses.Count).ToArray(), buttonIndexses.ToArray(), array.ToArray());
        if (!Globals.isMobile)
        {
            // Each link is checked, and the overlay is touched only when the button, its overlay
            // and the overlay's object all exist.
            TrippleJPBetButtonScript temp = m_trippleBUtScript[winno % 100];
            if (temp != null)
                if (temp.m_win != null)
                    if (temp.m_win.gameObject != null)
                    {
                        temp.m_win.gameObject.SetActive(false);
                        Vector3 obj = winPos[2];
                        temp.m_win.localPosition = winPos[2];
                        temp.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
                    }
        }
		// The shared triple buttons are redrawn once after all slots are cleared.
		for (int i = 0; i < trippleBetButtons.Length; i++) {
			trippleBetButtons [i].GetComponent<TrippleJPBetButtonScript> ().GUIUpdate ();
		}
    }

	//chipSelected 0 = Chip 1
	//chipSelected 1 = Chip 5
	//chipSelected 2 = Chip 10
	//chipSelected 3 = Chip 50
	//chipSelected 4 = Chip 100

	public void DoubleBet()
	{

        // Doubles every stake that is also present in the last-bet snapshot, after checking the
        // global lock, the timed-draw cut-off, the balance and each category's maximum, and
        // records the added amounts as one undo entry.
        TrippleJPOnToggleClickScript.togleClick = false;

            if (!Globals.boolInteractable){
                return;
            }

            // Timed draws refuse here only when the seconds part is at most 5 and the minutes part
            // is negative.
            if (drtype[0] == 'F' && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Minutes < 0)
            {
                MessageBox.Show("No More Bets Please");
                return;
            }
            List<int> buttonIndexses = new List<int>();
            List<int> array = new List<int>();
            List<string> tag = new List<string>();
            bool istrue = false;
            if (UIInteractable)
            {
                int max = 0;
                // The largest single stake in each category, used for both the limit check and the
                // error message.
                int[] maxlimit = new int[3] { singleBet.Max(), doubleBet.Max(), trippleBet.Max() };
                max = maxlimit.Max();
                // The balance must cover the doubled total. With 300 staked, at least 600 is
                // needed.
                if (Globals.UserMoney >= TotalBet * 2)
                {
                    // All three categories must stay within their maximum after doubling; one
                    // category over its limit blocks the whole double-up.
                    if ((maxlimit[0] * 2 <= Globals.m_trippleSingleMaxLimit && maxlimit[1] * 2 <= Globals.m_trippleDoubleMaxLimit && maxlimit[2] * 2 <= Globals.m_trippleMaxLimit))
                    {
                        for (int i = 0; i < singleBet.Length; i++)
                        {

                            // Only slots staked now and in the snapshot are doubled, so stakes
                            // added after a repeat stay unchanged.
                            if (singleBet[i] != 0 && lsingleBet[i] != 0)
                            {
                                TotalBet += singleBet[i];
                                buttonIndexses.Add(i);
                                array.Add(singleBet[i]);
                                tag.Add("SingleBetButton");
                                istrue = true;
                                // For example, singleBet[3] = 20 adds 20 to TotalBet, records +20
                                // for undo and becomes 40; undoing subtracts the 20 again.
                                singleBet[i] += singleBet[i];
                                singleBetButtons[i].GetComponent<TrippleJPSingleBetButtonScript>().GUIUpdate();
                            }
                        }
                        for (int i = 0; i < doubleBet.Length; i++)
                        {
                            if (doubleBet[i] != 0 && ldoubleBet[i] != 0)
                            {
                                TotalBet += doubleBet[i];
                                buttonIndexses.Add(i);
                                array.Add(doubleBet[i]);
                                tag.Add("DoubleBetButton");
                                istrue = true;
                                doubleBet[i] += doubleBet[i];
                                doubleBetButtons[i].GetComponent<TrippleJPDoubleBetButtonsScript>().GUIUpdate();
                            }
                        }
                        for (int i = 0; i < trippleBet.Length; i++)
                        {
                            if (trippleBet[i] != 0 && ltrippleBet[i] != 0)
                            {
                                TotalBet += trippleBet[i];
                                buttonIndexses.Add(i);
                                array.Add(trippleBet[i]);
                                tag.Add("TrippleBetButton");
                                istrue = true;
                                trippleBet[i] += trippleBet[i];
                            }
                        }
                        if (istrue)
                        {
                            istrue = false;
                            AddToTripleUndo(tag.ToArray(), buttonIndexses.ToArray(), array.ToArray());
                        }

                        for (int i = 0; i < trippleBetButtons.Length; i++)
                        {
                            trippleBetButtons[i].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
                        }
                    }
                    else
                    {
                        // The message names the category that holds the largest single stake, not
                        // the category that failed the check; on a tie it names the first one.
                        switch (Array.IndexOf(maxlimit, max))
                        {
                            case 0:
                                    Globals.Server_Error = "You Reached UpperLimt On SingleBet";
                                    MessageBox.Show("You Reached UpperLimt On SingleBet");
                                break;
                            case 1:
                                    Globals.Server_Error = "You Reached UpperLimt On DoubleBet";
                                    MessageBox.Show("You Reached UpperLimt On DoubleBet");
                                break;
                            case 2:
                                    Globals.Server_Error = "You Reached UpperLimt On TrippleBet";
                                    MessageBox.Show("You Reached UpperLimt On TrippleBet");
                                break;
                        }
                        MessageBox.Show(Globals.Server_Error);
                    }
                }
                else
                {
                    Globals.Server_Error = "Low Balance";
                    MessageBox.Show(Globals.Server_Error = "Low Points");

                }
            }
    }

   
    /// <summary>
    /// Swaps the main canvas for the history canvas, shows the desktop or mobile history list,
    /// loads history when the history button was pressed, and selects the rules or history tab.
    /// </summary>
    public void InfoWindowShow( Button btName) {
   
        if (UIInteractable)
		{
			this.gameObject.GetComponent<Canvas>().enabled = false;
			historyCanvas.GetComponent<Canvas>().enabled = true;
			InfoWindowPrefab.SetActive (true);
                GameObject desktopHistory = InfoWindowPrefab.transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryList").gameObject;
                GameObject mobileHistory = InfoWindowPrefab.transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryListMob").gameObject;
            if (!Globals.isMobile)
            {
                desktopHistory.SetActive(true);
                if (btName == history)
                {
                    History.m_history.OpenHistory();
                }

                mobileHistory.SetActive(false);
            }
            else
            {
                mobileHistory.SetActive(true);
                if (btName == history)
                {
                    History.m_history.OpenHistory();
                }
                desktopHistory.SetActive(false);
            }

            if (btName == info)
            {
                // The tab toggle is set through a coroutine, so it changes at the end of the
                // frame, after the window enabled above is active.
                StartCoroutine(ToggleValueChanged(InfoWindowPrefab.GetComponent<InfoScript>().toggleGameRules));
            }
            else if (btName == history)
            {
                StartCoroutine(ToggleValueChanged(InfoWindowPrefab.GetComponent<InfoScript>().toggleHistory));
            }
        }
    }

	/// <summary>
	/// Waits for the end of the frame and then turns the given toggle on.
	/// </summary>
	IEnumerator ToggleValueChanged(Toggle toggle) {
		yield return new WaitForEndOfFrame();
		toggle.isOn = true;
	}

	/// <summary>
	/// Shows the main canvas again; callers hide the history canvas themselves.
	/// </summary>
	public void HistoryClose()
	{
		this.gameObject.GetComponent<Canvas>().enabled = true;
	}

	public void InfoWindowClose()
	{
		if (infoWindow != null)
		{
			Destroy(infoWindow);
		}
	}

	/// <summary>
	/// Returns the objects with the given tag, sorted by their names read as integers.
	/// </summary>
	GameObject[] FindGameObjectsWithTagAdv(string tag)
	{
		GameObject[] obj = GameObject.FindGameObjectsWithTag(tag);
		Array.Sort(obj, CompareGameObjectsNames);
		return obj;
	}

	/// <summary>
	/// Compares names as numbers, so "9" sorts before "10". A name that is not an integer throws
	/// FormatException.
	/// </summary>
	int CompareGameObjectsNames(GameObject x, GameObject y)
	{
		return int.Parse(x.name).CompareTo(int.Parse(y.name));
	}

    /// <summary>
    /// Both draw types read the same global result; any other draw type returns -1.
    /// </summary>
    public static int GetWinningNumber()
    {
        if (drtype.Contains("F"))
        {
            return Globals.valTrippleJP;
        }
        if (drtype.Contains("O"))
        {
            return Globals.valTrippleJP;
        }
        Debug.Log("Triple Result is -1");
        return -1;
    }

    /// <summary>
    /// Stores the result for both draw types; any other draw type leaves the global unchanged.
    /// </summary>
    public static void SetWinningNumber(int Winno)
    {
        if (drtype.Contains("F"))
        {
            Globals.valTrippleJP = Winno;
        }
        else if (drtype.Contains("O"))
        {
            Globals.valTrippleJP = Winno;
        }
    }

    /// <summary>
    /// Timed draws read the timer jackpot value and on-demand draws the spin value. If drtype
    /// contains both letters, the timed value wins.
    /// </summary>
    public static int GetJackpotNumber()
    {
        if (drtype.Contains("F"))
        {
            return Globals.valTrippleJPTimer;
        }
        if (drtype.Contains("O"))
        {
            return Globals.valTrippleJPSpin;
        }
        Debug.Log(" Result is -1");
        return -1;
    }

    /// <summary>
    /// Shows the round's win and marks every winning stake. It creates win objects for Move and
    /// records their start positions in winPos, switches to the triple result's pane and, on
    /// desktop, starts the blink sequence.
    /// </summary>
    public void ShoWin()
    {
        if (!Globals.isMobile)
        {
            totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        }

        // On desktop only, a positive win plays the win clip and opens the win window.
        if (!Globals.isMobile && Globals.TotalWin > 0)
        {
            Debug.Log(Globals.TotalWin);
            GetComponent<AudioSource>().PlayOneShot(Winning);
            Winwindow.SetActive(true);
        }


        if (GetWinningNumber() >= 0)
        {
            winno = -1;

            if (drtype.Contains("F"))
            {
                winno = Globals.valTrippleJP;
            }
            else if (drtype.Contains("O"))
            {
                winno = Globals.valTrippleJP;
            }

            int ones;
            int twos;
            int tempwinno = winno % 1000;
            twos = winno % 100;
            ones = winno % 10;
			// Label child index: 3 on desktop, 2 on mobile.
			int chidx = !Globals.isMobile ? 3 : 2;
			Toggle[] pwin;
			if (singleBet[ones] > 0)
			{
				TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].ButtonImageTransform.gameObject.SetActive (false);
                // Overlays are shown right away only when the submitted round carried stakes.
                if (templastbet)
                {
					TrippleJPSingleBetButtonScript.m_singleBUtScript [ones].m_win.gameObject.SetActive (true);
					TrippleJPSingleBetButtonScript.m_singleBUtScript [ones].m_win.GetChild (3).gameObject.SetActive (true);
                }
				TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text= singleBet[ones].ToString();
				Globals.WinObjs temp = new Globals.WinObjs();
				// Speeds in units per second for Move: 1500 for singles, 1200 for doubles and 900
				// for triples, so the three winning categories travel at different rates.
				temp.m_sped = 1500;
				temp.WinObj = TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].m_win.gameObject;

				Globals.m_winObj.Add(temp);

				// Stores the position before Move changes it, so SingleBetReset can put the
				// overlay back.
				winPos[0] = TrippleJPSingleBetButtonScript.m_singleBUtScript[ones].m_win.GetChild(3).transform.localPosition;

			}

			if (doubleBet[twos]>0)
			{
				TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].ButtonImageTransform.gameObject.SetActive (false);
                if (templastbet)
                {
					TrippleJPDoubleBetButtonsScript.m_doubleButtonScript [twos].m_win.gameObject.SetActive (true);
					TrippleJPDoubleBetButtonsScript.m_doubleButtonScript [twos].m_win.GetChild (3).gameObject.SetActive (true);
                }
				TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text= doubleBet[twos].ToString();
				Globals.WinObjs temp = new Globals.WinObjs();
				temp.m_sped = 1200;
				temp.WinObj = TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].m_win.gameObject;
				Globals.m_winObj.Add(temp);

				winPos[1] = TrippleJPDoubleBetButtonsScript.m_doubleButtonScript[twos].m_win.GetChild(3).transform.localPosition;

			}
			pwin = !Globals.isMobile ? m_toglesDesktop : m_toglesMobile;

            if (trippleBet[tempwinno] > 0)
            {
                // Each hundred maps to one pane and toggle; 347 falls in 300–399 and selects pane
                // 300, toggle 3.
                if (tempwinno >= 0 && tempwinno <= 99)
                {
                    TrippleJPBetButtonScript.paneSelected = 0;
                    pwin[0].isOn = true;
                }
                else if (tempwinno >= 100 && tempwinno <= 199)
                {
                    TrippleJPBetButtonScript.paneSelected = 100;
                    pwin[1].isOn = true;
                }

                else if (tempwinno >= 200 && tempwinno <= 299)
                {
                    TrippleJPBetButtonScript.paneSelected = 200;
                    pwin[2].isOn = true;
                }
                else if (tempwinno >= 300 && tempwinno <= 399)
                {
                    TrippleJPBetButtonScript.paneSelected = 300;
                    pwin[3].isOn = true;
                }
                else if (tempwinno >= 400 && tempwinno <= 499)
                {
                    TrippleJPBetButtonScript.paneSelected = 400;
                    pwin[4].isOn = true;
                }
                else if (tempwinno >= 500 && tempwinno <= 599)
                {
                    TrippleJPBetButtonScript.paneSelected = 500;
                    pwin[5].isOn = true;
                }
                else if (tempwinno >= 600 && tempwinno <= 699)
                {
                    TrippleJPBetButtonScript.paneSelected = 600;
                    pwin[6].isOn = true;
                }
                else if (tempwinno >= 700 && tempwinno <= 799)
                {
                    TrippleJPBetButtonScript.paneSelected = 700;
                    pwin[7].isOn = true;
                }
                else if (tempwinno >= 800 && tempwinno <= 899)
                {
                    TrippleJPBetButtonScript.paneSelected = 800;
                    pwin[8].isOn = true;
                }
                else if (tempwinno >= 900 && tempwinno <= 999)
                {
                    TrippleJPBetButtonScript.paneSelected = 900;
                    pwin[9].isOn = true;
                }

				// The buttons are redrawn for the new pane before the winning button's label and
				// value are overwritten.
				for (int i = 0; i < trippleBetButtons.Length; i++) {
					trippleBetButtons [i].GetComponent<TrippleJPBetButtonScript> ().GUIUpdate ();
				}

				m_trippleBUtScript [tempwinno%100].transform.GetChild (chidx).Find ("ButtonLabel").GetComponent<Text> ().text = tempwinno < 10 ? "00" + tempwinno.ToString () : tempwinno >= 10 && tempwinno < 100 ? "0" + tempwinno.ToString () : tempwinno.ToString ();
				m_trippleBUtScript[tempwinno%100].ButtonImageTransform.gameObject.SetActive(false);
				// The triple win object is queued for Move only when templastbet is true, while
				// single and double win objects are queued in all cases.
				if (templastbet) {
					m_trippleBUtScript[tempwinno%100].m_win.gameObject.SetActive(true);
					m_trippleBUtScript [tempwinno%100].m_win.GetChild(3).gameObject.SetActive(true);
					Globals.WinObjs temp = new Globals.WinObjs();
					temp.WinObj = m_trippleBUtScript[tempwinno%100].m_win.gameObject;
					print(temp.WinObj.name);
					temp.m_sped = 900;
				
					Globals.m_winObj.Add(temp);

					winPos[2]=m_trippleBUtScript[tempwinno%100].m_win.GetChild(3).transform.localPosition;
               }
				m_trippleBUtScript[tempwinno%100].transform.GetChild(chidx).Find("BetValue").GetComponent<Text>().text= trippleBet[tempwinno].ToString();
            }

            // Blink and animation run only on desktop. On mobile, no coroutine is started here.
            if (!Globals.isMobile)
            {
                m_blink = true;
                StartCoroutine("StartBlink");
            }
        }
    }

    /// <summary>
    /// When Globals.TempCh is not 'R', it blinks the winners for three seconds. It calls OffWin if
    /// no win objects are queued, and then starts Move in every case.
    /// </summary>
    IEnumerator StartBlink()
    {
        if (Globals.TempCh != 'R')
        {
            StartCoroutine("ColorCount");
            yield return new WaitForSeconds(3f);
            // Stopped by name, which works because ColorCount was started with a string.
            StopCoroutine("ColorCount");
          
        }
        if (Globals.m_winObj.Count == 0)
        {
            this.StartCoroutine("OffWin");
            yield return null;

        }

        StartCoroutine("Move");
    }

    /// <summary>
    /// Fills the history panel with one row per history entry, newest first. It picks row prefabs
    /// by rolling mode and platform, and shows opening and closing balances only at the edges of
    /// each group of entries that share a draw time.
    /// </summary>
    public void TripleTimerHistory(GameObject objHistory)
    {
        double totalbet = 0, totalwin = 0;
        tempHistory = objHistory;
        string tempDrawTime;
        GameObject go = null;
        // Rolling mode shows the RC header and hides the plain one, and the other way round.
        if (Globals.isrolling == 0)
        {
            if (!Globals.isMobile)
            {
                tempHistory.transform.Find("HistoryElement").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElementRC").gameObject.SetActive(false);
            }
            else
            {
                tempHistory.transform.Find("HistoryElementMob").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElementRCMob").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!Globals.isMobile)
            {
                tempHistory.transform.Find("HistoryElementRC").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElement").gameObject.SetActive(false);
            }
            else
            {
                tempHistory.transform.Find("HistoryElementRCMob").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElementMob").gameObject.SetActive(false);
            }
        }
  
        // Entries are instantiated from last to first, so the newest entry becomes the first row.
        for (int ctr = Globals.listHistory.Count - 1; ctr >= 0; ctr--)
        {
            tempDrawTime = "";
            if (Globals.isrolling == 0)
            {
                if (!Globals.isMobile)
                {
                    go = Instantiate(objElement) as GameObject;
                }
                else
                {
                    go = Instantiate(m_objElementMob) as GameObject;
                }
            }
            else
            {
                if (!Globals.isMobile)
                {
                    go = Instantiate(m_objElementRc) as GameObject;
                }
                else
                {
                    go = Instantiate(m_objElementRcMob) as GameObject;
                }

            }
            go.transform.SetParent(tempHistory.transform, false);
            // The first entry always shows its opening balance. Later entries show it only when
            // their draw time differs from the entry before.
            if (ctr == 0)
            {
                go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].open_bal;
            }
            else if (ctr <= Globals.listHistory.Count - 1)
            {
                // Draw times lose their colons and are compared as integers, so "15:30" becomes
                // 1530.
                tempDrawTime = Globals.listHistory[ctr].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeNow = Convert.ToInt32(tempDrawTime);
                tempDrawTime = Globals.listHistory[ctr - 1].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeBefore = Convert.ToInt32(tempDrawTime);
                if (timeNow == timeBefore)
                {
                    go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
                else
                {
                    go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].open_bal;
                }
            }
            else
            {
                go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
            }
            // The last entry always shows its closing balance. Earlier entries show it only when
            // the next entry has a different draw time. With draws 15:30, 15:30 and 15:45, entry 1
            // shows a closing balance but no opening balance.
            if (ctr == Globals.listHistory.Count - 1)
            {
                go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].close_bal;
            }
            else if (ctr >= 0)
            {
                tempDrawTime = Globals.listHistory[ctr].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeNow = Convert.ToInt32(tempDrawTime);
                tempDrawTime = Globals.listHistory[ctr + 1].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeAfter = Convert.ToInt32(tempDrawTime);
                if (timeNow == timeAfter)
                {
                    go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
                else
                {
                    go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].close_bal;
                }
            }
            else
            {
                go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
            }
            go.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].play_draw;
            go.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].trans_id;
            go.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].date;
            go.transform.Find("TotalBet").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].total_bet;
            totalbet = totalbet + Convert.ToInt32(Globals.listHistory[ctr].total_bet);
            go.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].total_win;
            go.transform.Find("balanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].bal_cr_dr;
            if (go.transform.Find("RollingCommision") != null)
            {
                go.transform.Find("RollingCommision").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].rolling_com;
            }
            // Only entries of transaction type 128 add to the local win total; values that do not
            // parse add nothing.
            if (Globals.listHistory[ctr].trantype == 128)
            {
                try
                {
                    totalwin = totalwin + Convert.ToInt32(Globals.listHistory[ctr].total_win);
                }
                catch (Exception) { totalwin = totalwin + 0; }
            }
            // Both detail cells receive the transaction id, so clicking the bet or the win opens
            // details for this entry.
            go.transform.Find("TotalBet").GetComponent<TripleHistoryDetailScript>().TransactionID = System.Convert.ToInt32(Globals.listHistory[ctr].trans_id);
            go.transform.Find("TotalWin").GetComponent<TripleHistoryDetailScript>().TransactionID = System.Convert.ToInt32(Globals.listHistory[ctr].trans_id);
            int resultNum = 0;
            // A result that does not parse becomes -1 and leaves the Result cell blank.
            try
            {
                resultNum = System.Convert.ToInt32(Globals.listHistory[ctr].result);
            }
            catch
            {
                resultNum = -1;
            }
            if (resultNum >= 0)
            {

                // Only the last three digits are shown, zero-padded, so 5 becomes "005" and 1047
                // becomes "047".
                resultNum = resultNum % 1000;
                string resultTxt = "";
                if (resultNum < 10)
                {
                    resultTxt = "00" + resultNum.ToString();
                }
                else if (resultNum < 100)
                {
                    resultTxt = "0" + resultNum.ToString();
                }
                else
                {
                    resultTxt = resultNum.ToString();
                }
                go.transform.Find("Result").GetComponentInChildren<Text>().text = resultTxt;
            }
            else
            {
                go.transform.Find("Result").GetComponentInChildren<Text>().text = "";
            }
        }

        // The grand totals come from Globals. If either total object cannot be found, the
        // exception is swallowed and the labels stay as they are.
        try
        {
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Adds rows for history entries from startHistoryindex up to, but not including,
    /// endHistoryindex into the history list under InfoWindowNew. It uses the same balance-edge
    /// rules as TripleTimerHistory but shows the result text unchanged.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        double totalbet = 0, totalwin = 0;
        string tempDrawTime;
        GameObject go = null;

        for (int ctr = startHistoryindex; ctr < endHistoryindex; ctr++)
        {
            tempDrawTime = "";

            if (Globals.isrolling == 0)
            {
                if (!Globals.isMobile)
                {
                    go = Instantiate(objElement) as GameObject;
                    go.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryList").transform, false);
                }
                else
                {
                    go = Instantiate(m_objElementMob) as GameObject;
                    go.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryListMob").transform, false);
                }

            }
            else
            {
                if (!Globals.isMobile)
                {
                    go = Instantiate(m_objElementRc) as GameObject;
                    go.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryList").transform, false);
                }
                else
                {
                    go = Instantiate(m_objElementRcMob) as GameObject;
                    go.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryListMob").transform, false);
                }
            }

            // Each row goes right after the first child, so higher indices end up above lower
            // ones.
            go.transform.SetSiblingIndex(1);
            go.SetActive(true);
            if (ctr == 0)
            {
                go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].open_bal;
            }
            else if (ctr <= Globals.listHistory.Count - 1)
            {
                tempDrawTime = Globals.listHistory[ctr].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeNow = Convert.ToInt32(tempDrawTime);
                tempDrawTime = Globals.listHistory[ctr - 1].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeBefore = Convert.ToInt32(tempDrawTime);
                if (timeNow == timeBefore)
                {
                    go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
                else
                {
                    go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].open_bal;
                }
            }
            else
            {
                go.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
            }
            if (ctr == Globals.listHistory.Count - 1)
            {
                go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].close_bal;
            }
            else if (ctr >= 0)
            {
                tempDrawTime = Globals.listHistory[ctr].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeNow = Convert.ToInt32(tempDrawTime);
                tempDrawTime = Globals.listHistory[ctr + 1].play_draw;
                tempDrawTime = tempDrawTime.Replace(":", "");
                timeAfter = Convert.ToInt32(tempDrawTime);
                if (timeNow == timeAfter)
                {
                    go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
                else
                {
                    go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].close_bal;
                }
            }
            else
            {
                go.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
            }
            go.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].play_draw;
            go.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].trans_id;
            go.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].date;
            go.transform.Find("TotalBet").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].total_bet;
            totalbet = totalbet + Convert.ToInt32(Globals.listHistory[ctr].total_bet);
            go.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].total_win;
            go.transform.Find("balanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].bal_cr_dr;
            if (go.transform.Find("RollingCommision") != null)
            {
                go.transform.Find("RollingCommision").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].rolling_com;
            }
            if (Globals.listHistory[ctr].trantype == 128)
            {
                try
                {
                    totalwin = totalwin + Convert.ToInt32(Globals.listHistory[ctr].total_win);
                }
                catch (Exception) { totalwin = totalwin + 0; }
            }
            go.transform.Find("TotalBet").GetComponent<TripleHistoryDetailScript>().TransactionID = System.Convert.ToInt32(Globals.listHistory[ctr].trans_id);
            go.transform.Find("TotalWin").GetComponent<TripleHistoryDetailScript>().TransactionID = System.Convert.ToInt32(Globals.listHistory[ctr].trans_id);
            // Unlike TripleTimerHistory, the result is neither reduced nor padded.
            go.transform.Find("Result").GetComponentInChildren<Text>().text = Globals.listHistory[ctr].result;

        }

        try
        {
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();

            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();

        }
        catch (Exception) { }
    }

	/// <summary>
	/// Clears the session state and loads the scene listed for the current game index.
	/// </summary>
	public void ExitToMenu(){

        print( "GAME 2 START" + System.DateTime.Now.ToString());
		Exit = true;
		ClearAllGlobals();
		// LoadScene finishes on a later frame, so the broadcast-receiver restart and the log line
		// still run in this scene.
		SceneManager.LoadScene (Globals.m_gameName[Globals.m_gameIndex]);
		Globals.RestartBroadcastReseiver (false);
        print("GAME 2 END" + System.DateTime.Now.ToString());
	}

	/// <summary>
	/// Clears bets and resets draw, history, result and game-selection globals for leaving the
	/// game. ClearBets skips its own work while the global lock is on, but the remaining resets
	/// still run.
	/// </summary>
	public void ClearAllGlobals(){
		ClearBets ();
		TrippleJPWheelRotationScript.winners = new int[3];
		TotalBet = 0;
		Globals.DrawTimeArray = null;
		Globals.DrawResultList.Clear ();
		Globals.listHistory.Clear ();
		Globals.valTrippleJP=Globals.valTripleTimer=0;
		Globals.TotalWin = 0;
		TotalBet = 0;
		Globals.CurrentGameNumber = -1;
		Globals.betCount = 0;
		boolShowTripleResultList = false;
		UIInteractable = true;
	}

    public Text txtplayerid;
    public Button m_autoButton;
    /// <summary>
    /// One script per triple button on a pane, indexed by number % 100 and allocated in Start.
    /// </summary>
    public static  TrippleJPBetButtonScript[] m_trippleBUtScript;
    public GameObject Winwindow;

    /// <summary>
    /// Runs every frame until the draw time is reached. It updates the label and seconds counter,
    /// unlocks the UI, plays the 15-second warning and then, in the final five seconds, locks
    /// betting, closes every open panel and plays the closing clips.
    /// </summary>
    public IEnumerator Countdown()
    {
        while (true)
        {
            this.countDownText.text = Globals.GetRemainingTime();
            counter = (Globals.timeRemaining.Minutes * 60) + Globals.timeRemaining.Seconds;

            // Re-enables the UI and history button whenever the seconds part is above 5, as long
            // as the 15-second warning has not yet fired this round.
            if ((Globals.timeRemaining.Minutes >= 0 && Globals.timeRemaining.Seconds > 5) && boolclipUnder15) {
                UIInteractable = true;
                history.interactable = true;
            }

            // Fires once when 6 to 15 seconds remain with zero hours and minutes. The flag stops
            // the repeating clip from starting again every frame.
            if ((Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15) && (Globals.timeRemaining.Seconds > 5)
                    && boolclipUnder15)
            {
                boolclipUnder15 = false;
                StartCoroutine("PlayClipUnder15");
            }

            // Fires once when 1 to 5 seconds remain. It locks the game globally, closes advance
            // draws, results, reports, the report popup, the reprint panel and the history window,
            // and disables the action buttons.
            if ((Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5) && (Globals.timeRemaining.Seconds > 0)
                    && boolclipUnder5) {
                if (AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled) {

                    AdvanceDraw.Advobj.CloseAdvanceCanvas();
                
                }
                Globals.boolInteractable = false;
                UIInteractable = false;
                if (m_ResultCanvas.enabled)
                {
                    ResultSheet.M_Obj.ExitRsultCanvs();
                }
                
                if (m_ReportCanvas.enabled)
                {
                    ReportSheet.reportSheet.ReportCanvasClose();
                }

                if (m_gamewisereportcanvas.enabled)
                {
                    GameWiseReport.gameWiseReport.ReportCanvasClose();
                }

                if (ReportPop.activeSelf)
                {
                    ReportPop.SetActive(false);
                }

                if (ReprintPanel.activeSelf)
                {
                    ReprintPanel.SetActive(false);
                }

                Resultbtn.interactable = Reportbtn.interactable = false;

                m_exitButton.interactable = m_autoButton.interactable = m_lastBetButton.interactable = this.history.interactable = this.info.interactable = false;
                if (InfoWindowPrefab.activeSelf) {
                    historyCanvas.GetComponent<Canvas>().enabled= false;
                    InfoWindowPrefab.SetActive (false);
                    HistoryClose ();
                }
                // History detail windows are found by their clone names and destroyed if present.
                if (GameObject.Find ("HistoryDetail(Clone)") != null) {
                    Destroy(GameObject.Find ("HistoryDetail(Clone)"));
                }
                if (GameObject.Find ("HistoryDetailMob(Clone)") != null) {
                    Destroy(GameObject.Find ("HistoryDetailMob(Clone)"));
                }

                PlayNoMoreBets();
                // Re-arms the 15-second warning for the next round; the 5-second block stays off
                // until the timer hits zero.
                boolclipUnder15 = true;
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");
            }

            // At exactly zero, the 5-second block is re-armed and the coroutine ends; OffWin
            // starts a new one for the next timed round.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0) {
                boolclipUnder5 = true;
                StopCoroutine("Countdown");
                yield break;
            }

            // Red at 5 seconds or less, yellow at 15 or less (with zero hours and minutes), green
            // otherwise.
            countDownText.color = (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 ? Color.red :
                                   Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 ? Color.yellow : Color.green);

            yield return new WaitForEndOfFrame();
        }
    }
    private int countUner15 = 0, countUner5 = 0;
    /// <summary>
    /// Plays the warning tick ten times, once per second, then resets the counter for the next
    /// round.
    /// </summary>
    private IEnumerator PlayClipUnder15()
    {
        while (countUner15 < 10){
            GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            countUner15++;
            yield return new WaitForSeconds(1);
        }
        countUner15 = 0;
    }

    /// <summary>
    /// Plays the no-more-bets clip once, then five ticks one second apart, then resets the counter.
    /// </summary>
    private IEnumerator PlayClipUnder5(){
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        while (countUner5 < 5){
            GetComponent<AudioSource>().PlayOneShot(clipUnder5);
            countUner5++;
            yield return new WaitForSeconds(1);
        }
        countUner5 = 0;
    }

    public void PlayNoMoreBets()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
    }

    /// <summary>
    /// Latest winning number, copied from the global result by ShoWin and ShowTripleResult. Its
    /// last one, two and three digits select the winning single, double and triple slots.
    /// </summary>
    private int winno;
    /// <summary>
    /// Draw times with colons removed, parsed as integers. The history methods compare them to find
    /// where each draw-time group begins and ends.
    /// </summary>
    private int timeNow, timeBefore, timeAfter;
    private float DrawTime;
    private GameObject infoWindow;
    private GameObject objListParent;
    private string textspace;
    private bool m_remove;
    private bool m_removeActive;
    int Flag = 0;
    private int winNumber = 0;
    int[] winners;
    private int winJackpot;
}
