/*
 * Runs a number-grid betting screen: it holds a 10-by-10 grid of bet input fields with row and
 * column entry fields, two family toggles, action buttons and report, result and info canvases,
 * and passes totals and labels to the static Globals state. OnEnable and OnDisable attach and
 * detach handlers on Globals and advance-draw actions. init wires buttons, starts the draw
 * countdown and fills the header labels. After that, Update refreshes the clock and polls three
 * keyboard handlers every frame. A bet flows from grid edits through the overridable TableData and
 * Calaculation hooks into Globals.TotalBet, then Play validates it and submits it through
 * Client.clientObj. ResetData clears the grid, the advance-draw selections and the totals.
 */
using Drarolia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in init from the UTF-8 bytes of the current game's dr_type. The countdown coroutine is
    /// started only when this text contains "F".
    /// </summary>
    protected string drtype = "";
    /// <summary>
    /// Countdown overwrites this on each pass with whole minutes left (hours * 60 + minutes), so
    /// 1000 only holds until the first pass.
    /// </summary>
    public int counter = 1000;
    /// <summary>
    /// Gate for keyboard shortcuts. Each shortcut sets it to 0, and CloseActiveCanvas sets it back
    /// to 1. Starting from 1, the first shortcut closes nothing, and every later one first closes
    /// tagged canvases (0 → close → 1 → 0).
    /// </summary>
    private int closed_count = 1;

    #region "STATIC"
    /// <summary>
    /// Assigned to this in init, so it points at the most recently initialised controller.
    /// </summary>
    public static GameController _objController;
    /// <summary>
    /// When true, ResetData leaves the grid alone and JokerKeybordShortCuts becomes active.
    /// </summary>
    public static bool ISSCNEPPRESENT = false;
    public static char[] Table_IPArrayChar = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J' };
    public static bool BLOCK_BUTTON_NEVIGATION = false;
    /// <summary>
    /// When true, KEYBOARDNAVGATIONCANVAS returns at once, turning off the function-key shortcuts.
    /// </summary>
    public static bool KEYBOARD_FOR_NAVAGATON = false;
    /// <summary>
    /// When true, the single-letter shortcuts in JokerKeybordShortCuts are turned off.
    /// </summary>
    public static bool SUB_GAME_NAVGATION = false;

    #endregion


    #region "SELECTABledds"
    /// <summary>
    /// Result of the latest Navigate call; reset to null at the start of each call.
    /// </summary>
    public Selectable selectableFound;

    /// <summary>
    /// Last non-null field met while Navigate walks through neighbours. It is not cleared between
    /// calls, so a later walk that meets nothing can reselect a field from an earlier press.
    /// </summary>
    public Selectable preSelectable;

    /// <summary>
    /// Navigate changes these on each arrow press: Left adds 1 to Hcount and Right subtracts 1; Up
    /// adds 1 to Vcount and Down subtracts 1.
    /// </summary>
    public int Hcount;
    public int Vcount;

    public static bool keybord_isListening;

    #endregion

    #region "ADVANCE RAW DELEGATES"

    /// <summary>
    /// Invoked directly by OpenAdvanceDrawCanvas (Advanced button and F5), so a handler must be
    /// attached before either is used.
    /// </summary>
    public static System.Action ACTION_OPEN_ADVANCEDRAW;
    /// <summary>
    /// Invoked from ButtonClikMethodAssigne with the advance-draw element and date label when
    /// AdvDrawObject is set.
    /// </summary>
    public static System.Action<GameObject, GameObject> ACTION_ASSIGN_ADVANCE_DRAW_DATA;
    /// <summary>
    /// Optional hook run in Play just before submission; null-conditional, so no handler is needed.
    /// </summary>
    protected System.Action JokerDataFill;
    /// <summary>
    /// Every enabled controller adds GetLastTranWithSale here, so one invoke refreshes the
    /// last-transaction labels of all of them.
    /// </summary>
    public static System.Action GetLastTranAndSale;
    #endregion
    #region "Table Feilds"

    [Header("                                Base Class")]
    [Header("Array Feilds------")]
    [SerializeField] public int[] WriteDataArray;
    /// <summary>
    /// Grid cells. FillDataColum and FillDataRow address them as row * 10 + column, and
    /// SetLuckyPick, Setfamily1 and Setfamily2 index them directly by cell number.
    /// </summary>
    [SerializeField] public TMP_InputField[] TableInputFeild;
    /// <summary>
    /// FillDataRow reads VERTICAL[j % 10] and FillDataColum reads HORIZONTAL[j] for j from 0 to 9,
    /// so both need at least 10 entries. Vertical_HorzontalObjectOff and RowColumReset loop over
    /// VERTICAL.Length and index HORIZONTAL the same way, so HORIZONTAL must be at least as long.
    /// </summary>
    [SerializeField] private TMP_InputField[] VERTICAL;
    [SerializeField] private TMP_InputField[] HORIZONTAL;
    /// <summary>
    /// FamilyBoolFunction expects two toggles, whose GameObjects are named "0" and "1", at indexes
    /// 0 and 1.
    /// </summary>
    [SerializeField] protected Toggle[] Familytoggle;
    [SerializeField] private List<int> indices;
    [SerializeField] public GameObject[] Result;
    /// <summary>
    /// GameObject names must parse as integers; GetAmmountToggleCount uses them as the amount
    /// multiplier. Listeners are attached only in the Spot3 scene when Globals.Pick3Mrp is 1.
    /// </summary>
    [SerializeField] Toggle[] PointsToggle;
    #endregion

    #region "GAME OBJECT FIELDS"
    [Header("GameObject--------")]
    [SerializeField] private GameObject LuckyPicPanel;
    [SerializeField] private GameObject Reportpopup;
    [SerializeField] private GameObject ReprintPanel;
    [SerializeField] private GameObject INFOPANEL;
    [SerializeField] private GameObject CancelPopObject;

    /// <summary>
    /// Overwritten in init with AdvDrawObject before ButtonClikMethodAssigne passes it on.
    /// </summary>
    [SerializeField] private GameObject AdvObjectElement;
    [SerializeField] private GameObject AdvDateLabel;
    [SerializeField] public GameObject AdvDrawObject;
    [SerializeField] private GameObject JokerAdvDrawObj;
    /// <summary>
    /// Badge whose first child Text shows how many advance draws are selected.
    /// </summary>
    [SerializeField] private GameObject AdvDrawNotification;
    [SerializeField] private GameObject BarCodePopopObject;




    #endregion

    #region "BUTTON FIELDS"
    [Header("Button----------")]
    [SerializeField] protected Button B_LuckyPicPanel;
    [SerializeField] protected Button B_Buy;
    [SerializeField] private Button B_Cancel;
    [SerializeField] private Button B_Report;
    [SerializeField] private Button B_Reprint;
    [SerializeField] private Button B_Result;
    [SerializeField] private Button B_Advanced;
    [SerializeField] protected Button B_Clear;
    [SerializeField] private Button B_ReprotCloseButton;
    [SerializeField] private Button B_ReprintCloseButton;
    [SerializeField] private Button B_ReportCanvas;
    [SerializeField] private Button B_GameWiseCanvas;
    [SerializeField] private Button B_Exit;
    [SerializeField] private Button B_InfpPanelOPEN;
    [SerializeField] private Button B_InfpPanelCLOSE;
    [SerializeField] private Button B_CancelPopopYES;
    [SerializeField] private Button B_CancelPopopNO;
    [SerializeField] private Button B_BarCodePopopOpen;
    [SerializeField] private Button B_BarCodePopopClosed;

    #endregion

    #region "BOOL FEILDS"
    [Header("Bool Feild----------")]
    [SerializeField] public bool Family1;
    [SerializeField] public bool Family2;
    /// <summary>
    /// Re-entry guard for FamilyBoolFunction. While it is true, a call caused by changing the other
    /// family toggle's isOn returns at once.
    /// </summary>
    [SerializeField] public bool IsProcessing;
    #endregion

    #region "Text fiedls"
    [Header("Text Feild----------")]
    [SerializeField] private TMP_Text PrizePoolContribution;
    [SerializeField] private TMP_Text GameServicePoints;
    [SerializeField] private TMP_Text TotalSelectedSpot;

    [SerializeField] protected TMP_Text Total_Txt;
    [SerializeField] private TMP_Text TimeToDraw;
    [SerializeField] protected TMP_Text DrawTime;
    [SerializeField] private TMP_Text DrawDate;
    [SerializeField] private TMP_Text ServerDateTime;

    [SerializeField] private TMP_Text LastTran;
    [SerializeField] private TMP_Text LastSaleAmt;
    [SerializeField] private TMP_Text ID;
    [SerializeField] private Text balanceText;


    [SerializeField] private TMP_Text INFOPANEL_STATUS;

    #endregion

    #region "CANVAS FIEDLS"

    [Header("Canvas----------")]
    [SerializeField] private Canvas m_ResultCanvas;
    [SerializeField] private Canvas m_ReportCanvas;
    [SerializeField] private Canvas m_gamewisecanvas;
    [SerializeField] private Canvas m_InfoResultAndReport;
    /// <summary>
    /// Replaced in init by the Canvas on the scene object named "SPOT3Advance".
    /// </summary>
    [SerializeField] private Canvas m_AdvanceCanvas;


    [Header("TMP_InputField----------")]
    [SerializeField] private TMP_InputField BarcodeInputFiled;
    [SerializeField] private TMP_InputField BarcodeInputFiled_15digit;
    #endregion

    #region "IMAGE AND SPRITE FIELDS"

    [Header("Sprite----------")]
    [SerializeField] private Sprite Betoff;
    [SerializeField] protected Sprite AdvancedDrawImage;

    #endregion
    [SerializeField] public int AmtCount_Toggle;
    /// <summary>
    /// Active scene name captured in init. The Spot3-only branches in init, ButtonClikMethodAssigne
    /// and Play compare against it, so it must be set before ButtonClikMethodAssigne runs.
    /// </summary>
    string m_Scene;
    #region "ONABLE and ONDISABLE"
    /// <summary>
    /// Each += here has a matching -= in OnDisable. This keeps disabled controllers from reacting
    /// and stops re-enabling from adding a handler twice.
    /// </summary>
    protected void OnEnable()
    {
        Globals.ACTION_SHOW_RESULT += Show3DigitReult;
        Globals.GetLuckyPick += SetLuckyPick;
        Globals.SetFamily1 += Setfamily1;
        Globals.SetFamily2 += Setfamily2;
        Globals.ControllerReset += ResetData;
        GetLastTranAndSale += GetLastTranWithSale;
        SPOTAdvanceDraw.ACTION_ADVACNCEDRAW_OFF += AdvanceDrawClose;


    }
    protected void OnDisable()
    {
        Globals.ACTION_SHOW_RESULT -= Show3DigitReult;
        Globals.GetLuckyPick -= SetLuckyPick;
        Globals.SetFamily1 -= Setfamily1;
        Globals.SetFamily2 -= Setfamily2;
        Globals.ControllerReset -= ResetData;
        GetLastTranAndSale -= GetLastTranWithSale;
        SPOTAdvanceDraw.ACTION_ADVACNCEDRAW_OFF -= AdvanceDrawClose;

    }
    #endregion

    #region "INITALIZED DATA"

    /// <summary>
    /// Backing field for ALLTOTAL.
    /// </summary>
    [SerializeField] double _totalbet = 0;


    /// <summary>
    /// Order matters: m_Scene and AdvObjectElement must be set before ButtonClikMethodAssigne reads
    /// them, and the label references must reach Globals before anything updates them.
    /// Globals.ACTION_SHOW_RESULT is invoked directly, which relies on OnEnable having attached
    /// Show3DigitReult first.
    /// </summary>
    public void init()
    {
        _objController = this;
        Globals.GameMrpCount = 1;
        m_Scene = SceneManager.GetActiveScene().name;
        B_BarCodePopopOpen.gameObject.SetActive(false);
        m_AdvanceCanvas = GameObject.Find("SPOT3Advance").transform.GetComponent<Canvas>();
        if (m_Scene.Equals("Spot3") && Globals.Pick3Mrp == 1)
        {
            PointsToggle[0].transform.parent.gameObject.SetActive(true);
        }
        AdvObjectElement = AdvDrawObject;
        ButtonClikMethodAssigne();
        ID.text = Globals.UserName;
        LastTran.text = LastSaleAmt.text = " - ";
        Globals.ecount = 0;
        // dr_type is a byte array and is decoded as UTF-8 text for the "F" check below.
        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        Globals.TMP_totalBettext = this.Total_Txt;
        Globals.balanceText = balanceText;
        // Assigns the current value back. If UserMoney is a property, its setter runs right after
        // balanceText has been handed to Globals.
        Globals.UserMoney = Globals.UserMoney;
        Globals.PrizePoolContribution = PrizePoolContribution;
        Globals.TotalSelectedSpot = TotalSelectedSpot;
        Globals.GameServicePoints = GameServicePoints;
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        // Looked up by exact object name, so renaming that scene object leaves this reference
        // null.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");
        if (drtype.Contains("F"))
        {

            countdownRoutine = StartCoroutine(Countdown());
            Globals. ACTION_SHOW_RESULT();
        }
        GetLastTranWithSale();
        // Date only, formatted month/day/year with two-digit month and day.
        DrawDate.text = Globals.GetServerTime().Date.ToString("MM/dd/yyyy");
        ALLTOTAL = 0;
        GameSwtichOnTab.OnOffTabs(true);
        if (m_Scene == "Spot3" && Globals.Pick3Mrp == 1)
        {
            GetAmmountToggleCount(PointsToggle[0]);
        }
        Globals.IsURLCall = false;
    }
    /// <summary>
    /// When T is on, its GameObject name is the amount multiplier: a toggle named "5" sets
    /// AmtCount_Toggle and Globals.GameMrpCount to 5 and recomputes totals. When T is off,
    /// AmtCount_Toggle drops to 0 but GameMrpCount keeps its previous value.
    /// </summary>
    public void GetAmmountToggleCount(Toggle T)
    {
        AmtCount_Toggle = 0;
        if (T.isOn)
        {

            AmtCount_Toggle = int.Parse(T.gameObject.name);
            Globals.GameMrpCount = AmtCount_Toggle;
            print(AmtCount_Toggle + "   ---------        " + Globals.GameMrpCount);
            Calaculation();
        }
    }
    /// <summary>
    /// Only a level count of exactly 1 leads on to SwitchToGame; any other count does nothing here.
    /// </summary>
    public void GameLevelAssigne()
    {
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }
    }

    /// <summary>
    /// Each call adds another listener to every button, so it must run once per controller or
    /// clicks will fire their actions more than once.
    /// </summary>
    public void ButtonClikMethodAssigne()
    {

        B_Buy.onClick.AddListener(() =>
        {
            Play();
        });
        B_Cancel.onClick.AddListener(() =>
        {
            TicketCancle();
        });
        #region 
        B_CancelPopopYES.onClick.AddListener(() =>
        {
            CancelPoupYES();
        });

        B_CancelPopopNO.onClick.AddListener(() =>
        {
            CancelPoupCLOES();
        });
        #endregion
        #region Report 
        B_Report.onClick.AddListener(() =>
        {
            ReprotOpen();
        });
        B_ReprotCloseButton.onClick.AddListener(() =>
        {
            ReprotClosed();
        });
        #endregion
        B_Reprint.onClick.AddListener(() =>
        {
            ReprintOpen();
        });
        B_ReprintCloseButton.onClick.AddListener(() =>
        {
            RerorintClose();
        });
        B_Result.onClick.AddListener(() =>
        {
            ResultCanvasOpen();
        });
        B_ReportCanvas.onClick.AddListener(() =>
        {
            ReportCanvasEnable();
        });
        B_GameWiseCanvas.onClick.AddListener(() =>
        {
            GameWiseCanvasEnable();
        });
        B_Clear.onClick.AddListener(() =>
        {
            ResetData();
        });
        B_Exit.onClick.AddListener(() =>
        {
            QuitGame();
        });
        B_Advanced.onClick.AddListener(()=>
        {
            OpenAdvanceDrawCanvas();
        });
        if(AdvDrawObject!=null)
        ACTION_ASSIGN_ADVANCE_DRAW_DATA(AdvObjectElement, AdvDateLabel);
        #region
        B_InfpPanelOPEN.onClick.AddListener(() =>
        {
            InfoPanelOPEN();
        });
        B_InfpPanelCLOSE.onClick.AddListener(() =>
        {
            InfoPanelCLOSE();
        });
        #endregion
        if(B_LuckyPicPanel!=null)
        B_LuckyPicPanel.onClick.AddListener(LuckyPicPanelOpen);
        if(B_BarCodePopopOpen!=null)
        B_BarCodePopopOpen.onClick.AddListener(BarcodePopOpen);
        if (B_BarCodePopopClosed != null)
            B_BarCodePopopClosed.onClick.AddListener(BarcodePopClosed);
        if (m_Scene == "Spot3")
        {
            if (Globals.Pick3Mrp == 1)
            {

                // The per-iteration copy is what each lambda captures. All lambdas share the
                // single for-loop variable, so without the copy every listener would read
                // PointsToggle.Length when it fires.
                for (Byte toggleIndex = 0; toggleIndex < PointsToggle.Length; toggleIndex++)
                {
                    Byte index = (toggleIndex);
                    PointsToggle[toggleIndex].onValueChanged.AddListener((bool a) =>
                    {
                        GetAmmountToggleCount(PointsToggle[index]);
                    });
                }
            }
        }

    }

    /// <summary>
    /// Shows the badge with the count when any advance draw is selected, otherwise hides it, and
    /// then recomputes totals so the draw count is included. ResetData calls it after clearing the
    /// selections.
    /// </summary>
    void AdvanceDrawClose()
    {
        if (Globals.SelectedAdvanceDraw.Count > 0)
        {
            AdvDrawNotification.SetActive(true);
            AdvDrawNotification.transform.GetChild(0).GetComponent<Text>().text = Globals.SelectedAdvanceDraw.Count.ToString();
        }
        else if (AdvDrawNotification != null)
        {
            AdvDrawNotification.SetActive(false);
        }
        Calaculation();
    }

    #endregion

    #region "UPDAtE"

    /// <summary>
    /// Runs every frame. It shows server time as day/month/year without leading zeros plus 24-hour
    /// time, using invariant culture, and then polls the arrow, function-key and letter-key
    /// handlers in that order.
    /// </summary>
    public void Update()
    {
        ServerDateTime.text = Globals.GetServerTime().ToString("d/M/yyyy | H:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        DrawTime.text = Globals.timeLastDraw.ToString("hh:mm tt");
       
        KeyboradNevigationsForTable();
        KEYBOARDNAVGATIONCANVAS();
        JokerKeybordShortCuts();

    }

    #endregion


    #region "LEVEL ASSGIN "

    private void PlayLevel1()
    {
        Globals.currentGameLevel = 1;

        SwitchToGame();
    }
    /// <summary>
    /// Hook for derived screens, reached from GameLevelAssigne through PlayLevel1 once
    /// currentGameLevel is 1.
    /// </summary>
    public virtual void SwitchToGame()
    {

    }

    #endregion
    #region "GETLLAST TRANACTIN "
    /// <summary>
    /// Walks the reprint records from the start and stops at the first record whose index is not 4.
    /// The first record's srv_no becomes ticket_no; each later one overwrites Tran_ticket_NO, so
    /// the last one in the run wins. Absolute sale amounts are summed. Example: records (4, 101,
    /// -20) and (4, 105, 30), then (2, …) give "105-101" and "50". An empty result leaves the " - "
    /// labels from init. A first record with another index gives "" and "0".
    /// </summary>
    public void GetLastTranWithSale()
    {
        byte j;
        int ref_id = 0;      
        int Sourec_time = 0;
        string ticket_no = "";
        string Tran_ticket_NO = "";
        double sale_amt = 0;
        KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);
        if (KRDB.srvtran_Details_.Length == 0)
        {
           return;
        }
        for (j = 0; j < KRDB.srvtran_Details_.Length; j++)
        {
            if (KRDB.srvtran_Details_[j].index != 4)
            {
                break;
            }
            ref_id = (int)KRDB.srvtran_Details_[j].srv_no;
            if (j == 0)
            {
                ticket_no = ref_id.ToString();
            }
            else
            {
                Tran_ticket_NO = ref_id.ToString();
            }
            sale_amt += Math.Abs(KRDB.srvtran_Details_[j].saleamt);
            Sourec_time = KRDB.srvtran_Details_[j].req_time;
            // The return value is not kept.
            Client.clientObj.FromUnixTime(Sourec_time);

        }
        if (Tran_ticket_NO == "")
        {
            LastTran.text = ticket_no;
        }
        else
        {
            LastTran.text = Tran_ticket_NO + "-" + ticket_no;
        }
        LastSaleAmt.text = sale_amt.ToString();
    }
    #endregion

    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }

    #region "COUNT DOWN TIMER "
    protected Coroutine countdownRoutine;
    /// <summary>Stops the running countdown, if any, and starts it again.</summary>
    protected void RestartCountdown()
    {
        if (countdownRoutine != null)
        {
            StopCoroutine(countdownRoutine);
        }
        countdownRoutine = StartCoroutine(Countdown());
    }
    /// <summary>
    /// Loops forever, yielding once per frame. Remaining time 1h 2m 7s shows "62:07". In the last 1
    /// to 5 seconds it closes the report, game-wise, popup, info and advance-draw views and clears
    /// Globals.boolInteractable. At zero it fetches the last draw and resets, and does so on every
    /// frame for as long as the remaining time stays at zero.
    /// </summary>
    public IEnumerator Countdown()
    {
        while (true)
        {
            Globals.GetRemainingTime();
            counter = Globals.timeRemaining.Hours * 60+Globals.timeRemaining.Minutes;
            TimeToDraw.text = (counter).ToString("00") + ":" + Globals.timeRemaining.Seconds.ToString("00");
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0)
            {
                Globals.boolInteractable = false;
                // FOR REPORT 
                if (m_ReportCanvas.enabled == true)
                {
                    ReportSheet.reportSheet.ReportCanvasClose();
                }
                if (m_gamewisecanvas.enabled == true)
                {
                    GameWiseReport.gameWiseReport.ReportCanvasClose();
                }
                if (Reportpopup.activeSelf == true)
                {
                    Reportpopup.SetActive(false);
                }

                if (INFOPANEL.activeSelf == true)
                {
                    InfoPanelCLOSE();
                }
                if (m_AdvanceCanvas.enabled == true)
                {
                    m_AdvanceCanvas.transform.GetComponent<SPOTAdvanceDraw>().OnClikedCancel();
                }
            }

            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 0)
            {
                Globals.GetLastDraw();
                
                
                ResetData();
            }

            yield return new WaitForEndOfFrame();
        }

    }
    #endregion

    #region "BUTTON CLICKED OR GAME EVENT/METHOD"
     
    /// <summary>
    /// The checks run in this order: no bet, then bet not below balance (a bet equal to the balance
    /// is refused), then the Spot3 minimum per draw and per series. Example: 600 over 3 selected
    /// draws and 2 series gives 100, which is compared with Pick3MinLimit; with no draws selected
    /// the divisor is 1. The grid is reset only when Submit_Data returns true, so a failed
    /// submission keeps the bets.
    /// </summary>
    public void Play()
    {

        if (TotalBetPlay <= 0)
        {
            MessageBox.Show("Please Bet First");
            return;
        }
        if (TotalBetPlay >= Balance)
        {
            MessageBox.Show("Low Balance Bet Not Placed ...!");
            return;
        }
        if (this.m_Scene == "Spot3")
        {
            print(Globals._GameseriesCount + " ------");
            int x = Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1;
            if (((TotalBetPlay / x) / Globals._GameseriesCount) < Globals.Pick3MinLimit)
            {
                MessageBox.Show("Lower Limit Is:" + Globals.Pick3MinLimit);
                return;
            }
        }

        JokerDataFill?.Invoke();
        Spot3GameManger.IsResetSpot3SeriesDB = true;
        print("A");
        if (TotalBetPlay > 0)
        {
            print("SubmitData Call");
            if (Client.clientObj.Submit_Data(null))
            {
                Globals.BetPlacedTime = Globals.GetServerTime().ToString("hh:mm:ss tt");
                print(Globals.BetPlacedTime);
                ResetData();
            }
        }
    }

    
    /// <summary>
    /// Hook called with false when a popup or panel opens over the game and true when it closes.
    /// </summary>
    public virtual void CanvasPopCloseAndOpen(bool Ison)
    {
        
        
    }
    #region Tight
    void TicketCancle()
    {
        CanvasPopCloseAndOpen(false);
        CancelPopObject.SetActive(true);
    }
    /// <summary>
    /// CancelPoupCLOES calls the hook with true again, so overrides receive true twice in a row on
    /// confirmation.
    /// </summary>
    void CancelPoupYES()
    {
        CanvasPopCloseAndOpen(true);
        Client.clientObj.CancelTranRequest();
        CancelPoupCLOES();
    }
    void CancelPoupCLOES()
    {
        CanvasPopCloseAndOpen(true);
        CancelPopObject.SetActive(false);

    }
    #endregion

    #region Report
    /// <summary>
    /// Clears Globals.IsScnePresent, while the report and game-wise canvases set it to true. This
    /// is a different flag from ISSCNEPPRESENT.
    /// </summary>
    void ReprotOpen()
    {
        Reportpopup.SetActive(true);
        Globals.IsScnePresent = false;

    }
    void ReprotClosed()
    {

        Reportpopup.SetActive(false);
    }
    #endregion


    #region Repint
    /// <summary>
    /// Shortcuts F2 and R call this as well. The -1 argument is passed on unchanged, and
    /// ReprintPanel is not shown here.
    /// </summary>
    void ReprintOpen()
    {
        Client.clientObj.ReprintTicketRequest(-1);
    }
    void RerorintClose()
    {
        ReprintPanel.SetActive(false);
    }
    #endregion

    #region result
    /// <summary>
    /// Turns the game tabs off before the canvas is shown.
    /// </summary>
    void ResultCanvasOpen()
    {
        GameTabOff();
        m_ResultCanvas.enabled = true;
    }
    #endregion

    #region gamewise reportCanvas enable

    void GameWiseCanvasEnable()
    {
        GameTabOff();
        m_gamewisecanvas.enabled = true;
        Globals.IsScnePresent = true;
    }
    #endregion
    #region reportcanvas

    void ReportCanvasEnable()
    {
        GameTabOff();
        m_ReportCanvas.enabled = true;
        Globals.IsScnePresent = true;

    }
    #endregion

    #region barcode 

    /// <summary>
    /// Clears the 15-digit field, raises its Globals flag, shows the popup, notifies the hook and
    /// focuses the field. BarcodePopClosed undoes the flag, popup and hook in the same way.
    /// </summary>
    void BarcodePopOpen()
    {
        BarcodeInputFiled_15digit.text = "";
        Globals.IsBarCoodeBool_15digit = true;
        BarCodePopopObject.SetActive(true);
        CanvasPopCloseAndOpen(false);
        BarcodeInputFiled_15digit.ActivateInputField();
    }
    void BarcodePopClosed()
    {
        Globals.IsBarCoodeBool_15digit = false;
        BarCodePopopObject.SetActive(false);
        CanvasPopCloseAndOpen(true);
    }
    #endregion

    #region InfoPanel 
    /// <summary>
    /// Does nothing while Globals.IsReserPasswardCanvasChek is set, so password reset and the info
    /// panel never open together.
    /// </summary>
    void InfoPanelOPEN()
    {
        if (Globals.IsReserPasswardCanvasChek)
        {
            return;
        }
        INFOPANEL.SetActive(true);
        m_InfoResultAndReport.gameObject.SetActive(true);
        CanvasPopCloseAndOpen(false);
    }

    void InfoPanelCLOSE()
    {
        INFOPANEL.SetActive(false);
        m_InfoResultAndReport.gameObject.SetActive(false);
        CanvasPopCloseAndOpen(true);
    }
    #endregion

    #region  Advanced DRAW
   public void OpenAdvanceDrawCanvas()
    {
        ACTION_OPEN_ADVANCEDRAW();
    }

    #endregion

    #region "GameTabOff "
    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs(false);

    }
    #endregion

    #endregion

    #region "VIRTUAL METHODSA CLASS WILL IMPLMENT THIS METHODS"
    /// <summary>
    /// Hook given the cell index, the hundreds base plus that index, and the amount. Setfamily1 and
    /// Setfamily2 call it once per affected cell.
    /// </summary>
    public virtual void TableData(int Number, int PlaceHolder, int BetAmt)
    {

    }
    /// <summary>
    /// Hook that recomputes totals. Amount toggles, advance-draw changes and resets call it.
    /// </summary>
    public virtual void Calaculation()
    {
    }


    #endregion

    #region "PROPERTIES "
    /// <summary>
    /// Static and backed by Globals.TotalBet, so every controller shares one total. Play compares
    /// this value with Balance.
    /// </summary>
    public static float TotalBetPlay
    {
        get
        {
            return Globals.TotalBet;
        }
        set
        {
            Globals.TotalBet = value;
        }
    }

    public double ALLTOTAL
    {
        get
        {
            return _totalbet;
        }
        set
        {
            _totalbet = value;
        }
    }

    #endregion

    #region "EDIT DATE"
    /// <summary>
    /// The field's GameObject name is the column index. Each row's cell gets its HORIZONTAL value
    /// plus the typed value, blanks count as 0, and a sum of 0 is written as blank. Example: column
    /// "3" typed "5" with HORIZONTAL[2] = "10" sets cell 23 to "15". The cell's existing text is
    /// replaced, and non-numeric text makes int.Parse throw.
    /// </summary>
    protected void FillDataColum(TMP_InputField ip)
    {
        byte i = byte.Parse(ip.gameObject.name);
        string FE_Txt, N_txt;
        string E_Txt = "";
        FE_Txt = ip.text;
        for (byte j = 0; j < 10; j++)
        {
            E_Txt = (HORIZONTAL[j].text);
            N_txt = ((E_Txt != "" ? int.Parse(E_Txt) : 0) + (FE_Txt != "" ? int.Parse(FE_Txt) : 0)).ToString();
            TableInputFeild[(j * 10) + i].GetComponent<TMP_InputField>().text = (N_txt == "0" ? "" : N_txt);

        }

    }
    /// <summary>
    /// Same as FillDataColum for a row: the field's name i selects cells i*10 to i*10+9, each set
    /// to VERTICAL[j % 10] plus the typed value. Example: row "4" typed "2" with VERTICAL[7] = "3"
    /// sets cell 47 to "5".
    /// </summary>
    protected void FillDataRow(TMP_InputField ip)
    {
        int i = int.Parse(ip.gameObject.name);
        string FE_Txt, N_txt;
        string E_Txt = "";
        FE_Txt = ip.text;
        for (int j = i * 10; j < ((i * 10) + 10); j++)
        {
            E_Txt = VERTICAL[j % 10].text;
            N_txt = ((E_Txt != "" ? int.Parse(E_Txt) : 0) + (FE_Txt != "" ? int.Parse(FE_Txt) : 0)).ToString();
            TableInputFeild[j].GetComponent<TMP_InputField>().text = (N_txt == "0" ? "" : N_txt);
        }
    }
    #endregion

    #region "SELECT FAMILY AND ASSGIN FAMILY VALUE"
    /// <summary>
    /// Writes Amt into each listed cell index. Unlike TableClear, it does not raise
    /// Globals._inputFieldIsProcess around the write.
    /// </summary>
    public void SetLuckyPick(List<int> bets, int Amt)
    {
        for (int i = 0; i < bets.Count; i++)
        {
            print(bets[i] + "  " + Amt);
            TableInputFeild[(bets[i])].text = Amt.ToString();
        }
    }
    /// <summary>
    /// Keeps the two family toggles exclusive. Turning on "0" sets Family1, unticks toggle 1 under
    /// IsProcessing and clears Family2. Turning on "1" takes the first else branch (colour reset,
    /// Family1 false) and then sets Family2 and unticks toggle 0. Turning either off clears both
    /// flags. The row and column fields stay locked while either family is on.
    /// </summary>
    protected void FamilyBoolFunction(Toggle T)
    {
        if (IsProcessing) return;

        // Handle Family 1 (GameObject name == "0")
        if (T.isOn && T.gameObject.name == "0")
        {
            Family1 = true;
            IsProcessing = true;
            Familytoggle[1].isOn = false;
            IsProcessing = false;
            Family2 = false;
        }
        else
        {
            FamilyTableColorReset();
            Family1 = false;
        }

        // Handle Family 2 (GameObject name == "1")
        if (T.isOn && T.gameObject.name == "1")
        {
            Family2 = true;
            IsProcessing = true;
            Familytoggle[0].isOn = false;
            IsProcessing = false;
            Family1 = false;
        }
        else
        {
            Family2 = false;
        }
        Vertical_HorzontalObjectOff(Family1 || Family2);
    }

    /// <summary>
    /// Passing true disables every row and column field and the lucky-pick button; passing false
    /// enables them.
    /// </summary>
    public void Vertical_HorzontalObjectOff(bool Ison)
    {
        for (int i = 0; i < VERTICAL.Length; i++)
        {
             VERTICAL[i].interactable = !Ison;
             HORIZONTAL[i].interactable = !Ison;
        }

        if (B_LuckyPicPanel != null)
        B_LuckyPicPanel.interactable= !Ison;
    }
   /// <summary>
   /// Returns at once while Globals._inputFieldIsProcess is raised, which ignores edits this class
   /// makes itself. Example: 237 gives base 200 and number 37, and each cell from
   /// Globals.Family1(37) gets the value, or blank and the off sprite when the value is 0, followed
   /// by TableData(i, 200 + i, value). The flag is lowered before TableData runs.
   /// </summary>
   public void Setfamily1(int _tableNumber, int _tableValue)
   {

    if (Globals._inputFieldIsProcess)
    {
        return;
    }
    int i;
    int Plachhold = 0;
    Plachhold = (_tableNumber / 100) * 100;
    int _number = _tableNumber % 100;
    print(_tableNumber);
    List<int> Gplace = Globals.Family1(_number);
    for (int j = 0; j < Gplace.Count; j++)
    {
        i = Gplace[j];
        Globals._inputFieldIsProcess = true;
        TableInputFeild[(i)].GetComponent<TMP_InputField>().text = ((_tableValue == 0 ? "" : _tableValue.ToString()));
        TableInputFeild[(i)].image.sprite = (_tableValue == 0 ? Globals.BetOFFImage :Globals. FamilyBetHiglightImgae);
        Globals._inputFieldIsProcess = false;
        TableData(i, (Plachhold + i), _tableValue);
    }
}
   /// <summary>
   /// Globals.Family2 takes no number, so the cell list does not depend on which cell was edited.
   /// Only the hundreds base comes from _tableNumber, and set cells use BetonImage rather than the
   /// family highlight.
   /// </summary>
   public void Setfamily2(int _tableNumber, int _tableValue)
   {
    if (Globals._inputFieldIsProcess)
    {
        return;
    }
    int i;
    List<int> Gplace = Globals.Family2();

    int Plachhold = 0;
    Plachhold = ((_tableNumber / 100) * 100);
    for (int j = 0; j < Gplace.Count; j++)
    {
        i = Gplace[j];
        Globals._inputFieldIsProcess = true;
        TableInputFeild[i].GetComponent<TMP_InputField>().text = ((_tableValue == 0 ? "" : _tableValue.ToString()));
        TableInputFeild[i].image.sprite = (_tableValue == 0 ? Globals.BetOFFImage : Globals.BetonImage);
        Globals._inputFieldIsProcess = false;
        TableData(i, (Plachhold + i), _tableValue);
    }
}
    #endregion

    #region  LUCKYPICPANEL METHODS
    void LuckyPicPanelOpen()
    {
        LuckyPicPanel.SetActive(true);
    }
    #endregion

    #region "TABLE HELPING LIKE ARRAY"

    /// <summary>
    /// Raises the processing flag around each write so cell listeners that check it ignore the
    /// clear; the row and column fields are then cleared the same way.
    /// </summary>
    public void TableClear()
    {

        for (int i = 0; i < TableInputFeild.Length; i++)
        {

            Globals._inputFieldIsProcess = true;
            TableInputFeild[(i)].GetComponent<TMP_InputField>().text = "";
            TableInputFeild[(i)].image.sprite = Globals.BetOFFImage;
            Globals._inputFieldIsProcess = false;
        }
        RowColumReset();
    }

    public void RowColumReset()
    {
        for (int i = 0; i < VERTICAL.Length; i++)
        {
            Globals._inputFieldIsProcess = true;
            VERTICAL[i].GetComponent<TMP_InputField>().text = "";
            HORIZONTAL[i].GetComponent<TMP_InputField>().text = "";
            Globals._inputFieldIsProcess = false;
        }
    }

    /// <summary>
    /// Only empty cells go back to the off sprite; cells holding a value keep their highlight.
    /// </summary>
    public void FamilyTableColorReset()
    {

        for (int i = 0; i < TableInputFeild.Length; i++)
        {
            if (TableInputFeild[(i)].GetComponent<TMP_InputField>().text == "")
            {
                
                    TableInputFeild[(i)].image.sprite = Globals.BetOFFImage;

                
            }
            
        }
    }
    #endregion

    #region "COULM FILD CLARESETTING"
    /// <summary>
    /// Hook that ResetData calls so derived screens can clear their own fields.
    /// </summary>
    public virtual void OtherDAtaReste()
    {
        // all blank feild   on overriid
    }

   /// <summary>
   /// BetNumberclear runs first. The grid is cleared only when ISSCNEPPRESENT is false. The three
   /// advance-draw lists are emptied before AdvanceDrawClose, so the badge hides and Calaculation
   /// sees no draws. Both totals are then zeroed and the barcode fields and Globals._UrlTexture are
   /// cleared.
   /// </summary>
   public void ResetData()
   {
    Globals. BetNumberclear();
    if (!ISSCNEPPRESENT)
    {
        FirstIPBlinked();
        TableClear();
        Vertical_HorzontalObjectOff(false);
    }
    OtherDAtaReste();
    Globals.SelectedAdvanceDraw.Clear();
    Globals.TodaySelectedAdvanceDraw.Clear();
    Globals.NextDaySelectedAdvanceDraw.Clear();
    AdvanceDrawClose();
    ALLTOTAL = 0;
    TotalBetPlay = 0;
    BarcodeInputFiled.text = "";
    BarcodeInputFiled_15digit.text = "";
    Globals._UrlTexture = null;

   }
    /// <summary>
    /// Attached to Globals.ACTION_SHOW_RESULT in OnEnable; empty unless overridden.
    /// </summary>
    public virtual void Show3DigitReult()
    {
    }


    #endregion

    #region "SAVE DATE METHODS"

    #endregion

    #region "FIRST INPTFILD ACTIVATES"
    /// <summary>
    /// Selects cell 0, puts it into edit mode and gives it the highlight sprite.
    /// </summary>
    public void FirstIPBlinked()
    {
        TableInputFeild[0].Select();
        TableInputFeild[0].ActivateInputField();
        TableInputFeild[0].image.sprite = Globals.BetHiglightImgae;
    }
    #endregion

    /// <summary>
    /// Resets the screen before calling RestartBroadcastReseiver(false), and logs local start and
    /// end times around both.
    /// </summary>
    public void Exit()
    {
        print("GAME FB START"+DateTime.Now.ToString());
        ResetData();
      
        Globals. RestartBroadcastReseiver(false);
        print("GAME FB END" + DateTime.Now.ToString());
    }
    /// <summary>
    /// Application.Quit has no effect inside the Unity Editor.
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
    }

    #region  "NAVGATIONS FOR RESULT AND REPORT REPEAT SHEET"
    void KeyboradNevigationsForTable()
    {
        // && binds tighter than ||, so this means Left arrow, or Tab while Left Shift is held.
        // Shift+Tab is caught here, so the Tab test below only fires without Shift.
        if (Input.GetKeyDown(KeyCode.LeftArrow)||Input.GetKey(KeyCode.LeftShift) &&  Input.GetKeyDown(KeyCode.Tab))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Left);
                   }
        else if (Input.GetKeyDown(KeyCode.RightArrow)||Input.GetKeyDown(KeyCode.Tab))
        {

            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Right);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Up);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
                              Navigate(EventSystem.current.currentSelectedGameObject, Direction.Down);
        }
    }


    /// <summary>
    /// Moves focus to the neighbouring TMP_InputField using Unity's Selectable navigation. Up and
    /// Down accept a neighbour tagged "TABLE", and Left rejects one tagged "brcode". Otherwise a
    /// fallback walk stores the last field it meets in preSelectable and selects it. A found field
    /// is selected when it is interactable. Any null along the way (no neighbour, no field, no
    /// current selection) throws NullReferenceException, which the catch swallows. The debug log
    /// touches all four neighbours of the result, so at grid edges it throws after the selection
    /// has already been made.
    /// </summary>
    void Navigate(GameObject navigateFrom, Direction direction)
    {
        selectableFound = null;
        try { 
        switch (direction)
        {
            case Direction.Up:
                Vcount ++;
                selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                if(selectableFound!=null && selectableFound.gameObject.tag!="TABLE")
                {
                    selectableFound = null;
                }
               if (selectableFound == null)
                    {
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>(); 
                    while (selectableFound != null && selectableFound.gameObject.tag == "TABLE")
                    {
                        selectableFound = selectableFound.FindSelectableOnUp().GetComponent<TMP_InputField>();
                        if (selectableFound != null)
                        {
                            preSelectable = selectableFound;
                        }
                    }
                    if (preSelectable != null)
                    {
                        EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                    }
                }

                break;

            case Direction.Down:
                Vcount--;
                selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                if (selectableFound != null && selectableFound.gameObject.tag != "TABLE")
                {
                    selectableFound = null;
                }
                if (selectableFound == null)
                {
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                    while (selectableFound != null && selectableFound.gameObject.tag == "TABLE")
                    {
                        selectableFound = selectableFound.FindSelectableOnDown().GetComponent<TMP_InputField>();
                        if (selectableFound != null)
                        {
                            preSelectable = selectableFound;
                        }
                    }
                    if (preSelectable != null)
                    {
                        EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                    }
                }
                break;

            case Direction.Left:
                Hcount++;
                selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnLeft().GetComponent<TMP_InputField>();
                if (selectableFound != null && selectableFound.gameObject.tag =="brcode") 
                {
                    selectableFound = null;
                 
                }

                if (selectableFound == null)
                    {
                    // Left's fallback starts one step up and walks right until it reaches a
                    // "brcode" field.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                    while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                    {
                        selectableFound = selectableFound.FindSelectableOnRight().GetComponent<TMP_InputField>();
                        
                        if (selectableFound != null)
                        {
                            preSelectable = selectableFound;
                        }
                    }
                    if (preSelectable != null)
                    {
                        EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                    }
                }

                break;
            case Direction.Right:
                Hcount--;
                selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnRight().GetComponent<TMP_InputField>();
                
                if (selectableFound == null)
                {
                    // Right's fallback starts one step down and walks left until it reaches a
                    // "brcode" field.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                    while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                    {
                        selectableFound = selectableFound.FindSelectableOnLeft().GetComponent<TMP_InputField>();
                        if (selectableFound != null)
                        {
                            preSelectable = selectableFound;
                        }
                    }
                    if (preSelectable != null)
                    {
                        EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                    }
                }
                break;
        }
        if (navigateFrom != null)
        {
            if (selectableFound.interactable)
            {
                EventSystem.current.SetSelectedGameObject(selectableFound.gameObject);
                print("Selected");
            }
        }
        Debug.Log("Name  =  " + selectableFound.gameObject.name + ", UP =  " + selectableFound.GetComponent<Selectable>().FindSelectableOnUp().gameObject.name
            + ",  Left  = " + selectableFound.GetComponent<Selectable>().FindSelectableOnLeft().gameObject.name +
            ",  Right = " + selectableFound.GetComponent<Selectable>().FindSelectableOnRight().gameObject.name +
            ",  Down  = " + selectableFound.GetComponent<Selectable>().FindSelectableOnDown().gameObject.name);

        } catch (NullReferenceException){ }
    }


    public void KEYBOARDNAVGATIONCANVAS()
    {
       

        if (KEYBOARD_FOR_NAVAGATON)
            return;


        if (Input.GetKeyDown(KeyCode.F7))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            Play();
        } 
        else if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            ResetData();
        }
            else if(Input.GetKeyDown(KeyCode.F10))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            TicketCancle();
        }
         else if(Input.GetKeyDown(KeyCode.F2))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            ReprintOpen();
        }
        else if (Input.GetKeyDown(KeyCode.F5))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            OpenAdvanceDrawCanvas();
        }
        else if (!Input.GetKeyDown(KeyCode.F6) && Input.GetKeyDown(KeyCode.I))
        {
            if(BarcodeInputFiled.text.Length == 0)
            { 
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            InfoPanelOPEN();
        }
        }
    }

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects tagged "REPORT". Each one is matched by
    /// exact name and closed through the component on its first child, or through CancelPoupCLOES
    /// for the cancel popup.
    /// </summary>
    public void CloseActiveCanvas()
    {
        closed_count = 1;
        foreach (GameObject tag in GameObject.FindGameObjectsWithTag("REPORT")) {
            Debug.Log(tag.name); 
            if (tag.name == "GamewiseReportCanva 1")
            {
                tag.transform.GetChild(0).GetComponent<GameWiseReport>().ReportCanvasClose();
            }
            else if(tag.name == "ReportCanvas")
            {
                tag.transform.GetChild(0).GetComponent<ReportSheet>().ReportCanvasClose();
            }
            else if (tag.name == "ResultCanvas")
            {
                tag.transform.GetChild(0).transform.GetComponent<ResultSheet>().ExitRsultCanvs();
            }
            else if (tag.name == "CancelPopup")
            {
                CancelPoupCLOES();
            }

        }
    }

    void JokerKeybordShortCuts()
    {
        if (SUB_GAME_NAVGATION)
            return;
        if (!ISSCNEPPRESENT)
        {
            return;
        }
      
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            Play();
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            ResetData();
        }
        else if (Input.GetKeyDown(KeyCode.L))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            TicketCancle();
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            ReprintOpen();
        }
        else if (Input.GetKeyDown(KeyCode.I))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            InfoPanelOPEN();
        }
    }
    #endregion
}
