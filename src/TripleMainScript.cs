/*
 * Runs a Unity betting screen for a three-digit draw. Stakes go on single digits, two-digit
 * endings and full three-digit numbers, held in static arrays that the bet-button scripts share.
 * Undo, last-bet replay, double-up and clear all edit those arrays, and the TotalBet setter keeps
 * the control buttons in step. Start reads the draw type: a type containing "F" runs Countdown,
 * which submits stakes through Play near the end, and a type containing "O" shows a play button.
 * After a result, ShoWin marks the winning slots, StartBlink and Move animate them, and OffWin
 * hides the effects and clears bets for the next round.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Many members are static so the bet-button scripts and the auto-spin controller can reach the
/// live instance and the stake arrays. mainScript is set in Start, and static code that touches
/// buttons through it, such as the TotalBet setter, needs Start to have run first.
/// </summary>
public class TripleMainScript : MonoBehaviour {
    #region PUBLIC_ARRAYS_AND_LISTS

    /// <summary>
    /// Colors for the three digit positions in desktop result rows: index 0 is the hundreds digit,
    /// 1 the tens and 2 the units. ShowTripleResult reads all three, so the array needs at least
    /// three entries.
    /// </summary>
    public Color[] resultColors;

    #endregion

    #region PUBLIC_STRINGS

    public string messageTriple;

    #endregion

    #region PUBLIC_INTEGERS

    public int m_bets;
    /// <summary>
    /// Picks the stored result by draw type. "F" is tested first, so a type containing both letters
    /// reads valTripleTimer. A type containing neither letter logs a message and returns -1, and
    /// callers treat any negative value as no result by testing for &gt;= 0.
    /// </summary>
    public static int GetWinningNumber() {
        if (drtype.Contains("F")) {
            return Globals.valTripleTimer;
        }
        else if (drtype.Contains("O")) {
            return Globals.valTripleSpin;
        }
        else {
            Debug.Log("Triple Result is -1");
        }
        return -1;
    }
    /// <summary>
    /// Uses the same letter test as GetWinningNumber. When the draw type contains neither "F" nor
    /// "O", the value is not stored anywhere.
    /// </summary>
    public static void SetWinningNumber(int Winno)
    {
        if (drtype.Contains("F")) {
            Globals.valTripleTimer = Winno;
        }
        else if (drtype.Contains("O")) {
            Globals.valTripleSpin = Winno;
        }
    }
    #endregion
    #region PUBLIC_GAME_OBJECTS

    public GameObject objServerTime, m_screenBlock, InfoWindowPrefab, exitMsgPrefab, eventSystemGameObject,
        objHistoryToggle, objPayoutToggle, objRulesToggle, arrow,
        messageBox, objPrefabElement, objPlay, objCountdownTimer, m_upObj, m_downObj, objElement, tempHistory,
        m_objElementRc, m_objElementMob, m_objElementRcMob;
    public GameObject[] m_winresetPos = new GameObject[3];
    /// <summary>
    /// RemoveBet, OnClickLastBet and SingleBetReset index these by digit, so element i must carry
    /// the SingleBetButtonScript for digit i. There should be ten of them, matching singleBet.
    /// </summary>
    public GameObject[] singleBetButtons;

    #endregion
    #region UNITY_FUNCTIONS

    public WheelRotationScript wheelRotationScript;
    /// <summary>
    /// One-shot latches read by Countdown. The 15-second flag is cleared when the warning clip
    /// starts and set back at the 5-second lockout. The 5-second flag is cleared at lockout and set
    /// back when the timer reaches zero, so each event fires once per round.
    /// </summary>
    private bool boolclipUnder15 = true;
    private bool boolclipUnder5 = true;

    #endregion

    #region PUBLIC_TEXT

    public Text balanceText, totalPlayText, totalWinText, countDownText, txttranid;

    #endregion

    #region PUBLIC_TOGGLES

    public Toggle[] m_toglesDesktop, m_toglesMobile, triplePaneToggles;

    #endregion

    #region PUBLIC_BUTTONS

    public Button m_doubleUpButton, m_lastBetButton, undoButton, info, history, clearButton, autoButton, m_exitButton;

    #endregion

    #region AUDIO_CLIPS
    public AudioClip m_clip, clipUnder15, clipNoMoreBets, clipUnder5, win;
    #endregion

    #region SINGLE_BET_WIN

    public Image m_singleBetPlayImg, m_singleBetimg, m_singleWinImg;

    #endregion

    #region DOUBLE_BET_WIN

    public Image m_doublebetPlayImg, m_doubleBetimg, m_doubleWinImg;

    #endregion

    #region TRIPPLE_BET_WIN

    public Image m_tripleBetPlayImg, m_tripleBetimg, m_tripleWinImg;

    public static bool GUIUpadteFlag = true, removeFlag = false;

    public Image m_singleWinPlayImg, m_doubleWinPlayIMg, m_tripleWinPlayIMG;
    [HideInInspector]
    public Vector3[] winPos = new Vector3[3];
/// <summary>
/// Backing store for UIInteractable. It is static so other scripts can check whether betting input
/// is currently open.
/// </summary>
public static bool boolTripleUIInteractable = true;
    public static bool boolAnimover = true;
    public static bool boolSubmitVal = false;

    public static bool boolShowTripleResultList = true;
    #endregion

    #region LIMIT_TEXTS

    public Text m_singleLimitText, m_doubleLimitText, m_trippleLimitText;

    #endregion


    #region PUBLIC_BUTTON_SCRIPTS
    [HideInInspector]
    public Text singleText, doubleText, trippleText, singlePlayText, doublePlayText, tripplePlayText, singleWinText, doubleWinText, trippleWinText;
    public Text m_singleplayText, m_doublePlayText, m_tripplePlayText, m_singleWintext, m_doubleWIntext, m_trippleWinText;
    #endregion
    #region PUBLIC_STATIC_VARIABLES

    public static bool isLastBetPresent;
    /// <summary>
    /// Sum of the stakes Play copied into the last-bet arrays. OnClickLastBet refuses a replay when
    /// this exceeds Globals.UserMoney.
    /// </summary>
    public static int totalLastBet = 0;
    public static string message;

    public static GameObject previousGameObject;
    public static GameObject[] doubleBetButtons;
    public static GameObject[] trippleBetButtons;
    /// <summary>
    /// Current-round stakes. singleBet is indexed by digit 0–9, doubleBet by the two-digit ending
    /// 0–99 and trippleBet by the full number 0–999. A zero entry means no bet on that slot.
    /// </summary>
    public static int[] singleBet = new int[10];
    public static int[] doubleBet = new int[100];
    public static int[] trippleBet = new int[1000];
    /// <summary>
    /// Stakes of the last submitted round. Play rewrites all three arrays whenever at least one
    /// stake was non-zero. OnClickLastBet replays them, and DoubleBet only doubles slots that are
    /// also non-zero here.
    /// </summary>
    public static int[] lsingleBet = new int[10];
    public static int[] ldoubleBet = new int[100];
    public static int[] ltrippleBet = new int[1000];
    /// <summary>
    /// Per-type totals. ClearBets forces the three stake totals back to 0.
    /// </summary>
    public static int totalSingleBet = 0, totalDoubleBet = 0, totalTripleBet = 0, totalSingleBetWin = 0, totalDoubleBetWin = 0, totalTripleBetWin = 0;
    public static int chipSelected = 0;
    /// <summary>
    /// Seconds left in the draw, recomputed each frame by Countdown as minutes * 60 + seconds. It
    /// stays 1000 until the first tick.
    /// </summary>
    public static int counter = 1000;
    public static TripleMainScript mainScript;
    public static EventSystem eventSystem;
    /// <summary>
    /// Decoded in Start from the current game entry. Its letters choose timer or spin behaviour.
    /// TotalBet, OffWin and DoubleBet read drtype[0], so it must be non-empty before any of them
    /// run.
    /// </summary>
    public static string drtype = "";

    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }

    #endregion

    #region PRIVATE_VARIABLES
    public Toggle m_removeToggle;
    private bool m_blink;
    private bool Exit;
    private bool templastbet;
    private int m_timerOff;
    private int m_timeron;
    private int winno;
    private int timeNow;
    private int timeBefore;
    private int timeAfter;
    private int countUner15;
    private int countUner5;
    private float DrawTime;
    private GameObject infoWindow;

    private GameObject objListParent;

    private string textspace;
    private bool m_remove;
    private bool m_removeActive;
    public Text txtplayerid;
    public Button m_autoButton;
    /// <summary>
    /// Scripts of the 100 triple buttons in the visible pane. Start creates the array with empty
    /// slots, and the code indexes it by number % 100. The pane offset is kept separately in
    /// TrippleBetButtonScript.paneSelected, so number 437 is pane 4, slot 37.
    /// </summary>
    public static TrippleBetButtonScript[] m_trippleBUtScript;

    private int Flag;
    private int winNumber;

    int[] winners;
    public bool ShowTripleWin { get; private set; }
    #endregion

    #region FUNCTIONS

    public void SetFlag(int input) {
        Flag = input;
    }
    public int GetFlag() {
        return Flag;
    }

    public int GetWinningNo() {
        return winNumber;
    }
    #endregion
    #region UNITY_FUNCTIONS

    /// <summary>
    /// The order of steps matters here. mainScript is assigned before TotalBet = 0, because that
    /// setter can reach buttons through mainScript. The tagged double and triple buttons are
    /// gathered before any listener or GUI refresh can use them.
    /// </summary>
    void Start() {
        Client.clientObj.trans_id = 0;
        VirtualKeybourdScript.current = EventSystem.current;
        // Undo, clear and play start disabled. The TotalBet setter enables them once a stake
        // exists, when no auto-spin is running.
        undoButton.interactable = clearButton.interactable = objPlay.GetComponent<Button>().interactable = false;
        m_trippleBUtScript = new TrippleBetButtonScript[100];
        txtplayerid.text = "PlayerID: " + Globals.machine.ToString();
        mainScript = this;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        Globals.totalBettext = totalPlayText;
        Globals.balanceText = balanceText;
        Globals.UserMoney = Globals.UserMoney;
        // The draw type is stored as bytes in the game list entry and decoded as UTF-8.
        // CurrentGameNumber must index a valid entry at this point.
        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        TotalBet = 0;
        Globals.ecount = 0;
        // When the limit labels exist they show the configured limits. Without them, every bet
        // type falls back to a minimum of 1 and a maximum of 5000, which Play and DoubleBet then
        // enforce.
        if (m_singleLimitText)
        {
            m_singleLimitText.text = "Min : " + Globals.m_trippleSingleMinLimit + "\t Max : " + Globals.m_trippleSingleMaxLimit;
            m_doubleLimitText.text = "Min : " + Globals.m_trippleDoubleMinLimit + "\t Max : " + Globals.m_trippleDoubleMaxLimit;
            m_trippleLimitText.text = "Min : " + Globals.m_trippleMinLimit + "\t Max : " + Globals.m_trippleMaxLimit;

        }
        else
        {
            Globals.m_trippleMinLimit = Globals.m_trippleDoubleMinLimit = Globals.m_trippleSingleMinLimit = 1;
            Globals.m_trippleMaxLimit = Globals.m_trippleDoubleMaxLimit = Globals.m_trippleSingleMaxLimit = 5000;
        }

        totalWinText.text = Globals.ConvertToDisplayMoney(0);

        templastbet = Exit = isLastBetPresent = false;

        eventSystem = EventSystem.current;
        // Both arrays are sorted numerically by object name (see FindGameObjectsWithTagAdv), so
        // position i matches bet index i. Every object with these tags needs a name that parses as
        // an integer.
        doubleBetButtons = FindGameObjectsWithTagAdv("DoubleBetButton");
        trippleBetButtons = FindGameObjectsWithTagAdv("TrippleBetButton");

        m_lastBetButton.interactable = false;

        m_lastBetButton.onClick.AddListener(() => { OnClickLastBet(); });
        undoButton.onClick.AddListener(() => { Undone(); });
        info.onClick.AddListener(() => { InfoWindowShow(info); });
        history.onClick.AddListener(() => { InfoWindowShow(history); });
        boolShowTripleResultList = true;
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        // The result list parent is expected to hold one fixed child. ShowTripleResult treats
        // childCount - 1 as the number of result rows and inserts new rows at sibling index 1,
        // just below that child.
        objListParent = GameObject.Find("ResultList");
        // Timer draws: players with UserType 0 get no play button, Countdown starts and the latest
        // results are shown at once. Spin draws: the play button is shown, the countdown is hidden
        // and input is opened.
        if (drtype.Contains("F")) {
            if (Globals.UserType == 0)
                objPlay.SetActive(false);
            StartCoroutine(Countdown());
            ShowTripleResult(true);
            objCountdownTimer.SetActive(true);

        }
        else if (drtype.Contains("O")) {
            objPlay.SetActive(true);
            objCountdownTimer.SetActive(false);
            UIInteractable = true;
            m_lastBetButton.interactable = isLastBetPresent;
        }
        autoButton.gameObject.SetActive(true);
        m_removeToggle.interactable = false;
        chipSelected = 2;
    }
   
    /// <summary>
    /// With nothing staked, this only turns the remove toggle back off if it was on. Otherwise
    /// every single, double and triple button redraws through GUIUpdate; no stake is changed here.
    /// </summary>
    public void RemoveBet() {
        if (TotalBet == 0) {
            if (m_removeToggle.isOn) {
                m_removeToggle.isOn = false;
                return;
            } 
        }
        else {
            for (int i = 0; i < singleBetButtons.Length; i++) {
                singleBetButtons[i].GetComponent<SingleBetButtonScript>().GUIUpdate();
            }
            for (int i = 0; i < doubleBetButtons.Length; i++) {
                doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
            }
            for (int i = 0; i < trippleBetButtons.Length; i++) {
                trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
            }
        }
    }
    /// <summary>
    /// Make The UI Interactable.
    /// </summary>
    public bool UIInteractable {
        get {
            return boolTripleUIInteractable;
        }
        // On desktop the screen blocker is shown whenever input is closed. On mobile only the flag
        // changes.
        set {
            boolTripleUIInteractable = value;

            if (!Globals.isMobile)
                m_screenBlock.gameObject.SetActive(!boolTripleUIInteractable);
        }
    }
    /// <summary>
    /// This function is Update called once per frame.
    /// </summary>
    void Update() {
        // Each frame the server time text gets an extra space inserted at its first space, so "a
        // b" displays as "a  b". The assignment inside the expression keeps the string so IndexOf
        // searches the same text that Insert edits.
        objServerTime.GetComponent<Text>().text = (textspace = Globals.GetServerTime().ToString()).Insert(textspace.IndexOf(' '), " ");
    }

    /// <summary>
    /// This is Event to Undone the Current Bet.
    /// </summary>
    private void Undone() {

        // Each undo record is one user action that may touch several slots, and popping it
        // subtracts every recorded amount. The reset methods push negative amounts, so undoing a
        // clear adds the stakes back.
        if (!Globals.boolInteractable) return;
        if (Globals.tripleUndoStack.Count <= 0) return;
        Globals.TripleUndo undo = Globals.tripleUndoStack.Pop();
        // Once the stack is empty there is nothing left to undo. The UI goes back to the no-bet
        // layout, with last bet enabled only if a previous round was saved.
        if (Globals.tripleUndoStack.Count <= 0) {
            undoButton.interactable = m_removeToggle.interactable = false;
            m_removeToggle.isOn = false;
            m_doubleUpButton.interactable = false;
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);

            m_lastBetButton.interactable = isLastBetAvailable();
        }
        for (int i = 0; i < undo.prevButtonIndices.Length; i++) {
            switch (undo.prevButtonTag[i]) {

                #region SINGLE_BET
                case "SingleBetButton":
                    // betCount tracks slots with a non-zero stake. A slot starting at 0 gains one
                    // here, and a slot ending at 0 loses one below. For example, undoing a clear
                    // of 20 on digit 3 takes it from 0 to 20 and adds one. A slot that stays
                    // non-zero is unchanged.
                    if (singleBet[undo.prevButtonIndices[i]] == 0) {
                        Globals.betCount++;
                    }
                    singleBet[undo.prevButtonIndices[i]] -= undo.prevBets[i];
                    TotalBet -= undo.prevBets[i];
                    SingleBetButtonScript.m_singleBUtScript[undo.prevButtonIndices[i]].GUIUpdate();

                    if (singleBet[undo.prevButtonIndices[i]] == 0) {
                        Globals.betCount--;
                    }
                    break;
                #endregion
                #region DOUBLE_BET
                case "DoubleBetButton":
                    if (doubleBet[undo.prevButtonIndices[i]] == 0) {
                        Globals.betCount++;
                    }
                    doubleBet[undo.prevButtonIndices[i]] -= undo.prevBets[i];
                    TotalBet -= undo.prevBets[i];
                    DoubleBetButtonsScript.m_doubleButtonScript[undo.prevButtonIndices[i]].GUIUpdate();

                    if (doubleBet[undo.prevButtonIndices[i]] == 0) {
                        Globals.betCount--;
                    }
                    break;
                #endregion
                #region TRIPPLE_BET
                case "TrippleBetButton":
                    if (trippleBet[undo.prevButtonIndices[i]] == 0) {
                        Globals.betCount++;
                    }
                    trippleBet[undo.prevButtonIndices[i]] -= undo.prevBets[i];
                    TotalBet -= undo.prevBets[i];
                    // Triple buttons only exist for the 100 numbers of the shown pane, so the
                    // script is chosen by index % 100; undoing on 437 redraws slot 37.
                    m_trippleBUtScript[undo.prevButtonIndices[i] % 100].GUIUpdate();
                    if (trippleBet[undo.prevButtonIndices[i]] == 0) {
                        Globals.betCount--;
                    }
                    break;
                    #endregion
            }
        }
    }

    /// <summary>
    /// Add current bet to stack for undo bet.
    /// </summary>
    public static void AddToTripleUndo(string[] prevButtonTags, int[] currentButton, int[] bet) {
        Globals.TripleUndo undo = new Globals.TripleUndo();
        undo.prevButtonTag = prevButtonTags;
        undo.prevButtonIndices = currentButton;
        undo.prevBets = bet;
        Globals.tripleUndoStack.Push(undo);
    }

    #region RESULT_LIST
    /// <summary>
    /// Adds result rows for draws not yet listed, newest at the top. When lastres is true it then
    /// hands the digits of the last row built to the wheel.
    /// </summary>
    public void ShowTripleResult(bool lastres) {
        bool flag = false;
        if (Globals.DrawResultList.Count > 0) {
            boolShowTripleResultList = false;
            winners = new int[3];
            // New rows = results minus existing rows. With 5 results and 3 rows, entries 3 and 4
            // are added oldest first; each goes to sibling index 1, so entry 4 ends on top. An
            // empty list (childCount 1) adds every result from index 0.
            var chkcount = Globals.DrawResultList.Count - (objListParent.transform.childCount - 1);
            // When there is one more row than results, one row is still added, and it reads the
            // last result.
            if (chkcount == -1) {
                chkcount = 1;
            }
            if (objListParent.transform.childCount == 1) {
                chkcount = Globals.DrawResultList.Count;
            }
            else {
                flag = true;
            }
            for (int i = 0; i < chkcount; i++) {
                GameObject temp1 = Instantiate(objPrefabElement);
                temp1.transform.SetParent(objListParent.transform, false);
                temp1.transform.SetSiblingIndex(1);
                // slno holds the result as ASCII digit text. It is parsed as an integer and split
                // into hundreds, tens and units, so "472" gives 4, 7 and 2. Text that is not a
                // number makes Convert.ToInt32 throw.
                string s = System.Text.Encoding.ASCII.GetString(flag
                    ? Globals.DrawResultList[(Globals.DrawResultList.Count - 1) - (chkcount - 1) + i].slno
                    : Globals.DrawResultList[i].slno);
                print("3res" + s);
                SeparateNumbers(out winners[0], out winners[1], out winners[2], Convert.ToInt32(s));

                // Desktop rows have three groups: the full number, its last two digits and its
                // last digit, with each digit colored by its position. Mobile rows show the same
                // three values as joined strings.
                if (!Globals.isMobile) {
                    temp1.transform.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = winners[0].ToString();
                    temp1.transform.GetChild(0).GetChild(0).GetChild(1).GetComponentInChildren<Text>().text = winners[1].ToString();
                    temp1.transform.GetChild(0).GetChild(0).GetChild(2).GetComponentInChildren<Text>().text = winners[2].ToString();
                    /////
                    temp1.transform.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().color = resultColors[0];
                    temp1.transform.GetChild(0).GetChild(0).GetChild(1).GetComponentInChildren<Text>().color = resultColors[1];
                    temp1.transform.GetChild(0).GetChild(0).GetChild(2).GetComponentInChildren<Text>().color = resultColors[2];

                    temp1.transform.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = winners[1].ToString();
                    temp1.transform.GetChild(1).GetChild(0).GetChild(1).GetComponentInChildren<Text>().text = winners[2].ToString();
                    temp1.transform.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().color = resultColors[1];
                    temp1.transform.GetChild(1).GetChild(0).GetChild(1).GetComponentInChildren<Text>().color = resultColors[2];

                    temp1.transform.GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = winners[2].ToString();
                    temp1.transform.GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().color = resultColors[2];
                }
                else {
                    temp1.transform.GetChild(0).GetComponentInChildren<Text>().text = winners[0].ToString() + winners[1].ToString() + winners[2].ToString();
                    temp1.transform.GetChild(1).GetComponentInChildren<Text>().text = winners[1].ToString() + winners[2].ToString();
                    temp1.transform.GetChild(2).GetComponentInChildren<Text>().text = winners[2].ToString();

                    // On mobile each row also refreshes the stake text on the winning slots and
                    // shows stake × pay factor, with the factor cast to int. For example, 10 on
                    // the winning digit with a factor of 9 shows "WIN:90".
                    if (GetWinningNumber() >= 0) {
                        winno = -1;
                        if (drtype.Contains("F")) {
                            winno = Globals.valTripleTimer;
                        }
                        else if (drtype.Contains("O")) {
                            winno = Globals.valTripleSpin;
                        }
                        int zerobet_single, zerobet;
                        // The last three, two and one digits of the result index trippleBet,
                        // doubleBet and singleBet; 472 gives 472, 72 and 2.
                        int tripwin = winno % 1000;
                        zerobet = (winno) % 100;
                        zerobet_single = (winno) % 10;

                        // n picks the button child that holds the BetValue text: 1 on mobile and 3
                        // on desktop in this method. ColorCount and ShoWin use 2 on mobile.
                        int n = Globals.isMobile ? 1 : 3;
                        if (singleBet[zerobet_single] > 0) {
                            SingleBetButtonScript.m_singleBUtScript[zerobet_single].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = singleBet[zerobet_single].ToString();
                            // The win is computed from the text written on the line above, so it
                            // equals that slot's stake.
                            int x_bet = Int32.Parse(SingleBetButtonScript.m_singleBUtScript[zerobet_single].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text);
                            x_bet *= (int)Globals.TSinglePay;
                            m_singleWintext.text = "WIN:" + x_bet;
                            m_singleWinImg.gameObject.SetActive(true);
                        }
                        if (doubleBet[zerobet] > 0) {
                            DoubleBetButtonsScript.m_doubleButtonScript[zerobet].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = doubleBet[zerobet].ToString();

                            int d_bet = Int32.Parse(DoubleBetButtonsScript.m_doubleButtonScript[zerobet].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text);
                            d_bet *= (int)Globals.TDoublePay;
                            m_doubleWIntext.text = "WIN:" + d_bet;
                            m_doubleWinImg.gameObject.SetActive(true);
                        }
                        if (trippleBet[tripwin] > 0) {
                            m_trippleBUtScript[tripwin % 100].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = trippleBet[tripwin].ToString();
                            int t_bet = Int32.Parse(m_trippleBUtScript[tripwin % 100].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text);
                            t_bet *= (int)Globals.TTriplePay;
                            m_trippleWinText.text = "WIN:" + t_bet;
                            m_tripleWinImg.gameObject.SetActive(true);
                        }
                    }
                }
            }
            // winners holds the digits of the last row built in the loop. If the loop added no
            // rows, it keeps the zeros it was created with.
            if (lastres) {
                wheelRotationScript.SetWheelNumbers(winners);
            }
        }
    }
    #endregion

    #region WINNER_EFFECT
    /// <summary>
    /// Desktop blink phase. It restores the labels on the winning single, double and triple slots,
    /// switches to the triple pane holding the result, then loops until StartBlink stops it after
    /// three seconds. Each pass shows every win marker and toggles its child 3 with m_blink.
    /// </summary>
    IEnumerator ColorCount() {
        if (winno == -1) yield return null;
        int num3 = (winno) % 100;
        int num2 = (winno) % 100;
        int num1 = (winno) % 10;
        int n = Globals.isMobile ? 2 : 3;

        SingleBetButtonScript.m_singleBUtScript[num1].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = singleBet[num1] > 0 ? singleBet[num1].ToString() : "";
        DoubleBetButtonsScript.m_doubleButtonScript[num2].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = doubleBet[num2] > 0 ? doubleBet[num2].ToString() : "";

        SingleBetButtonScript.m_singleBUtScript[num1].transform.GetChild(n).GetComponent<Image>().enabled = singleBet[num1] > 0;
        DoubleBetButtonsScript.m_doubleButtonScript[num2].transform.GetChild(n).GetComponent<Image>().enabled = doubleBet[num2] > 0;

        SingleBetButtonScript.m_singleBUtScript[num1].transform.GetChild(n).Find("ButtonLabel").GetComponent<Text>().enabled = singleBet[num1] > 0;
        DoubleBetButtonsScript.m_doubleButtonScript[num2].transform.GetChild(n).Find("ButtonLabel").GetComponent<Text>().enabled = doubleBet[num2] > 0;

        Toggle[] t = Globals.isMobile ? m_toglesMobile : m_toglesDesktop;
        // The pane is the hundreds digit of the result. 472 selects offset 400 and toggle 4, so
        // each toggle array needs ten entries.
        TrippleBetButtonScript.paneSelected = ((winno % 1000) / 100) * 100;
        t[(winno % 1000) / 100].isOn = true;
        for (int i = 0; i < trippleBetButtons.Length; i++)
            trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
        
        m_trippleBUtScript[num3].ButtonImageTransform.gameObject.SetActive(false);
        // The three-digit label is zero-padded: 7 shows "007", 42 shows "042" and 472 shows "472".
        m_trippleBUtScript[num3].transform.GetChild(n).Find("ButtonLabel").GetComponent<Text>().text = (winno % 1000) < 10 ? "00" + (winno % 1000).ToString() : (winno % 1000) >= 10 && (winno % 1000) < 100 ? "0" + (winno % 1000).ToString() : (winno % 1000).ToString();
        m_trippleBUtScript[num3].transform.GetChild(n).Find("ButtonLabel").GetComponent<Text>().enabled = trippleBet[winno % 1000] > 0;
        m_trippleBUtScript[num3].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = trippleBet[winno % 1000] > 0 ? trippleBet[winno % 1000].ToString() : "";
        m_trippleBUtScript[num3].transform.GetChild(n).GetComponent<Image>().enabled = trippleBet[winno % 1000] > 0;

        yield return null;
        // Blinking counts frames. While m_blink is true, m_timerOff counts up; once it passes 10,
        // m_blink turns false and m_timeron counts instead, and once that passes 10 it turns true
        // again. Each phase lasts about a dozen end-of-frame waits.
        while (true) {
            yield return new WaitForEndOfFrame();
            SingleBetButtonScript.m_singleBUtScript[num1].m_win.gameObject.SetActive(true);
            DoubleBetButtonsScript.m_doubleButtonScript[num2].m_win.gameObject.SetActive(true);
            m_trippleBUtScript[num3].m_win.gameObject.SetActive(true);
            SingleBetButtonScript.m_singleBUtScript[num1].m_win.GetChild(3).gameObject.SetActive(m_blink);
            DoubleBetButtonsScript.m_doubleButtonScript[num2].m_win.GetChild(3).gameObject.SetActive(m_blink);
            m_trippleBUtScript[num3].m_win.GetChild(3).gameObject.SetActive(m_blink);
            if (m_timeron > 10) {
                m_timeron = 0;
                m_blink = true;
            }
            else if (m_timerOff > 10) {
                m_timerOff = 0;
                m_blink = false;
            }
            if (m_blink) {
                m_timerOff++;

            }
            else {
                m_timeron++;
            }
        }
    }

    /// <summary>
    /// With Globals.ecount non-zero, the animation is skipped and OffWin starts at once. Otherwise,
    /// each frame all loose objects move toward m_upObj at 500 units per second. Win objects move
    /// toward m_downObj at their own m_sped only after the loose list has been cleared. An object
    /// counts as arrived within 2 units.
    /// </summary>
    IEnumerator Move() {
        if (Globals.ecount != 0) {
            StartCoroutine("OffWin");
        }
        else {
            if (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0) {
                yield return new WaitForSeconds(0);
            }
            while (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0) {
                yield return new WaitForEndOfFrame();
                float x = 0;
                float dist = 0;

                int i = 0;
                int MoveCounter = 0;
                if (Globals.m_looseObj.Count > 0) {
                    for (i = 0; i < Globals.m_looseObj.Count; i++) {
                        dist = Vector2.Distance(Globals.m_looseObj[i].LooseObj.transform.position, m_upObj.transform.position);
                        // The Lerp fraction is speed × deltaTime / distance, which moves the
                        // object about speed × deltaTime per frame. At 100 units away with
                        // deltaTime 0.02, x is 0.1 and the object moves 10 units.
                        x = (500f) * Time.deltaTime / dist;
                        Globals.m_looseObj[i].LooseObj.transform.position = Vector2.Lerp(Globals.m_looseObj[i].LooseObj.transform.position, m_upObj.transform.position, x);
                        if (Vector2.Distance(Globals.m_looseObj[i].LooseObj.transform.position, m_upObj.transform.position) <= 2f) {
                            MoveCounter++;
                        }
                        // The arrived count grows during the scan, so it matches the list size on
                        // the last index only if every object arrived this frame. The list is then
                        // cleared. OffWin starts here only if no win objects are waiting;
                        // otherwise later frames move them.
                        if (MoveCounter == Globals.m_looseObj.Count) {
                            Globals.m_looseObj.Clear();
                            if (Globals.m_winObj.Count == 0) {
                                StartCoroutine("OffWin");
                            }
                        }
                    }
                }
                else if (Globals.m_winObj.Count > 0) {
                    for (i = 0; i < Globals.m_winObj.Count; i++) {
                        dist = Vector2.Distance(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position);
                        x = (Globals.m_winObj[i].m_sped) * Time.deltaTime / dist;
                        Globals.m_winObj[i].WinObj.transform.position = Vector2.Lerp(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position, x);
                        if (Vector2.Distance(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position) <= 2f) {
                            MoveCounter++;
                        }
                        // When every win object is within 2 units in the same frame, the list is
                        // cleared and OffWin ends the win display.
                        if (MoveCounter == Globals.m_winObj.Count) {
                            Globals.m_winObj.Clear();
                            foreach (var item in Globals.m_winObj) {
                                item.WinObj.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                            }
                            StartCoroutine("OffWin");
                        }
                    }
                }
            }
        }
    }


    #endregion

    /// <summary>
    /// Separate number input to three number.
    /// </summary>
    private void SeparateNumbers(out int num1, out int num2, out int num3, int input) {
        num1 = (input / 100) % 10;
        num2 = (input / 10) % 10;
        num3 = input % 10;
    }

    #region ADD/Play

    /// <summary>
    /// Property to handle Total bet.
    /// </summary>
    public static float TotalBet {
        get {
            return Globals.TotalBet;
        }
        set {
            Globals.TotalBet = value;
            if (AutoSpinControler.thisObj == null ||
                AutoSpinControler.thisObj.spin != 0) return;
            if (Globals.TotalBet <= 0) {
                mainScript.clearButton.interactable = false;
                mainScript.undoButton.interactable = Globals.tripleUndoStack.Count > 0 ? true : false;
                mainScript.m_removeToggle.interactable = false;
                mainScript.m_removeToggle.isOn = false;
                // Play is disabled at zero only for draw types whose first letter is 'O'.
                if (drtype[0] == 'O') {
                    mainScript.objPlay.GetComponent<Button>().interactable = false;
                }
            }
            else {
                mainScript.clearButton.interactable = true;
                mainScript.undoButton.interactable = true;
                mainScript.m_removeToggle.interactable = true;

                if (!AutoSpinControler.thisObj.flag) {
                    mainScript.objPlay.GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// Submit the Bets and Play the GAme Round.
    /// </summary>
    public void Play() {
        print("Play()");

        // With single limits of 1–5000, for example, 6000 on any digit shows "Maximum BetLimit
        // 5000" and returns before anything is locked or submitted.
        for (int i = 0; i < singleBet.Length; i++) {
            if (singleBet[i] != 0) {
                if (singleBet[i] < Globals.m_trippleSingleMinLimit) {
                    MessageBox.Show("Minimum BetLimit " + Globals.m_trippleSingleMinLimit);
                    return;
                }
                if (singleBet[i] > Globals.m_trippleSingleMaxLimit) {
                    MessageBox.Show("Maximum BetLimit " + Globals.m_trippleSingleMaxLimit);
                    return;
                }
                templastbet = true;
            }
        }
        for (int i = 0; i < doubleBet.Length; i++) {
            if (doubleBet[i] != 0) {
                if (doubleBet[i] < Globals.m_trippleDoubleMinLimit) {
                    MessageBox.Show("Minimum BetLimit " + Globals.m_trippleDoubleMinLimit);
                    return;
                }
                if (doubleBet[i] > Globals.m_trippleDoubleMaxLimit) {
                    MessageBox.Show("Maximum BetLimit " + Globals.m_trippleDoubleMaxLimit);
                    return;
                }
                templastbet = true;
            }
        }
        for (int i = 0; i < trippleBet.Length; i++) {
            if (trippleBet[i] != 0) {
                if (trippleBet[i] < Globals.m_trippleMinLimit) {
                    MessageBox.Show("Minimum BetLimit " + Globals.m_trippleMinLimit);
                    return;
                }
                if (trippleBet[i] > Globals.m_trippleMaxLimit) {
                    MessageBox.Show("Maximum BetLimit " + Globals.m_trippleMaxLimit);
                    return;

                }
                templastbet = true;
            }
        }

        // templastbet is reset before the second pass, which sets it again for each non-zero
        // stake. The last-bet save below therefore runs only when something was staked.
        UIInteractable = templastbet = false;
        undoButton.interactable = clearButton.interactable = false;

        m_removeToggle.interactable = false;
        m_removeToggle.isOn = false;

        if (Globals.currentInputField != null) {
            Globals.currentInputField.gameObject.SetActive(false);
            Globals.currentInputField = null;
        }
        for (int i = 0; i < singleBet.Length; i++) {
            if (singleBet[i] != 0) {
                if (singleBet[i] < Globals.m_trippleSingleMinLimit) {
                    MessageBox.Show("Minimum BetLimit " + Globals.m_trippleSingleMinLimit);
                    return;
                }
                else if (singleBet[i] > Globals.m_trippleSingleMaxLimit) {
                    MessageBox.Show("Maximum BetLimit " + Globals.m_trippleSingleMaxLimit);
                    return;
                }
                templastbet = true;
            }
        }
        for (int i = 0; i < doubleBet.Length; i++) {
            if (doubleBet[i] != 0) {
                if (doubleBet[i] < Globals.m_trippleDoubleMinLimit) {
                    MessageBox.Show("Minimum BetLimit " + Globals.m_trippleDoubleMinLimit);
                    return;
                }
                else if (doubleBet[i] > Globals.m_trippleDoubleMaxLimit) {
                    MessageBox.Show("Maximum BetLimit " + Globals.m_trippleDoubleMaxLimit);
                    return;
                }
                templastbet = true;
            }
        }
        for (int i = 0; i < trippleBet.Length; i++) {
            if (trippleBet[i] != 0) {
                if (trippleBet[i] < Globals.m_trippleMinLimit) {
                    MessageBox.Show("Minimum BetLimit " + Globals.m_trippleMinLimit);
                    return;
                }
                else if (trippleBet[i] > Globals.m_trippleMaxLimit) {
                    MessageBox.Show("Maximum BetLimit " + Globals.m_trippleMaxLimit);
                    return;
                }
                templastbet = true;
            }
        }
        // After submitting, play, last bet, history, info and auto stay disabled. Later calls such
        // as ClearBets or Countdown enable them again.
        Client.clientObj.Submit_Data(gameObject);


        objPlay.GetComponent<Button>().interactable = m_lastBetButton.interactable = false;
        history.interactable = false; info.interactable = false;
        m_lastBetButton.gameObject.SetActive(true);
        m_doubleUpButton.gameObject.SetActive(false);
        autoButton.interactable = false;

        if (m_removeToggle.isOn) {
            m_removeToggle.isOn = false;
        }

        // The last-bet copy overwrites all three arrays, so slots without a stake this round
        // become 0 in the copy. totalLastBet is their sum; 10 on a digit plus 20 on a number gives
        // 30.
        if (templastbet) {
            totalLastBet = 0;
            isLastBetPresent = templastbet;

            for (int i = 0; i < singleBet.Length; i++) {
                lsingleBet[i] = singleBet[i];
                totalLastBet += singleBet[i];
            }
            for (int i = 0; i < doubleBet.Length; i++) {
                ldoubleBet[i] = doubleBet[i];
                totalLastBet += doubleBet[i];
            }
            for (int i = 0; i < trippleBet.Length; i++) {
                ltrippleBet[i] = trippleBet[i];
                totalLastBet += trippleBet[i];
            }
        }
    }
    #endregion

    #region AFTER_WIN_FUNCTION

    /// <summary>
    /// Ends the win display. It resets the blink counters, refreshes the last draw, restarts
    /// Countdown for draw types starting with 'F' and restarts the broadcast receiver. One second
    /// later it hides every win marker and calls ClearBets. It reads all 100 triple slots, so
    /// m_trippleBUtScript must be filled by then.
    /// </summary>
    IEnumerator OffWin() {
        m_blink = true ? false : false;
        m_timerOff = m_timeron = 0;
        Globals.GetLastDraw();

        UnityEngine.MonoBehaviour.print("offwin");
        if (drtype[0] == 'F') StartCoroutine("Countdown");
        Globals.RestartBroadcastReseiver(false);
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < SingleBetButtonScript.m_singleBUtScript.Length; i++) {
            if (SingleBetButtonScript.m_singleBUtScript[i].m_win != null)
                SingleBetButtonScript.m_singleBUtScript[i].m_win.gameObject.SetActive(false);
        }
        for (int i = 0; i < DoubleBetButtonsScript.m_doubleButtonScript.Length; i++) {
            if (DoubleBetButtonsScript.m_doubleButtonScript[i].m_win != null)
                DoubleBetButtonsScript.m_doubleButtonScript[i].m_win.gameObject.SetActive(false);
        }
        for (int i = 0; i < 100; i++) {
            if (m_trippleBUtScript[i].m_win != null)
                m_trippleBUtScript[i].m_win.gameObject.SetActive(false);
        }
        ClearBets();
        yield return null;
    }
    #endregion

    #region LAST_BETS

    /// <summary>
    /// ON Click Last Bet.
    /// </summary>
    public void OnClickLastBet() {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable)
            return;
        if (totalLastBet > Globals.UserMoney) {
            MessageBox.Show("Low Points");
            return;
        }
        List<int> curButtonList = new List<int>();
        List<int> curBetList = new List<int>();
        List<string> buttonTag = new List<string>();
        bool betPlaced = false;
        if (!isLastBetPresent) {
            Globals.Server_Error = "No last bet is available.";
            MessageBox.Show(Globals.Server_Error);
            return;
        }
        // ClearBets runs first so replayed stakes replace the current ones instead of adding to
        // them. Outside auto-spin it also empties the undo stack, so the replay becomes the only
        // undo record.
        ClearBets();
        if (AutoSpinControler.thisObj != null &&
            AutoSpinControler.thisObj.spin == 0) {
            undoButton.interactable = true;
            m_removeToggle.interactable = true;
            m_doubleUpButton.gameObject.SetActive(true);
            m_lastBetButton.gameObject.SetActive(false);
        }
        for (int i = 0; i < lsingleBet.Length; i++) {
            if (lsingleBet[i] != 0) {
                singleBet[i] = lsingleBet[i];
                TotalBet += lsingleBet[i];
                Globals.betCount++;
                singleBetButtons[i].GetComponent<SingleBetButtonScript>().GUIUpdate();
                curButtonList.Add(i);
                curBetList.Add(lsingleBet[i]);
                buttonTag.Add("SingleBetButton");
                betPlaced = true;
            }
        }
        for (int i = 0; i < ldoubleBet.Length; i++) {
            if (ldoubleBet[i] != 0) {
                doubleBet[i] = ldoubleBet[i];
                TotalBet += ldoubleBet[i];
                Globals.betCount++;
                doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
                curButtonList.Add(i);
                curBetList.Add(ldoubleBet[i]);
                buttonTag.Add("DoubleBetButton");
                betPlaced = true;
            }
        }
        // Triple stakes are copied without redrawing each button; the loop at the end redraws the
        // triple buttons of the visible pane once.
        for (int i = 0; i < ltrippleBet.Length; i++) {
            if (ltrippleBet[i] != 0) {
                trippleBet[i] = ltrippleBet[i];
                TotalBet += ltrippleBet[i];
                Globals.betCount++;
                curButtonList.Add(i);
                curBetList.Add(ltrippleBet[i]);
                buttonTag.Add("TrippleBetButton");
                betPlaced = true;
            }
        }

        // Outside auto-spin, a replay that placed anything swaps last bet for double-up and is
        // pushed as one undo record, so a single undo removes the whole replay.
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0) {
            if (betPlaced) {
                betPlaced = false;
                m_doubleUpButton.gameObject.SetActive(true);
                m_doubleUpButton.interactable = true;
                m_lastBetButton.interactable = false;
                m_lastBetButton.gameObject.SetActive(false);

                AddToTripleUndo(buttonTag.ToArray(), curButtonList.ToArray(), curBetList.ToArray());
            }
        }
        for (int i = 0; i < trippleBetButtons.Length; i++) trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
    }


    /// <summary>
    /// Get Value If Last Bet is Available.
    /// </summary>
    /// <returns>Return Boolean Value.</returns>
    public bool isLastBetAvailable() {
        return isLastBetPresent;
    }
    #endregion

    #region CLEAR

    /// <summary>
    /// Clear Current Gameplay Bets.
    /// </summary>
    public void ClearBets() {

        if (!Globals.boolInteractable) return;
        SingleBetReset();
        DoubleBetReset();
        TripleBetReset();
        int val = 0;
        // The chained assignment writes 0 everywhere, and the TotalBet setter runs with 0, so the
        // button states update.
        TotalBet = Globals.betCount = totalSingleBet = totalDoubleBet = totalTripleBet = val;
        totalWinText.text = Globals.ConvertToDisplayMoney(0);
        Globals.TotalWin = 0;
        Globals.m_winObj.Clear();

        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0) {

            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);

            m_lastBetButton.interactable = isLastBetPresent;
            if (!AutoSpinControler.thisObj.flag)
                history.interactable = info.interactable = true;
            m_autoButton.interactable = true;
            Globals.tripleUndoStack.Clear();
            UIInteractable = true;
            WheelRotationScript.wheelRotationScript.m_exitButton.interactable = true;
            WheelRotationScript.wheelRotationScript.autoInputField.interactable = true;
            autoButton.interactable = true;
            m_removeToggle.interactable = false;
            m_removeToggle.isOn = false;
        }
        if (AutoSpinControler.thisObj != null)
            AutoSpinControler.thisObj.loop = false;
    }
    #endregion

    #region BUTTON_RESET

    /// <summary>
    /// Reset the Single Bet.
    /// </summary>
    public void SingleBetReset(Button button = null) {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || button != null && AutoSpinControler.thisObj.spin != 0) return;
        List<int> buttonIndices = new List<int>();
        List<int> betValue = new List<int>();
        for (int i = 0; i < singleBetButtons.Length; i++) {
            if (singleBet[i] > 0) {
                buttonIndices.Add(i);
                betValue.Add(-singleBet[i]);
                TotalBet -= singleBet[i];
                singleBet[i] = 0;
                Globals.betCount--;
                singleBetButtons[i].GetComponent<SingleBetButtonScript>().GUIUpdate();
            }
        }
        // If this leaves nothing staked while double-up is showing, the last-bet button takes its
        // place and is enabled.
        if (TotalBet == 0 && m_doubleUpButton.IsActive()) {
            m_doubleUpButton.interactable = false;
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = true;
        }
        AddToTripleUndo(Enumerable.Repeat("SingleBetButton", buttonIndices.Count).ToArray(), buttonIndices.ToArray(), betValue.ToArray());
        // On desktop, the win marker of the single slot for the stored result's last digit (winno
        // % 10) is hidden and returned to the position ShoWin saved.
        if (!Globals.isMobile) {
            SingleBetButtonScript.m_singleBUtScript[winno % 10].m_win.gameObject.SetActive(false);
            SingleBetButtonScript.m_singleBUtScript[winno % 10].m_win.transform.localPosition = winPos[0];
        }
        if (!Globals.isMobile) {
            SingleBetButtonScript.m_singleBUtScript[winno % 10].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reset the Double Bet.
    /// </summary>
    public void DoubleBetReset(Button button = null) {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || button != null && AutoSpinControler.thisObj.spin != 0) return;
        List<int> buttonIndices = new List<int>();
        List<int> betValue = new List<int>();

        for (int i = 0; i < doubleBetButtons.Length; i++) {
            if (doubleBet[i] > 0) {
                buttonIndices.Add(i);
                betValue.Add(-doubleBet[i]);
                TotalBet -= doubleBet[i];
                doubleBet[i] = 0;
                Globals.betCount--;
                doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
            }
        }
        if (TotalBet == 0 && m_doubleUpButton.IsActive()) {
            m_doubleUpButton.interactable = false;
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = true;
        }
        AddToTripleUndo(Enumerable.Repeat("DoubleBetButton", buttonIndices.Count).ToArray(), buttonIndices.ToArray(), betValue.ToArray());
        if (!Globals.isMobile) {
            DoubleBetButtonsScript.m_doubleButtonScript[winno % 100].m_win.gameObject.SetActive(false);
            DoubleBetButtonsScript.m_doubleButtonScript[winno % 100].m_win.transform.localPosition = winPos[1];
            DoubleBetButtonsScript.m_doubleButtonScript[winno % 100].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Same pattern over all 1000 triple stakes, bounded by trippleBet.Length rather than by the
    /// button count. Afterwards every triple button redraws.
    /// </summary>
    public void TripleBetReset(Button button = null) {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable || button != null && AutoSpinControler.thisObj.spin != 0) return;
        List<int> buttonIndices = new List<int>();
        List<int> betValue = new List<int>();

        for (int i = 0; i < trippleBet.Length; i++) {
            if (trippleBet[i] > 0) {
                buttonIndices.Add(i);
                betValue.Add(-trippleBet[i]);
                TotalBet -= trippleBet[i];
                Globals.betCount--;
                trippleBet[i] = 0;
            }
        }
        if (TotalBet == 0 && m_doubleUpButton.IsActive()) {
            m_doubleUpButton.interactable = false;
            m_doubleUpButton.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
            m_lastBetButton.interactable = true;
        }
        AddToTripleUndo(Enumerable.Repeat("TrippleBetButton", buttonIndices.Count).ToArray(), buttonIndices.ToArray(), betValue.ToArray());
        if (!Globals.isMobile) {
            // The slot's script and marker are checked before use. The marker is reset only when
            // both exist.
            TrippleBetButtonScript bt = m_trippleBUtScript[winno % 100];
            if (bt != null && bt.m_win != null && bt.m_win.gameObject != null) {
                bt.m_win.gameObject.SetActive(false);
                bt.m_win.transform.localPosition = winPos[2];
                bt.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < trippleBetButtons.Length; i++) {
            trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
        }

    }
    #endregion

    #region UI/DOUBLE_UP

    /// <summary>
    /// Double Up the Current Bet.
    /// </summary>
    public void DoubleBet() {
        OnToggleClickScript.togleClick = false;
        if (!Globals.boolInteractable) return;
        if (drtype[0] == 'F' && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Minutes < 0) {
            MessageBox.Show("No More Bets Please");
            return;
        }
        List<int> curButtonList = new List<int>();
        List<int> curBetList = new List<int>();
        List<string> buttonTag = new List<string>();
        bool betPlaced = false;
        if (UIInteractable) {
            int[] temp = new int[3];
            int Maximumofall = 0;
            temp[0] = singleBet.Max();
            temp[1] = doubleBet.Max();
            temp[2] = trippleBet.Max();

            Maximumofall = temp.Max();

            // With 300 staked, the balance must be at least 600; otherwise "Low Points" is shown.
            if (Globals.UserMoney >= TotalBet * 2) {
                // Each type's largest stake is checked against that type's max. With a single max
                // of 5000, one single stake of 3000 blocks the whole double-up.
                if (temp[0] * 2 <= Globals.m_trippleSingleMaxLimit && temp[1] * 2 <= Globals.m_trippleDoubleMaxLimit && temp[2] * 2 <= Globals.m_trippleMaxLimit) {
                    for (int i = 0; i < singleBet.Length; i++) {
                        if (singleBet[i] != 0 && lsingleBet[i] != 0) {
                            TotalBet += singleBet[i];
                            curButtonList.Add(i);
                            curBetList.Add(singleBet[i]);
                            buttonTag.Add("SingleBetButton");
                            betPlaced = true;
                            // The undo amount recorded is the stake before doubling, so an undo
                            // after 25 became 50 takes it back to 25.
                            singleBet[i] += singleBet[i];
                            singleBetButtons[i].GetComponent<SingleBetButtonScript>().GUIUpdate();
                        }
                    }
                    for (int i = 0; i < doubleBet.Length; i++) {
                        if (doubleBet[i] != 0 && ldoubleBet[i] != 0) {
                            TotalBet += doubleBet[i];
                            curButtonList.Add(i);
                            curBetList.Add(doubleBet[i]);
                            buttonTag.Add("DoubleBetButton");
                            betPlaced = true;
                            doubleBet[i] += doubleBet[i];
                            doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
                        }
                    }
                    for (int i = 0; i < trippleBet.Length; i++) {
                        if (trippleBet[i] != 0 && ltrippleBet[i] != 0) {
                            TotalBet += trippleBet[i];
                            curButtonList.Add(i);
                            curBetList.Add(trippleBet[i]);
                            buttonTag.Add("TrippleBetButton");
                            betPlaced = true;
                            // Triple stakes double without per-button redraws; the loop after the
                            // undo push refreshes the visible pane.
                            trippleBet[i] += trippleBet[i];
                        }
                    }

                    if (betPlaced) {
                        betPlaced = false;
                        AddToTripleUndo(buttonTag.ToArray(), curButtonList.ToArray(), curBetList.ToArray());
                    }
                    for (int i = 0; i < trippleBetButtons.Length; i++) {
                        trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
                    }
                }
                else {
                    // The message names the type holding the largest stake overall, the first one
                    // on a tie, and is then shown again from Server_Error.
                    switch (Array.IndexOf(temp, Maximumofall)) {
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
            else {
                Globals.Server_Error = "Low Balance";
                // Server_Error ends up as "Low Points", the text that is displayed.
                MessageBox.Show(Globals.Server_Error = "Low Points"); ;
            }
        }
    }
    #endregion

    #region UI/INFO

    /// <summary>
    /// Open the Info window or  History Window.
    /// </summary>
    /// <param name="btName">Button Name.</param>
    public void InfoWindowShow(Button btName) {
        if (UIInteractable) {
            GetComponent<Canvas>().enabled = false;
            InfoWindowPrefab.SetActive(true);
            GameObject historyList = InfoWindowPrefab.transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryList").gameObject;
            GameObject mobHistoryList = InfoWindowPrefab.transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryListMob").gameObject;

            if (!Globals.isMobile) {
                historyList.SetActive(true);
                if (btName == history) {
                    History.m_history.OpenHistory();
                }
                mobHistoryList.SetActive(false);
            }
            else {
                mobHistoryList.SetActive(true);
                if (btName == history) {
                    History.m_history.OpenHistory();
                }
                historyList.SetActive(false);
            }
            if (btName == info) {
                StartCoroutine(ToggleValueChanged(InfoWindowPrefab.GetComponent<InfoScript>().toggleGameRules));
            }
            else if (btName == history) {
                StartCoroutine(ToggleValueChanged(InfoWindowPrefab.GetComponent<InfoScript>().toggleHistory));
            }
        }
    }

    /// <summary>
    /// Sets the toggle at the end of the current frame, after the window activated in
    /// InfoWindowShow, rather than in the same call.
    /// </summary>
    IEnumerator ToggleValueChanged(Toggle toggle) {
        yield return new WaitForEndOfFrame();
        toggle.isOn = true;
    }

    public void HistoryClose() {
        GetComponent<Canvas>().enabled = true;

    }
    /// <summary>
    /// Close the Info Window.
    /// </summary>
    public void InfoWindowClose() {
        if (infoWindow != null) {
            Destroy(infoWindow);
        }
    }

    #endregion

    #region HELPER_FUNCTIONS
    /// <summary>
    /// GameObject.FindGameObjectsWithTag returns only active objects, in no guaranteed order.
    /// Sorting by numeric name produces arrays aligned with the bet indices.
    /// </summary>
    private GameObject[] FindGameObjectsWithTagAdv(string tag) {
        GameObject[] temp = GameObject.FindGameObjectsWithTag(tag);
        Array.Sort(temp, CompareGameObjectsNames);
        return temp;
    }
    private int CompareGameObjectsNames(GameObject x, GameObject y) {
        // Names are compared as integers, so "10" sorts after "9". A name that is not numeric
        // makes the sort throw.
        return Int32.Parse(x.name).CompareTo(Int32.Parse(y.name));
    }
    #endregion
    #region Win_Result
    /// <summary>
    /// Shows the round's result. On desktop it writes the total win. For each stake type with a bet
    /// on the winning slot, it hides the button image, rewrites the stake text, queues the marker
    /// in Globals.m_winObj and saves its position in winPos. Markers use speed 1500 for single,
    /// 1200 for double and 900 for triple. On desktop StartBlink follows.
    /// </summary>
    public void ShoWin() {
        if (!Globals.isMobile) totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        if (GetWinningNumber() >= 0) {
            winno = -1;
            if (drtype.Contains("F")) {
                winno = Globals.valTripleTimer;
            }
            else if (drtype.Contains("O")) {
                winno = Globals.valTripleSpin;
            }
            int zerobet_single, zerobet;
            int tripwin = winno % 1000;
            zerobet = (winno) % 100;
            zerobet_single = (winno) % 10;
            Globals.WinObjs obj = new Globals.WinObjs();
            int n = Globals.isMobile ? 2 : 3;
            if (singleBet[zerobet_single] > 0) {
                SingleBetButtonScript.m_singleBUtScript[zerobet_single].ButtonImageTransform.gameObject.SetActive(false);
                // templastbet is still true from the last Play if it submitted at least one stake.
                // Only then are the markers made visible.
                if (templastbet) {
                    SingleBetButtonScript.m_singleBUtScript[zerobet_single].m_win.gameObject.SetActive(true);
                    SingleBetButtonScript.m_singleBUtScript[zerobet_single].m_win.GetChild(3).gameObject.SetActive(true);
                }
                SingleBetButtonScript.m_singleBUtScript[zerobet_single].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = singleBet[zerobet_single].ToString();
                obj.m_sped = 1500;
                obj.WinObj = SingleBetButtonScript.m_singleBUtScript[zerobet_single].m_win.gameObject;
                Globals.m_winObj.Add(obj);
                winPos[0] = SingleBetButtonScript.m_singleBUtScript[zerobet_single].m_win.GetChild(3).transform.localPosition;
            }
            if (doubleBet[zerobet] > 0) {
                DoubleBetButtonsScript.m_doubleButtonScript[zerobet].ButtonImageTransform.gameObject.SetActive(false);
                if (templastbet) {
                    DoubleBetButtonsScript.m_doubleButtonScript[zerobet].m_win.gameObject.SetActive(true);
                    DoubleBetButtonsScript.m_doubleButtonScript[zerobet].m_win.GetChild(3).gameObject.SetActive(true);
                }
                DoubleBetButtonsScript.m_doubleButtonScript[zerobet].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = doubleBet[zerobet].ToString();
                obj = new Globals.WinObjs();
                obj.m_sped = 1200;
                obj.WinObj = DoubleBetButtonsScript.m_doubleButtonScript[zerobet].m_win.gameObject;
                Globals.m_winObj.Add(obj);
                winPos[1] = DoubleBetButtonsScript.m_doubleButtonScript[zerobet].m_win.GetChild(3).transform.localPosition;
            }
            // The triple pane holding the result is selected before the slot is touched, so
            // m_trippleBUtScript[tripwin % 100] refers to the winning number's button.
            Toggle[] t = Globals.isMobile ? m_toglesMobile : m_toglesDesktop;
            if (trippleBet[tripwin] > 0) {

                // Pane by hundreds: 0–99 is pane 0 and 900–999 is pane 9. For example, 472 sets
                // offset 400 and turns on toggle 4.
                if (tripwin >= 0 && tripwin <= 99) {
                    TrippleBetButtonScript.paneSelected = 0;
                    t[0].isOn = true;
                }
                else if (tripwin >= 100 && tripwin <= 199) {
                    TrippleBetButtonScript.paneSelected = 100;
                    t[1].isOn = true;
                }
                else if (tripwin >= 200 && tripwin <= 299) {
                    TrippleBetButtonScript.paneSelected = 200;
                    t[2].isOn = true;
                }
                else if (tripwin >= 300 && tripwin <= 399) {
                    TrippleBetButtonScript.paneSelected = 300;
                    t[3].isOn = true;
                }
                else if (tripwin >= 400 && tripwin <= 499) {
                    TrippleBetButtonScript.paneSelected = 400;
                    t[4].isOn = true;
                }
                else if (tripwin >= 500 && tripwin <= 599) {
                    TrippleBetButtonScript.paneSelected = 500;
                    t[5].isOn = true;
                }
                else if (tripwin >= 600 && tripwin <= 699) {
                    TrippleBetButtonScript.paneSelected = 600;
                    t[6].isOn = true;
                }
                else if (tripwin >= 700 && tripwin <= 799) {
                    TrippleBetButtonScript.paneSelected = 700;
                    t[7].isOn = true;
                }
                else if (tripwin >= 800 && tripwin <= 899) {
                    TrippleBetButtonScript.paneSelected = 800;
                    t[8].isOn = true;
                }
                else if (tripwin >= 900 && tripwin <= 999) {
                    TrippleBetButtonScript.paneSelected = 900;
                    t[9].isOn = true;
                }
                for (int i = 0; i < trippleBetButtons.Length; i++)
                    trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();

                m_trippleBUtScript[tripwin % 100].transform.GetChild(n).Find("ButtonLabel").GetComponent<Text>().text = tripwin < 10 ?
                        ("00" + tripwin.ToString()) :
                        tripwin >= 10 && tripwin < 100 ?
                            ("0" + tripwin.ToString()) :
                            tripwin.ToString();
                m_trippleBUtScript[tripwin % 100].ButtonImageTransform.gameObject.SetActive(false);
                // The triple marker is queued and its position saved only when templastbet is
                // true. Single and double markers above are queued whenever their slot has a
                // stake.
                if (templastbet) {
                    m_trippleBUtScript[tripwin % 100].m_win.gameObject.SetActive(true);
                    m_trippleBUtScript[tripwin % 100].m_win.GetChild(3).gameObject.SetActive(true);
                    obj = new Globals.WinObjs();
                    obj.WinObj = m_trippleBUtScript[tripwin % 100].m_win.gameObject;
                    print(obj.WinObj.name);
                    obj.m_sped = 900;
                    Globals.m_winObj.Add(obj);
                    winPos[2] = m_trippleBUtScript[tripwin % 100].m_win.GetChild(3).transform.localPosition;
                }
                m_trippleBUtScript[tripwin % 100].transform.GetChild(n).Find("BetValue").GetComponent<Text>().text = trippleBet[tripwin].ToString();
            }
            if (!Globals.isMobile) {
                m_blink = true;
                StartCoroutine("StartBlink");
            }
        }
    }
    /// <summary>
    /// Runs ColorCount for three seconds, then stops it by name. With no queued win objects, OffWin
    /// starts right away; Move is started afterwards.
    /// </summary>
    IEnumerator StartBlink() {
        StartCoroutine("ColorCount");
        yield return new WaitForSeconds(3f);
        StopCoroutine("ColorCount");
        if (Globals.m_winObj.Count == 0) {
            StartCoroutine("OffWin");
            yield return null;
        }
        StartCoroutine("Move");
    }
    #endregion

    #region RCHISTORY
    /// <summary>
    /// Fills objHistory with one row per history entry, from the last index down to 0. The row
    /// prefab depends on Globals.isrolling and platform. Opening balance appears only on an entry
    /// whose draw time differs from the previous entry, and closing balance only where it differs
    /// from the next. The bottom totals come from Globals.grandbet and grandwin.
    /// </summary>
    public void TripleTimerHistory(GameObject objHistory) {
        double totalBet = 0, grandwin = 0;
        tempHistory = objHistory;
        string currentTime;
        GameObject tempElement=null;
        if (Globals.isrolling == 0) {
            if (!Globals.isMobile) {
                tempHistory.transform.Find("HistoryElement").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElementRC").gameObject.SetActive(false);
            } else {
                tempHistory.transform.Find("HistoryElementMob").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElementRCMob").gameObject.SetActive(false);
            }
        }
        else {
            if (!Globals.isMobile) {
                tempHistory.transform.Find("HistoryElementRC").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElement").gameObject.SetActive(false);
            } else {
                tempHistory.transform.Find("HistoryElementRCMob").gameObject.SetActive(true);
                tempHistory.transform.Find("HistoryElementMob").gameObject.SetActive(false);
            }
        }
        for (int i = Globals.listHistory.Count - 1; i >= 0; i--) {
            currentTime = "";
            if (Globals.isrolling == 0) {
                if (!Globals.isMobile) {
                    tempElement = Instantiate(objElement) as GameObject;
                } else {
                    tempElement = Instantiate(m_objElementMob) as GameObject;
                }
            }
            else {
                if (!Globals.isMobile) {
                    tempElement = Instantiate(m_objElementRc) as GameObject;
                } else {
                    tempElement = Instantiate(m_objElementRcMob) as GameObject;
                }
            }
            tempElement.transform.SetParent(tempHistory.transform, false);

            //if its the last then close balance will be the final close balance
            if (i == 0) {
                tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            }
            else if (i <= Globals.listHistory.Count - 1) {
                currentTime = Globals.listHistory[i].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeNow = Convert.ToInt32(currentTime);
                currentTime = Globals.listHistory[i - 1].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeBefore = Convert.ToInt32(currentTime);
                if (timeNow == timeBefore) {
                    tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
                else {
                    tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }
            }
            else {
                tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
            }

            // The last entry always shows its closing balance. Others show it only when the next
            // entry's draw time differs, so i + 1 is always in range here.
            if (i == Globals.listHistory.Count - 1) {
                tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            }
            else if (i >= 0) {
                currentTime = Globals.listHistory[i].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeNow = Convert.ToInt32(currentTime);
                currentTime = Globals.listHistory[i + 1].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeAfter = Convert.ToInt32(currentTime);
                if (timeNow == timeAfter) {
                    tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
                else {
                    tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
            }
            else {
                tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
            }

            tempElement.transform.Find("PlayDraw").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].play_draw;

            tempElement.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            tempElement.transform.Find("Date").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].date;
            tempElement.transform.Find("TotalBet").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].total_bet;
            // Convert.ToInt32 throws on total_bet text that is not numeric.
            totalBet += Convert.ToInt32(Globals.listHistory[i].total_bet);
            tempElement.transform.Find("TotalWin").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].total_win;

            tempElement.transform.Find("balanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;

            if (tempElement.transform.Find("RollingCommision") != null) {
                tempElement.transform.Find("RollingCommision").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
            }

            // Only WIN_LOSS transactions add to the local win sum. A total_win that fails to parse
            // adds nothing.
            try {
                if (Globals.listHistory[i].trantype == (int)Globals.TransactionType.WIN_LOSS) {
                    grandwin += Convert.ToInt32(Globals.listHistory[i].total_win);
                }
            }
            catch (Exception) {
                grandwin += 0;
            }

            // Both cells get the transaction id parsed from trans_id, for their
            // TripleHistoryDetailScript.
            tempElement.transform.Find("TotalBet").GetComponent<TripleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            tempElement.transform.Find("TotalWin").GetComponent<TripleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            int num1;
            // The result shows as its last three digits, zero-padded: 1472 shows "472" and 7 shows
            // "007". Text that fails to parse, or a negative value, leaves the cell empty.
            try {
                num1 = Convert.ToInt32(Globals.listHistory[i].result);
            }
            catch {
                num1 = -1;
            }
            if (num1 >= 0) {
                num1 = (num1) % 1000;
                string str = "";
                if (num1 < 10) {
                    str = "00" + num1.ToString();
                }
                else if (num1 < 100) {
                    str = "0" + num1.ToString();
                }
                else {
                    str = num1.ToString();
                }
                tempElement.transform.Find("Result").GetComponentInChildren<Text>().text = str;
            }
            else {
                tempElement.transform.Find("Result").GetComponentInChildren<Text>().text = "";
            }
        }
        // The grand totals are written if both objects are found by name. A missing object's
        // exception is caught and ignored.
        try {
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
        catch (Exception) {

        }
    }


    /// <summary>
    /// Builds the same rows as TripleTimerHistory for indices from startHistoryindex up to, but not
    /// including, endHistoryindex. Each row is parented under the info window's desktop or mobile
    /// list, found by name. Rows go to sibling index 1 in increasing order, so the last one added
    /// sits highest. The range must lie within listHistory.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex) {
        double totalBet = 0, grandwin = 0;
        string currentTime;
        GameObject tempElement = null;
        for (var i = startHistoryindex; i < endHistoryindex; i++) {
            currentTime = "";
            if (Globals.isrolling == 0) {
                if (!Globals.isMobile) {
                    tempElement = Instantiate(objElement) as GameObject;
                    tempElement.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryList").transform, false);
                } else {
                    tempElement = Instantiate(m_objElementMob) as GameObject;
                    tempElement.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryListMob").transform, false);
                }
            } else {
                if (!Globals.isMobile) {
                    tempElement = Instantiate(m_objElementRc) as GameObject;
                    tempElement.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryList").transform, false);
                } else {
                    tempElement = Instantiate(m_objElementRcMob) as GameObject;
                    tempElement.transform.SetParent(GameObject.Find("InfoWindowNew").transform.Find("HistoryWindow").Find("Panel").Find("PanelHistoryListMob").transform, false);
                }
            }
            tempElement.transform.SetSiblingIndex(1);
            tempElement.SetActive(true);

            //if its the last then close balance will be the final close balance
            if (i == 0) {
                tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            } else if (i <= Globals.listHistory.Count - 1) {
                currentTime = Globals.listHistory[i].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeNow = Convert.ToInt32(currentTime);
                currentTime = Globals.listHistory[i - 1].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeBefore = Convert.ToInt32(currentTime);
                if (timeNow == timeBefore) {
                    tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                } else {
                    tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }
            } else {
                tempElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
            }

            if (i == Globals.listHistory.Count - 1) {
                tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            } else if (i >= 0) {
                currentTime = Globals.listHistory[i].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeNow = Convert.ToInt32(currentTime);
                currentTime = Globals.listHistory[i + 1].play_draw;
                currentTime = currentTime.Replace(":", "");
                timeAfter = Convert.ToInt32(currentTime);
                if (timeNow == timeAfter) {
                    tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                } else {
                    tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
            } else {
                tempElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
            }

            tempElement.transform.Find("PlayDraw").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].play_draw;

            tempElement.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            tempElement.transform.Find("Date").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].date;
            tempElement.transform.Find("TotalBet").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].total_bet;
            totalBet += Convert.ToInt32(Globals.listHistory[i].total_bet);
            tempElement.transform.Find("TotalWin").GetComponentInChildren<Text>().text =
                Globals.listHistory[i].total_win;

            tempElement.transform.Find("balanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;

            if (tempElement.transform.Find("RollingCommision") != null) {
                tempElement.transform.Find("RollingCommision").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
            }

            try {
                if (Globals.listHistory[i].trantype == (int)Globals.TransactionType.WIN_LOSS) {
                    grandwin += Convert.ToInt32(Globals.listHistory[i].total_win);
                }
            }
            catch (Exception) {
                grandwin += 0;
            }

            tempElement.transform.Find("TotalBet").GetComponent<TripleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            tempElement.transform.Find("TotalWin").GetComponent<TripleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            int num1;
            try {
                num1 = Convert.ToInt32(Globals.listHistory[i].result);
            }
            catch {
                num1 = -1;
            }
            if (num1 >= 0) {
                num1 = (num1) % 1000;
                string str = "";
                if (num1 < 10) {
                    str = "00" + num1.ToString();
                }
                else if (num1 < 100) {
                    str = "0" + num1.ToString();
                }
                else {
                    str = num1.ToString();
                }
                tempElement.transform.Find("Result").GetComponentInChildren<Text>().text = str;
            }
            else {
                tempElement.transform.Find("Result").GetComponentInChildren<Text>().text = "";
            }
        }
        try {
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
        catch (Exception) {

        }
    }
    #endregion
    #region EXIT

    /// <summary>
    /// Exit to Game Menu.
    /// </summary>
    public void ExitToMenu() {
        Exit = true;
        ClearAllGlobals();
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
    }



    /// <summary>
    /// Clears bets, draw results, history and both stored results, sets CurrentGameNumber to -1 and
    /// reopens input. ClearBets does nothing while boolInteractable is false, but the TotalBet and
    /// betCount resets here apply anyway.
    /// </summary>
    public void ClearAllGlobals() {
        ClearBets();
        WheelRotationScript.winners = new int[3];
        TotalBet = 0;
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.valTripleSpin = Globals.valTripleTimer = 0;
        Globals.TotalWin = TotalBet = 0;
        Globals.CurrentGameNumber = -1;
        Globals.betCount = 0;
        boolShowTripleResultList = false;
        UIInteractable = true;

    }
    #endregion
    #region Counter
    /// <summary>
    /// Loops once per frame until the remaining time reaches 0:0:0. It updates the timer text and
    /// counter and opens betting while more than five seconds remain. The 15-second warning plays
    /// once. At 5–1 seconds it locks input, closes the info and history windows, submits stakes and
    /// plays the closing sounds. OffWin starts it again for the next round.
    /// </summary>
    public IEnumerator Countdown() {
        while (true) {
            countDownText.text = Globals.GetRemainingTime();
            counter = Globals.timeRemaining.Minutes * 60 + Globals.timeRemaining.Seconds;
            // This reopen branch also needs boolclipUnder15. Once the 15-second warning has fired,
            // input is not reopened again in this round.
            if (Globals.timeRemaining.Minutes >= 0 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15) {
                UIInteractable = true;
                history.interactable = true;
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15) {
                boolclipUnder15 = false;
                StartCoroutine("PlayClipUnder15");
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5) {
                // With Globals.boolInteractable false, undo, the reset methods, last bet and
                // double-up all return early until something sets it true again.
                Globals.boolInteractable = false;
                UIInteractable = false;
                m_exitButton.interactable = false;
                m_autoButton.interactable = false;
                m_lastBetButton.interactable = false;
                history.interactable = false;
                info.interactable = false;
                if (InfoWindowPrefab.activeSelf) {
                    InfoWindowPrefab.SetActive(false);
                    HistoryClose();
                }
                if (GameObject.Find("HistoryDetail(Clone)") != null)
                    Destroy(GameObject.Find("HistoryDetail(Clone)"));
                if (GameObject.Find("HistoryDetailMob(Clone)") != null) {
                    Destroy(GameObject.Find("HistoryDetailMob(Clone)"));
                }
                PlayNoMoreBets();
                // Play runs only when something is staked. A round with no stakes passes without a
                // submission.
                if (Globals.TotalBet > 0) Play();
                boolclipUnder15 = true;
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");

            }
            // At exactly zero, the 5-second latch is set for the next round and the coroutine
            // ends.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0) {
                boolclipUnder5 = true;
                StopCoroutine("Countdown");
                yield break;
            }
            // The text is red at 5 seconds or less, yellow at 15 or less and green otherwise; red
            // and yellow apply only when hours and minutes are both 0.
            countDownText.color = Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 ? Color.red :
                Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 ?
                    Color.yellow : Color.green;
            yield return new WaitForEndOfFrame();
        }
    }


    /// <summary>
    /// Plays the warning clip ten times, one second apart. countUner15 is a field, so it is reset
    /// to 0 at the end, ready for the next round.
    /// </summary>
    IEnumerator PlayClipUnder15() {
        while (countUner15 < 10) {
            GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            countUner15++;
            yield return new WaitForSeconds(1);
        }
        countUner15 = 0;
    }
    /// <summary>
    /// Opens with clipNoMoreBets, which Countdown has also just played through PlayNoMoreBets. It
    /// then plays the 5-second clip five times, one second apart, and resets its counter.
    /// </summary>
    IEnumerator PlayClipUnder5() {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        while (countUner5 < 5) {
            GetComponent<AudioSource>().PlayOneShot(clipUnder5);
            countUner5++;
            yield return new WaitForSeconds(1);
        }
        countUner5 = 0;
    }
    public void PlayNoMoreBets() {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
    }
    #endregion
    #endregion

}
