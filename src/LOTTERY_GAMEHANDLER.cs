/*
 * Runs the shared screen logic for the lottery game panels. Init wires the button and barcode
 * listeners, fills the user, last-draw and last-transaction displays, and starts the draw
 * countdown for draw types containing "F". Subclasses plug in through the virtual hooks BaseTotal,
 * childBuy, ChildClear and childShowResult, which are called from the TOTALQTY setter, Buy,
 * clearData and ShowResult. Panels owned by other scripts are reached through the static Action
 * and Func fields; of those invoked here, only ACTION_OPEN_RESULTPANEL is null-checked. Balance,
 * the clock text and the countdown all read shared values held in Globals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// This is main common script for Controling common functiona of all  Lottery  POT
/// </summary>
public class LOTTERY_GAMEHANDLER : MonoBehaviour
{
    public static Action<int, int,int> ACTION_CALL_SUBGAME;
    public static Action<int, int> ACTION_CALL_TABLE;
    public static Action<bool> ACTION_GAMESERIES_ENABLE;
    public static Action ACTION_OPEN_ADVANCEDRAW;
    public static Action ACTION_OPEN_INFOPANEL;
    public static Action ACTION_OPEN_RESULTPANEL;
    public static Action<GameObject,GameObject> ACTION_ASSIGN_ADVANCE_DRAW_DATA;
    /// <summary>
    /// LotteryAdvanceDrawElement calls this to get the current total before it accepts an
    /// advance-draw selection.
    /// </summary>
    public static Func<float> FUNC_GET_TOTAL;
    public static Action<bool> ACTION_SUBGAMESERIES_ENABLE;
    public GameObject[] LotteryTableObjects;
    public GameObject[] HorizontalIP;
    public GameObject[] VerticalIP;
    /// <summary>
    /// Its length drives clearData. The first 100 entries also reset a table cell and the first 10
    /// reset a row and column input, so LotteryTableObjects, HorizontalIP and VerticalIP must be at
    /// least that long.
    /// </summary>
    internal int[] LotteryArray;

    public Sprite BetSelect;
    public Sprite BetPlaced;
    public Sprite BetDeselect;
    public Sprite FamiltBetselect;
    public Sprite BetDesable;
    public static bool IsTableIPProcess;
    [SerializeField] internal Button PlayBtn;
    [SerializeField] internal Button ClearBtn;
    [SerializeField] internal Button CancelBtn;
    [SerializeField] internal Button RePrintBtn;
    [SerializeField] internal Button AdvanceBtn;
    [SerializeField] internal Button ResultBtn;
    [SerializeField] internal Button ReportBtn;
    [SerializeField] internal Button ExitBtn;

    [SerializeField] internal Button LuckPickBtn;
    [SerializeField] internal Button CancelTicketOKBtn;
    [SerializeField] internal Button CancelTicketEscBtn;

    [SerializeField] Canvas m_AdvanceCanvas;
    internal bool ShowReultList = false;
    public static int Rate;
    // canvas region
    public GameObject[] Results;
    public Canvas m_ResultCanvas;
    public Canvas m_gamewisecanvas;
    public Canvas m_ReportCanvas;
    public GameObject m_ReprintPanel;
    public GameObject Reportpopup;
    //  barcode region
    public TMP_InputField barcode_input;
    public Text balanceText;
    public GameObject Buypopup;
    public GameObject LuckyPickPanel;
    public GameObject CancelTicketPopup;
    public TMP_Text TimeToDraw;
    public TMP_Text DrawTime;
    public TMP_Text DrawDate;
    public TMP_Text ServerDateTime;
    public TMP_Text LastTran;
    public TMP_Text LastSaleAmt;
    public TMP_Text ID;
    internal bool drawoverindicate = false;
    public GameObject AdvDrawObject;
    [SerializeField] GameObject AdvDateLabel;

    // BarCode Scaner 15 digit Popup
    public GameObject BarCodePopopObject;
    public Button B_BarCodePopopOpen;
    public Button B_BarCodePopopClosed;
    public TMP_InputField BarcodeInputFiled_15digit;


    private float TotalQty;
    public float TOTALQTY
    {
        get { return TotalQty; }
        // Each assignment, even of an unchanged value, passes the new quantity to the BaseTotal
        // hook so a subclass can refresh its totals.
        set
        {
            TotalQty = value;
            BaseTotal(TotalQty);
        }
    }
    public virtual void BaseTotal(float _value) { }
    /// <summary>
    /// The number of advance draws picked, at least 1; the stake counts once for each.
    /// </summary>
    protected static int Draws => Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1;

    // Cancel Popup
    [SerializeField] GameObject CancelPopObject;
    [SerializeField] Button B_CancelPopopYES;
    [SerializeField] Button B_CancelPopopNO;

    /// <summary>
    /// ACTION_ASSIGN_ADVANCE_DRAW_DATA needs a subscriber before this runs, because BtnAssigne
    /// invokes it directly. Countdown is started only after m_AdvanceCanvas is found, because the
    /// loop reads that canvas's enabled flag.
    /// </summary>
    internal void Init()
    {
        B_BarCodePopopOpen.gameObject.SetActive(false);
        barcode_input.gameObject.SetActive(true);
        TableSpriteAssign();
        BtnAssigne();
        drawoverindicate = false;
        // If no object named SPOT3Advance exists, Find returns null and this line throws.
        m_AdvanceCanvas = GameObject.Find("SPOT3Advance").transform.GetComponent<Canvas>();
        ID.text = Globals.UserName;
        ShowReultList = true;
        Globals.ecount = 0;
        LastTran.text = (LastSaleAmt.text = "Last Transaction: " + "00" + " ");
        // dr_type is a byte array decoded as UTF-8, and only a draw type containing F starts the
        // countdown below.
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        Globals.balanceText = balanceText;
        Globals.UserMoney = Globals.UserMoney;
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        if (drtype.Contains("F"))
            StartCoroutine(Countdown());
        GetLastTranWithSale();
        Globals.FOUR_DIGIT_MRPRATE = Globals.GameList[0].max_rate;
        // For example, a max_rate of 50 gives 2.00 * 0.5 = 1. The cast drops any fraction, so 75
        // gives 1.5 and then 1.
        Rate= (int)(2.00 * (Globals.FOUR_DIGIT_MRPRATE / 100.00));
        DrawDate.text = Globals.GetServerTime().Date.ToString("MM/dd/yyyy");
    }
    private void BtnAssigne()
    {
        ClearBtn.onClick.AddListener(clearData);
        PlayBtn.onClick.AddListener(Buy);
        ResultBtn.onClick.AddListener(OpenResultCanvas);
        ReportBtn.onClick.AddListener(OpenReportPopup);
        RePrintBtn.onClick.AddListener(OpenReprintPanel);
        CancelBtn.onClick.AddListener(TicketCancle);
        AdvanceBtn.onClick.AddListener(OpenAdvacneDrawCanvas);
        // barcode region
        ACTION_ASSIGN_ADVANCE_DRAW_DATA(AdvDrawObject, AdvDateLabel);
        barcode_input.onValueChanged.AddListener((a) =>
        {
            BarcodeInputOnValueChanged(barcode_input);
        });
        barcode_input.onSelect.AddListener((a) => BarcodeSelect());
        barcode_input.onDeselect.AddListener((a) => DEBarcodeSelect());
        LuckPickBtn.onClick.AddListener(() =>
        {
            OpenLuckyPickPanel();
        }
        );

        if (B_BarCodePopopOpen != null)
        {
            B_BarCodePopopOpen.onClick.AddListener(() =>
            {
                BarcodePopOpen();
            }
        );
        }
        if (B_BarCodePopopClosed != null)
        {
            B_BarCodePopopClosed.onClick.AddListener(() =>
            {
                BarcodePopClosed();
            }
        );
        }
        B_CancelPopopYES.onClick.AddListener(() =>
        {
            CancelPoupYES();
        }
    );
        B_CancelPopopNO.onClick.AddListener(() =>
        {
            CancelPoupCLOES();
        }
   );
    }
    
    /// <summary>
    /// This only opens the confirmation popup; CancelPoupYES sends the cancel request.
    /// </summary>
    public void TicketCancle()
    {
        CancelPopObject.SetActive(true);
    }
    void CancelPoupYES()
    {
        Client.clientObj.CancelTranRequest();
        CancelPoupCLOES();   
    }
    void CancelPoupCLOES()
    {
        CancelPopObject.SetActive(false);
    }
    void BarcodePopOpen()
    {
        BarcodeInputFiled_15digit.text = "";
        // Until BarcodePopClosed clears this flag, BarcodeInputOnValueChanged returns at once for
        // the main barcode field.
        Globals.IsBarCoodeBool_15digit = true;
        BarCodePopopObject.SetActive(true);
        BarcodeInputFiled_15digit.ActivateInputField();
    }
    void BarcodePopClosed()
    {
        Globals.IsBarCoodeBool_15digit = false;
        BarCodePopopObject.SetActive(false);
    }
    public void OpenLuckyPickPanel()
    {
        LuckyPickPanel.SetActive(true);
    }

    /// <summary>
    /// Entries at index 100 or above only have their LotteryArray slot zeroed. The method runs
    /// after a successful submit, at the draw-over point in Countdown and from ExitGame.
    /// </summary>
    internal void clearData()
    {
        for (int i = 0; i < LotteryArray.Length; i++)
        {
            if (i < 100)
            {
                LotteryTableObjects[i].GetComponent<TMP_InputField>().text = "";
                LotteryTableObjects[i].GetComponent<LotteryTableInput>().ondeselect();
            }
            if (i < 10)
            {
                HorizontalIP[i].GetComponent<TMP_InputField>().text = "";
                VerticalIP[i].GetComponent<TMP_InputField>().text = "";
            }
            LotteryArray[i] = 0;
        }
        BarcodeInputFiled_15digit.text = "";
        ChildClear();
    }
    /// <summary>
    /// This is an empty hook for subclasses and runs after the shared inputs are cleared.
    /// </summary>
    public virtual void ChildClear()
    {

    }
    private void TableSpriteAssign()
    {
        for (int i = 0; i < LotteryTableObjects.Length; i++)
        {
            LotteryTableObjects[i].GetComponent<LotteryTableInput>().SpriteAssigne(BetSelect, BetPlaced, BetDeselect, FamiltBetselect, BetDesable);
        }
    }
    public void SeriesReult()
    {
        ShowResult(true);
    }
    void OnEnable()
    {
     
    }

    void OnDisable()
    {
 
    }
    string drtype = "";

    /// <summary>
    /// The clock uses the invariant culture, so its format does not follow the machine's locale.
    /// </summary>
    private void Update()
    {
        ServerDateTime.text = Globals.GetServerTime().ToString("d/M/yyyy | H:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        DrawTime.text = Globals.timeLastDraw.ToString("hh:mm tt");
    }
    /// <summary>
    /// Raised To Plcea Bet
    /// </summary>
    public void Buy()
    {
        print(TOTALQTY.ToString() + " " + TOTALQTY.ToString() + " " + Balance.ToString());
        // A stake that exactly equals the balance is also refused here, so the second check below
        // can never be the one that stops the purchase. The stake counts once per advance draw.
        if (Globals.SKILLFOURDMRP * TOTALQTY * Draws >= Balance)
        {
            MessageBox.Show("Low Balance Bet Not Placed ...!");
            return;
        }
        if (Globals.SKILLFOURDMRP * TOTALQTY * Draws > Balance)
        {
            MessageBox.Show("Low Balance");
            return;
        }
        Globals.BetPlacedTime = Globals.GetServerTime().ToString("hh:mm:ss tt");

       
        childBuy();

        // The table is cleared only when Submit_Data returns true, so after a failed submit the
        // entries stay in place.
        if (Client.clientObj.Submit_Data(gameObject))
        {
            clearData();
        }
    }
    public virtual void childBuy()
    {
     
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs(false);
    }

    public void GetLastTranWithSale()
    {
        byte i;
        int  srno = 0;
        int index = 0;
        int reqtime = 0;
        string firstno = "";
        string lastno = "";
        double saleamt = 0;
        // The method summarises the leading run of this machine's reprint records whose index is
        // 4.
        KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);
        if (KRDB.srvtran_Details_.Length == 0)
        {

            Debug.Log("LAst tran not found");
            return;
        }

        // The loop stops at the first record with another index. The first record's srv_no becomes
        // firstno and each later one overwrites lastno, so srv_no 105, 104, 103 shows as 103-105
        // and a single record shows just its number.
        for (i = 0; i < KRDB.srvtran_Details_.Length; i++)
        {
            index = KRDB.srvtran_Details_[i].index;
            if (index != 4)
                break;
            srno = (int)KRDB.srvtran_Details_[i].srv_no;
            if (i == 0)
                firstno = srno.ToString();
            else
                lastno = srno.ToString();
            // Amounts are added as absolute values. If the very first record has another index,
            // the number label is empty and the total is 0.
            saleamt += Math.Abs(KRDB.srvtran_Details_[i].saleamt);
            reqtime = KRDB.srvtran_Details_[i].req_time;
            DateTime sTime = Client.clientObj.FromUnixTime(reqtime);

        }
        Debug.Log("Start Tran " + lastno + "End Tran " + firstno + "  sale amount = " + saleamt.ToString() + "  index = " + index.ToString());
        if (lastno == "")
            LastTran.text = firstno;
        else
            LastTran.text = lastno + "-" + firstno;
        LastSaleAmt.text = "Last Transaction: " + saleamt.ToString();

    }
    public static double Balance
    {
        get { return Globals.UserMoney; }
    }

    /// <summary>
    /// The loop runs once per frame for as long as the coroutine lives. Hours are folded into
    /// minutes, so 1 h 5 min 7 s shows as 65:07.
    /// </summary>
    public IEnumerator Countdown()
    {
        int hours = 0;
        int minutes = 0;
        while (true)
        {
           Globals.GetRemainingTime();
            hours = Globals.timeRemaining.Hours * 60;
            minutes = Globals.timeRemaining.Minutes + hours;
            TimeToDraw.text = minutes.ToString("00") + ":" + Globals.timeRemaining.Seconds.ToString("00");
            // This check fires in the last five seconds before the draw.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0&& m_AdvanceCanvas.enabled)
            {
                // An open advance-draw canvas is closed through its own cancel handler.
                m_AdvanceCanvas.transform.GetComponent<SPOTAdvanceDraw>().OnClikedCancel();
            }
            // With drawoverindicate set, the draw reload and table clear repeat on every frame in
            // which the time stays at zero.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds<=0 && drawoverindicate == true)
            {
               
               
                Globals.GetLastDraw();                
                clearData();
            }
            yield return new WaitForEndOfFrame();
        }
    }
    public void ShowResult(bool latter)
    {
        // The argument is not read; childShowResult always receives true.
        childShowResult(true);
    }
    public virtual void childShowResult(bool _b)
    { }
    public void OpenResultCanvas()
    {
        // The null-conditional call does nothing when no result panel has subscribed, but the two
        // openers below invoke without that check.
        ACTION_OPEN_RESULTPANEL?.Invoke();
    }
    public void OpenReportPopup()
    {
        ACTION_OPEN_INFOPANEL.Invoke();
    }
    public void OpenAdvacneDrawCanvas()
    {
        ACTION_OPEN_ADVANCEDRAW.Invoke();
    }

    public void OpenReprintPanel()
    {
        Client.clientObj.ReprintTicketRequest(-1);
    }
    public void CancleTicket()
    {
        Client.clientObj.CancelTranRequest();
    }
    public void ExitGame()
    {
        Globals.RestartBroadcastReseiver(false);
        Globals.FOURDIGITLIST.Clear();
        clearData();
    }

    // barcode region stating
    public void BarcodeInputOnValueChanged(TMP_InputField input)
    {
        if (Globals.IsBarCoodeBool_15digit) return;

        // These navigation flags stay true through the early returns below and are reset only
        // after a decode attempt.
        LotteryButtonNevigation.BUTTON_CALL_NVAGATION = true;
        LotteryButtonNevigation.SUB_GAME_NAVGATION = true;
        LotteryButtonNevigation.KEYBOARD_FOR_NAVAGATON = true;

        input.text = (input.text).ToString().ToUpper();

        if (barcode_input.text != "")
        {
            barcode_input.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            barcode_input.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        // A leading N clears the field; N is also the FixedUpdate shortcut that focuses this
        // field.
        if (input.text != "" && input.text[0] == 'N')
        {
            input.text = "";
            return;
        }

        // Decoding waits until at least 11 characters are present.
        if (input.text.Length < 11) return;
        string strTranID = "";
        string hexNum = input.text.Substring(0);
        // If decoding or the UInt32 parse throws, the message is printed and the text stays in the
        // field. The field is cleared only after the claim request is sent.
        try
        {
            BarcodeGenerator.GenerateTranString(out strTranID, hexNum);
            Client.clientObj.WinningClaimRequest(UInt32.Parse(strTranID));
            input.text = "";
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        LotteryButtonNevigation.BUTTON_CALL_NVAGATION = false;
        LotteryButtonNevigation.SUB_GAME_NAVGATION = false;
        LotteryButtonNevigation.KEYBOARD_FOR_NAVAGATON = false;
    }
    private void FixedUpdate()
    {
        // F8 or N selects the barcode field and simulates a click on it, so the field takes
        // keyboard focus.
        if (Input.GetKeyDown(KeyCode.F8) || Input.GetKeyDown(KeyCode.N))
        {
            EventSystem.current.SetSelectedGameObject(barcode_input.gameObject);
            barcode_input.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
        }
    }
    void BarcodeSelect()
    {
        if (barcode_input.text != "")
        {
            barcode_input.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            barcode_input.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
    }
    /// <summary>
    /// On losing focus the field stays tinted while it holds text and turns white when it is empty.
    /// </summary>
    void DEBarcodeSelect()
    {
        if (barcode_input.text != "")
        {
            barcode_input.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            barcode_input.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }
    }
    // barcode resion end 
}
