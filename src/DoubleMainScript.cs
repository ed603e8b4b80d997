/*
 * Runs a two-digit number betting screen. Bets on the hundred two-digit numbers and on the ten
 * first-digit and ten second-digit numbers live in static arrays, and Play copies them into
 * parallel "last bet" arrays. Start reads the game's draw type and loads the last draws; a type
 * containing "F" runs the Countdown coroutine, which locks the screen for the final five seconds,
 * and a type containing "O" opens the screen at once. Every bet change goes through the static
 * TotalBet property, which mirrors Globals.TotalBet and toggles the clear, undo and play buttons;
 * bulk changes push a Globals.DoubleUndo record that Undone reverses. After a result, ShoWin marks
 * the winning number and OffWinImg later hides the marks, restarts the countdown and clears all
 * bets.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using Drarolia;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class DoubleMainSCript : MonoBehaviour
{
    /// <summary>
    /// Only element 0 is read in this class: each reset method moves the winning marker back to
    /// winPos[0].
    /// </summary>
    [HideInInspector]
    public Vector3[] winPos = new Vector3[3];

    /// <summary>
    /// Gate for the 15-second and 5-second branches of Countdown. boolclipUnder5 is set false once
    /// the five-second lock has run, so that lock runs once per countdown; it is set true again
    /// when the time reaches zero.
    /// </summary>
    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;
    /// <summary>
    /// Singleton set in Awake. The static TotalBet setter and other static callers reach the
    /// scene's buttons through it, so it must be assigned before any of them runs.
    /// </summary>
    public static DoubleMainSCript objDoubleMainSCript;
    public Canvas historyCanvas;
    public Canvas m_ResultCanvas;
    public Canvas m_ReportCanvas;
    public Canvas m_gamewisecanvas;
    public GameObject DoubleNumberContainer;
    public GameObject FsingleNumberContainer;
    public GameObject SsingleNumberContainer;
    public GameObject JackPotWheel;
    public Text balanceText;
    public Text totalPlayText;
    public Text totalWinText;
    public Text txttranid;
    public Text playerId;
    public Text ServerdateandTime;
    /// <summary>
    /// Current stake per number, indexed by the number itself: 0–99 for the two-digit bets. ShoWin
    /// indexes the first-digit array by the tens digit and the second-digit array by the units
    /// digit. These arrays are static, so every script sees the same bets.
    /// </summary>
    public static int[] DoubleNumber = new int[100];
    public static int[] FsingleNumber = new int[10];
    public static int[] SsingleNumber = new int[10];

    /// <summary>
    /// Snapshot written by Play whenever it finds at least one nonzero bet. OnClickLastBet replays
    /// it and DoubleBet uses it to choose entries; totallastbet is its sum and is checked against
    /// Globals.UserMoney.
    /// </summary>
    public static int[] lDoubleNumber = new int[100];
    public static int[] lFsingleNumber = new int[10];
    public static int[] lSsingleNumber = new int[10];
    public static int totallastbet;

    /// <summary>
    /// Start sets this to 1.
    /// </summary>
    public static int chipSelected = 0;
    /// <summary>
    /// Filled in Start and sorted by numeric name, so element i is the button for number i and
    /// matches index i of the stake arrays.
    /// </summary>
    public static GameObject[] DoubleBetbutton;
    public static GameObject[] FsingleBetbutton;
    public static GameObject[] SsingleBetbutton;


    /// <summary>
    /// Indexed by two-digit number. Undone, DoubleBetReset, ShoWin, OffWinImg, OnClickLastBet and
    /// DoubleBet all reach the two-digit buttons through it.
    /// </summary>
    public static DoubleJPBetbuttonScript[] m_DoubleJPBetbuttonScript = new DoubleJPBetbuttonScript[100];
    public static int Fsinglebet;
    public static int Ssinglebet;
    public static int Doublebet;
    public DoubleJPWheelRotationScript wheelRotationScript;
    public static int totalFsinglebetwin = 0;
    public static int totalSsinglebetwin = 0;
    public static int totalDoubleBetWin = 0;
    /// <summary>
    /// True after Play has stored a snapshot with at least one stake. Start sets it false, and
    /// OnClickLastBet refuses to run while it is false.
    /// </summary>
    public static bool isLastBetPresent;

    /// <summary>
    /// Countdown rewrites this every frame as minutes × 60 + seconds; hours are left out. For
    /// example, 1 min 30 s left gives 90.
    /// </summary>
    public static int counter = 1000;
    public static string message;
    public static bool boolAnimover = true;
    /// <summary>
    /// Scratch flag in Play, set when any stake array holds a nonzero entry.
    /// </summary>
    bool templastbet;
    public static bool boolShowDoubleResultList = true;

    /// <summary>
    /// Static backing field for UIInteractable, so every instance and any static caller sees the
    /// same lock state.
    /// </summary>
    public static bool boolDoubleUIInteractable = true;
    public bool UIInteractable
    {
        get { return boolDoubleUIInteractable; }
        set
        {
            boolDoubleUIInteractable = value;
            // On non-mobile builds, m_screenBlock is shown while the UI is locked and hidden while
            // it is open. Mobile builds only change the flag.
            if (!Globals.isMobile)
            {
                m_screenBlock.gameObject.SetActive(!boolDoubleUIInteractable);
            }
        }
    }

    /// <summary>
    /// Update clears this whenever both F1 and F2 are non-interactable.
    /// </summary>
    public static bool boolFamily = false;

    public GameObject WinPopup;
    public GameObject objresultlistParent;
    public GameObject ObjResult;
    public GameObject m_screenBlock;
    public GameObject objPlay;
    public GameObject objCountdownTimer;
    public GameObject doubleUpButton;
    public GameObject lastBetButton;
    public GameObject hisotryButton;
    public GameObject Exitbutton;
    public GameObject InfoWindowPrefab;
    public GameObject HistoryElement;
    public GameObject HistoryElenemtMob;
    public GameObject Reportpopup;
    public GameObject ReprintPanel;
    public GameObject undobutton;
    public GameObject clearButton;
    public GameObject WheelWinimg;

    /// <summary>
    /// Scratch string for Update: it holds the server-time text so its first space can be located.
    /// </summary>
    string textspace;

    public Color PressedbtnColor;
    public Color ReleasebtnColor;

    #region History Varibles...
    /// <summary>
    /// Winning number reduced mod 100 by ShoWin. The reset methods use winno / 10, winno % 10 and
    /// winno to find the first-digit, second-digit and two-digit markers to hide. Before the first
    /// ShoWin it is 0, so those markers belong to 00, 0 and 0.
    /// </summary>
    private int winno;
    /// <summary>
    /// Step counters for PlayClipUnder15 and PlayClipUnder5; each returns to 0 when its coroutine
    /// finishes.
    /// </summary>
    private int countUner15 = 0;
    private int countUner5 = 0;
    /// <summary>
    /// Draw times parsed in LoadHistory, with colons removed, for comparing neighbouring history
    /// entries.
    /// </summary>
    private int timeNow;
    private int timeBefore;
    private int timeAfter;
    [Header("-----------------History Veriables------------")]
    public GameObject Parent;
    public GameObject Prefab;
    public Text TotalBetCount;
    public Text TotalWinCount;
    public GameObject HistoryPanel;
    public Button Resultbtn;
    public Button Reportbtn;
    public Button F1Button;
    public Button F2Button;
    public Sprite f1_d;
    public Sprite f2_d;
    #endregion
    /// <summary>
    /// Two digits of the last result row built in ShowDoubleResult; Awake does not create this
    /// array, ShowDoubleResult does on every call.
    /// </summary>
    int[] winners;
    int winJackpot;
    /// <summary>
    /// Written by SeparateNumbers; ShoWin later shows these digits on WheelWinimg.
    /// </summary>
    int OuterNumber, InnerNumber;

    public InputField BarcodeInputFiled;

    /// <summary>
    /// Decoded in Start from the current game's dr_type bytes. Countdown, the win-number getters
    /// and the TotalBet setter branch on whether it contains, or starts with, "F" or "O".
    /// </summary>
    public static string drtype = "";

    /// <summary>
    /// Read-only view of Globals.UserMoney; nothing is stored here.
    /// </summary>
    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }
    /// <summary>
    /// Renames each child of the two-digit container to its zero-padded index and writes the same
    /// label, so child 7 becomes "07". The single-digit containers get "0" to "9", which requires
    /// at least ten children each. CompareGameObjectsNames accepts these names because int.Parse
    /// reads "07" as 7.
    /// </summary>
    void Awake()
    {
        objDoubleMainSCript = this;
        for (int i = 0; i < DoubleNumberContainer.transform.childCount; i++)
        {
            DoubleNumberContainer.transform.GetChild(i).gameObject.name = i.ToString("00");
            DoubleNumberContainer.transform.GetChild(i).GetChild(0).GetComponent<Text>().text =
                i.ToString("00");
        }
        for (int i = 0; i < 10; i++)
        {
            SsingleNumberContainer.transform.GetChild(i).gameObject.name = i.ToString();
            FsingleNumberContainer.transform.GetChild(i).gameObject.name = i.ToString();
            FsingleNumberContainer.transform.GetChild(i).GetChild(0).GetComponent<Text>().text =
                i.ToString();
            SsingleNumberContainer.transform.GetChild(i).GetChild(0).GetComponent<Text>().text =
                i.ToString();
        }
    }

    public bool isLastBetAvailable()
    {
        return isLastBetPresent;
    }

    // Use this for initialization
    void Start()
    {
        // The dr_type bytes are decoded as UTF-8 before any "F"/"O" test, because the TotalBet
        // setter and Countdown read drtype.
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);

        // isbetplace = true is paired with the "+" button shown pressed, the same pairing that
        // plus() sets.
        Globals.isbetplace = true;
        Globals.balanceText = balanceText;
        Globals.totalBettext = totalPlayText;
        GameObject.Find("+").GetComponent<Image>().color = PressedbtnColor;
        GameObject.Find("-").GetComponent<Image>().color = ReleasebtnColor;
        GameObject.Find("ZoomOn").GetComponent<Image>().color = PressedbtnColor;
        GameObject.Find("ZoomOff").GetComponent<Image>().color = ReleasebtnColor;
        Globals.grandbet = 0;
        Globals.grandwin = 0;

        // Sorting by name here makes array index i the button for number i. Without it,
        // FindGameObjectsWithTag returns the objects in no guaranteed order.
        DoubleBetbutton = FindGameObjectsWithTagAdv("DoubleIn");
        FsingleBetbutton = FindGameObjectsWithTagAdv("FsingleIn");
        SsingleBetbutton = FindGameObjectsWithTagAdv("SsingleIn");
        Globals.UserMoney = Globals.UserMoney;
        chipSelected = 1;

        boolShowDoubleResultList = true;

        // Get the Result for Complete Number like 01,02,03
        Globals.GetLastDrawForTime();

        // To Get The Result..
        Globals.GetLastDraw();

        m_screenBlock.SetActive(false);

        doubleUpButton.SetActive(false);

        // No bets exist yet, so clear, undo, play and last bet all start disabled; the TotalBet
        // setter re-enables the first three once a stake is added.
        clearButton.GetComponent<Button>().interactable = undobutton.GetComponent<Button>().interactable = objPlay.GetComponent<Button>().interactable = lastBetButton.GetComponent<Button>().interactable = false;

        templastbet = isLastBetPresent = false;

        WheelWinimg.SetActive(false);

        // "F" type: the countdown drives locking, the result list is built and the wheel is set
        // from the latest row. The win image is shown only for UserType 0.
        if (drtype.Contains("F"))
        {
            if (Globals.UserType == 0)
            {
                WheelWinimg.SetActive(true);
            }
            StartCoroutine(Countdown());
            ShowDoubleResult(true);
            objCountdownTimer.SetActive(true);
        }
        else if (drtype.Contains("O"))
        {
            WheelWinimg.SetActive(false);
            objCountdownTimer.SetActive(false);
            UIInteractable = true;
            lastBetButton.GetComponent<Button>().interactable = isLastBetPresent;
        }

        // Naming the button
        playerId.text = "PlayerID: " + Globals.machine.ToString();

        // Single-level games go straight to level 1, which loads limits and bet status.
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
            print("GAME INDEX : " + Globals.m_gameIndex.ToString());
        }

        // Found by its exact GameObject name, so renaming that object breaks ClearBets and any
        // other use of this reference.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");

        F1Button.interactable = false;
        F2Button.interactable = false;

        GameSwtichOnTab.OnOffTabs.Invoke(true);
    }
    /// <summary>
    /// Opens the result sheet and points its calendar at today before asking the sheet to load that
    /// date.
    /// </summary>
    public void OpenResultCanvas()
    {
        m_ResultCanvas.enabled = true;

        // This Sets the Current selected date to today's date.
        Globals.SelectedDateCalendare = System.DateTime.Now;

        // we need to call this method explicitly.
        ResultSheet.M_Obj.SelectedDate();

    }

    /// <summary>
    /// The level must be set before SwitchToGame, because the limits are read from
    /// Globals.limit[currentGameLevel - 1].
    /// </summary>
    public void PlayLevel1()
    {
        Globals.currentGameLevel = 1;
        SwitchToGame();
    }
    public void OpenReportPop()
    {
        Reportpopup.SetActive(true);
    }

    public void ColseReportPop()
    {
        Reportpopup.SetActive(false);
    }

    /// <summary>
    /// Hides the report chooser popup and resets the selected date to today.
    /// </summary>
    public void OpenGamwiseReport()
    {
        m_gamewisecanvas.enabled = true;
        ColseReportPop();

        // This Sets the Current selected date to today's date.
        Globals.SelectedDateCalendare = System.DateTime.Now;
    }

    /// <summary>
    /// Same flow as OpenGamwiseReport, but for the report canvas.
    /// </summary>
    public void OpenReportCanvas()
    {
        m_ReportCanvas.enabled = true;

        ColseReportPop();

        // This Sets the Current selected date to today's date.
        Globals.SelectedDateCalendare = System.DateTime.Now;
    }

    /// <summary>
    /// Refuses during the final five seconds (0 h, 0 min, at most 5 s), the same window in which
    /// Countdown locks the screen.
    /// </summary>
    public void OpenAdvanceDrawCanvas()
    {
        if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0)
            return;


        AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
        AdvanceDraw.Advobj.AdvanceDrawCreate();
    }
    /// <summary>
    /// Does nothing unless the level request succeeds. For UserType 0 it loads the six stake
    /// limits: ld0 holds minimums and ld1 maximums, with index 0 for two-digit, 1 for second-digit
    /// and 2 for first-digit bets. It then copies the server's bet status into
    /// Globals.boolCanPlaceBets.
    /// </summary>
    void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                Globals.m_doubleDoubleMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.m_doubleDoubleMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
                Globals.m_doubleSSingleMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[1]);
                Globals.m_doubleSSingleMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[1]);
                Globals.m_doubleFSingleMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[2]);
                Globals.m_doubleFSingleMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[2]);
            }

            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;
            }
        }
    }

    /// <summary>
    /// Whole array of game objects with the given tag, sorted by name.
    /// </summary>
    /// <param name="tag">Tag to find the GameObjects.</param>
    /// <returns></returns>
    private GameObject[] FindGameObjectsWithTagAdv(string tag)
    {
        // Tagged objects are sorted numerically, so names "0", "1", "10", "2" end up as 0, 1, 2,
        // 10 rather than in string order. A name that is not an integer makes int.Parse throw
        // FormatException during the sort.
        GameObject[] myGameObjects = GameObject.FindGameObjectsWithTag(tag);

        // Name are usually in number format, so sorting them all will sort them in list on the ui
        System.Array.Sort<GameObject>(myGameObjects, CompareGameObjectsNames);

        return myGameObjects;
    }

    /// <summary>
    /// Comparsion for sorting the game object in the the ascending order.
    /// </summary>
    /// <param name="x">One game object.</param>
    /// <param name="y">Another game object.</param>
    /// <returns></returns>
    private int CompareGameObjectsNames(GameObject x, GameObject y)
    {
        // Compares parsed integers rather than strings, so "07" and "7" compare equal.
        return int.Parse(x.name).CompareTo(int.Parse(y.name));
    }




    // Update is called once per frame
    void Update()
    {
        // Assigns the server-time text to textspace, then inserts an extra space at its first
        // space, doubling the gap between the first two parts. If the text had no space, IndexOf
        // would return -1 and Insert would throw ArgumentOutOfRangeException.
        ServerdateandTime.text = (textspace = Globals.GetServerTime().ToString()).Insert(textspace.IndexOf(' '), " ");

        // While betting is globally closed, both F buttons are disabled and given their f1_d/f2_d
        // sprites, every frame.
        if (Globals.boolInteractable == false)
        {
            F1Button.interactable = false;
            F2Button.interactable = false;
            F1Button.transform.GetComponent<Image>().sprite = f1_d;
            F2Button.transform.GetComponent<Image>().sprite = f2_d;

        }

        // boolFamily can only stay true while at least one F button is interactable.
        if (!F1Button.interactable && !F2Button.interactable)
        {
            boolFamily = false;
        }
    }
    /// <summary>
    /// Tells the tab switcher to hide, the counterpart of the Invoke(true) at the end of Start.
    /// </summary>
    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs.Invoke(false);
    }


    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Backed by Globals.TotalBet, so every += and -= on it runs this setter and updates the
    /// buttons at each step.
    /// </summary>
    public static float TotalBet
    {
        get { return Globals.TotalBet; }
        set
        {
            Globals.TotalBet = value;

            // At zero or below, clear and undo are disabled. Play is disabled only when drtype
            // starts with 'O'; for other types its state is left as it was.
            if (Globals.TotalBet <= 0)
            {
                objDoubleMainSCript.clearButton.GetComponent<Button>().interactable =
                objDoubleMainSCript.undobutton.GetComponent<Button>().interactable = false;

                if (drtype[0] == 'O')
                {
                    objDoubleMainSCript.objPlay.GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                objDoubleMainSCript.clearButton.GetComponent<Button>().interactable =
                objDoubleMainSCript.undobutton.GetComponent<Button>().interactable =
                objDoubleMainSCript.objPlay.GetComponent<Button>().interactable = true;
            }

        }
    }

    /// <summary>
    /// Stores three parallel arrays as one undo step. Each bet is the signed amount that Undone
    /// will subtract: positive for stakes added, negative for stakes cleared. Empty arrays are also
    /// pushed, for example when a reset found nothing to clear.
    /// </summary>
    public static void AddToDoubleUndo(string[] prevButtonTags, int[] currentButton, int[] bet)
    {
        Globals.DoubleUndo _doubleUndo = new Globals.DoubleUndo();
        _doubleUndo.prevButtonTag = prevButtonTags;
        _doubleUndo.prevButtonIndices = currentButton;
        _doubleUndo.prevBets = bet;

        Globals.DoubleUndoStack.Push(_doubleUndo);
    }

    /// <summary>
    /// Pops the newest record and subtracts each signed amount from the stake array named by its
    /// tag, lowering TotalBet by the same amount. Clearing 20 on first digit 3 is stored as -20, so
    /// undoing it restores 20 and raises TotalBet by 20.
    /// </summary>
    public void Undone()
    {
        if (Globals.boolInteractable == false)
        {
            return;
        }

        if (Globals.DoubleUndoStack.Count <= 0)
        {
            return;
        }
        Globals.DoubleUndo temp = Globals.DoubleUndoStack.Pop();

        // Once the stack is empty there is nothing left to undo, so the screen goes back to its
        // no-bet layout, with last bet shown instead of double-up.
        if (Globals.DoubleUndoStack.Count <= 0)
        {
            undobutton.GetComponent<Button>().interactable = false;
            doubleUpButton.GetComponent<Button>().interactable = false;
            doubleUpButton.SetActive(false);
            lastBetButton.SetActive(true);
            lastBetButton.GetComponent<Button>().interactable = isLastBetAvailable();
        }
        for (int i = 0; i < temp.prevButtonIndices.Length; i++)
        {
            switch (temp.prevButtonTag[i])
            {
                case "DoubleIn":
                    {
                        // Keeps doublebetCount equal to the number of nonzero entries. A stake
                        // coming back from 0 counts +1 before the subtraction, and a stake that
                        // ends at 0 counts -1 after it. Restoring a cleared 20 gives +1; undoing
                        // an added 20 down to 0 gives -1.
                        if (DoubleNumber[temp.prevButtonIndices[i]] == 0)
                            Globals.doublebetCount++;
                        DoubleNumber[temp.prevButtonIndices[i]] -= temp.prevBets[i];
                        TotalBet -= temp.prevBets[i];
                        m_DoubleJPBetbuttonScript[temp.prevButtonIndices[i]].GUIUpdate();
                        if (DoubleNumber[temp.prevButtonIndices[i]] == 0)
                            Globals.doublebetCount--;
                    }
                    break;
                case "FsingleIn":
                    {
                        if (FsingleNumber[temp.prevButtonIndices[i]] == 0)
                            Globals.doublebetCount++;
                        FsingleNumber[temp.prevButtonIndices[i]] -= temp.prevBets[i];
                        TotalBet -= temp.prevBets[i];
                        DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[temp.prevButtonIndices[i]].GUIUpdate();
                        if (FsingleNumber[temp.prevButtonIndices[i]] == 0)
                            Globals.doublebetCount--;

                    }
                    break;
                case "SsingleIn":
                    {
                        if (SsingleNumber[temp.prevButtonIndices[i]] == 0)
                            Globals.doublebetCount++;
                        SsingleNumber[temp.prevButtonIndices[i]] -= temp.prevBets[i];
                        TotalBet -= temp.prevBets[i];
                        DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[temp.prevButtonIndices[i]].GUIUpdate();
                        if (SsingleNumber[temp.prevButtonIndices[i]] == 0)
                            Globals.doublebetCount--;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Selects adding mode: Globals.isbetplace becomes true and "+" shows the pressed colour.
    /// </summary>
    public void plus()
    {
        Globals.isbetplace = true;
        GameObject.Find("+").GetComponent<Image>().color = PressedbtnColor;
        GameObject.Find("-").GetComponent<Image>().color = ReleasebtnColor;
        Debug.Log(Globals.isbetplace);
    }
    /// <summary>
    /// Selects removing mode: Globals.isbetplace becomes false and "-" shows the pressed colour.
    /// </summary>
    public void minus()
    {
        GameObject.Find("+").GetComponent<Image>().color = ReleasebtnColor;
        GameObject.Find("-").GetComponent<Image>().color = PressedbtnColor;
        Globals.isbetplace = false;
        Debug.Log(Globals.isbetplace);
    }

    /// <summary>
    /// A call from a UI button is refused while AutoSpinControler reports a nonzero spin. Internal
    /// calls such as the one in ClearBets pass null and skip that check, but not the
    /// boolInteractable check.
    /// </summary>
    public void FsingleBetReset(UnityEngine.UI.Button button = null)
    {
        if (Globals.boolInteractable == false || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> prevButtonIndices = new List<int>();
        List<int> prevBets = new List<int>();

        // Each positive first-digit stake is recorded as a negative amount, taken off TotalBet
        // through the setter, zeroed, and removed from doublebetCount. The resulting undo record
        // puts every cleared stake back.
        for (int i = 0; i < FsingleBetbutton.Length; i++)
        {
            if (FsingleNumber[i] > 0)
            {
                prevButtonIndices.Add(i);
                prevBets.Add(-FsingleNumber[i]);
                TotalBet -= FsingleNumber[i];
                FsingleNumber[i] = 0;
                Globals.doublebetCount--;
                FsingleBetbutton[i].GetComponent<DoubleJPFsingleBetbuttonScript>().GUIUpdate();
            }
        }

        // If clearing leaves no stake while double-up is showing, the last-bet button replaces it.
        // The double-up button is checked with IsActive, which is false when its object is
        // inactive.
        if (TotalBet == 0 && doubleUpButton.GetComponent<Button>().IsActive() == true)
        {
            doubleUpButton.GetComponent<Button>().interactable = false;
            doubleUpButton.gameObject.SetActive(false);
            lastBetButton.gameObject.SetActive(true);
            lastBetButton.GetComponent<Button>().interactable = true;
        }
        AddToDoubleUndo((Enumerable.Repeat("FsingleIn", prevButtonIndices.Count)).ToArray(), prevButtonIndices.ToArray(), prevBets.ToArray());
        // Reseting the values when clear button is clicked.
        DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[winno / 10].m_win.gameObject.SetActive(false);

        Vector3 temp_Pos_B_B_triple = winPos[0];
        DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[winno / 10].m_win.transform.localPosition = winPos[0];

        DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[winno / 10].transform.GetChild(2).GetComponent<Image>().gameObject.SetActive(false);
    }

    /// <summary>
    /// Same flow as FsingleBetReset, applied to the second-digit stakes and buttons.
    /// </summary>
    public void SsingleBetReset(UnityEngine.UI.Button button = null)
    {
        if (Globals.boolInteractable == false || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> prevButtonIndices = new List<int>();
        List<int> prevBets = new List<int>();

        for (int i = 0; i < SsingleBetbutton.Length; i++)
        {
            if (SsingleNumber[i] > 0)
            {
                prevButtonIndices.Add(i);
                prevBets.Add(-SsingleNumber[i]);
                TotalBet -= SsingleNumber[i];
                SsingleNumber[i] = 0;
                Globals.doublebetCount--;
                SsingleBetbutton[i].GetComponent<DoubleJPSsingleBetbuttonScript>().GUIUpdate();
            }
        }

        if (TotalBet == 0 && doubleUpButton.GetComponent<Button>().IsActive() == true)
        {
            doubleUpButton.GetComponent<Button>().interactable = false;
            doubleUpButton.gameObject.SetActive(false);
            lastBetButton.gameObject.SetActive(true);
            lastBetButton.GetComponent<Button>().interactable = true;
        }
        AddToDoubleUndo((Enumerable.Repeat("SsingleIn", prevButtonIndices.Count)).ToArray(), prevButtonIndices.ToArray(), prevBets.ToArray());
        // Reseting The All Values When we hit clear

        DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[winno % 10].m_win.gameObject.SetActive(false);

        Vector3 temp_Pos_B_B_triple = winPos[0];
        DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[winno % 10].m_win.transform.localPosition = winPos[0];

        DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[winno % 10].transform.GetChild(2).GetComponent<Image>().gameObject.SetActive(false);
    }

    /// <summary>
    /// Same flow as FsingleBetReset, applied to the hundred two-digit stakes, with button scripts
    /// read from m_DoubleJPBetbuttonScript.
    /// </summary>
    public void DoubleBetReset(UnityEngine.UI.Button button = null)
    {
        if (Globals.boolInteractable == false || (button != null && AutoSpinControler.thisObj.spin != 0))
        {
            return;
        }
        List<int> prevButtonIndices = new List<int>();
        List<int> prevBets = new List<int>();

        for (int i = 0; i < DoubleBetbutton.Length; i++)
        {
            if (DoubleNumber[i] > 0)
            {
                prevButtonIndices.Add(i);
                prevBets.Add(-DoubleNumber[i]);
                TotalBet -= DoubleNumber[i];
                DoubleNumber[i] = 0;


                Globals.doublebetCount--;
                m_DoubleJPBetbuttonScript[i].GUIUpdate();
            }
        }

        if (TotalBet == 0 && doubleUpButton.GetComponent<Button>().IsActive() == true)
        {
            doubleUpButton.GetComponent<Button>().interactable = false;
            doubleUpButton.gameObject.SetActive(false);
            lastBetButton.gameObject.SetActive(true);
            lastBetButton.GetComponent<Button>().interactable = true;
        }
        AddToDoubleUndo((Enumerable.Repeat("DoubleIn", prevButtonIndices.Count)).ToArray(), prevButtonIndices.ToArray(), prevBets.ToArray());
        // The two-digit marker is indexed by winno itself, 0–99.
        m_DoubleJPBetbuttonScript[winno].m_win.gameObject.SetActive(false);

        Vector3 temp_Pos_B_B_triple = winPos[0];
        m_DoubleJPBetbuttonScript[winno].m_win.transform.localPosition = winPos[0];

        m_DoubleJPBetbuttonScript[winno].transform.GetChild(2).GetComponent<Image>().gameObject.SetActive(false);
    }

    /// <summary>
    /// Each reset pushes its own undo record, but the undo stack is emptied further down, so a full
    /// clear cannot be undone. All counters, totals, win records and the advance-draw selection are
    /// reset, and the controls that Play and Countdown locked are reopened.
    /// </summary>
    public void ClearBets()
    {
        if (Globals.boolInteractable == false)
        {
            return;
        }
        FsingleBetReset();
        SsingleBetReset();
        DoubleBetReset();
        Globals.SelectedAdvanceDraw.Clear();

        // The last Color argument is alpha 0, so the advance-draw indicator becomes invisible; its
        // count text is blanked on the next line.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";

        Doublebet = Ssinglebet = Fsinglebet = Globals.doublebetCount = 0;
        TotalBet = 0;
        totalWinText.text = Globals.ConvertToDisplayMoney(0);
        Globals.TotalWin = 0;

        Globals.m_winObj.Clear();
        Globals.DoubleUndoStack.Clear();

        // The no-bet layout shows the last-bet button, enabled only if a snapshot exists.
        doubleUpButton.gameObject.SetActive(false);

        lastBetButton.gameObject.SetActive(true);
        Exitbutton.GetComponent<Button>().interactable = true;
        lastBetButton.GetComponent<Button>().interactable = isLastBetPresent;
        hisotryButton.GetComponent<Button>().interactable = true;


        if (WinPopup.activeSelf)
        {
            WinPopup.SetActive(false);
        }

        // Runs through the property, so the screen block is hidden again on non-mobile builds.
        UIInteractable = true;

        GameObject.Find("+").GetComponent<Button>().interactable = true; ;
        GameObject.Find("-").GetComponent<Button>().interactable = true;
        GameObject.Find("ZoomOn").GetComponent<Button>().interactable = true;
        GameObject.Find("ZoomOff").GetComponent<Button>().interactable = true;
        Resultbtn.interactable = true;
        Reportbtn.interactable = true;
    }

    private void OnGUI()
    {
        Event e = Event.current;
        if (e.isKey)
        {
            // The F12 key focuses the barcode input field.
            if (e.keyCode == KeyCode.F12)
            {
                // Selecting the field and sending a synthetic pointer click activates it for
                // typing, as a mouse click would, so a scan goes straight into it.
                EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
                BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }
    }

    /// <summary>
    /// Hands ticket cancellation to the client object.
    /// </summary>
    public void DoubleJpCancelTicket()
    {
        Client.clientObj.CancelTranRequest();
    }

    public void DoubleJpReprintTicket()
    {
        ReprintPanel.SetActive(true);
    }

    /// <summary>
    /// Adds rows for draw results that are not yet listed. The parent's child 0 stays first and
    /// each new row is inserted at sibling index 1, so the row made last appears on top. When
    /// lastres is true, the wheel is then set from the final row processed.
    /// </summary>
    public void ShowDoubleResult(bool lastres)
    {
        bool isResultSliced = false;
        winners = new int[2];
        if (Globals.DrawResultList.Count > 0)
        {
            boolShowDoubleResultList = false;
        }

        // Number of results not yet shown: list count minus existing rows (children minus one).
        // For example, 10 results with 8 children gives 10 - 7 = 3 new rows.
        int l_total_load_screens = Globals.DrawResultList.Count - (objresultlistParent.transform.childCount - 1);

        // A count of -1 is raised to 1; a lower negative count adds no rows.
        if (l_total_load_screens == -1)
            l_total_load_screens = 1;

        // With no rows yet, every result is loaded from index 0. Otherwise only the tail is
        // loaded: with 10 results and 3 new rows, i = 0..2 reads indices 9 - 2 + i, which is 7, 8
        // and 9.
        if (objresultlistParent.transform.childCount == 1)
        {
            l_total_load_screens = Globals.DrawResultList.Count;
        }
        else
            isResultSliced = true;

        for (int i = 0; i < l_total_load_screens; i++)
        {
            GameObject result = UnityEngine.Object.Instantiate(ObjResult);

            result.transform.SetParent(objresultlistParent.transform, false);
            result.transform.SetSiblingIndex(1);
            result.SetActive(true);


            // Each field is read from the same list entry under the same sliced or full indexing,
            // so slno, draw_time and prize_no always come from one draw.
            string str_draw_slno = Encoding.ASCII.GetString((
                isResultSliced ?
                Globals.DrawResultList[(Globals.DrawResultList.Count - 1) - (l_total_load_screens - 1) + i].slno :
                Globals.DrawResultList[i].slno
                ));


            string str_draw_losing_time = Encoding.ASCII.GetString((isResultSliced ? Globals.DrawResultList[(Globals.DrawResultList.Count - 1) - (l_total_load_screens - 1) + i].draw_time : Globals.DrawResultList[i].draw_time));
            string str_draw_result = Encoding.ASCII.GetString((isResultSliced ? Globals.DrawResultList[(Globals.DrawResultList.Count - 1) - (l_total_load_screens - 1) + i].prize_no : Globals.DrawResultList[i].prize_no));

            // prize_no must parse as an integer, or int.Parse throws and the rest of the list is
            // not built. The shown multiplier is that value plus one, so "2" displays "3x".
            winJackpot = int.Parse(str_draw_result);

            // JP +
            int jpPlus = int.Parse(str_draw_result) + 1;

            // Remove Plan No from the data.
            str_draw_slno = str_draw_slno.Substring(1, 2);


            SeparateNumbers(out winners[0], out winners[1], System.Convert.ToInt32(str_draw_slno));
            // The wheel image labels are overwritten on each pass, so after the loop they hold the
            // last row processed, the newest list entry in both paths.
            WheelWinimg.transform.GetChild(1).GetComponent<Text>().text = winners[0].ToString();
            WheelWinimg.transform.GetChild(2).GetComponent<Text>().text = winners[1].ToString();


            // JP Plus
            result.transform.GetChild(3).GetComponent<Text>().text = jpPlus.ToString() + "x";
            // Double Result
            result.transform.GetChild(0).GetComponent<Text>().text = winners[0].ToString() + winners[1].ToString();
            // Single Result Fisrt One
            result.transform.GetChild(1).GetComponent<Text>().text = winners[0].ToString();
            // Single Result Second One
            result.transform.GetChild(2).GetComponent<Text>().text = winners[1].ToString();

            // Losing Time.
            result.transform.GetChild(4).GetComponent<Text>().text = str_draw_losing_time.Substring(0, 4).Insert(2, ":");
        }

        // Uses the winners and winJackpot left by the last loop pass. If no row was built, winners
        // is still {0, 0} from the start of this call and winJackpot keeps its previous value.
        if (lastres)
        {
            wheelRotationScript.SetWheelNumbers(winners);
            wheelRotationScript.SetJackpotNumber(winJackpot);
        }
    }
    /// <summary>
    /// Splits 0–99 into tens and units, so 47 gives 4 and 7. The digits are also kept in
    /// OuterNumber and InnerNumber, which ShoWin writes on WheelWinimg.
    /// </summary>
    void SeparateNumbers(out int num1, out int num2, int input)
    {
        OuterNumber = num1 = input / 10;
        InnerNumber = num2 = input % 10;
    }
    /// <summary>
    /// Both known draw types return Globals.valDoubleJP. Any other type returns -1, which makes
    /// ShoWin skip all win marking.
    /// </summary>
    public static int GetWinningNumber()
    {
        if (drtype.Contains("F"))
        {
            return Globals.valDoubleJP;
        }
        else if (drtype.Contains("O"))
        {
            return Globals.valDoubleJP;
        }
        else
        {
            UnityEngine.Debug.Log("Triple Result is -1");
            return -1;
        }
    }

    /// <summary>
    /// "F" reads the timer jackpot value and "O" the spin jackpot value; any other type returns -1.
    /// </summary>
    public static int GetJackpotNumber()
    {
        if (drtype.Contains("F"))
        {
            return Globals.valDoubleJPTimer;
        }
        else if (drtype.Contains("O"))
        {
            return Globals.valDoubleJPSpin;
        }
        else
        {
            UnityEngine.Debug.Log(" Result is -1");
            return -1;
        }

    }

    /// <summary>
    /// For any draw type other than "F" or "O", the value is dropped.
    /// </summary>
    public static void SetWinningNumber(int Winno)
    {
        if (drtype.Contains("F"))
        {
            Globals.valDoubleJP = Winno;
        }
        else if (drtype.Contains("O"))
        {
            Globals.valDoubleJP = Winno;
        }

    }

    /// <summary>
    /// Locks the screen before submitting, so no stake can change while the bet is sent.
    /// Afterwards, a snapshot is taken only if some stake is nonzero; an empty play leaves the
    /// previous last bet in place.
    /// </summary>
    public void Play()
    {
        UIInteractable = templastbet = false;

        if (Exitbutton.GetComponent<Button>().interactable)
        {
            Exitbutton.GetComponent<Button>().interactable = false;
        }
        GameObject.Find("+").GetComponent<Button>().interactable = false;
        GameObject.Find("-").GetComponent<Button>().interactable = false;
        GameObject.Find("ZoomOn").GetComponent<Button>().interactable = false;
        GameObject.Find("ZoomOff").GetComponent<Button>().interactable = false;
        F1Button.interactable = false;
        F2Button.interactable = false;

        if (NumberTableZoom.ObjnumberTableZoom.Zoom)
        {
            NumberTableZoom.ObjnumberTableZoom.ZoomFalse();
        }

        // Each scan stops at the first nonzero entry, which is enough to set templastbet.
        for (int i = 0; i < FsingleNumber.Length; i++)
        {
            if (FsingleNumber[i] != 0)
            {
                templastbet = true;
                break;
            }
        }
        for (int i = 0; i < SsingleNumber.Length; i++)
        {
            if (SsingleNumber[i] != 0)
            {
                templastbet = true;
                break;
            }
        }
        for (int i = 0; i < DoubleNumber.Length; i++)
        {
            if (DoubleNumber[i] != 0)
            {
                templastbet = true;
                break;
            }
        }
        // The stake arrays are still filled at this point; they are cleared later by OffWinImg
        // through ClearBets.
        Client.clientObj.Submit_Data(gameObject);

        undobutton.GetComponent<Button>().interactable = clearButton.GetComponent<Button>().interactable = false;
        objPlay.GetComponent<Button>().interactable = lastBetButton.GetComponent<Button>().interactable = false;
        hisotryButton.GetComponent<Button>().interactable = false;

        lastBetButton.gameObject.SetActive(true);
        doubleUpButton.gameObject.SetActive(false);


        // Copies all three arrays into the last-bet arrays and totals them. For example, 10 on
        // first digit 3 and 5 on 47 gives totallastbet = 15.
        if (templastbet)
        {
            totallastbet = 0;
            isLastBetPresent = templastbet;
            for (int i = 0; i < FsingleNumber.Length; i++)
            {
                lFsingleNumber[i] = FsingleNumber[i];
                totallastbet = totallastbet + FsingleNumber[i];
            }
            for (int i = 0; i < SsingleNumber.Length; i++)
            {
                lSsingleNumber[i] = SsingleNumber[i];
                totallastbet = totallastbet + SsingleNumber[i];
            }
            for (int i = 0; i < DoubleNumber.Length; i++)
            {
                lDoubleNumber[i] = DoubleNumber[i];
                totallastbet = totallastbet + DoubleNumber[i];
            }
        }

    }

    /// <summary>
    /// Runs after a draw result arrives; a draw result of 00 is marked like any other. The value is
    /// reduced mod 100 to get the two-digit number; its tens digit indexes the first-digit buttons and its
    /// units digit indexes the second-digit buttons.
    /// </summary>
    public void ShoWin()
    {
        // Marking happens only when GetWinningNumber is not -1; the win total text is updated
        // either way.
        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        if (GetWinningNumber() >= 0)
        {
            winno = -1;
            if (drtype.Contains("F"))
            {
                winno = Globals.valDoubleJP;
            }
            else if (drtype.Contains("O"))
            {
                winno = Globals.valDoubleJP;
            }
            // A raw value of 147 becomes winno 47, so the first-digit button at index 4, the
            // second-digit button at index 7 and the two-digit button 47 are marked.
            winno %= 100;
            Debug.Log(winno + "AAAAAAAAAAARRRRRRRRRRRRRRGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGG");

            int WInnerNumber = winno / 10;
            int secondDigit = winno % 10;
            DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[WInnerNumber].ButtonImageTransform.gameObject.SetActive(false);
            DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[WInnerNumber].m_win.transform.GetChild(1).GetComponent<Text>().text = WInnerNumber.ToString();


            DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[secondDigit].ButtonImageTransform.gameObject.SetActive(false);
            DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[secondDigit].m_win.transform.GetChild(1).GetComponent<Text>().text = secondDigit.ToString();

            m_DoubleJPBetbuttonScript[winno].ButtonImageTransform.gameObject.SetActive(false);



            // When Globals.TempCh is 'R', the button images are still hidden and the labels set,
            // but the win markers stay off.
            if (Globals.TempCh != 'R')
            {
                m_DoubleJPBetbuttonScript[winno].m_win.gameObject.SetActive(true);
                DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[WInnerNumber].m_win.gameObject.SetActive(true);
                DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[secondDigit].m_win.gameObject.SetActive(true);
            }


            m_DoubleJPBetbuttonScript[winno].m_win.transform.GetChild(1).GetComponent<Text>().text = winno.ToString("00");


            WheelWinimg.SetActive(true);


            // The popup and win sounds appear only for a positive total win.
            if (Globals.TotalWin > 0)
            {
                WinPopup.SetActive(true);
                DoubleChanceSound.objDoubleChanceSound.YouWinSound();
                DoubleChanceSound.objDoubleChanceSound.wininngSound();
            }

            // These digits come from the last SeparateNumbers call in ShowDoubleResult, not from
            // winno.
            WheelWinimg.transform.GetChild(1).GetComponent<Text>().text = OuterNumber.ToString();
            WheelWinimg.transform.GetChild(2).GetComponent<Text>().text = InnerNumber.ToString();
            // Invoke uses the method name as a string, so renaming OffWinImg silently stops the
            // five-second cleanup.
            Invoke("OffWinImg", 5f);

        }

    }

    /// <summary>
    /// Called five seconds after ShoWin. It requests the next draw data and restarts the countdown
    /// only for types starting with 'F'. It then hides every win marker whose reference is set, and
    /// clears all bets, totals and the undo stack through ClearBets.
    /// </summary>
    public void OffWinImg()
    {
        //Start Result Break And Process The Result
        Globals.GetLastDraw();
        if (drtype[0] == 'F')
        {
            StartCoroutine("Countdown");
        }

        Globals.RestartBroadcastReseiver(false);

        for (int i = 0; i < DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript.Length; i++)
        {
            if (DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[i].m_win != null)
                DoubleJPFsingleBetbuttonScript.m_DoubleJPFsingleBetbuttonScript[i].m_win.gameObject.SetActive(false);
        }

        for (int i = 0; i < DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript.Length; i++)
        {
            if (DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[i].m_win != null)
                DoubleJPSsingleBetbuttonScript.m_DoubleJPSsingleBetbuttonScript[i].m_win.gameObject.SetActive(false);
        }

        for (int i = 0; i < m_DoubleJPBetbuttonScript.Length; i++)
        {
            if (m_DoubleJPBetbuttonScript[i].m_win != null)
                m_DoubleJPBetbuttonScript[i].m_win.gameObject.SetActive(false);
        }

        ClearBets();

    }

    /// <summary>
    /// Polls the remaining time once per frame through WaitForEndOfFrame and drives three windows.
    /// Above 5 s the UI is kept open; from 15 to 6 s PlayClipUnder15 is started; from 5 to 1 s the
    /// lock runs once. At zero the loop ends and boolclipUnder5 is re-armed for the next draw.
    /// </summary>
    public IEnumerator Countdown()
    {
        while (true)
        {
            objCountdownTimer.transform.GetChild(0).GetComponent<Text>().text = Globals.GetRemainingTime();

            counter = Globals.timeRemaining.Minutes * 60 + Globals.timeRemaining.Seconds;

            // The UI is reopened every frame while the seconds component is above 5, which also
            // undoes any lock set elsewhere during that time.
            if (Globals.timeRemaining.Minutes >= 0 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                UIInteractable = true;
                hisotryButton.GetComponent<Button>().interactable = true;
            }



            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                StartCoroutine("PlayClipUnder15");

            }

            // Runs only once per countdown, because boolclipUnder5 is set false at the end of this
            // block. It closes the advance-draw, zoom, result, report, reprint and history views,
            // blocks input and starts the no-more-bets sound sequence.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
            {
                if(AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled)
                {
                    AdvanceDraw.Advobj.CloseAdvanceCanvas();
                }
                if (NumberTableZoom.ObjnumberTableZoom.Zoom)
                {
                    NumberTableZoom.ObjnumberTableZoom.ZoomFalse();
                }
                Globals.boolInteractable = false;
                UIInteractable = false;
                GameObject.Find("+").GetComponent<Button>().interactable = false; ;
                GameObject.Find("-").GetComponent<Button>().interactable = false;
                GameObject.Find("ZoomOn").GetComponent<Button>().interactable = false;
                GameObject.Find("ZoomOff").GetComponent<Button>().interactable = false;

                if (m_ResultCanvas.enabled)
                {
                    ResultSheet.M_Obj.ExitRsultCanvs();
                }
                if (m_ReportCanvas.enabled)
                {
                    ReportSheet.reportSheet.ReportCanvasClose();
                }
                if (m_gamewisecanvas.enabled)
                {
                    GameWiseReport.gameWiseReport.ReportCanvasClose();
                }
                if (Reportpopup.activeSelf)
                {
                    Reportpopup.SetActive(false);
                }
                if (ReprintPanel.activeSelf)
                {
                    ReprintPanel.SetActive(false);
                }


                Resultbtn.interactable = false;
                Reportbtn.interactable = false;
                lastBetButton.GetComponent<Button>().interactable = hisotryButton.GetComponent<Button>().interactable = Exitbutton.GetComponent<Button>().interactable = false;
                // Making Result and report panel Inactive
                if (historyCanvas.GetComponent<Canvas>().enabled)
                {
                    historyCanvas.GetComponent<Canvas>().enabled = false;
                    HistoryClose();
                }
                PlayNoMoreBets();
                boolclipUnder15 = true;
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");
            }
            // Exit point at zero: the five-second lock is re-armed, and the coroutine ends until
            // OffWinImg starts it again.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
            {
                boolclipUnder5 = true;
                StopCoroutine("Countdown");
                yield break;
            }
            // The timer text is red for the last 5 s, yellow up to 15 s and green otherwise; the
            // red and yellow cases apply only when hours and minutes are both zero.
            objCountdownTimer.transform.GetChild(0).GetComponent<Text>().color = (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0) ? Color.red : ((Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0) ? Color.yellow : Color.green);
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Counts countUner15 up to 10, one step per second, then resets it to 0; no sound is played
    /// here.
    /// </summary>
    IEnumerator PlayClipUnder15()
    {
        while (countUner15 < 10)
        {
            countUner15++;
            yield return new WaitForSeconds(1f);
        }
        countUner15 = 0;
    }
    /// <summary>
    /// Plays the no-more-bets sound once, then the timer tick five times one second apart, covering
    /// the locked final five seconds.
    /// </summary>
    IEnumerator PlayClipUnder5()
    {
        DoubleChanceSound.objDoubleChanceSound.NoMoreBetSound();
        while (countUner5 < 5)
        {
            DoubleChanceSound.objDoubleChanceSound.Timer();
            countUner5++;
            yield return new WaitForSeconds(1f);
        }
        countUner5 = 0;

    }
    public void PlayNoMoreBets()
    {
    }
    /// <summary>
    /// Clears all shared state before loading the menu scene named by Globals.m_gameIndex.
    /// SceneManager.LoadScene completes after the current frame, so the broadcast restart and the
    /// final print still run in this scene.
    /// </summary>
    public void ExitToMenu()
    {
        MessageBox.Show("Loading ...!");

        print("GAME 2 " + System.DateTime.Now.ToString());

        ClearAllGlobals();
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);

        print("GAME 2 END" + System.DateTime.Now.ToString());
    }
    /// <summary>
    /// ClearBets runs first, while this scene's buttons still exist. Draw data, history and result
    /// values are then wiped, and CurrentGameNumber is set to -1, so the next scene starts without
    /// a selected game.
    /// </summary>
    public void ClearAllGlobals()
    {
        ClearBets();
        DoubleJPWheelRotationScript.winners = new int[3];
        TotalBet = 0f;
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.valDoubleJP = Globals.valDoubleJPTimer = Globals.valDoubleJPSpin = 0;
        float temp = TotalBet = Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        Globals.doublebetCount = 0;
        boolShowDoubleResultList = false;
        UIInteractable = true;
    }





    /// <summary>
    /// Replays the last snapshot after checking the balance against totallastbet and requiring a
    /// stored snapshot. Existing stakes are cleared first, so the replay replaces them rather than
    /// adding to them.
    /// </summary>
    public void OnClickLastBet()
    {
        if (Globals.boolInteractable == false)
        {
            return;
        }
        if (totallastbet > Globals.UserMoney)
        {
            MessageBox.Show("Low Points");
            return;
        }
        List<int> prevButtonIndices = new List<int>();
        List<int> prevBets = new List<int>();
        List<string> prevButtontags = new List<string>();
        // A local flag, separate from the static isLastBetPresent; it only records whether any
        // entry was replayed here.
        bool isLastbetPresent = false;

        if (!isLastBetPresent)
        {
            Globals.Server_Error = "No last bet is available.";
            MessageBox.Show(Globals.Server_Error);
            return;
        }
        ClearBets();
        undobutton.GetComponent<Button>().interactable = true;
        doubleUpButton.gameObject.SetActive(true);
        lastBetButton.gameObject.SetActive(false);

        // Every nonzero snapshot entry is copied back and added to TotalBet, with positive amounts
        // recorded. For example, 10 on first digit 3 and 5 on 47 gives TotalBet 15 and one undo
        // record {FsingleIn, DoubleIn}, {3, 47}, {10, 5}, so a single Undone removes the whole
        // replay.
        for (int i = 0; i < lFsingleNumber.Length; i++)
        {


            if (lFsingleNumber[i] != 0)
            {

                FsingleNumber[i] = lFsingleNumber[i];

                {
                    TotalBet += lFsingleNumber[i];
                    Globals.doublebetCount++;
                    FsingleBetbutton[i].GetComponent<DoubleJPFsingleBetbuttonScript>().GUIUpdate();
                }
                {
                    prevButtonIndices.Add(i);
                    prevBets.Add(lFsingleNumber[i]);
                    prevButtontags.Add("FsingleIn");
                    isLastbetPresent = true;
                }
            }
        }
        for (int i = 0; i < lSsingleNumber.Length; i++)
        {
            if (lSsingleNumber[i] != 0)
            {
                SsingleNumber[i] = lSsingleNumber[i];

                {
                    TotalBet += lSsingleNumber[i];
                    Globals.doublebetCount++;
                    SsingleBetbutton[i].GetComponent<DoubleJPSsingleBetbuttonScript>().GUIUpdate();
                }
                {
                    prevButtonIndices.Add(i);
                    prevBets.Add(lSsingleNumber[i]);
                    prevButtontags.Add("SsingleIn");
                    isLastbetPresent = true;
                }
            }

        }
        for (int i = 0; i < lDoubleNumber.Length; i++)
        {
            if (lDoubleNumber[i] != 0)
            {
                DoubleNumber[i] = lDoubleNumber[i];

                {
                    TotalBet += lDoubleNumber[i];
                    Globals.doublebetCount++;
                    m_DoubleJPBetbuttonScript[i].GetComponent<DoubleJPBetbuttonScript>().GUIUpdate();
                }
                {
                    prevButtonIndices.Add(i);
                    prevBets.Add(lDoubleNumber[i]);
                    prevButtontags.Add("DoubleIn");
                    isLastbetPresent = true;
                }
            }

        }
        // The whole replay becomes one undo step, and the double-up button takes the place of last
        // bet.
        if (isLastbetPresent)
        {
            isLastbetPresent = false;

            doubleUpButton.gameObject.SetActive(true);
            doubleUpButton.GetComponent<Button>().interactable = true;
            lastBetButton.gameObject.SetActive(false);
            lastBetButton.GetComponent<Button>().interactable = false;
            AddToDoubleUndo(prevButtontags.ToArray(), prevButtonIndices.ToArray(), prevBets.ToArray());
        }
    }
    /// <summary>
    /// Doubles each current stake that also has a nonzero entry in the last-bet snapshot; stakes
    /// without a snapshot entry are left unchanged. It first checks that the balance covers twice
    /// TotalBet, and that the largest stake in each group, doubled, stays within that group's
    /// maximum.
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
        List<int> prevButtonIndices = new List<int>();
        List<int> prevBets = new List<int>();
        List<string> prevButtontags = new List<string>();
        bool isLastbetPresent = false;

        if (UIInteractable)
        {
            int[] betNumber = new int[3];
            int bet = 0;
            // Largest stake per group. With a first-digit maximum of 50, the check requires 100 <=
            // m_doubleFSingleMaxLimit.
            betNumber[0] = FsingleNumber.Max();
            betNumber[1] = SsingleNumber.Max();
            betNumber[2] = DoubleNumber.Max();
            bet = betNumber.Max();

            if (Globals.UserMoney >= TotalBet * 2)
            {
                if ((betNumber[0] * 2 <= Globals.m_doubleFSingleMaxLimit)
                    && (betNumber[1] * 2 <= Globals.m_doubleSSingleMaxLimit)
                    && (betNumber[2] * 2 <= Globals.m_doubleDoubleMaxLimit))
                {
                    for (int i = 0; i < FsingleNumber.Length; i++)
                    {
                        if (FsingleNumber[i] != 0)
                        {
                            if (lFsingleNumber[i] != 0)
                            {

                                {
                                    {
                                        // TotalBet rises by the current amount before the stake
                                        // doubles, and the same positive amount is recorded. For
                                        // example, 20 on 47 raises TotalBet by 20 and becomes 40,
                                        // and Undone later subtracts 20, leaving 20.
                                        TotalBet += FsingleNumber[i];
                                        prevButtonIndices.Add(i);
                                        prevBets.Add(FsingleNumber[i]);
                                        prevButtontags.Add("FsingleIn");
                                        isLastbetPresent = true;
                                    }
                                }

                                FsingleNumber[i] += FsingleNumber[i];
                                FsingleBetbutton[i].GetComponent<DoubleJPFsingleBetbuttonScript>().GUIUpdate();
                            }
                        }
                    }
                    for (int i = 0; i < SsingleNumber.Length; i++)
                    {
                        if (SsingleNumber[i] != 0)
                        {
                            if (lSsingleNumber[i] != 0)
                            {
                                {
                                    {
                                        TotalBet += SsingleNumber[i];
                                        prevButtonIndices.Add(i);
                                        prevBets.Add(SsingleNumber[i]);
                                        prevButtontags.Add("SsingleIn");
                                        isLastbetPresent = true;
                                    }
                                }

                                SsingleNumber[i] += SsingleNumber[i];
                                SsingleBetbutton[i].GetComponent<DoubleJPSsingleBetbuttonScript>().GUIUpdate();
                            }
                        }
                    }
                    for (int i = 0; i < DoubleNumber.Length; i++)
                    {
                        if (DoubleNumber[i] != 0)
                        {
                            if (lDoubleNumber[i] != 0)
                            {
                                {
                                    {
                                        TotalBet += DoubleNumber[i];
                                        prevButtonIndices.Add(i);
                                        prevBets.Add(DoubleNumber[i]);
                                        prevButtontags.Add("DoubleIn");
                                        isLastbetPresent = true;
                                    }
                                }

                                DoubleNumber[i] += DoubleNumber[i];
                                m_DoubleJPBetbuttonScript[i].GetComponent<DoubleJPBetbuttonScript>().GUIUpdate();
                            }
                        }


                    }
                    // All doubled entries become one undo record; nothing is pushed when no entry
                    // qualified.
                    if (isLastbetPresent)
                    {
                        isLastbetPresent = false;

                        AddToDoubleUndo(prevButtontags.ToArray(), prevButtonIndices.ToArray(), prevBets.ToArray());
                    }
                }
                else
                {
                    // The message is chosen by the group holding the largest stake. On a tie,
                    // Array.IndexOf returns the first match, so the earlier group is named in the
                    // order first-digit, second-digit, two-digit.
                    switch (Array.IndexOf(betNumber, bet))
                    {
                        case 0:
                            Globals.Server_Error = "You Reached UpperLimt On UpperSingleBet";
                            MessageBox.Show("You Reached UpperLimt On UpperSingleBet");
                            break;
                        case 1:
                            Globals.Server_Error = "You Reached UpperLimt On LowerSingleBet";
                            MessageBox.Show("You Reached UpperLimt On LowerSingleBet");
                            break;
                        case 2:
                            Globals.Server_Error = "You Reached UpperLimt On DoubleBet";
                            MessageBox.Show("You Reached UpperLimt On DoubleBet");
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
    /// Only while the screen is open: the main canvas and wheel are hidden and the history canvas
    /// shown, and HistoryClose later reverses this.
    /// </summary>
    public void hisotry()
    {
        if (UIInteractable)
        {
            JackPotWheel.SetActive(false);
            GetComponent<Canvas>().enabled = false;
            historyCanvas.GetComponent<Canvas>().enabled = true;
            HistoryPanel.SetActive(true);

            // Setting Data on History...
            DoubleHistoryClick.m_DoubleHistoryClick.OpenHistory();
        }
    }


    /// <summary>
    /// Builds history rows for Globals.listHistory entries from startHistoryindex up to, but not
    /// including, endHistoryindex. Each row is inserted at sibling index 0, so the row made last
    /// sits on top.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        double grandbet = 0;
        double bal = 0;

        for (int i = startHistoryindex; i < endHistoryindex; i++)
        {
            string drawTime = "";
            GameObject history;
            if (Globals.isrolling == 0)
            {
                history = Instantiate(Prefab);
                history.transform.SetParent(Parent.transform, false);
            }
            else
            {
                history = Instantiate(Prefab);
                history.transform.SetParent(Parent.transform, false);
            }
            history.transform.SetSiblingIndex(0);
            history.SetActive(true);

            #region Open_and_close_blance

            // The opening balance is shown on the first entry and on any entry whose draw time
            // differs from the previous one. Times are compared as integers after removing colons,
            // so "10:30" becomes 1030; entries in the same draw show only one opening balance.
            if (i == 0)
            {
                history.transform.GetChild(3).GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            }
            else if (i <= Globals.listHistory.Count - 1)
            {
                drawTime = Globals.listHistory[i].play_draw;
                drawTime = drawTime.Replace(":", "");
                timeNow = Convert.ToInt32(drawTime);
                drawTime = Globals.listHistory[i - 1].play_draw;
                drawTime = drawTime.Replace(":", "");
                timeBefore = Convert.ToInt32(drawTime);
                if (timeNow == timeBefore)
                {
                    history.transform.GetChild(3).GetComponentInChildren<Text>().text = "";
                }
                else
                {
                    history.transform.GetChild(3).GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }
            }
            else
            {
                history.transform.GetChild(3).GetComponentInChildren<Text>().text = "";
            }
            // The closing balance works the same way from the other end: it is shown on the last
            // entry and wherever the next entry's draw time differs.
            if (i == Globals.listHistory.Count - 1) // For close balance
            {
                history.transform.GetChild(7).GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            }
            else if (i >= 0)
            {
                drawTime = Globals.listHistory[i].play_draw;
                drawTime = drawTime.Replace(":", "");
                timeNow = Convert.ToInt32(drawTime);
                drawTime = Globals.listHistory[i + 1].play_draw;
                drawTime = drawTime.Replace(":", "");
                timeAfter = Convert.ToInt32(drawTime);
                if (timeNow == timeAfter)
                {
                    history.transform.GetChild(7).GetComponentInChildren<Text>().text = "";
                }
                else
                {
                    history.transform.GetChild(7).GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
            }
            else
            {
                history.transform.GetChild(7).GetComponentInChildren<Text>().text = "";
            }
            #endregion

            history.transform.GetChild(0).GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
            history.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            history.transform.GetChild(2).GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
            history.transform.GetChild(4).GetComponentInChildren<Text>().text = Globals.listHistory[i].total_bet;
            // total_bet, bal_cr_dr and trans_id must parse as integers, or Convert.ToInt32 throws
            // and the remaining rows are not built.
            grandbet += Convert.ToInt32(Globals.listHistory[i].total_bet);
            history.transform.GetChild(5).GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
            history.transform.GetChild(6).GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
            // A positive bal_cr_dr is shown in red.
            if (Convert.ToInt32(Globals.listHistory[i].bal_cr_dr) > 0)
            {
                history.transform.GetChild(6).GetComponentInChildren<Text>().color = Color.red;
            }
            // Just only for trantype 128
            if (Globals.listHistory[i].trantype == 128)
            {
                try
                {
                    bal += Convert.ToInt32(Globals.listHistory[i].total_win);
                }
                catch (System.Exception)
                {
                    bal += 0;
                }
            }
            // The bet and win columns receive the transaction id, so their detail scripts know
            // which transaction they show.
            history.transform.GetChild(4).GetComponent<DoubleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            history.transform.GetChild(5).GetComponent<DoubleHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            history.transform.GetChild(8).GetComponentInChildren<Text>().text = Globals.listHistory[i].result;
        }

        // The totals come from Globals.grandbet and Globals.grandwin, not from the values summed
        // in this loop.
        try
        {
            TotalBetCount.text = "Total Bet : " + Globals.grandbet.ToString();
            TotalWinCount.text = "Total Win : " + Globals.grandwin.ToString();
        }
        catch (System.Exception)
        {

        }
    }
    /// <summary>
    /// Shows the main canvas and wheel again, undoing what hisotry hid.
    /// </summary>
    public void HistoryClose()
    {
        GetComponent<Canvas>().enabled = true;
        JackPotWheel.SetActive(true);
    }

}
