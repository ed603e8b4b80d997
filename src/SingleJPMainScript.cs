/*
 * Runs the main screen of a ten-digit draw game. It keeps each digit's stake in static arrays and
 * validates the stakes before submitting them to Client. It can replay the last submitted stakes
 * or double them, and it undoes changes through a stack shared in Globals. The TotalBet setter
 * links the pooled stake to whether the clear, undo, remove and play buttons can be pressed. In
 * timer mode, Countdown locks the board in the last five seconds; after a result, ShoWin marks the
 * winning digit, StartBlink runs the blink, and OffWin clears the bets and restarts Countdown. It
 * also fills the recent-result strip, the history rows and the server clock from Globals.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using System.Linq;
using System.Drawing;
using Image = UnityEngine.UI.Image;
using UnityEngine.SceneManagement;
using Color = UnityEngine.Color;
using DG.Tweening;

/// <summary>
/// Much of the state is static, so other scripts and the static TotalBet setter read it without a
/// reference. Instance members are reached through mainScript, which Awake and Start set.
/// </summary>
public class SingleJPMainScript : MonoBehaviour
{
    /// <summary>
    /// Can be pressed only while TotalBet is above zero, which the TotalBet setter enforces. Play,
    /// Undone and ClearBets also switch it off.
    /// </summary>
    public Toggle m_removeToggle;

    public string messageTriple;
    public int m_bets;

    /// <summary>
    /// Blink phase for the winning markers. ColorCount flips it about every dozen frames, ShoWin
    /// sets it true before starting the blink, and OffWin resets it to false.
    /// </summary>
    private bool m_blink = false;
    private bool Exit = false;
    public static bool GUIUpadteFlag = true;
    public static bool removeFlag = false;

    /// <summary>
    /// Backing flag for UIInteractable. It is static, so every instance and other scripts share one
    /// lock state.
    /// </summary>
    public static bool boolTripleUIInteractable = true;
    public static bool boolAnimover = false;
    public static bool boolSubmitVal = false;
    public static bool boolShowTripleResultList = true;
    /// <summary>
    /// Becomes true once Play has submitted a positive stake. OnClickLastBet refuses to run while
    /// it is false, and ClearBets uses it to decide whether the last-bet button can be pressed.
    /// </summary>
    public static bool isLastBetPresent = false;
    public bool ShowTripleWin { get; private set; }

    /// <summary>
    /// ClearBets zeroes these per-kind totals together with Globals.betCount.
    /// </summary>
    public static int totalSingleBet = 0;
    public static int totalDoubleBet = 0;
    public static int totalTripleBet = 0;

    public static int totalSingleBetWin = 0;
    public static int totalDoubleBetWin = 0;
    public static int totalTripleBetWin = 0;

    /// <summary>
    /// Sum of the stakes copied into lsingleBet by Play. OnClickLastBet compares it with
    /// Globals.UserMoney before restoring them; for example, stakes of 10 and 20 give 30.
    /// </summary>
    public static int totalLastBet = 0;

    /// <summary>
    /// Start sets this to 5 and ClearAllGlobals sets it to 0.
    /// </summary>
    public static int chipSelected = 0;

    /// <summary>
    /// Whole seconds left in the round (minutes × 60 + seconds), recomputed by Countdown on every
    /// frame.
    /// </summary>
    public static int counter = 1000;

    /// <summary>
    /// True only for a round in which Play actually submitted stakes. It controls both the copy
    /// into the last-bet arrays and whether ShoWin shows the win marker.
    /// </summary>
    private bool templastbet = false;

    /// <summary>
    /// Frame counters for the two blink phases in ColorCount; when one passes 10, m_blink flips.
    /// </summary>
    private int m_timerOff = 0;
    private int m_timeron = 0;

    /// <summary>
    /// Winning number taken from Globals.valST in ShoWin. SingleBetReset uses its last digit (winno
    /// % 10) to hide that button's marker.
    /// </summary>
    private int winno = 0;

    private float m_sped;
    private int m_bettypelen;

    /// <summary>
    /// Stake per bet index. A single-bet index is the digit itself, 0–9, and matches
    /// singleBetButtons; the double and triple arrays use indices 0–99 and 0–999.
    /// </summary>
    public static int[] singleBet = new int[10];
    public static int[] doubleBet = new int[100];
    public static int[] trippleBet = new int[1000];

    /// <summary>
    /// Stakes from the last submitted round. Play fills only lsingleBet. DoubleBet doubles a stake
    /// only where the matching last-round entry is also nonzero.
    /// </summary>
    public static int[] lsingleBet = new int[10];
    public static int[] ldoubleBet = new int[100];
    public static int[] ltrippleBet = new int[1000];

    public static string drtype = "";
    public static string message = "";

    /// <summary>
    /// PlaceBetOddOrEven appends the requested "Odd" or "Even" string here on every call.
    /// </summary>
    public static List<string> m_betTypes = new List<string>();

    /// <summary>
    /// Draw times from the history list parsed as HHMM integers ("14:30" becomes 1430).
    /// TripleTimerHistory uses them to tell whether neighbouring rows belong to the same draw.
    /// </summary>
    private int timeNow = 0;
    private int timeBefore = 0;
    private int timeAfter = 0;

    /// <summary>
    /// Count how many times each warning clip has played; each audio coroutine resets its counter
    /// when it finishes.
    /// </summary>
    private int countUner15 = 0;
    private int countUner5 = 0;

    /// <summary>
    /// Countdown picks index 0 at five seconds or less, index 1 at fifteen or less, and index 2
    /// otherwise, so the array needs at least three entries.
    /// </summary>
    public Color[] countdownColors;
    public Color[] resultColors;

    private float DrawTime = 0;
    public Text txtplayerid;
    public Text txttranid;
    GameObject infoWindow;

    public GameObject m_reportPopup;

    public GameObject objServerTime;
    public GameObject objServerDate;
    private GameObject objListParent;

    public GameObject m_screenBlock;
    public GameObject InfoWindowPrefab;
    public GameObject exitMsgPrefab;

    public static GameObject previousGameObject;
    public GameObject eventSystemGameObject;

    public GameObject objHistoryToggle;
    public GameObject objPayoutToggle;
    public GameObject objRulesToggle;
    public GameObject arrow;
    public GameObject messageBox;
    public GameObject objPrefabElement;

    public GameObject objPlay;
    public GameObject objCountdownTimer;

    public GameObject m_upObj;
    public GameObject m_downObj;

    public GameObject objElement;
    public GameObject tempHistory;
    public GameObject m_objElementRc;
    public GameObject m_objElementMob;
    public GameObject m_objElementRcMob;

    public Button m_autoButton;

    public Button m_doubleUpButton;
    public Button m_lastBetButton;
    public Button undoButton;
    public Button info;
    public Button history;

    public Button clearButton;
    public Button autoButton;
    public Button homeButton;
    public Button Resultbtn;
    public Button Reportbtn;

    public Button m_oddBut;
    public Button m_evenButt;

    /// <summary>
    /// Indexed by digit, the same way as singleBet. PlaceBetOddOrEven relies on index parity
    /// matching the digit's parity.
    /// </summary>
    public GameObject[] singleBetButtons;
    public static GameObject[] doubleBetButtons;
    public static GameObject[] trippleBetButtons;
    /// <summary>
    /// Start allocates 100 slots. Undone reaches a triple stake's script through index % 100, so
    /// triple indices 45, 145 and 945 share slot 45.
    /// </summary>
    public static TrippleBetButtonScript[] m_trippleBUtScript;

    public WheelRotationScript wheelRotationScript;

    public Text balanceText;
    public Text totalPlayText;
    public Text totalWinText;
    public Text countDownText;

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

    /// <summary>
    /// SingleBetReset moves the winning button's m_win marker back to this local position after a
    /// round.
    /// </summary>
    [HideInInspector]
    public Vector3 winPos;

    public Text Winnostxt;

    public AudioClip m_clip;
    public AudioClip clipUnder15;
    public AudioClip clipNoMoreBets;
    public AudioClip clipUnder5;
    public AudioClip win;
    public AudioClip win1;

    public GameObject timerimg;

    public GameObject m_winimage;

    /// <summary>
    /// ShoWin chooses between these two sets according to Globals.isMobile.
    /// </summary>
    public Toggle[] m_toglesDesktop;
    public Toggle[] m_toglesMobile;

    public GameObject CircleCountDown;
    public GameObject Sphere;

    public Toggle[] triplePaneToggles;

    public InputField BarcodeInputFiled;
    /// <summary>
    /// Plain integer set and read through SetFlag and GetFlag; nothing else in the class changes
    /// it.
    /// </summary>
    int Flag = 0;

    int winNumber;

    private string BarcodeNumber = "";
    private int escapeNumber = 1;

    public Sprite resSprite;
    /// <summary>
    /// Set in both Awake and Start. The static TotalBet setter reaches instance buttons through it,
    /// so it must be set before TotalBet is first assigned.
    /// </summary>
    public static SingleJPMainScript mainScript;
    public Canvas m_ResultCanvas;
    public Canvas m_ReportCanvas;
    public Canvas m_gamewiseReportCanvas;
    public static EventSystem eventSystem;

    public Text printertext;

    public GameObject ReprintPanel;


    /// <summary>
    /// Ten colour strings, one for each digit. ShowSingletargetResult parses the one matching a
    /// result row's digit text with ColorParse.
    /// </summary>
    public string[] colorstarr = {"#310863", "#D67005", "#0065C6", "#B5A102", "#31B939", "#EC0F68", "#6E509F",
        "#D90B08", "#DC6C05", "#088E9C"};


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
    /// Reads Globals.UserMoney on every access instead of keeping its own copy.
    /// </summary>
    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }

    void Awake()
    {
        mainScript = this;
    }

    /// <summary>
    /// Sets the calendar to the current date before asking ResultSheet to load, so the sheet opens
    /// on today's results.
    /// </summary>
    public void OpenResultCanvas()
    {
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = DateTime.Now;
        ResultSheet.M_Obj.SelectedDate();
    }

    /// <summary>
    /// Sphere is hidden while the popup is open, and CloseReportPopup shows it again.
    /// </summary>
    public void OpenReportPopup()
    {
        m_reportPopup.gameObject.SetActive(true);
        Sphere.SetActive(false);
    }

    public void CloseReportPopup()
    {
        m_reportPopup.gameObject.SetActive(false);
        Sphere.SetActive(true);
    }

    /// <summary>
    /// Closing the popup through CloseReportPopup also turns Sphere back on while the report canvas
    /// is shown.
    /// </summary>
    public void OpenReportCanvas()
    {
        m_ReportCanvas.enabled = true;
        CloseReportPopup();
        Globals.SelectedDateCalendare = DateTime.Now;
    }

    public void OpenGamewiseCanvas()
    {
        m_gamewiseReportCanvas.enabled = true;
        CloseReportPopup();
        Globals.SelectedDateCalendare = DateTime.Now;
    }

    /// <summary>
    /// Refuses to open in the final five seconds (0:00:05 or less), the same window in which
    /// Countdown locks the board and closes this canvas.
    /// </summary>
    public void OpenAdvanceDrawCanvas()
    {
        if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0)
        {
            return;
        }
        AdvanceDraw.Advobj.M_AdvanceDrawCanvas.GetComponent<Canvas>().enabled = true;
        AdvanceDraw.Advobj.AdvanceDrawCreate();
    }

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no object carries this name, so the scene must contain
        // one named "TestingText".
        GameObject.Find("TestingText").transform.GetComponent<Text>().text = Globals.TestingText;
        Client.clientObj.trans_id = 0;
        VirtualKeybourdScript.current = EventSystem.current;
        // Play, clear and undo start disabled. The TotalBet setter enables them once a stake
        // exists.
        clearButton.interactable=undoButton.interactable=objPlay.GetComponent<Button>().interactable = false;
        m_trippleBUtScript = new TrippleBetButtonScript[100];
        txtplayerid.text = Globals.machine.ToString();
        // Assigned before the TotalBet = 0 below, because that setter reaches buttons through
        // mainScript.
        mainScript = this;
        Globals.grandbet = 0;
        Globals.grandwin = 0;

        Globals.totalBettext = totalPlayText;
        Globals.balanceText = balanceText;

        Globals.UserMoney = Globals.UserMoney;
        // The speed is five physics steps' worth of time per call; a fixedDeltaTime of 0.02 gives
        // 0.1.
        m_sped = 5 * Time.fixedDeltaTime;
        // Goes through the setter, which also resets the button states when AutoSpinControler is
        // present in manual mode.
        TotalBet = 0;
        Globals.ecount = 0;

        totalWinText.text = Globals.ConvertToDisplayMoney(0);

        Exit = false;
        isLastBetPresent = templastbet = false;
        eventSystem = EventSystem.current;


        // The last-bet button stays off until a round has been submitted. These three listeners
        // are wired up in code, not in the Inspector.
        m_lastBetButton.interactable = false;
        m_lastBetButton.onClick.AddListener(() => { OnClickLastBet(); });
        undoButton.onClick.AddListener(() => { Undone(); });
        info.onClick.AddListener(() => { InfoWindowShow(info); });


        boolShowTripleResultList = true;
        // "ST" skips loading draws. A drtype containing "F" runs the timer flow with Countdown and
        // the result strip. One containing "O" runs the spin flow, which hides the timer and opens
        // the board at once. "F" is tested first, so a value containing both letters takes the
        // timer path.
        if (drtype != "ST")
        {
            Globals.GetLastDrawForTime();
            Globals.GetLastDraw();

            objListParent = GameObject.Find("ResultList");

            if (drtype.Contains("F"))
            {
                StartCoroutine(Countdown());
                ShowSingletargetResult(true);
                objCountdownTimer.SetActive(true);
                CircleCountDown.SetActive(true);
            }
            else if (drtype.Contains("O"))
            {
                objCountdownTimer.SetActive(false);
                CircleCountDown.SetActive(false);
                objPlay.SetActive(true);

                objCountdownTimer.SetActive(false);
                CircleCountDown.SetActive(false);
                // In spin mode there is no countdown to unlock the board, so it is unlocked here.
                UIInteractable = true;
                timerimg.SetActive(false);
                m_lastBetButton.interactable = isLastBetPresent;
            }
        }

        autoButton.gameObject.SetActive(true);

        m_removeToggle.interactable = false;

        chipSelected = 5;

        // Looked up by its full scene name; AdvanceDraw uses this reference to show the
        // advance-draw count on the main screen.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");

        printertext.gameObject.SetActive(false);

        GameSwtichOnTab.OnOffTabs(true);



    }

    public void QuitGame()
    {
        Application.Quit();
    }
    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs(false);
    }
    /// <summary>
    /// "Even" stakes digits 0, 2, 4, 6 and 8, and "Odd" stakes 1, 3, 5, 7 and 9, so with ten
    /// buttons each call touches five of them. Undone's "Odd" and "Even" branches consume five
    /// stack entries to match. Any other string stakes nothing but is still appended to m_betTypes.
    /// </summary>
    public void PlaceBetOddOrEven(string type )
    {
        for (int i = 0; i < singleBetButtons.Length;i++)
        {
            if(type == "Even")
            {
                if (i % 2 == 0)
                {
                    singleBetButtons[i].GetComponent<SingleJPBetButtons>().CommonBetplace("Even");
                }
            }
            else if(type == "Odd")
            {
                if (i % 2 != 0)
                {
                    singleBetButtons[i].GetComponent<SingleJPBetButtons>().CommonBetplace("Odd");
                }
            }
                
        }
        m_betTypes.Add(type);
    }

    /// <summary>
    /// With nothing staked it only switches the remove toggle off. Otherwise it asks every digit
    /// button to refresh its display.
    /// </summary>
    public void RemoveBet()
    {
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
                singleBetButtons[i].GetComponent<SingleJPBetButtons>().GuiUpdateSingleTimerTriple();
            }
        }
    }

    /// <summary>
    /// On desktop the setter also shows the screen blocker whenever interaction is off; on mobile
    /// it changes only the flag.
    /// </summary>
    public bool UIInteractable
    {
        get
        {
            return boolTripleUIInteractable;
        }
        set
        {
            boolTripleUIInteractable = value;
            if (Globals.isMobile == false)
            {
                m_screenBlock.gameObject.SetActive(!boolTripleUIInteractable);
            }
        }

    }

    /// <summary>
    /// Pressing F12 moves focus to the barcode field and simulates a click on it, so a scanner's
    /// keystrokes go there. The key is matched by its name string.
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;

        if (e.isKey)
        {

            if (e.keyCode.ToString() == "F12")
            {

                EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
                BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
            }


        }
    }

    /// <summary>
    /// Refreshes the server clock every frame: the time uses a 24-hour clock followed by an AM/PM
    /// marker, and the date is day-month-year.
    /// </summary>
    void Update()
    {
        objServerTime.GetComponent<Text>().text = textspace = Globals.GetServerTime().ToString("HH:mm:ss tt");
        objServerDate.GetComponent<Text>().text = textspace2 = Globals.GetServerTime().ToString("dd-MM-yyyy");
    }
    string textspace = null, textspace2 = null;
    bool m_remove = false;
    private bool m_removeActive = false;

    /// <summary>
    /// Pops one undo entry and subtracts each recorded delta from its stake. Entries pushed by a
    /// reset hold negative deltas, so subtracting them puts the stakes back. Nothing happens while
    /// Globals.boolInteractable is false or the stack is empty.
    /// </summary>
    private void Undone()
    {
        if (Globals.boolInteractable == false)
            return;

        if (Globals.tripleUndoStack.Count > 0)
        {
            Globals.TripleUndo undo = Globals.tripleUndoStack.Pop();

            // Once the last entry is gone, the controls return to their no-stake layout, and the
            // last-bet button reappears and becomes available if a previous round exists.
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


            if (undo.prevButtonIndices != null)
            {
                for (int i = 0; i < undo.prevButtonIndices.Length; i++)
                {
                    switch (undo.prevButtonTag[i])
                    {

                        // betCount counts digits with a nonzero stake. If the slot was empty
                        // before the subtraction, the undo is bringing a stake back, so the count
                        // goes up. If the slot becomes empty afterwards, the count goes down.
                        // Example: undoing a −20 reset entry on an empty slot gives count +1 and a
                        // stake of 20, while undoing a +20 placement on a slot holding 20 gives a
                        // stake of 0 and count −1.
                        case "SingleBetButton":
                            if (singleBet[undo.prevButtonIndices[i]] == 0)
                                Globals.betCount++;
                            singleBet[undo.prevButtonIndices[i]] -= undo.prevBets[i];
                            TotalBet -= undo.prevBets[i];
                            SingleJPBetButtons.m_singleBUtScript[undo.prevButtonIndices[i]].GuiUpdateSingleTimerTriple();
                            if (singleBet[undo.prevButtonIndices[i]] == 0)
                                Globals.betCount--;
                            break;

                        case "DoubleBetButton":
                            if (doubleBet[undo.prevButtonIndices[i]] == 0)
                                Globals.betCount++;
                            doubleBet[undo.prevButtonIndices[i]] -= undo.prevBets[i];
                            TotalBet -= undo.prevBets[i];
                            DoubleBetButtonsScript.m_doubleButtonScript[undo.prevButtonIndices[i]].GUIUpdate();
                            if (doubleBet[undo.prevButtonIndices[i]] == 0)
                                Globals.betCount--;
                            break;

                        case "TrippleBetButton":
                            if (trippleBet[undo.prevButtonIndices[i]] == 0)
                                Globals.betCount++;
                            trippleBet[undo.prevButtonIndices[i]] -= undo.prevBets[i];
                            TotalBet -= undo.prevBets[i];
                            // Triple stakes refresh their display through the 100-slot script
                            // array, so index 345 updates script 45.
                            m_trippleBUtScript[undo.prevButtonIndices[i] % 100].GUIUpdate();
                            if (trippleBet[undo.prevButtonIndices[i]] == 0)
                                Globals.betCount--;
                            break;

                        // An odd or even placement spans five entries. The current one is handled
                        // first and four more are popped, so at least four entries must lie
                        // beneath it. Only element 0 of each entry is read.
                        case "Odd":
                            for (int j = 0; j < 5; j++)
                            {
                                if (j > 0)
                                {
                                    undo = Globals.tripleUndoStack.Pop();
                                }
                                if (singleBet[undo.prevButtonIndices[0]] == 0)
                                    Globals.betCount++;
                                singleBet[undo.prevButtonIndices[0]] -= undo.prevBets[0];
                                TotalBet -= undo.prevBets[0];
                                SingleJPBetButtons.m_singleBUtScript[undo.prevButtonIndices[0]].GuiUpdateSingleTimerTriple();
                                if (singleBet[undo.prevButtonIndices[0]] == 0)
                                    Globals.betCount--;

                            }
                            break;

                        case "Even":
                            for (int j = 0; j < 5; j++)
                            {
                                if (j > 0)
                                {
                                    undo = Globals.tripleUndoStack.Pop();
                                }
                                if (singleBet[undo.prevButtonIndices[0]] == 0)
                                    Globals.betCount++;
                                singleBet[undo.prevButtonIndices[0]] -= undo.prevBets[0];
                                TotalBet -= undo.prevBets[0];
                                SingleJPBetButtons.m_singleBUtScript[undo.prevButtonIndices[0]].GuiUpdateSingleTimerTriple();
                                if (singleBet[undo.prevButtonIndices[0]] == 0)
                                    Globals.betCount--;

                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The three arrays are parallel, and position i pairs a bet kind's tag, its index and the
    /// stake change. Placements record positive changes and resets record negative ones, which
    /// Undone subtracts.
    /// </summary>
    public static void AddToTripleUndo(string[] prevButtonTags, int[] currentButton, int[] bet)
    {
        Globals.TripleUndo undo = new Globals.TripleUndo();
        undo.prevButtonTag = prevButtonTags;
        undo.prevButtonIndices = currentButton;
        undo.prevBets = bet;
        Globals.tripleUndoStack.Push(undo);
    }

    /// <summary>
    /// Adds rows to the "ResultList" parent for draws it does not show yet. Child 0 is not a result
    /// row, so childCount − 1 is the number already shown. When nothing is shown yet, every result
    /// is added. Otherwise only the newest Count − shown results are added; for example, 12 results
    /// and 10 rows add indices 10 and 11.
    /// </summary>
    public void ShowSingletargetResult(bool lastres)
    {

        bool m_Previous = false;
        if (Globals.DrawResultList.Count > 0)
        {
            boolShowTripleResultList = false;
            int[] SingleTargetResult = new int[3];
            int startIdex = Globals.DrawResultList.Count - (objListParent.transform.childCount - 1);
            if (startIdex == -1)
                startIdex = 1;

            if (objListParent.transform.childCount == 1)
            {
                startIdex = Globals.DrawResultList.Count;
            }
            else
            {
                // m_Previous switches the indexing below from the start of DrawResultList to its
                // tail.
                m_Previous = true;
            }

            for (int i = 0; i < startIdex; i++)
            {
                GameObject lastResult = Instantiate(objPrefabElement);
                lastResult.transform.SetParent(objListParent.transform, false);

                // Each new row goes to sibling index 1, just under child 0, so the most recently
                // added draw appears at the top of the list.
                lastResult.transform.SetSiblingIndex(1);

                string slno = System.Text.Encoding.ASCII.GetString(!m_Previous ? Globals.DrawResultList[i].slno : Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (startIdex - 1) + i].slno);
                string result = System.Text.Encoding.ASCII.GetString(!m_Previous ? Globals.DrawResultList[i].prize_no : Globals.DrawResultList[Globals.DrawResultList.Count -1 -(startIdex-1) +i].prize_no);
                string draw_time = System.Text.Encoding.ASCII.GetString(!m_Previous ? Globals.DrawResultList[i].draw_time : Globals.DrawResultList[Globals.DrawResultList.Count -1 - (startIdex-1) +i].draw_time);

                // The stored prize number plus one is shown as a multiplier, so "2" is displayed
                // as "3x".
                int drawResult = int.Parse(result) + 1;

                // Only the first character of the serial number is kept; it is the digit that
                // picks the row's colour.
                slno = slno.Substring(0, 1);

                // The first four characters of the draw time are shown with a colon after the
                // second, so "1430" becomes "14:30".
                lastResult.transform.GetChild(0).GetComponentInChildren<Text>().text = draw_time.Substring(0, 4).Insert(2, ":");
                lastResult.transform.GetChild(1).GetComponentInChildren<Text>().text = drawResult.ToString() + "x";
                lastResult.transform.GetChild(2).GetComponentInChildren<Text>().text = slno;


                // The new row is child 1, so child 2 is the row added just before it. That earlier
                // row is recoloured from colorstarr using its own digit text, which means each row
                // gets its colour when the next row is inserted above it.
                if (objListParent.transform.childCount > 2)
                {
                    objListParent.transform.GetChild(2).GetComponentInChildren<Image>().color = ColorParse(colorstarr[int.Parse(objListParent.transform.GetChild(2).GetChild(2).GetComponentInChildren<Text>().text)]);

                }
            }
            // When lastres is set, the newest draw's digit and jackpot multiplier are also pushed
            // to the wheel, if the wheel script exists.
            if (lastres)
            {
                if (SingleJPRotateWheelScript.objRatatewheescript != null)
                {
                    if (Globals.DrawResultList != null)
                    {
                        if (Globals.DrawResultList.Count > 1)
                        {
                            SingleJPRotateWheelScript.objRatatewheescript.SetWheelNumbers(int.Parse(System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno)));
                            SingleJPRotateWheelScript.objRatatewheescript.SetJackpotNumber(int.Parse(System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].prize_no)));
                        }
                        else
                        {
                            SingleJPRotateWheelScript.objRatatewheescript.SetWheelNumbers(int.Parse(System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno)));
                            SingleJPRotateWheelScript.objRatatewheescript.SetJackpotNumber(int.Parse(System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].prize_no)));
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Accepts six hex digits with an optional "#" or "0x" prefix and reads them as red, green and
    /// blue pairs. For example, "#1A2B3C" gives 26, 43 and 60. Alpha is always 255, characters
    /// after the sixth are ignored, and fewer than six digits makes Substring throw.
    /// </summary>
    public UnityEngine.Color ColorParse(string hexstring)
    {
        // remove # and 0x if the string contains it
        if (hexstring.StartsWith("#"))
            hexstring = hexstring.Substring(1);

        if (hexstring.StartsWith("0x"))
            hexstring = hexstring.Substring(2);

        // substract the values from the string 
        var r = Byte.Parse(hexstring.Substring(0, 2), NumberStyles.HexNumber);
        var g = Byte.Parse(hexstring.Substring(2, 2), NumberStyles.HexNumber);
        var b = Byte.Parse(hexstring.Substring(4, 2), NumberStyles.HexNumber);

        return new UnityEngine.Color32(r, g, b, 255);
    }

    /// <summary>
    /// Holds the blink targets of the win objects visited in ColorCount; the slot index cycles
    /// through 0 and 1.
    /// </summary>
    public GameObject[] m_winresetPos = new GameObject[3];

    /// <summary>
    /// Writes the winning digit's stake into its bet-value label and shows that label's image only
    /// when the stake is above zero. It then loops forever: at the end of each frame it shows or
    /// hides the blink child of each win object and of the winning button's m_win according to
    /// m_blink. StartBlink stops it after three seconds.
    /// </summary>
    IEnumerator ColorCount()
    {

        if (winno == -1)
            yield return null;

        int num1 = SingleJPRotateWheelScript.winno;

        int num2 = 0, num3 = 3;

        print(SingleJPBetButtons.m_singleBUtScript[num1].transform.GetChild(num3).gameObject.name + " butn");
        SingleJPBetButtons.m_singleBUtScript[num1].transform.GetChild(num3).Find("BetValue").GetComponent<Text>().text = singleBet[num1] > 0 ? singleBet[num1].ToString() : "";
        
        SingleJPBetButtons.m_singleBUtScript[num1].transform.GetChild(num3).GetComponent<Image>().enabled = singleBet[num1] > 0;
        
        
        

        yield return null;

        while (true)
        {
            yield return new WaitForEndOfFrame();
            num2 = 0;
            foreach (Globals.WinObjs winObj in Globals.m_winObj)
            {

                winObj.WinObj.transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(m_blink);
                m_winresetPos[num2] = winObj.WinObj.transform.GetChild(1).gameObject;
                if (++num2 == 2)
                    num2 = 0;
            }
            SingleJPBetButtons.m_singleBUtScript[num1].m_win.gameObject.SetActive(true);
            SingleJPBetButtons.m_singleBUtScript[num1].m_win.GetChild(1).gameObject.SetActive(m_blink);
            // Whichever counter belongs to the current phase climbs one step per frame. When it
            // passes 10 it resets and m_blink flips, so each phase lasts about a dozen frames.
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
                m_timerOff++;
            else
                m_timeron++;
        }
    }


    /// <summary>
    /// Ignored while the board is locked. Sphere is hidden while the info window is open.
    /// </summary>
    public void InfoWindowShow(Button btName)
    {
        if (UIInteractable == false)
        {
            return;
        }
        InfoWindowPrefab.SetActive(true);
        Sphere.SetActive(false);
    }

    /// <summary>
    /// When Globals.ecount is nonzero it goes straight to OffWin. Otherwise it moves every win
    /// object toward m_downObj once per frame. The Lerp fraction is speed × deltaTime ÷ distance,
    /// so each step covers about speed × deltaTime units. For example, distance 100, speed 50 and
    /// deltaTime 0.02 give a fraction of 0.01, which moves the object 1 unit.
    /// </summary>
    IEnumerator Move()
    {

        if (Globals.ecount != 0)
        {
            StartCoroutine("OffWin");
        }
        else if (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0)
        {
            yield return new WaitForSeconds(0);
            while (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0)
            {

                yield return new WaitForEndOfFrame();
                float journeyLength, cntFraction;


                int i = 0;
                int k = 0;

                if (Globals.m_winObj.Count > 0)
                {
                    for (i = 0; i < Globals.m_winObj.Count; i++)
                    {

                        journeyLength = Vector2.Distance(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position) * 1;
                        cntFraction = (Globals.m_winObj[i].m_sped * Time.deltaTime) / journeyLength;
                        Globals.m_winObj[i].WinObj.transform.position = Vector2.Lerp(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position, cntFraction);

                        // k counts objects that have reached the exact target. When every object
                        // has arrived, the list is emptied and OffWin starts.
                        if (Vector2.Distance(Globals.m_winObj[i].WinObj.transform.position, m_downObj.transform.position) <= 0)
                        {
                            k++;
                        }
                        if (k == Globals.m_winObj.Count)
                        {
                            Globals.m_winObj.Clear();


                            foreach (Globals.WinObjs winObj in Globals.m_winObj)
                            {
                                winObj.WinObj.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                            }
                            StartCoroutine("OffWin");
                        }
                    }
                }

            }
        }

    }

    /// <summary>
    /// Splits a three-digit number into hundreds, tens and units: 345 gives 3, 4 and 5. Higher
    /// digits are dropped by the % 10.
    /// </summary>
    void SeparateNumbers(out int num1, out int num2, out int num3, int input)
    {
        num1 = (input / 100) % 10;
        num2 = (input / 10) % 10;
        num3 = input % 10;
    }

    /// <summary>
    /// The value lives in Globals.TotalBet. The setter changes buttons only when AutoSpinControler
    /// exists and is not auto-spinning (spin == 0). At zero, clear and remove are switched off, and
    /// undo stays available only while the undo stack holds entries, so a reset can still be
    /// undone. drtype must be non-empty because its first character is read.
    /// </summary>
    public static float TotalBet
    {
        get { return Globals.TotalBet; }

        set
        {

            Globals.TotalBet = value;
            if (AutoSpinControler.thisObj != null)
            {
                if (AutoSpinControler.thisObj.spin == 0)
                {

                    if (Globals.TotalBet <= 0)
                    {
                        mainScript.clearButton.interactable = false;
                        if (Globals.tripleUndoStack.Count <= 0)
                            mainScript.undoButton.interactable = false;
                        else
                            mainScript.undoButton.interactable = true;
                        mainScript.m_removeToggle.interactable = false;
                        mainScript.m_removeToggle.isOn = false;
                        if (drtype[0] == 'O')
                        {
                            mainScript.objPlay.GetComponent<Button>().interactable = false;
                        }
                    }
                    else
                    {
                        // With a positive stake, clear, undo and remove turn on, and play turns on
                        // unless the auto-spin flag is set.
                        mainScript.clearButton.interactable = true;
                        mainScript.undoButton.interactable = true;
                        mainScript.m_removeToggle.interactable = true;
                        if (AutoSpinControler.thisObj.flag == false)
                            mainScript.objPlay.GetComponent<Button>().interactable = true;


                    }

                }
            }
        }

    }

    /// <summary>
    /// Checks every nonzero single stake against the lower and upper limits before anything is
    /// locked. If the stakes pass, it locks the board, submits them through Client when TotalBet is
    /// positive, and records them as the last bet.
    /// </summary>
    public void Play()
    {
        Debug.Log("KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK");	
        print("Play()");
        for (int k = 0; k < singleBet.Length; k++)
        {
            if (singleBet[k] != 0)
            {
                // An out-of-range stake shows a message and returns before anything is locked or
                // submitted, so the stakes stay editable.
                if (singleBet[k] < Globals.SingleLowerLimitValue)
                {

                    MessageBox.Show("Minimum BetLimit " + Globals.SingleLowerLimitValue);
                    return;
                }
                else if (singleBet[k] > Globals.SingleUpperLimitValue)
                {
                    MessageBox.Show("Minimum BetLimit " + Globals.SingleUpperLimitValue);
                    return;
                }
            }
        }

        m_oddBut.interactable = m_evenButt.interactable = false;
        UIInteractable = false;
        templastbet = false;
        undoButton.interactable = clearButton.interactable = false;
        m_removeToggle.interactable = false;
        m_removeToggle.isOn = false;
        // An input field that is still open is hidden and forgotten before submitting, so nothing
        // edits a stake afterwards.
        if (Globals.currentInputField != null)
        {
            Globals.currentInputField.gameObject.SetActive(false);
            Globals.currentInputField = null;
        }


        if (TotalBet > 0)
        {
            // templastbet is set only when a submission actually happens. An empty board therefore
            // still locks, but leaves the previous last bet unchanged.
            templastbet = true;
            Client.clientObj.Submit_Data(gameObject);

        }
        objPlay.GetComponent<Button>().interactable = m_lastBetButton.interactable = false;
        history.interactable = false;
        info.interactable = false;
        m_lastBetButton.gameObject.SetActive(true);
        m_doubleUpButton.gameObject.SetActive(false);
        autoButton.interactable = false;
        if (m_removeToggle.isOn == true)
        {
            m_removeToggle.isOn = false;
        }
        // Copies the submitted single stakes into lsingleBet and adds them up into totalLastBet;
        // stakes of 10 on 3 and 20 on 7 give 30.
        if (templastbet)
        {
            totalLastBet = 0;
            isLastBetPresent = templastbet;
            for (int i = 0; i < singleBet.Length; i++)
            {
                lsingleBet[i] = singleBet[i];
                totalLastBet += singleBet[i];
            }
        }

    }

    /// <summary>
    /// Ends a round. It resets the blink state, calls Globals.RestartBroadcastReseiver(false),
    /// waits one second, hides every win marker, clears the stakes and resets the wheel animation.
    /// In timer mode it then starts the next Countdown.
    /// </summary>
    public IEnumerator OffWin()
    {

        m_blink = false;
        m_timerOff = 0;
        m_timeron = 0;
        Globals.RestartBroadcastReseiver(false);
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < SingleJPBetButtons.m_singleBUtScript.Length; i++)
        {
            if (SingleJPBetButtons.m_singleBUtScript[i].m_win != null)
                SingleJPBetButtons.m_singleBUtScript[i].m_win.gameObject.SetActive(false);
        }
        mainScript.txttranid.text = "";
        // ClearBets returns early while Globals.boolInteractable is false, so the round's lock has
        // to be lifted before this call.
        ClearBets();
        SingleJPRotateWheelScript.objRatatewheescript.ResetAnim();
        if (drtype[0] == 'F')
        {
            StartCoroutine("Countdown");
        }

        yield return null;

    }

    /// <summary>
    /// Restores the last submitted single stakes after checking, in order, the lock, the balance
    /// against totalLastBet, and whether a last bet exists. The board is cleared first. The whole
    /// restore is then recorded as one undo entry, so a single Undo removes all of it.
    /// </summary>
    public void OnClickLastBet()
    {

        if (Globals.boolInteractable == false)
        {
            return;
        }
        if (totalLastBet > Globals.UserMoney)
        {
            MessageBox.Show("Low Balance");
            return;
        }
        List<int> currentbutton = new List<int>();
        List<int> currentbet = new List<int>();
        List<string> currentButtonNames = new List<string>();
        bool add = false;
        if (isLastBetPresent == false)
        {
            Globals.Server_Error = "No last bet is available.";
            MessageBox.Show(Globals.Server_Error);
            return;
        }
        // ClearBets empties the undo stack in manual mode, so the only entry left afterwards is
        // the one pushed below.
        ClearBets();
        if (AutoSpinControler.thisObj != null)
        {
            if (AutoSpinControler.thisObj.spin == 0)
            {
                undoButton.interactable = true;
                m_removeToggle.interactable = true;

                m_doubleUpButton.gameObject.SetActive(true);
                m_lastBetButton.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < lsingleBet.Length; i++)
        {
            if (lsingleBet[i] != 0)
            {
                singleBet[i] = lsingleBet[i];
                TotalBet += lsingleBet[i];
                // Each restored digit counts as one staked button, starting from the zero that
                // ClearBets set.
                Globals.betCount++;
                singleBetButtons[i].GetComponent<SingleJPBetButtons>().GuiUpdateSingleTimerTriple();

                currentbutton.Add(i);
                currentbet.Add(lsingleBet[i]);
                currentButtonNames.Add("SingleBetButton");
                add = true;
            }

        }
        if (AutoSpinControler.thisObj != null)
        {
            if (AutoSpinControler.thisObj.spin == 0)
            {
                if (add == true)
                {
                    add = false;


                    // In manual mode, once something was restored the double-up button takes the
                    // last-bet button's place.
                    m_doubleUpButton.gameObject.SetActive(true);
                    m_doubleUpButton.interactable = true;
                    m_lastBetButton.interactable = false;

                    m_lastBetButton.gameObject.SetActive(false);
                    AddToTripleUndo(currentButtonNames.ToArray(), currentbutton.ToArray(), currentbet.ToArray());
                }
            }
        }

    }

    public bool isLastBetAvailable()
    {
        return isLastBetPresent;
    }

    public void SingleJpCancelTicket()
    {
        Client.clientObj.CancelTranRequest();
    }

    public void SingleJpReprintTicket()
    {
        Sphere.gameObject.SetActive(false);

        ReprintPanel.SetActive(true);
    }

    public void SphareEnable()
    {
        Sphere.gameObject.SetActive(true);

    }

    /// <summary>
    /// Resets the advance-draw selection, all totals and the win display, and empties the
    /// win-object list. In manual mode it also returns every control to its open state and empties
    /// the undo stack, which drops the entry SingleBetReset just pushed. It does nothing while
    /// Globals.boolInteractable is false. AutoSpinControler.thisObj must exist when the last line
    /// runs.
    /// </summary>
    public void ClearBets()
    {
        if (Globals.boolInteractable == false)
        {
            return;
        }
        SingleBetReset();

        Globals.SelectedAdvanceDraw.Clear();
        // The alpha of 0 makes the advance-draw badge transparent, and its label text is emptied.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";

        totalSingleBet = totalDoubleBet = totalTripleBet = Globals.betCount = 0;
        TotalBet = 0;
        Globals.TotalWin = 0;
        totalWinText.text = Globals.ConvertToDisplayMoney(0);

        Globals.m_winObj.Clear();

        if (AutoSpinControler.thisObj != null)
        {
            if (AutoSpinControler.thisObj.spin == 0)
            {
                m_doubleUpButton.gameObject.SetActive(false);
                m_lastBetButton.gameObject.SetActive(true);
                m_lastBetButton.interactable = isLastBetPresent;
                if (AutoSpinControler.thisObj.flag == false)
                {
                    // History and info become available again only when auto-spin is not flagged.
                    // The other controls are re-enabled whenever spin is 0.
                    history.interactable = info.interactable = true;
                }
                Resultbtn.interactable = true;
                Reportbtn.interactable = true;
                homeButton.interactable = true;
                m_oddBut.interactable = true;
                m_evenButt.interactable = true;
                m_autoButton.interactable = true;
                undoButton.interactable = false;

                for (int i = 0; i < singleBetButtons.Length; i++)
                {
                    singleBetButtons[i].GetComponent<Button>().interactable = true;
                }
                Globals.tripleUndoStack.Clear();
                UIInteractable = true;
                m_removeToggle.interactable = false;
                m_removeToggle.isOn = false;


            }
        }
        AutoSpinControler.thisObj.loop = false;
    }

    /// <summary>
    /// Zeroes every single stake and records the removed amounts as negative deltas in one undo
    /// entry. For example, 10 on digit 2 and 30 on digit 5 give indices [2,5] and deltas [−10,−30],
    /// and Undone puts both stakes back. A call coming from a button during auto-spin is ignored.
    /// An entry is pushed even when nothing was staked; undoing it changes no stake.
    /// </summary>
    public void SingleBetReset(Button button = null)
    {
        if (Globals.boolInteractable == false || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> currentbutton = new List<int>();
        List<int> currentbet = new List<int>();
        for (int i = 0; i < singleBetButtons.Length; i++)
        {
            if (singleBet[i] > 0)
            {
                currentbutton.Add(i);
                currentbet.Add(-singleBet[i]);
                TotalBet -= singleBet[i];
                singleBet[i] = 0;
                Globals.betCount--;

                singleBetButtons[i].GetComponent<SingleJPBetButtons>().GuiUpdateSingleTimerTriple();
            }
        }
        // Once the board is empty, the double-up button gives way to the last-bet button.
        if (TotalBet == 0)
        {
            if (m_doubleUpButton.IsActive())
            {
                m_doubleUpButton.interactable = false;
                m_doubleUpButton.gameObject.SetActive(false);
                m_lastBetButton.gameObject.SetActive(true);
                m_lastBetButton.interactable = true;
            }
        }
        AddToTripleUndo(Enumerable.Repeat("SingleBetButton", currentbutton.Count).ToArray(), currentbutton.ToArray(), currentbet.ToArray());
        // Returns the winning button's marker to winPos and hides it, along with the image at
        // child 3 of the button for winno's last digit.
        SingleJPBetButtons.m_singleBUtScript[SingleJPRotateWheelScript.winno].m_win.transform.localPosition = winPos;

        SingleJPBetButtons.m_singleBUtScript[SingleJPRotateWheelScript.winno].m_win.gameObject.SetActive(false);

        SingleJPBetButtons.m_singleBUtScript[winno % 10].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);



    }

    /// <summary>
    /// Doubles every stake whose matching last-round entry is also nonzero. Each doubled stake adds
    /// its old value to TotalBet and to one shared undo entry; for example, singleBet[4] = 25
    /// becomes 50, with +25 recorded. It runs only while the board is interactable. It requires a
    /// balance of at least twice TotalBet, and the largest stake across all three arrays, once
    /// doubled, must stay within the single upper limit.
    /// </summary>
    public void DoubleBet()
    {
        if (Globals.boolInteractable == false)
        {
            return;
        }



        if (drtype[0] == 'F' && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Minutes < 0)
        {

            MessageBox.Show("No More Bets Please");
            return;

        }

        List<int> currentbutton = new List<int>();
        List<int> currentbet = new List<int>();
        List<string> currentButtonNames = new List<string>();
        bool add = false;
        if (UIInteractable)
        {
            // max holds the largest single, double and triple stakes, and totalmax is the largest
            // of the three.
            int[] max = new int[3];
            int totalmax = 0;
            max[0] = singleBet.Max();
            max[1] = doubleBet.Max();
            max[2] = trippleBet.Max();
            totalmax = max.Max();
            if (Globals.UserMoney >= TotalBet * 2)
            {
                if (totalmax * 2 <= Globals.SingleUpperLimitValue)
                {
                    if (totalmax * 2 <= Globals.SingleUpperLimitValue)
                    {
                        for (int i = 0; i < singleBet.Length; i++)
                        {
                            if (singleBet[i] != 0 && lsingleBet[i] != 0)
                            {
                                TotalBet += singleBet[i];
                                currentbutton.Add(i);
                                currentbet.Add(singleBet[i]);
                                currentButtonNames.Add("SingleBetButton");
                                add = true;
                                singleBet[i] += singleBet[i];
                                singleBetButtons[i].GetComponent<SingleJPBetButtons>().GuiUpdateSingleTimerTriple();
                            }
                        }

                        for (int i = 0; i < doubleBet.Length; i++)
                        {
                            if (doubleBet[i] != 0 && ldoubleBet[i] != 0)
                            {
                                TotalBet += doubleBet[i];
                                currentbutton.Add(i);
                                currentbet.Add(doubleBet[i]);
                                currentButtonNames.Add("DoubleBetButton");
                                add = true;
                                doubleBet[i] += doubleBet[i];
                                // Double stakes refresh their button here; triple stakes are only
                                // changed in the array.
                                doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
                            }
                        }

                        for (int i = 0; i < trippleBet.Length; i++)
                        {
                            if (trippleBet[i] != 0 && ltrippleBet[i] != 0)
                            {
                                TotalBet += trippleBet[i];
                                currentbutton.Add(i);
                                currentbet.Add(trippleBet[i]);
                                currentButtonNames.Add("TrippleBetButton");
                                add = true;
                                trippleBet[i] += trippleBet[i];
                            }
                        }
                        if (add == true)
                        {
                            add = false;
                            AddToTripleUndo(currentButtonNames.ToArray(), currentbutton.ToArray(), currentbet.ToArray());
                        }
                    }
                    else
                    {
                        switch (System.Array.IndexOf(max, totalmax))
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
    /// Returns the objects with the tag sorted numerically by name, so "2" comes before "10". Every
    /// name must parse as an integer, or the comparison throws.
    /// </summary>
    GameObject[] FindGameObjectsWithTagAdv(string tag)
    {
        GameObject[] ListObj;
        ListObj = GameObject.FindGameObjectsWithTag(tag);
        System.Array.Sort(ListObj, CompareGameObjectsNames);
        return ListObj;
    }

    int CompareGameObjectsNames(GameObject x, GameObject y)
    {
        return int.Parse(x.name).CompareTo(int.Parse(y.name));
    }

    /// <summary>
    /// "F" returns the timer jackpot value and "O" the spin jackpot value. Any other drtype returns
    /// −1. "F" is checked first.
    /// </summary>
    public static int GetJackpotNumber()
    {
        if (drtype.Contains("F"))
        {
            return Globals.valJackpotTimer;
        }
        else if (drtype.Contains("O"))
        {
            return Globals.valJackpotSpin;
        }
        else
        {
            UnityEngine.Debug.Log(" Result is -1");
            return -1;
        }

    }

    public static int GetWinningNumber()
    {

        return Globals.valST;

    }

    /// <summary>
    /// Globals.valST is the single store for the winning number; GetWinningNumber and ShoWin read
    /// it back.
    /// </summary>
    public static void SetWinningNumber(int winno)
    {
        Globals.valST = winno;
    }

    /// <summary>
    /// Updates the win total and marks the single button of the drawn digit (valST, set for timer
    /// and spin draws alike).
    /// </summary>
    public void ShoWin()
    {
        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

        // A negative winno means there is no result to mark, so only the win total is updated.
        winno = GetWinningNumber();
        if (winno >= 0)
        {

            // The values are the last three, two and one digits; 1234 gives 234, 34 and 4. Only
            // three, the units digit, is used below.
            int one = winno % 1000;
            int two = winno % 100;
            int three = winno % 10;


            // The bet-value label is child 2 of a digit button on mobile and child 3 on desktop.
            int BetValIndex = Globals.isMobile ? 2 : 3;
            if (singleBet[three] > 0)
            {
                SingleJPBetButtons.m_singleBUtScript[three].ButtonImageTransform.gameObject.SetActive(false);
                // The win marker appears only when this round's stakes were actually submitted.
                if (templastbet)
                {
                    SingleJPBetButtons.m_singleBUtScript[three].m_win.gameObject.SetActive(true);
                    SingleJPBetButtons.m_singleBUtScript[three].m_win.GetChild(3).gameObject.SetActive(true);
                    
                }
                
                SingleJPBetButtons.m_singleBUtScript[three].transform.GetChild(BetValIndex).Find("BetValue").GetComponent<Text>().text = singleBet[three].ToString();
                // Only desktop starts the blink sequence, which ends in OffWin.
                if (!Globals.isMobile)
                {
                    m_blink = true;
                    StartCoroutine("StartBlink");
                }
            }
            if (Globals.isMobile)
            {
                var trippleWinToggle = m_toglesMobile;

            }
            else
            {
                var trippleWinToggle = m_toglesDesktop;
            }
        }
    }
    /// <summary>
    /// One-shot latches for the 15-second and 5-second warnings. Countdown clears each one when its
    /// warning starts and sets it again later, so each fires once per round.
    /// </summary>
    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;

    /// <summary>
    /// Unless Globals.TempCh is 'R', it blinks the winning markers for three seconds. It then goes
    /// to OffWin when there are no win objects, or to Move otherwise. Both paths end in OffWin.
    /// ColorCount is started by name so that StopCoroutine with the same name can stop it.
    /// </summary>
    public IEnumerator StartBlink()
    {
        if (Globals.TempCh != 'R')
        {
            StartCoroutine("ColorCount");
            yield return new WaitForSeconds(3);

            StopCoroutine("ColorCount");
        }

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

    /// <summary>
    /// Fills objHistory with one row per history entry, newest first. The row layout depends on
    /// whether rolling commission is on and whether the device is mobile. Rows that share a draw
    /// time form a group: the opening balance is shown only on the group's first row and the
    /// closing balance only on its last.
    /// </summary>
    public void TripleTimerHistory(GameObject objHistory)
    {
        double grandbet = 0;
        double grandwin = 0;
        tempHistory = objHistory;
        string plydrw;
        GameObject h1 = null;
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

        for (int i = Globals.listHistory.Count - 1; i >= 0; i--)
        {
            plydrw = "";
            if (Globals.isrolling == 0)
            {
                if (!Globals.isMobile)
                {
                    h1 = Instantiate(objElement);
                }
                else
                {
                    h1 = Instantiate(m_objElementMob);
                }

            }
            else
            {
                if (!Globals.isMobile)
                {
                    h1 = Instantiate(m_objElementRc);
                }
                else
                {
                    h1 = Instantiate(m_objElementRcMob);
                }

            }

            h1.transform.SetParent(tempHistory.transform, false);
            if (i == 0)
                h1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            else
            {
                if (i <= Globals.listHistory.Count - 1)
                {
                    plydrw = Globals.listHistory[i].play_draw;
                    plydrw = plydrw.Replace(":", "");
                    // Draw times become HHMM integers, so "14:30" becomes 1430. Equal values mean
                    // the rows belong to the same draw, and the repeated balance is left blank.
                    timeNow = Convert.ToInt32(plydrw);

                    plydrw = Globals.listHistory[i - 1].play_draw;
                    plydrw = plydrw.Replace(":", "");
                    timeBefore = Convert.ToInt32(plydrw);
                    if (timeNow == timeBefore)
                    {
                        h1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        h1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                    }
                }
                else
                {
                    h1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
            }

            if (i == Globals.listHistory.Count - 1)
                h1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            else
            {
                if (i >= 0)
                {
                    plydrw = Globals.listHistory[i].play_draw;
                    plydrw = plydrw.Replace(":", "");
                    timeNow = Convert.ToInt32(plydrw);

                    plydrw = Globals.listHistory[i + 1].play_draw;
                    plydrw = plydrw.Replace(":", "");
                    timeAfter = Convert.ToInt32(plydrw);
                    if (timeNow == timeAfter)
                    {
                        h1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        h1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                    }
                }
                else
                {
                    h1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
            }

            h1.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
            h1.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            h1.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
            h1.transform.Find("TotalBet").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_bet;
            grandbet += Convert.ToInt32(Globals.listHistory[i].total_bet);
            h1.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
            h1.transform.Find("balanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
            if (h1.transform.Find("RollingCommision") != null)
            {
                h1.transform.Find("RollingCommision").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
            }
            // Only entries with transaction type 128 add their win to the local sum. A win that
            // fails to parse adds nothing.
            if (Globals.listHistory[i].trantype == 128)
            {
                try
                {
                    grandwin += Convert.ToInt32(Globals.listHistory[i].total_win);
                }
                catch (Exception)
                {
                    grandwin += 0;
                }
            }
            // The transaction id is stored on both the bet cell and the win cell, so either one
            // can open the details.
            h1.transform.Find("TotalBet").GetComponent<TripleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            h1.transform.Find("TotalWin").GetComponent<TripleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);

            // printing the result
            int res;
            // A result that does not parse becomes −1, and its cell is left blank.
            try
            {
                res = Convert.ToInt32(Globals.listHistory[i].result);

            }
            catch
            {
                res = -1;
            }
            if (res >= 0)
            {

                // The result is cut to its last three digits and zero-padded: 7 becomes "007" and
                // 45 becomes "045".
                res %= 1000;

                string ss = "";
                if (res < 10)
                {
                    ss = "00" + res.ToString();

                }
                else if (res < 100)
                {
                    ss = "0" + res.ToString();
                }
                else
                {
                    ss = res.ToString();
                }
                h1.transform.Find("Result").GetComponentInChildren<Text>().text = ss;
            }
            else
            {
                h1.transform.Find("Result").GetComponentInChildren<Text>().text = "";
            }

        }
        // If the total labels are not in the scene, the lookup failure is ignored.
        try
        {
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
        catch (Exception) { }

    }

    /// <summary>
    /// Adds rows for history entries from startHistoryindex up to, but not including,
    /// endHistoryindex, so the end must not exceed the list's count. Each row is cloned from the
    /// hidden template in PanelHistoryList and placed first, so later entries appear above earlier
    /// ones. Nothing happens while the board is locked.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        double grandbet = 0;
        double grandwin = 0;
        int timeNow, timeBefore, timeAfter;
        if (Globals.boolInteractable == false)
        {
            return;
        }
        grandwin = grandbet = 0;

        for (int i = startHistoryindex; i < endHistoryindex; i++)
        {
            GameObject historyRow = null;
            if (Globals.isrolling == 0)
            {
                historyRow = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
            }
            else
            {
                historyRow = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElementRC").gameObject);
            }
            historyRow.transform.SetParent(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform, false);
            historyRow.transform.SetSiblingIndex(0);
            historyRow.SetActive(true);

            if (i == 0)
                historyRow.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            else
            {
                if (i <= Globals.listHistory.Count - 1)
                {
                    timeNow = Convert.ToInt32(Globals.listHistory[i].play_draw.Replace(":", ""));
                    timeBefore = Convert.ToInt32(Globals.listHistory[i - 1].play_draw.Replace(":", ""));

                    if (timeNow == timeBefore)
                    {
                        historyRow.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        historyRow.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                    }
                }
                else
                {
                    historyRow.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
            }
            if (i == Globals.listHistory.Count - 1)
                historyRow.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            else
            {
                if (i >= 0)
                {
                    timeNow = Convert.ToInt32(Globals.listHistory[i].play_draw.Replace(":", ""));
                    timeAfter = Convert.ToInt32(Globals.listHistory[i + 1].play_draw.Replace(":", ""));

                    if (timeNow == timeAfter)
                    {
                        historyRow.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        historyRow.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                    }
                }
                else
                {
                    historyRow.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
            }

            historyRow.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
            historyRow.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            historyRow.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
            // The stored bet is multiplied by Globals.SingleMrp; a bet of "4" with an MRP of 2 is
            // shown as 8.
            double m_bet = float.Parse(Globals.listHistory[i].total_bet) * Globals.SingleMrp;
            grandbet += m_bet;
            historyRow.transform.Find("TotalBet").GetComponentInChildren<Text>().text = "" + m_bet;
            historyRow.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
            historyRow.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
            if (historyRow.transform.Find("Rolling") != null)
            {
                historyRow.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
            }
            // Only entries with transaction type 128 show a result and add their win to the local
            // sum.
            if (Globals.listHistory[i].trantype == 128)
            {
                historyRow.transform.Find("Result").Find("Result Panel").Find("Text").GetComponent<Text>().text = Globals.listHistory[i].result;
                try
                {
                    grandwin += Convert.ToInt32(Globals.listHistory[i].total_win);
                }
                catch (Exception)
                {
                    grandwin += 0;
                }
            }
            historyRow.transform.Find("TotalBet").GetComponent<SingleJPHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            historyRow.transform.Find("TotalWin").GetComponent<SingleJPHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);

        }
        tempHistory.SetActive(true);
        GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = (Globals.grandbet * Globals.SingleMrp).ToString();
        GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();

    }

    /// <summary>
    /// Clears the global state before loading the menu scene. Unity finishes a non-additive
    /// LoadScene at the end of the frame, so the lines after it still run.
    /// </summary>
    public void ExitToMenu()
    {
        MessageBox.Show("Loading ...!");
        print("GAME 1 START" + DateTime.Now.ToString());

        Exit = true;


        ClearAllGlobals();
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
        print("GAME 1 END" + DateTime.Now.ToString());
    }

    /// <summary>
    /// Wipes bets, draw lists, history and the game number; CurrentGameNumber −1 marks that no game
    /// is selected. The board is left unlocked for the next scene.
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
        Globals.valTripleSpin = Globals.valTripleTimer = 0;
        Globals.TotalWin = TotalBet = 0;
        Globals.CurrentGameNumber = -1;
        Globals.betCount = 0;
        boolShowTripleResultList = false;
        UIInteractable = true;
    }

    /// <summary>
    /// Each frame it turns the remaining time into whole seconds (hours are ignored) and shows
    /// them. The ring fill is counter ÷ 60, so 0:42 gives 0.7. Above five seconds it keeps the
    /// board open. From fifteen down to six seconds it plays the warning clip once. From five down
    /// to one second it locks everything once. At zero it stops, and OffWin starts the next run.
    /// </summary>
    public IEnumerator Countdown()
    {
        CircleCountDown.transform.GetChild(0).GetComponent<Image>().fillAmount = 1;
        while (true)
        {
            countDownText.text = Globals.GetRemainingTime();
            counter = Globals.timeRemaining.Minutes * 60 + Globals.timeRemaining.Seconds;
            countDownText.text = counter.ToString();
            float alpha = counter / 90f;

            CircleCountDown.transform.GetChild(1).GetComponent<Image>().fillAmount = counter / 60f;
            if ((Globals.timeRemaining.Minutes >= 0) && (Globals.timeRemaining.Seconds > 5))
            {
                // The board is re-enabled only while the 15-second latch is still set, so it stops
                // being re-enabled once the warning has started.
                if (boolclipUnder15)
                {
                    UIInteractable = true;
                    history.interactable = true;
                }
            }


            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5)
            {
                if (boolclipUnder15)
                {
                    boolclipUnder15 = false;
                    StartCoroutine("PlayClipUnder15");
                }
            }

            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0)
            {
                // The board is locked only once per round, because the 5-second latch is cleared
                // here. The under-15 latch is set again here so the next round's warning can fire.
                if (boolclipUnder5)
                {
                    if (AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled)
                    {
                        AdvanceDraw.Advobj.CloseAdvanceCanvas();
                    }

                    // Globals.boolInteractable false makes undo, repeat, clear, reset and
                    // double-up return early until the round's end sets it true again
                    // (Globals.RestartBroadcastReseiver(false) in OffWin).
                    Globals.boolInteractable = false;
                    UIInteractable = false;
                    // Closes every overlay the player might have open, disables all betting and
                    // navigation controls, and plays the no-more-bets sounds.
                    for (int i = 0; i < singleBetButtons.Length; i++)
                    {
                        singleBetButtons[i].GetComponent<Button>().interactable = false;
                    }
                    m_autoButton.interactable = m_lastBetButton.interactable = history.interactable = info.interactable = undoButton.interactable = homeButton.interactable = false;
                    if (InfoWindowPrefab.activeSelf)
                    {
                        InfoWindowPrefab.SetActive(false);
                    }
                    m_oddBut.interactable = m_evenButt.interactable = false;

                    if (m_ResultCanvas.enabled)
                    {
                        ResultSheet.M_Obj.ExitRsultCanvs();
                    }

                    if (m_ReportCanvas.enabled)
                    {
                        ReportSheet.reportSheet.ReportCanvasClose();
                    }
                    if (m_reportPopup.gameObject.activeSelf)
                    {
                        m_reportPopup.gameObject.SetActive(false);
                    }
                    if (m_gamewiseReportCanvas.enabled)
                    {
                        GameWiseReport.gameWiseReport.ReportCanvasClose();
                    }


                    if (ReprintPanel.activeSelf)
                    {
                        ReprintPanel.SetActive(false);
                    }


                    Resultbtn.interactable = false;
                    Reportbtn.interactable = false;

                    GameObject historyObject = GameObject.Find("HistoryWindow");
                    if (historyObject)
                    {
                        if (historyObject.activeSelf)
                        {
                            History.m_history.CloseButtonClick();
                            historyObject.SetActive(false);
                        }
                    }

                    if (GameObject.Find("HistoryDetail(Clone)") != null)
                    {
                        Destroy(GameObject.Find("HistoryDetail(Clone)"));
                    }
                    PlayNoMoreBets();
                    boolclipUnder15 = true;
                    boolclipUnder5 = false;

                    StartCoroutine("PlayClipUnder5");
                }
            }
            // At exactly zero the 5-second latch is set again for the next round, and the
            // coroutine ends.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
            {
                boolclipUnder5 = true;
                StopCoroutine("Countdown");

                yield break;
            }
            // Colour thresholds: red-zone index 0 at five seconds or less, index 1 at fifteen or
            // less, and index 2 otherwise.
            if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
                countDownText.color = countdownColors[0];
            else if (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
                countDownText.color = countdownColors[1];
            else
                countDownText.color = countdownColors[2];
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Plays the clip ten times, one second apart, then resets the count for the next round.
    /// </summary>
    IEnumerator PlayClipUnder15()
    {
        while (countUner15 < 10)
        {
            GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            countUner15++;
            yield return new WaitForSeconds(1f);
        }
        countUner15 = 0;
    }

    /// <summary>
    /// Plays the no-more-bets clip, then the short clip five times one second apart. The count is
    /// reset when it finishes.
    /// </summary>
    IEnumerator PlayClipUnder5()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        while (countUner5 < 5)
        {
            GetComponent<AudioSource>().PlayOneShot(clipUnder5);
            countUner5++;
            yield return new WaitForSeconds(1f);
        }
        countUner5 = 0;
    }

    public void PlayNoMoreBets()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);

    }
}
