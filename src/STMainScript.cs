/*
 * Runs a single-digit betting table: stakes live in static arrays indexed by number, and the
 * static TotalBet property writes Globals.TotalBet and switches the table buttons to match. Start
 * decodes the current game's draw type; when it contains F a Countdown coroutine locks the table
 * and submits any stake in the last five seconds, and when it contains O the player submits
 * through Play. After a result, ShoWin marks the winning button, StartBlink runs ColorCount for
 * three seconds, and Move or OffWin then clear the stakes, reset the wheel and, in F mode, restart
 * the countdown. Last bet, double bet and clearing push records on Globals.tripleUndoStack that
 * Undone reverses by subtracting the recorded amounts, and two builders fill history rows from
 * Globals.listHistory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using System;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;


public class STMainScript : MonoBehaviour
{
    public bool ShowTripleWin { get; private set; }
    public Color[] resultColors;
    public string messageTriple;

    public static bool GUIUpadteFlag = true;
    public static bool removeFlag = false;


    /// <summary>
    /// Latches so each warning clip coroutine starts once per countdown: Countdown clears
    /// boolclipUnder15 on entering the 15-second window and boolclipUnder5 on entering the 5-second
    /// window, and sets both back later in the same cycle.
    /// </summary>
    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;
    /// <summary>
    /// Backing store of UIInteractable; being static, the lock state is shared with any other
    /// script that reads it.
    /// </summary>
    public static bool boolTripleUIInteractable = true;
    public static bool boolAnimover = false;
    public static bool boolSubmitVal = false;
    public static bool boolShowTripleResultList = true;

    public int m_bets = 0;
    /// <summary>
    /// Only ClearBets writes the three stake totals in this class, always setting them to zero.
    /// </summary>
    public static int totalSingleBet = 0;
    public static int totalDoubleBet = 0;
    public static int totalTripleBet = 0;

    public static int totalSingleBetWin = 0;
    public static int totalDoubleBetWin = 0;
    public static int totalTripleBetWin = 0;

    public GameObject objServerTime;
    public GameObject objServerDate;

    /// <summary>
    /// Set by Play once a positive total has been submitted; totalLastBet then holds the sum of the
    /// copied single stakes and is checked against the balance by OnClickLastBet.
    /// </summary>
    public static bool isLastBetPresent = false;
    public static int totalLastBet = 0;


    public static string message;

    public GameObject m_screenBlock;
    public GameObject InfoWindowPrefab;
    public GameObject exitMsgPrefab;
    public GameObject eventSystemGameObject;

    public static EventSystem eventSystem;
    public static GameObject previousGameObject;
    public GameObject objHistoryToggle = null;
    public GameObject objPayoutToggle = null;
    public GameObject objRulesToggle = null;
    public GameObject arrow;
    public GameObject messageBox = null;
    public GameObject objPrefabElement;
    public GameObject objPlay, objCountdownTimer;
    public GameObject m_upObj, m_downObj;
    public GameObject objElement;
    public GameObject tempHistory;
    public GameObject m_objElementRc = null;
    public GameObject m_objElementMob = null;
    public GameObject m_objElementRcMob = null;
    public GameObject[] singleBetButtons;
    public static GameObject[] doubleBetButtons;
    public static GameObject[] trippleBetButtons;
    /// <summary>
    /// Set in Start; the static TotalBet setter reaches the buttons through it whenever the
    /// auto-spin controller exists with spin 0, so that assignment must come before any such
    /// TotalBet write.
    /// </summary>
    public static STMainScript mainScript;
    public WheelRotationScript wheelRotationScript;

    public Text balanceText;
    public Text totalPlayText;
    public Text totalWinText;
    public Text countDownText;
    public Toggle[] m_toglesDesktop;
    public Toggle[] m_toglesMobile;
    public Toggle[] triplePaneToggles;


    public Button m_doubleUpButton;
    public Button m_lastBetButton, undoButton, info, history,clearButton,autoButton,homeButton;
    /// <summary>
    /// Start allocates 100 slots; Undone picks an entry by the triple index modulo 100.
    /// </summary>
    public static STBetButtons[] m_trippleBUtScript;
    /// <summary>
    /// Current stakes per number: 10 single, 100 double and 1000 triple slots. The l-prefixed
    /// arrays keep the last bet; Play copies only the single stakes into lsingleBet, and DoubleBet
    /// doubles a slot only when both the current and the saved value are nonzero.
    /// </summary>
    public static int[] singleBet = new int[10];
    public static int[] doubleBet = new int[100];
    public static int[] trippleBet = new int[1000];
    public static int[] lsingleBet = new int[10];
    public static int[] ldoubleBet = new int[100];
    public static int[] ltrippleBet = new int[1000];
    public Button m_autoButton;
    [HideInInspector]
    public Text singleText;
    [HideInInspector]
    public Text doubleText;
    [HideInInspector]
    public Text trippleText;
    [HideInInspector]
    public Text singlePlayText;
    [HideInInspector]
    public Text doublePlayText;
    [HideInInspector]
    public Text tripplePlayText;
    [HideInInspector]
    public Text singleWinText;
    [HideInInspector]
    public Text doubleWinText;
    [HideInInspector]
    public Text trippleWinText;
    public Text txtplayerid;
	public Text txttranid;
    public AudioClip m_clip;
    public Toggle m_removeToggle;
    public AudioClip clipUnder15;
    public AudioClip clipNoMoreBets;
    public AudioClip clipUnder5;
    public AudioClip win;
    /// <summary>
    /// Start sets the selected chip to 5 and ClearAllGlobals sets it back to 0.
    /// </summary>
    public static int chipSelected = 0;
    /// <summary>
    /// Blink phase for ColorCount; m_timerOff and m_timeron count the frames spent in each phase,
    /// and OffWin resets all three.
    /// </summary>
    bool m_blink=false;
    bool Exit = false;
    /// <summary>
    /// True only when Play actually submitted a positive total this round; ShoWin shows the win
    /// marker only then.
    /// </summary>
    bool templastbet;
    int m_timerOff=0;
    int m_timeron=0;
    /// <summary>
    /// Per-instance winning number set by ShoWin from Globals.valSTTimer or valSTSpin depending on
    /// the draw type. SingleBetReset uses its last digit, while ColorCount uses
    /// STRotateWheelScript.winno instead.
    /// </summary>
    int winno;
	int timeNow;
    int timeBefore;
	int timeAfter;
    int countUner15;
    int countUner5;
    float DrawTime;
    GameObject infoWindow;
    GameObject objListParent;
    string textspace;
    string textspace2;
    [HideInInspector]
	public Vector3 winPos;
    public Text Winnostxt;
    bool m_remove = false;
    bool m_removeActive = false;
     /// <summary>
     /// Seconds left in the draw as computed by Countdown, minutes times 60 plus seconds.
     /// </summary>
     public static int counter = 1000;
    /// <summary>
    /// ColorCount stores the blinking child of each win object here, cycling through indices 0 and
    /// 1.
    /// </summary>
    public GameObject[] m_winresetPos = new GameObject[3];
    public GameObject timerimg;
    int Flag;
    public Sprite resSprite;
    /// <summary>
    /// Set in Start to five fixed timesteps, which is 0.1 with Unity's default fixedDeltaTime of
    /// 0.02.
    /// </summary>
    float m_sped;

    /// <summary>
    /// Read-only view of the shared balance in Globals.UserMoney.
    /// </summary>
    public static double Balance
    {
        get
        {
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

    int winNumber;
    public int GetWinningNo()
    {
        return winNumber;

    }
    void Start()
    {

        // The transaction id on the shared client starts at zero each time the table loads.
        Client.clientObj.trans_id = 0;
        VirtualKeybourdScript.current = EventSystem.current;
        // Clear, undo and Play stay disabled until a stake exists; the TotalBet setter enables
        // them once the total is positive.
        clearButton.interactable = undoButton.interactable = objPlay.GetComponent<Button>().interactable = false;

        m_trippleBUtScript = new STBetButtons[100];
        txtplayerid.text = Globals.machine.ToString();
        // mainScript must be set before TotalBet is assigned below, because the setter reaches the
        // buttons through it.
        mainScript = this;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        // Other scripts write the total-stake and balance labels through these Globals references.
        Globals.totalBettext = totalPlayText;
        Globals.balanceText = balanceText;
        Globals.UserMoney = Globals.UserMoney;

        // drtype is static and decoded from the current game's bytes; the TotalBet setter, OffWin
        // and DoubleBet read its first character and the win-number helpers test it with Contains,
        // so it must be set before any of them run.
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        m_sped = 5 * Time.fixedDeltaTime;

        // Goes through the setter, so with the auto-spin controller idle this also disables clear
        // and the remove toggle, and Play in O mode.
        TotalBet = 0;
        Globals.ecount = 0;
        totalWinText.text = Globals.ConvertToDisplayMoney(0);
        templastbet = Exit= isLastBetPresent = false;
        eventSystem = EventSystem.current;
        m_lastBetButton.interactable = false;
        // Listeners are attached in code, so each Start adds one handler per button.
        m_lastBetButton.onClick.AddListener(() => OnClickLastBet());
        undoButton.onClick.AddListener(() => Undone());
        info.onClick.AddListener(()=>InfoWindowShow(info));
        boolShowTripleResultList = true;
        // Draw setup runs for any draw type other than exactly "ST"; for that value the result
        // list and the countdown are left untouched.
        if (drtype != "ST"){
            
			Globals.GetLastDrawForTime();
            print("Start:"+Globals.timeLastDraw.ToString());
            
            Globals.GetLastDraw();
			// Found by name; ShowSingletargetResult adds result rows under it and treats its first
			// child as fixed.
			objListParent = GameObject.Find("ResultList");
			// In F mode the countdown drives rounds; with UserType 0 the Play button is hidden, so
			// stakes are submitted by Countdown calling Play near the end of the draw.
			if (drtype.Contains("F")){
				if (Globals.UserType == 0){
					objPlay.SetActive(false);
				}
				StartCoroutine(Countdown());
				
                // Passing true makes the wheel show the newest result as well as filling the list.
                ShowSingletargetResult(true);
				objCountdownTimer.SetActive(true);
			}
			else if (drtype.Contains("O")){
				objPlay.SetActive(true);
				objCountdownTimer.SetActive(false);
                UIInteractable = true;
                timerimg.SetActive(false);
                this.m_lastBetButton.interactable = isLastBetPresent;

            }
            
		}
        autoButton.gameObject.SetActive(true);
        // The remove toggle stays off until the TotalBet setter sees a positive total.
        m_removeToggle.interactable = false;
        chipSelected = 5;
    }

    /// <summary>
    /// With no stake it only turns the remove toggle off; otherwise each single button redraws
    /// itself through GuiUpdateSingleTimerTriple, whose effect lives in STBetButtons.
    /// </summary>
    public void RemoveBet()
    {
        if (TotalBet == 0)
        {
            if(m_removeToggle.isOn == true)
                m_removeToggle.isOn = false;
        }
        else
        {
            for (int i = 0; i < singleBetButtons.Length; i++)
            {
                singleBetButtons[i].GetComponent<STBetButtons>().GuiUpdateSingleTimerTriple();
            }
        }


    }
    /// <summary>
    /// Sets the shared lock flag; on desktop the screen blocker is shown exactly when the table is
    /// locked, while on mobile only the flag changes.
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

    /// <summary>
    /// Refreshes the server clock labels every frame and keeps the strings in textspace and
    /// textspace2. "HH:mm:ss tt" gives a 24-hour time followed by the AM/PM designator, for example
    /// 14:05:09 PM, and the date is written day-month-year.
    /// </summary>
    void Update()
    {
        objServerTime.GetComponent<Text>().text = textspace = Globals.GetServerTime().ToString("HH:mm:ss tt");
        objServerDate.GetComponent<Text>().text = textspace2 = Globals.GetServerTime().ToString("dd-MM-yyyy");
    }
    /// <summary>
    /// Reverses the newest undo record by subtracting each recorded amount from the array named by
    /// its tag. Records pushed by SingleBetReset carry negative amounts, so subtracting them
    /// restores the cleared stakes: a stake of 20 stored as -20 becomes 0 - (-20) = 20. Nothing
    /// happens while Globals.boolInteractable is false or the stack is empty.
    /// </summary>
    void Undone()
    {
        if (!Globals.boolInteractable)
            return;

        if (Globals.tripleUndoStack.Count > 0)
        {
            Globals.TripleUndo undo = (Globals.TripleUndo)Globals.tripleUndoStack.Pop();


            // Once no records remain, doubling and removal have nothing to act on, so Double Up is
            // hidden and Last Bet returns, enabled only if a last bet exists.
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
            for (int i = 0; i < undo.prevButtonIndices.Length; i++)
            {
                switch (undo.prevButtonTag[i])
                {
                    case "SingleBetButton":
                        // betCount counts non-empty slots: it goes up first when the slot was
                        // empty and down afterwards when it ends empty, so 0 to 20 nets +1, 20 to
                        // 0 nets -1 and 20 to 10 nets 0.
                        if (singleBet[undo.prevButtonIndices[i]] == 0)
                        {
                            Globals.betCount++;
                        }
                        singleBet[undo.prevButtonIndices[i]] = singleBet[undo.prevButtonIndices[i]] -
                                                               undo.prevBets[i];
                        // TotalBet goes through its setter, which re-enables or disables clear,
                        // undo and Play after every step.
                        TotalBet = TotalBet - undo.prevBets[i];
                        STBetButtons.m_singleBUtScript[undo.prevButtonIndices[i]].GuiUpdateSingleTimerTriple();
                        if (singleBet[undo.prevButtonIndices[i]] == 0)
                        {
                            Globals.betCount--;
                        }
                        break;

                    case "DoubleBetButton":
                        if (doubleBet[undo.prevButtonIndices[i]] == 0)
                        {
                            Globals.betCount++;
                        }
                        doubleBet[undo.prevButtonIndices[i]] = doubleBet[undo.prevButtonIndices[i]] -
                                                               undo.prevBets[i];
                        TotalBet = TotalBet - undo.prevBets[i];
                        DoubleBetButtonsScript.m_doubleButtonScript[undo.prevButtonIndices[i]].GUIUpdate();
                        if (doubleBet[undo.prevButtonIndices[i]] == 0)
                        {
                            Globals.betCount--;
                        }
                        break;
                    case "TrippleBetButton":
                        if (trippleBet[undo.prevButtonIndices[i]] == 0)
                        {
                            Globals.betCount++;
                        }
                        trippleBet[undo.prevButtonIndices[i]] = trippleBet[undo.prevButtonIndices[i]] -
                                                                undo.prevBets[i];
                        TotalBet = TotalBet - undo.prevBets[i];
                        // Triple stakes use 1000 slots but there are 100 button scripts, so the
                        // index modulo 100 picks the button; 347 maps to 47.
                        m_trippleBUtScript[undo.prevButtonIndices[i]%100].GUIUpdate();
                        if (trippleBet[undo.prevButtonIndices[i]] == 0)
                        {
                            Globals.betCount--;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Pushes one record per user action. The three arrays are parallel: entry i holds the tag,
    /// slot index and amount that Undone will subtract, so they must have equal length.
    /// </summary>
    public static void AddToTripleUndo(string[] prevButtonTags, int[] currentButton, int[] bet)
    {
        Globals.TripleUndo tripleUndo = new Globals.TripleUndo();
        tripleUndo.prevButtonTag = prevButtonTags;
        tripleUndo.prevButtonIndices = currentButton;
        tripleUndo.prevBets = bet;
        Globals.tripleUndoStack.Push(tripleUndo);
    }

    /// <summary>
    /// Adds result rows to the ResultList parent for results not yet shown and, when lastres is
    /// true, turns the wheel to the newest result. The parent's first child is treated as fixed, so
    /// its child count minus one is the number of rows already shown.
    /// </summary>
    public void ShowSingletargetResult(bool lastres)
    {
        bool boolMulitpleResults = false;
        if (Globals.DrawResultList.Count > 0)
        {
            boolShowTripleResultList = false;
            GameObject objelementdef;

            // Number of results still missing: with 12 results and 11 children (10 rows) end is 2.
            // An end of -1 is raised to 1; other negative values leave the loop empty.
            int end = Globals.DrawResultList.Count - (objListParent.transform.childCount - 1);
            end = end == -1 ? 1 : end;
            // With only the fixed child present every result is added, oldest first.
            if (objListParent.transform.childCount == 1)
            {
                end = Globals.DrawResultList.Count;
            }
            else
            {
                boolMulitpleResults = true;
            }
            // Each row is inserted at sibling index 1, just below the fixed child, so the last row
            // added appears on top. With rows already present the loop takes the newest end
            // results in order, indices 10 and 11 in the 12-result example.
            for (int i = 0; i < end; i++)
            {
                
                objelementdef= Instantiate(objPrefabElement);
                objelementdef.transform.SetParent(objListParent.transform,false);
                objelementdef.transform.SetSiblingIndex(1);
                // Only the first character of the decoded slno is shown.
                string result = Encoding.ASCII.GetString (boolMulitpleResults? Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (end - 1) + i].slno : Globals.DrawResultList[i].slno);
                result = result.Substring(0, 1);
                objelementdef.transform.GetChild(0).GetComponentInChildren<Text>().text = result;
                
                // The row that was on top before this insert, now at index 2, gets resSprite,
                // which sets it apart from the newest row.
                if(objListParent.transform.childCount >2)
                    objListParent.transform.GetChild(2).GetComponentInChildren<Image>().sprite = resSprite;
            }
            
            // The wheel is set from the newest entry parsed as an integer; both count branches use
            // that same entry.
            if (lastres && STRotateWheelScript.objRatatewheescript != null && Globals.DrawResultList != null)
            {
                    if (Globals.DrawResultList.Count > 1)
                    {
                        STRotateWheelScript.objRatatewheescript.SetWheelNumbers(int.Parse(Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno)));
                    }
                    else
                    {
                        STRotateWheelScript.objRatatewheescript.SetWheelNumbers(int.Parse(Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno)));
                    }
            }
        }
    }

    #region new colorcount
    /// <summary>
    /// Blinks the winning single button and every win object until StartBlink stops it after three
    /// seconds; the while loop itself never ends. It first writes the stake on child 3 of the
    /// button at STRotateWheelScript.winno, showing the label and image only when that stake is
    /// positive.
    /// </summary>
    IEnumerator ColorCount()
    {
        if (winno == -1)
        {
            yield return null;
        }
        int index1 = STRotateWheelScript.winno;
        int num;
        int childnum = 3;
        print(STBetButtons.m_singleBUtScript[index1].transform.GetChild(childnum).gameObject.name + " butn");
        STBetButtons.m_singleBUtScript[index1].transform.GetChild(childnum).Find("BetValue").GetComponent<Text>().text = (singleBet[index1] > 0) ? singleBet[index1].ToString() : "";
        STBetButtons.m_singleBUtScript[index1].transform.GetChild(childnum).GetComponent<Image>().enabled = singleBet[index1] > 0;
        yield return null;
        // Phase switching: the counter of the current phase rises once a frame and the phase flips
        // on the first check after it passes 10, so each phase lasts about a dozen frames.
        // Starting with m_blink false, m_timeron reaches 11 after eleven frames and the twelfth
        // frame switches m_blink on.
        while (true)
        {
            yield return new WaitForEndOfFrame();
            num = 0;
            foreach (var x in Globals.m_winObj)
            {
                x.WinObj.transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(m_blink);
                // The index wraps after 1, so only the first two slots of m_winresetPos are
                // written.
                m_winresetPos[num] = x.WinObj.transform.GetChild(1).gameObject;
                num++;
                if(num == 2)
                    num = 0;
            }
            STBetButtons.m_singleBUtScript[index1].m_win.gameObject.SetActive(true);
            STBetButtons.m_singleBUtScript[index1].m_win.GetChild(1).gameObject.SetActive(m_blink);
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
    #endregion

    /// <summary>
    /// Opens the info panel only while the table is unlocked.
    /// </summary>
    public void InfoWindowShow(Button btName)
    {

        if (UIInteractable)
            InfoWindowPrefab.SetActive(true);

    }


    /// <summary>
    /// Slides win objects toward m_downObj and then starts OffWin; with a nonzero Globals.ecount it
    /// skips the animation and goes to OffWin directly. The loop keeps running while either the
    /// loose or the win list has items.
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
                yield return new WaitForSeconds(0f);
            }
            while (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0)
            {
                yield return new WaitForEndOfFrame();
                float distCovered, fracJourney;
                int i,count = i = 0;
                if (Globals.m_winObj.Count > 0) 
                {
                    for (i = 0; i < Globals.m_winObj.Count; i++)
                    {
                        distCovered = Vector2.Distance(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position);
                        // Each frame an object moves m_sped * deltaTime units along the line to
                        // the target: Lerp with that step divided by the distance covers exactly
                        // the step, and Vector2.Lerp clamps a fraction above 1, so an object
                        // within one step lands on the target. With distance 100, speed 200 and
                        // deltaTime 0.02 the fraction is 0.04 and the object moves 4 units.
                        fracJourney = (Globals.m_winObj[i].m_sped * Time.deltaTime) / distCovered;
                        
                        Globals.m_winObj[i].WinObj.transform.position = Vector2.Lerp(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position, fracJourney);
                        // count grows for each object already on the target; when it equals the
                        // list size at the last object, the list is cleared, OffWin starts and the
                        // pass ends.
                        if (Vector2.Distance(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position) <= 0)
                        {
                            count++;
                        }
                        if (count == Globals.m_winObj.Count)
                        {
                            Globals.m_winObj.Clear();
                            foreach (var j in Globals.m_winObj)
                            {
                                j.WinObj.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                            }
                            StartCoroutine("OffWin");
                            break;
                        }
                        
                    }
                }
            }
        }
    }
    /// <summary>
    /// Splits the last three digits of input into hundreds, tens and units; 4725 gives 7, 2 and 5.
    /// </summary>
    void SeparateNumbers(out int num1, out int num2, out int num3, int input)
    {
        num1 = (input % 1000) / 100;
        num2 = (input % 100) / 10;
        num3 = input % 10;
    }

    /// <summary>
    /// Stores the total in Globals.TotalBet. Button states change only when the auto-spin
    /// controller exists and its spin count is 0, so writes during auto spin leave the table
    /// buttons as they are.
    /// </summary>
    public static float TotalBet
    {
        get
        {
            return Globals.TotalBet;
        }
        set
        {
            Globals.TotalBet = value;
            if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
            {
                // With no stake, clear and remove are disabled, undo stays usable only while undo
                // records remain, and in O mode Play is disabled. drtype[0] needs a non-empty
                // drtype, which Start provides.
                if (Globals.TotalBet <= 0)
                {
                    mainScript.clearButton.interactable = false;
                    if (Globals.tripleUndoStack.Count <= 0)
                    {
                        mainScript.undoButton.interactable = false;
                    }
                    else
                    {
                        mainScript.undoButton.interactable = true;
                    }
                    mainScript.m_removeToggle.interactable = false;
                    mainScript.m_removeToggle.isOn = false;

                    if (drtype[0] == 'O')
                    {
                        mainScript.objPlay.GetComponent<Button>().interactable = false;
                    }
                }
                else
                {
                    // A positive total enables clear, undo and remove; Play is enabled unless the
                    // auto-spin controller's flag is set.
                    mainScript.clearButton.interactable = true;
                    mainScript.undoButton.interactable = true;
                    mainScript.m_removeToggle.interactable = true;
                    if (!AutoSpinControler.thisObj.flag)
                    {
                        mainScript.objPlay.GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draw type decoded in Start; empty until then.
    /// </summary>
    public static string drtype = "";
    /// <summary>
    /// Checks each single bet against the configured limits. A breach shows a message and leaves
    /// Play without submitting or locking the table.
    /// </summary>
    public void Play()
    {
        print("Play()");
        // Only nonzero single stakes are checked; with limits 10 and 500 a stake of 5 or 600 stops
        // Play before anything is locked.
        for (int i = 0; i < singleBet.Length; i++)
        {
            if (singleBet[i] != 0)
            {
                if (singleBet[i] < Globals.SingleLowerLimitValue)
                {
                    MessageBox.Show("Minimum BetLimit " + Globals.SingleLowerLimitValue);
                    return;
                }
                else if (singleBet[i] > Globals.SingleUpperLimitValue)
                {
                    MessageBox.Show("Maximum BetLimit " + Globals.SingleUpperLimitValue);
                    return;
                }
            }
        }
        // From here the round is committed: the table is locked and clear, undo and remove are
        // turned off even when nothing is submitted.
        UIInteractable = templastbet = false;
        undoButton.interactable = clearButton.interactable = false;
        m_removeToggle.interactable = false;
        m_removeToggle.isOn = false;

        // Closes any open input field and forgets it.
        if (Globals.currentInputField != null)
        {
            Globals.currentInputField.gameObject.SetActive(false);
            Globals.currentInputField = null;
        }
        // Only a positive total is sent. templastbet records that a submit happened, which later
        // lets the win marker show and the bet be saved as the last bet; betting stays locked until the round ends.
        if (TotalBet > 0)
        {
            templastbet = true;
            Globals.boolInteractable = false;
            Client.clientObj.Submit_Data(gameObject);
        }
        // Play, Last Bet, history, info and the auto button are disabled for the round; ClearBets
        // re-enables Last Bet, history and info when the auto-spin controller is idle.
        objPlay.GetComponent<Button>().interactable = m_lastBetButton.interactable = false;
        history.interactable = false;
        info.interactable = false;
        m_lastBetButton.gameObject.SetActive(true);
        m_doubleUpButton.gameObject.SetActive(false);
        autoButton.interactable = false;
        if (m_removeToggle.isOn)
            m_removeToggle.isOn = false;
        // Every single slot is copied, zeros included, so no stake from an older last bet
        // survives; stakes of 10 on 3 and 20 on 7 give totalLastBet 30.
        if (templastbet)
        {
            totalLastBet = 0;
            isLastBetPresent = templastbet;
            for (int i = 0; i < singleBet.Length; i++)
            {
                lsingleBet[i] = singleBet[i];
                totalLastBet = totalLastBet + singleBet[i];
            }
        }
    }
    /// <summary>
    /// Ends the win display: resets the blink state, waits one second, hides every win marker,
    /// clears the stakes and resets the wheel animation, and in F mode restarts Countdown by name.
    /// ClearBets returns at once while Globals.boolInteractable is false, so the stakes are only
    /// cleared if that flag is true by then.
    /// </summary>
    public IEnumerator OffWin()
    {
        m_blink = false;
        m_timerOff = m_timeron = 0;
        Globals.RestartBroadcastReseiver(false);
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < STBetButtons.m_singleBUtScript.Length; i++)
        {
            if (STBetButtons.m_singleBUtScript[i].m_win != null)
                STBetButtons.m_singleBUtScript[i].m_win.gameObject.SetActive(false);
        }
        ClearBets();
        STRotateWheelScript.objRatatewheescript.ResetAnim();
        if (drtype[0] == 'F')
        {
            StartCoroutine("Countdown");
        }
        yield  return null;
    }

    #region OnClick_LastBet
    /// <summary>
    /// Replaces the current stakes with the saved last bet. Checks run in order: table unlocked,
    /// balance covers totalLastBet (150 against a balance of 100 shows Low Balance), and a last bet
    /// exists.
    /// </summary>
    public void OnClickLastBet()
    {

        if (!Globals.boolInteractable)
            return;

        if (totalLastBet > Globals.UserMoney)
        {
            MessageBox.Show("Low Balance");
            return;
        }
        List<int> IndexList = new List<int>();
        List<int> LBetList = new List<int>();
        List<string> TagList = new List<string>();
        bool isToAddUndo = false;
        if (!isLastBetPresent)
        {
            Globals.Server_Error = "No last bet is available.";
            MessageBox.Show(Globals.Server_Error);
            return;
        }

        // ClearBets also empties the undo stack when the auto-spin controller is idle, so the
        // record pushed below is then the only one and a single undo removes the whole restored
        // bet.
        ClearBets();
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            undoButton.interactable = true;
            m_removeToggle.interactable = true;
            m_doubleUpButton.gameObject.SetActive(true);
            m_lastBetButton.gameObject.SetActive(false);
        }
        // Each saved stake is written back, added to the total through the setter and counted in
        // betCount, and its slot, amount and tag are collected for the undo record.
        for (int i = 0; i < lsingleBet.Length; i++)
        {
            if (lsingleBet[i] != 0)
            {
                singleBet[i] = lsingleBet[i];
                TotalBet = TotalBet + lsingleBet[i];
                Globals.betCount++;
                singleBetButtons[i].GetComponent<STBetButtons>().GuiUpdateSingleTimerTriple();
                IndexList.Add(i);
                LBetList.Add(lsingleBet[i]);
                TagList.Add("SingleBetButton");
                isToAddUndo = true;
            }
        }
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {

            if (isToAddUndo)
            {
                isToAddUndo = false;
                m_doubleUpButton.gameObject.SetActive(true);
                m_doubleUpButton.interactable = true;
                m_lastBetButton.interactable = false;
                m_lastBetButton.gameObject.SetActive(false);
                AddToTripleUndo(TagList.ToArray(), IndexList.ToArray(), LBetList.ToArray());
            }
        }

    }
    #endregion


    public bool isLastBetAvailable()
    {
        return isLastBetPresent;
    }

    /// <summary>
    /// Zeroes all stakes, totals, the win amount and the win objects, and does nothing while
    /// Globals.boolInteractable is false. SingleBetReset runs without a button here, so its
    /// auto-spin guard does not apply.
    /// </summary>
    public void ClearBets()
    {
        if (!Globals.boolInteractable)
            return;
        SingleBetReset();
        totalSingleBet = totalDoubleBet = totalTripleBet = Globals.betCount = 0;
        TotalBet = 0;
        Globals.TotalWin = 0;
        totalWinText.text = Globals.ConvertToDisplayMoney(0);
        Globals.m_winObj.Clear();
        // With the auto-spin controller idle the table is fully reset: Last Bet replaces Double
        // Up, the bet buttons are enabled, the undo stack is emptied and the table unlocked.
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = isLastBetPresent;
            if (!AutoSpinControler.thisObj.flag)
                history.interactable = info.interactable = true;
            homeButton.interactable = true;
            m_autoButton.interactable = true;
            undoButton.interactable = false;
            for (int i = 0; i < singleBetButtons.Length; i++)
                singleBetButtons[i].GetComponent<Button>().interactable = true;
            Globals.tripleUndoStack.Clear();
            UIInteractable = true;
            m_removeToggle.interactable = false;
            m_removeToggle.isOn = false;
        }
        // The auto loop flag is cleared on every call that gets past the first check, outside the
        // idle test.
        AutoSpinControler.thisObj.loop = false;
    }




    /// <summary>
    /// Sets every positive single stake to zero and pushes one undo record of negative amounts so
    /// Undone can give them back; 20 on slot 4 is recorded as -20. Called from a button, it refuses
    /// during auto spin. The record is pushed even when nothing was cleared.
    /// </summary>
    public void SingleBetReset(Button button = null)
    {
        if (!Globals.boolInteractable || (button != null && AutoSpinControler.thisObj.spin != 0))
            return;
        List<int> IndexList = new List<int>();
        List<int> LBetList = new List<int>();
        for (int i = 0; i < singleBetButtons.Length; i++)
        {
            if (singleBet[i] > 0)
            {
                IndexList.Add(i);
                LBetList.Add(-singleBet[i]);
                TotalBet = TotalBet - singleBet[i];
                singleBet[i] = 0;
                Globals.betCount--;
                singleBetButtons[i].GetComponent<STBetButtons>().GuiUpdateSingleTimerTriple();
            }
        }
        // With the total at zero, Double Up gives way to Last Bet.
        if (TotalBet == 0 && m_doubleUpButton.IsActive())
        {
            m_doubleUpButton.interactable = false;
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = true;
        }
        AddToTripleUndo(Enumerable.Repeat("SingleBetButton", IndexList.Count).ToArray(), IndexList.ToArray(), LBetList.ToArray());
        print(STRotateWheelScript.winno + "SetPos");
        // Puts the wheel's winning button marker back at winPos and hides it, then hides child 3
        // of the button at the last digit of winno; 347 gives button 7.
        STBetButtons.m_singleBUtScript[STRotateWheelScript.winno].m_win.transform.localPosition = winPos;
        STBetButtons.m_singleBUtScript[STRotateWheelScript.winno].m_win.gameObject.SetActive(false);
        STBetButtons.m_singleBUtScript[(winno %10)].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);




    }



    /// <summary>
    /// Doubles every stake that is also present in the saved last bet and records the added amounts
    /// as one undo record. Checks run in order: table unlocked, the F-mode time guard,
    /// UIInteractable, balance, then the upper limit.
    /// </summary>
    public void DoubleBet()
    {

        if (!Globals.boolInteractable)
            return;
        if (drtype[0] == 'F' && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Minutes < 0)
        {
            MessageBox.Show("No More Bets Please");
            return;
        }

        List<int> IndexList = new List<int>();
        List<int> LBetList = new List<int>();
        List<string> TagList = new List<string>();
        bool isToAddUndo = false;

        if (UIInteractable == true)
        {
            // max is the largest stake across the single, double and triple arrays.
            int[] temp = new int[3];
            int max = 0;
            temp[0] = singleBet.Max();
            temp[1] = doubleBet.Max();
            temp[2] = trippleBet.Max();
            max = temp.Max();
            // The doubled total must fit in Globals.UserMoney and the largest doubled stake must
            // not exceed SingleUpperLimitValue. Stakes 40 and 60 give a total of 100 and max 60: a
            // balance of 250 and a limit of 500 allow it, since 200 <= 250 and 120 <= 500.
            if (Globals.UserMoney >= TotalBet * 2)
            {
                if (max * 2 <= Globals.SingleUpperLimitValue)
                {
                    if (max * 2 <= Globals.SingleUpperLimitValue)
                    {
                        for (int i = 0; i < singleBet.Length; i++)
                        {
                            if (singleBet[i] != 0 && lsingleBet[i] != 0)
                            {
                                // The total grows by the old stake before the slot is doubled, and
                                // the old stake is the amount recorded, so Undone subtracts it and
                                // halves the slot again.
                                TotalBet = TotalBet + singleBet[i];
                                IndexList.Add(i);
                                LBetList.Add(singleBet[i]);
                                TagList.Add("SingleBetButton");
                                isToAddUndo = true;
                                singleBet[i] = singleBet[i] + singleBet[i];
                                singleBetButtons[i].GetComponent<STBetButtons>().GuiUpdateSingleTimerTriple();
                            }
                        }
                        for (int i = 0; i < doubleBet.Length; i++)
                        {
                            if (doubleBet[i] != 0 && ldoubleBet[i] != 0)
                            {
                                TotalBet = TotalBet + doubleBet[i];
                                IndexList.Add(i);
                                LBetList.Add(doubleBet[i]);
                                TagList.Add("DoubleBetButton");
                                isToAddUndo = true;
                                doubleBet[i] = doubleBet[i] + doubleBet[i];
                                doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
                            }
                        }
                        for (int i = 0; i < trippleBet.Length; i++)
                        {
                            if (trippleBet[i] != 0 && ltrippleBet[i] != 0)
                            {
                                TotalBet = TotalBet + trippleBet[i];
                                IndexList.Add(i);
                                LBetList.Add(trippleBet[i]);
                                TagList.Add("TrippleBetButton");
                                isToAddUndo = true;
                                trippleBet[i] = trippleBet[i] + trippleBet[i];
                            }
                        }
                        if (isToAddUndo)
                        {
                            isToAddUndo = false;
                            AddToTripleUndo(TagList.ToArray(), IndexList.ToArray(), LBetList.ToArray());
                        }
                    }
                    else
                    {
                        // Array.IndexOf names the first of the three arrays whose maximum equals
                        // max.
                        int indx = Array.IndexOf(temp, max);
                        switch (indx)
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
                            default:
                                break;
                        }


                    }
                }
                else
                {
                    Globals.Server_Error = "Upper Limit Reached ";
                    MessageBox.Show(Globals.Server_Error);
                }

            }
            else
            {
                Globals.Server_Error = "Low Balance";
                MessageBox.Show(Globals.Server_Error = "Low Balance");
            }
        }
    }

    public void InfoWindowClose()
    {
        InfoWindowPrefab.SetActive(false);
    }

    /// <summary>
    /// Returns the objects with the tag sorted by their names read as integers, so "2" sorts before
    /// "10"; every name must parse as an int or int.Parse throws.
    /// </summary>
    GameObject[] FindGameObjectsWithTagAdv(string tag)
    {
        GameObject[] gObjs = GameObject.FindGameObjectsWithTag(tag);
        System.Array.Sort(gObjs, CompareGameObjectsNames);
        return gObjs;
    }
    int CompareGameObjectsNames(GameObject x, GameObject y)
    {
        return (int.Parse(x.name).CompareTo(int.Parse(y.name)));
    }
    /// <summary>
    /// Returns the timer result when drtype contains F, else the spin result when it contains O,
    /// else -1. F is tested first, so a type containing both letters uses the timer value.
    /// </summary>
    public static int GetWinningNumber()
    {
        if (drtype.Contains("F"))
        {
            return Globals.valSTTimer;
        }
        else if (drtype.Contains("O"))
        {
            return Globals.valSTSpin;
        }

        Debug.Log("Triple Result is -1");
        return -1;
    }
    /// <summary>
    /// Writes the same Globals value that GetWinningNumber reads; a draw type matching neither
    /// letter leaves both untouched.
    /// </summary>
    public static void SetWinningNumber(int winno)
    {
        if (drtype.Contains("F"))
        {
            Globals.valSTTimer = winno;

        }
        else if (drtype.Contains("O"))
        {
            Globals.valSTSpin = winno;
        }
    }
	#region OldShow
    /// <summary>
    /// Shows the total win and, if a winning number exists, marks the winning single button when it
    /// carries a stake.
    /// </summary>
    public void ShoWin()
	{
        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        if (GetWinningNumber() >= 0)
        {
            winno = -1;
            if (drtype.Contains("F"))
            {
                winno = Globals.valSTTimer;
            }
            else if (drtype.Contains("O"))
            {
                winno = Globals.valSTSpin;
            }
            // The last digit picks the single button; 347 selects button 7.
            int tensplace = winno % 10;
            // The stake label lives under child 2 on mobile and child 3 on desktop.
            int child = (Globals.isMobile) ? 2 : 3; 
            if (singleBet[tensplace] > 0)
            {
                STBetButtons.m_singleBUtScript[tensplace].ButtonImageTransform.gameObject.SetActive(false);
                // The win marker only appears if this client submitted a stake this round.
                if (templastbet)
                {
                    STBetButtons.m_singleBUtScript[tensplace].m_win.gameObject.SetActive(true);
                    STBetButtons.m_singleBUtScript[tensplace].m_win.GetChild(3).gameObject.SetActive(true);

                }
                STBetButtons.m_singleBUtScript[tensplace].transform.GetChild(child).Find("BetValue").GetComponent<Text>().text = singleBet[tensplace].ToString();
                // Only desktop starts the blink sequence; on mobile ShoWin stops after updating
                // the button.
                if(!Globals.isMobile)
                {
                    m_blink = true;
                    StartCoroutine("StartBlink");
                }
            }
        }
    }

    /// <summary>
    /// Runs ColorCount for three seconds and stops it; string names are used because Unity's
    /// StopCoroutine by name only stops coroutines started by name. Then OffWin runs directly when
    /// there are no win objects, otherwise Move slides them first and starts OffWin itself.
    /// </summary>
    public IEnumerator StartBlink()
    {
        StartCoroutine("ColorCount");

        yield return new WaitForSeconds(3);
        StopCoroutine("ColorCount");

        if (Globals.m_winObj.Count == 0)
        {
            StartCoroutine("OffWin");
            yield return null;
        }
        else
        {
         StartCoroutine("Move");

        }
    }
    #endregion
    #region History
    /// <summary>
    /// Fills objHistory with one row per Globals.listHistory entry, walking from the last index
    /// down to 0 and appending each row, so the last entry is listed first. A nonzero isrolling
    /// picks the templates with a rolling column and isMobile picks the mobile ones; the matching
    /// header element is shown and the other hidden.
    /// </summary>
    public void TripleTimerHistory(GameObject objHistory)
    {
        double grandBet = 0;
        double grandWin = 0;
        tempHistory = objHistory;
        string time;
        GameObject objelementdef = null;

        if (Globals.isrolling == 0) {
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
        } else {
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
        for (int i = Globals.listHistory.Count - 1; i >= 0; i--)
        {
            time = "";

            if (Globals.isrolling == 0) {
                if (!Globals.isMobile) {
                    objelementdef = Instantiate(objElement) as GameObject;
                } else {
                    objelementdef = Instantiate(m_objElementMob) as GameObject;

                }
            } else {
                if (!Globals.isMobile)
                {
                objelementdef = Instantiate(m_objElementRc) as GameObject;
            }
                else
                {
                    objelementdef = Instantiate(m_objElementRcMob) as GameObject;

                }
            }
            objelementdef.transform.SetParent(tempHistory.transform, false);


            // Opening balance shows only on the first entry of each play_draw group. Draw times
            // are compared as integers with the colons removed, so "10:15" becomes 1015; an entry
            // whose time equals the previous one gets a blank, and index 0 always shows.
            if (i == 0) {
                objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            } else if (i <= Globals.listHistory.Count - 1) {
                time = Globals.listHistory[i].play_draw;
                time = time.Replace(":", "");
                timeNow = Convert.ToInt32(time);
                time = Globals.listHistory[i - 1].play_draw;
                time = time.Replace(":", "");
                timeBefore = Convert.ToInt32(time);
                if (timeNow == timeBefore) {

                    objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                } else {

                    objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }


            } else {
                objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
            }
            // Closing balance mirrors this with the next entry: it shows for the last index and
            // whenever the following entry has a different draw time, so a group shows its opening
            // on its first entry and its closing on its last.
            if (i == Globals.listHistory.Count - 1) {
                objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            } else if (i >= 0) {
                time = Globals.listHistory[i].play_draw;
                time = time.Replace(":", "");
                timeNow = Convert.ToInt32(time);
                time = Globals.listHistory[i + 1].play_draw;
                time = time.Replace(":", "");
                timeAfter= Convert.ToInt32(time);
                if (timeNow == timeAfter) {
                    objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }else 
                {
                    objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
            }else
            {
                objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
            }


            objelementdef.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
            objelementdef.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            objelementdef.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
            objelementdef.transform.Find("TotalBet").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_bet;
            grandBet += Convert.ToInt32(Globals.listHistory[i].total_bet);
            objelementdef.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
            objelementdef.transform.Find("balanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
            // The rolling commission column exists only in the rolling templates, hence the null
            // check.
            if(objelementdef.transform.Find("RollingCommision") != null)
            {
                objelementdef.transform.Find("RollingCommision").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
            }
            // Only entries whose trantype is 128 add to grandWin; a win that cannot be parsed
            // counts as 0.
            if (Globals.listHistory[i].trantype == 128)
            {
                try
                {
                    grandWin += Convert.ToInt32(Globals.listHistory[i].total_win);
                }
                catch (Exception)
                {
                    grandWin += 0;
                }
            }
            objelementdef.transform.Find("TotalBet").GetComponent<STHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            objelementdef.transform.Find("TotalWin").GetComponent<STHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            // The result is shown as three digits of its value modulo 1000, zero-padded: 7 gives
            // "007" and 1042 gives "042". A result Convert.ToInt32 cannot read, or a negative one,
            // leaves the cell blank.
            int res;
            try
            {
                res = Convert.ToInt32(Globals.listHistory[i].result);
            }
            catch
            {
              res = -1;
            }

            if (res >= 0) {
                res = res % 1000;
                string txt = "";
                if (res < 10)
                {
                    txt = "00" + res.ToString();
                }
                else if (res < 100)
                {
                    txt = "0" + res.ToString();
                }
                else
                {
                    txt = res.ToString();
                }
                objelementdef.transform.Find("Result").GetComponentInChildren<Text>().text = txt;
            }else 
            {
                objelementdef.transform.Find("Result").GetComponentInChildren<Text>().text = "";
            }
        }
        // The footer totals come from Globals.grandbet and grandwin, not from the sums built
        // above; a missing footer object throws inside the try and is ignored.
        try
        {
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text= Globals.grandwin.ToString();
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// Adds rows for indices startHistoryindex up to endHistoryindex - 1, cloning the hidden
    /// template inside the window and inserting each at sibling 0, so the highest index ends on
    /// top. Runs only while Globals.boolInteractable is true. The indices must lie within
    /// Globals.listHistory, and the closing-balance check also reads the entry after i when i is
    /// not the last.
    /// </summary>
    public void LoadHistory(GameObject tempHistory,int startHistoryindex,int endHistoryindex)
    {
        int lastTime = 0;
        int nextTime=0;
        int publicHoliday=0;
        double grandBet = 0;
        double grandWin = 0;
        if (Globals.boolInteractable)
        {
            grandBet = 0;
            grandWin = 0;
            for (int i = startHistoryindex; i < endHistoryindex; i++)
            {
                GameObject objelementdef = null;

                if (Globals.isrolling == 0)
                {
                    objelementdef = Instantiate(tempHistory.transform.Find("Back/Panel/PanelHistoryList/HistoryElement").gameObject) as GameObject;
                }
                else
                {
                    objelementdef = Instantiate(tempHistory.transform.Find("Back/Panel/PanelHistoryList/HistoryElementRC").gameObject) as GameObject;
                }
                objelementdef.transform.SetParent(tempHistory.transform.Find("Back/Panel/PanelHistoryList"), false);

                objelementdef.transform.SetSiblingIndex(0);
                objelementdef.SetActive(true);
                // Same grouping as TripleTimerHistory: opening balance on the first entry of a run
                // of equal draw times, closing balance on the last.
                if (i == 0)
                {
                    objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;

                }
                else if (i <= Globals.listHistory.Count - 1)
                {
                    nextTime = Convert.ToInt32((Globals.listHistory[i].play_draw).Replace(":", ""));
                    lastTime = Convert.ToInt32((Globals.listHistory[i - 1].play_draw).Replace(":", ""));
                    if (nextTime == lastTime)
                    {

                        objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                    }
                }
                else
                {
                    objelementdef.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
                if (i == Globals.listHistory.Count - 1)
                {
                    objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
                else if (i >= 0)
                {
                    publicHoliday = Convert.ToInt32((Globals.listHistory[i].play_draw).Replace(":", ""));
                    nextTime = Convert.ToInt32((Globals.listHistory[i + 1].play_draw).Replace(":", ""));
                    if (publicHoliday == nextTime)
                    {
                        objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                    }
                }
                else
                {
                    objelementdef.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
                objelementdef.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
                objelementdef.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
                objelementdef.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
                // Stakes are stored in units and shown multiplied by SingleMrp: "4" with SingleMrp
                // 10 shows 40. The footer total below applies the same factor to Globals.grandbet.
                double totalbet = float.Parse(Globals.listHistory[i].total_bet) * Globals.SingleMrp;
                grandBet += totalbet;
                objelementdef.transform.Find("TotalBet").GetComponentInChildren<Text>().text = totalbet.ToString();
                objelementdef.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
                objelementdef.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
                if (objelementdef.transform.Find("Rolling") != null)
                {
                    objelementdef.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
                }
                // The parsed result is written only for trantype 128 entries, into the nested
                // Result Panel text.
                int res = int.Parse(Globals.listHistory[i].result);
                if (Globals.listHistory[i].trantype == 128)
                {
                    objelementdef.transform.Find("Result").Find("Result Panel").Find("Text").GetComponent<Text>().text = res.ToString();
                    try
                    {
                        grandWin += Convert.ToInt32(Globals.listHistory[i].total_win);
                    }
                    catch (Exception)
                    {
                        grandWin += 0;
                    }

                }
                objelementdef.transform.Find("TotalBet").GetComponent<STHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
                objelementdef.transform.Find("TotalWin").GetComponent<STHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);

            }
            // The window is shown only after all rows are in place.
            tempHistory.SetActive(true);
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = (Globals.grandbet * Globals.SingleMrp).ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
    }
    #endregion
    /// <summary>
    /// Clears shared state before loading the scene named by
    /// Globals.m_gameName[Globals.m_gameIndex]. Unity finishes LoadScene on the next frame, so the
    /// call after it still runs in this scene.
    /// </summary>
    public void ExitToMenu()
    {
        Exit = true;
        ClearAllGlobals();
		SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);

        Globals.RestartBroadcastReseiver(false);
    }
    /// <summary>
    /// Resets shared state for leaving the game. ClearBets may return early while the table is
    /// locked, but the totals, results, history, win values and betCount below are cleared anyway,
    /// and CurrentGameNumber becomes -1.
    /// </summary>
    public void ClearAllGlobals()
    {
        chipSelected = 0;
        ClearBets();
        WheelRotationScript.winners = new int[3];
        TotalBet = 0;
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.valSTSpin = Globals.valSTTimer = 0;
        TotalBet = Globals.TotalWin = 0f;
        Globals.CurrentGameNumber = -1;
        Globals.betCount = 0;
        boolShowTripleResultList = false;
        UIInteractable = true;
    }

    /// <summary>
    /// Runs once per frame until the remaining time reaches zero, updating the label and counter.
    /// Above 5 seconds the table is kept unlocked until the 15-second warning starts; from 15 to 6
    /// seconds the warning clip starts once; from 5 to 1 seconds the table is locked once and any
    /// stake submitted; at zero the coroutine ends, and OffWin starts it again for the next draw.
    /// </summary>
    public IEnumerator Countdown()
    {
        while (true)
        {
            countDownText.text = Globals.GetRemainingTime();

            // 1 minute 20 seconds gives 80.
            counter = Globals.timeRemaining.Minutes * 60 + Globals.timeRemaining.Seconds;
            if (Globals.timeRemaining.Minutes >= 0 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                UIInteractable = true;
                history.interactable = true;
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15 == true)
            {
                boolclipUnder15 = false;
                StartCoroutine("PlayClipUnder15");
            }
            // Last five seconds: betting is locked, the bet and side buttons are disabled, open
            // info, history and history detail windows are closed, and the no-more-bets sound
            // plays. boolclipUnder5 keeps this to once per draw.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5 == true)
            {
                Globals.boolInteractable = false;
                UIInteractable = false;


                for (int i = 0; i < singleBetButtons.Length; i++)
                    singleBetButtons[i].GetComponent<Button>().interactable = false;
                m_autoButton.interactable = m_lastBetButton.interactable = history.interactable = info.interactable = undoButton.interactable = homeButton.interactable = false;
                if (InfoWindowPrefab.activeSelf)
                    InfoWindowPrefab.SetActive(false);
                GameObject objHistroy = GameObject.Find("HistoryWindow");
                if (objHistroy)
                    if (objHistroy.activeSelf)
                    {
                        History.m_history.CloseButtonClick();
                        objHistroy.SetActive(false);
                    }
                if (GameObject.Find("HistoryDetail(Clone)") != null)
                    Destroy(GameObject.Find("HistoryDetail(Clone)"));
                PlayNoMoreBets();
                // Submits automatically when a stake exists; Play may still return early if a
                // stake breaks the single limits.
                if (Globals.TotalBet > 0)
                {
                    Play();
                }
                boolclipUnder15 = true;
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");
            }
            // At zero the latch for the final phase is re-armed before the coroutine exits.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
            {

                boolclipUnder5 = true;
                StopCoroutine("Countdown");

                yield break;
            }
            // Label colour: red at 5 seconds or less and yellow at 15 or less within the last
            // minute, green otherwise.
            countDownText.color = (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0) ? Color.red : (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0) ? Color.yellow : Color.green;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Plays the 15-second warning ten times one second apart, then resets the counter for the next
    /// draw.
    /// </summary>
    IEnumerator PlayClipUnder15()
    {
        while (countUner15 < 10)
        {
            GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            countUner15++;
            yield return new WaitForSeconds(1);
        }
        countUner15 = 0;
    }
    /// <summary>
    /// Plays the no-more-bets clip once, then the five-second tick five times one second apart, and
    /// resets the counter.
    /// </summary>
    IEnumerator PlayClipUnder5()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        while (countUner5 < 5)
        {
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
}
