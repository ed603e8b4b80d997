/*
 * Runs the main betting screen of the game. Start copies UI text references and the current game's
 * settings into Globals, wires the buttons, starts the draw countdown and loads the last
 * transaction summary. Button handlers open the result, report, reprint, advance-draw, lucky-pick
 * and cancel-ticket screens, or submit and clear the bet. The Countdown coroutine refreshes the
 * timer every frame and clears the table once a draw is due. Update maps keyboard shortcuts, and
 * most state lives in the static Globals, DDTable and AdvanceDraw objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Drarolia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using static Globals;
using Drarolia.DutchDerby;

public class DDGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to whichever manager woke last.
    /// </summary>
    public static DDGameManager instance;

    //buttons
    [SerializeField]
    Button ClearBtn, BuyBtn, AdvanceDrawBtn, ReportBtn, GamewiseReportBtn, DaywiseReportBtn, CloseReportBtn, ResultBtn, CancleTicketBtn, LogoutBtn, ReprintBtn, CloseReprintBtn, LuckPickBtn;

    [SerializeField]
    GameObject Reportpopup;

    /// <summary>
    /// GameSpecific Stats
    /// </summary>
    public Canvas historyCanvas;

    [SerializeField]
    TMP_Text LastTran, LastSaleAmt, TimeToDraw, DrawDate,ServerDateTime,DrawTime;
    [SerializeField]
    TMP_Text ID;

    /// <summary>
    /// Draw type text from the current game's entry; Start uses it to decide whether to run the
    /// countdown and show results.
    /// </summary>
    string drtype = "";
    [SerializeField]
    TMP_Text BalanceTxt, Balance_hideTxt, TotalTxt;
    /// <summary>
    /// Toggle counter for Balance_Hide: 0 means the next call reveals the balance, 1 means it hides
    /// it.
    /// </summary>
    int count = 0;

    [SerializeField]
    Toggle[] FamilyToggles;

    [SerializeField]
    Text totalPlayText;
    [SerializeField]
    TMP_Text PrizePoolContribution, GameServicePoints, TotalSelectedSpot;

    public Canvas m_ResultCanvas;
    public Canvas m_ReportCanvas;
    public Canvas m_gamewisecanvas;

    /// <summary>
    /// Lets Countdown clear the table at zero remaining time; it only turns true after ShowDDReult
    /// has shown at least one result.
    /// </summary>
    bool drawoverindicate = false;

    [HeaderAttribute("    RESULT AREA      ")]
    [SerializeField]
    GameObject prefab, Parent;

    #region Buy More Action
    /// <summary>
    /// OnClickBuy is raised from elsewhere to place the bet; OnEnable and OnDisable pair the
    /// subscription so a disabled manager stops handling it.
    /// </summary>
    public static System.Action OnClickBuy,OnClickCancel;

    private void OnEnable()
    {
        OnClickBuy += OnClickedDDBuy;
    }

    private void OnDisable()
    {
        OnClickBuy -=OnClickedDDBuy;
    }
    #endregion

    /// <summary>
    /// Start enables the hidden placeholder first, so the first call shows the balance and the
    /// second hides it again.
    /// </summary>
    public void Balance_Hide()
    {
        if (count == 0)
        {
            BalanceTxt.enabled = true;
            Balance_hideTxt.enabled = false;
            count++;
        }
        else {
            BalanceTxt.enabled = false;
            Balance_hideTxt.enabled = true;
            count = 0;
        }
    }
    #region Callback

    /// <summary>
    /// Passes straight through to Globals.TotalBet, so the shared total and this property always
    /// agree.
    /// </summary>
    public static float TOTALPLAY { 
        get
        { return Globals.TotalBet; }
        set
        {
            Globals.TotalBet = value;
        }
    }
    private void Awake()
    {
        instance = this;
    }

    #region ADD STATUS INTO GLOBALS CLASS AT START OF THE SCENE
    /// <summary>
    /// Fills up to 10 result slots, newest first: slot i reads list index Count-1-i, so with 12
    /// results slot 0 shows entry 11. The slno value divided by 10 selects a prefix from
    /// Table_IPArray, so "37" gets prefix index 3. The first four draw_time characters get a colon,
    /// so "1430" becomes "14:30" and then "2:30 PM".
    /// </summary>
    public void ShowDDReult(bool latter)
    {
        if (Globals.DrawResultList.Count <= 0)
            return;

        for (int i = 0; i < (Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count); i++)
        {
            resultArray[i].SetActive(true);
            string slno123 = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[(Globals.DrawResultList.Count - 1) - i].slno);
            string draw_time = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[(Globals.DrawResultList.Count - 1) - i].draw_time);
      resultArray[i].transform.GetChild(0).GetComponent<TMP_Text>().text = DDTable.Table_IPArray[(int.Parse(slno123) / 10)].ToString() +  slno123;
            string time = draw_time.Substring(0, 4).Insert(2, ":");
            resultArray[i].transform.GetChild(1).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(time, "HH:mm", "h:mm tt");
        }

        // After the results, the countdown is restarted so only one loop runs, and
        // drawoverindicate is set so the loop may clear the table at zero.
        Globals.GetLastDraw();
        if (countdownRoutine != null)
        {
            StopCoroutine(countdownRoutine);
        }
        countdownRoutine = StartCoroutine(Countdown());
        Globals.RestartBroadcastReseiver(false);
        drawoverindicate = true;
    }

    #endregion

    //References
    #region Instantiate Result 

    public void PlayLevel1()
    {
        Globals.currentGameLevel = 1;
        SwitchToGame();
    }

    /// <summary>
    /// Does nothing unless the level request succeeds. Limits are read only for user type 0, from
    /// the limit entry at currentGameLevel-1, so level 1 uses entry 0.
    /// </summary>
    void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                Globals.DoubleDigitMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.DoubleDigitMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }
            // The bet-placing flag follows the database bet status on every switch.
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
    #endregion

    #region Button Clicked

    /// <summary>
    /// Called once from Start; a second call would add every listener again and fire each handler
    /// twice.
    /// </summary>
    private void SetbtnCalls()
    {
        ClearBtn.onClick.AddListener(() => OnClickedDDClear());
        AdvanceDrawBtn.onClick.AddListener(() => OnClickedDDAdvanceDraw());
        BuyBtn.onClick.AddListener(() => OnClickedDDBuy());
        GamewiseReportBtn.onClick.AddListener(() => OpenGamewiseReport());
        DaywiseReportBtn.onClick.AddListener(() => OpenDaywiseReport());
        ReportBtn.onClick.AddListener(() => OpenReportPop());
        CloseReportBtn.onClick.AddListener(() => ColseReportPop());
        ResultBtn.onClick.AddListener(() => OnClickedDDResult());
        CancleTicketBtn.onClick.AddListener(() => OnClickedDDCancleTicket());
        LogoutBtn.onClick.AddListener(() => OnClickedDDLogout());
        ReprintBtn.onClick.AddListener(() => OnClickedDDReprint());
        LuckPickBtn.onClick.AddListener(() => OpenLuckyPickPanel());

        #region Cancle Ticket
        CancelTicketOKBtn.onClick.AddListener(() => DDTicketCancleOK());

        CancelTicketEscBtn.onClick.AddListener(() => DDTicketCancleEsc());
        #endregion
    }

    public InputField BarcodeInputFiled;

    /// <summary>
    /// F12 moves focus to the barcode field and opens it as if it had been clicked.
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;
        if (e.isKey && e.keyCode == KeyCode.F12)
        {
            EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
            BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
        }
    }
    #region Clear data
    /// <summary>
    /// Resets the table through DDTable.OnClear, then empties the barcode, the chosen advance draws
    /// and the advance-draw count shown on the main screen.
    /// </summary>
    public void OnClickedDDClear()
    {
        DDTable.OnClear.Invoke();

        BarcodeInputFiled.text = "";
        Globals.SelectedAdvanceDraw.Clear();

        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235f, 0f, 61f, 0f);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
        AdvanceDraw.Advobj.m_NumberOfAdvanceDraw.text = "0";
    }
    #endregion

    [SerializeField]
    GameObject ReprintPanel;

    [SerializeField]
    GameObject LuckyPickPanel;

    /// <summary>
    /// The bet is refused when the total equals the balance too: with a balance of 100, a total of
    /// 100 is rejected. On success the bet time is stored as 12-hour server time before submitting,
    /// and the table is cleared afterwards.
    /// </summary>
    public void OnClickedDDBuy()
    {
        if (TOTALPLAY >= Balance)
        {
            MessageBox.Show("Low Balance Bet Not Placed ...!");
            return;
        }
        Globals.BetPlacedTime = Globals.GetServerTime().ToString("hh:mm:ss tt");
        print(Globals.BetPlacedTime);
        Client.clientObj.Submit_Data(null);
        OnClickedDDClear();
    }

    public static double Balance { get { return Globals.UserMoney; } }

    #region Last_Sale_Amount_And_Tran

    /// <summary>
    /// Sums the leading run of reprint records whose index is 4 and stops at the first record with
    /// any other index. The first record's number is kept separately and later ones overwrite
    /// lasttran1, so records 105 (sale -20) and 104 (sale 30) show "104-105" and 50, because
    /// amounts are taken as absolute values. A single record shows only its own number.
    /// </summary>
    public void GetLastTranWithSale()
    {
        KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);

        if (KRDB.srvtran_Details_.Length == 0)
            return;

        byte i;
        int srvtran, srvtran1 = 0;
        int srvtran2 = 0, req_time;
        string lasttran, lasttran1 = "";
        string ctime;
        Double TotalAmt = 0;

        for (i = 0; i < KRDB.srvtran_Details_.Length; i++)
        {
            if (KRDB.srvtran_Details_[i].index != 4)
                break;
            else
            {
                srvtran = (int)((KRDB.srvtran_Details_[i]).srv_no);
                if (i == 0)
                {
                    srvtran1 = srvtran;
                    lasttran = srvtran1.ToString();
                }
                else
                {
                    srvtran2 = srvtran;
                    lasttran1 = srvtran2.ToString();
                }

                TotalAmt = TotalAmt + (Math.Abs(KRDB.srvtran_Details_[i].saleamt));

                req_time = ((KRDB.srvtran_Details_[i]).req_time);

                ctime = Client.clientObj.FromUnixTime(req_time).ToString();
            }
        }

        if (lasttran1 == "")
            LastTran.text = srvtran1.ToString();
        else
            LastTran.text = lasttran1 + "-" + srvtran1.ToString();

        LastSaleAmt.text = TotalAmt.ToString();
    }
    #endregion

    /// <summary>
    /// Advance draws are blocked in the last five seconds before a draw, from 00:00:05 down to
    /// zero.
    /// </summary>
    public void OnClickedDDAdvanceDraw()
    {
        if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0)
        { return; }
        else
        {
            GameTabOff();
            AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
            AdvanceDraw.Advobj.AdvanceDrawCreate();

        }
    }

    public void OnClickedDDResult()
    {
        GameTabOff();
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
        ResultSheet.M_Obj.SelectedDate();
    }

    public void OnClickedDDReprint()
    {
        ReprintPanel.SetActive(true);
    }
    #region Exit
    /// <summary>
    /// Wipes the whole bet table and all four family/odd/even flags before the normal clear, then
    /// restarts the broadcast receiver.
    /// </summary>
    public void Exit()
    {
        print("GAME DD START" + System.DateTime.Now.ToString());

        Array.Clear(DDTable.DDBetTable, 0, DDTable.DDBetTable.Length);

        DDTable.Isfamily2 = DDTable.Isfamily1 = DDTable.IsOdd = DDTable.IsEven = false;
        OnClickedDDClear();

        Globals.RestartBroadcastReseiver(false);
        print("GAME DD END" + System.DateTime.Now.ToString());
    }

    public void OnClickedDDLogout()
    {
        Application.Quit();
    }
    #endregion

    /// <summary>
    /// Ticket cancle buttons
    /// </summary>
    #region Cancle Ticket
    [SerializeField]
    GameObject CancelTicketPopup;

    [SerializeField]
    Button CancelTicketOKBtn, CancelTicketEscBtn;

    #region Cancle Ticket
    /// <summary>
    /// Keyboard shortcuts are switched off while the popup is open, so F1 and F2 in Update cannot
    /// change the family toggles underneath it.
    /// </summary>
    public void OnClickedDDCancleTicket()
    {
        KeyBoardShortCuts.keybord_isListening = false;
        CancelTicketPopup.SetActive(true);
    }

    /// <summary>
    /// The popup is closed and shortcuts are turned back on before the cancel request is sent.
    /// </summary>
    void DDTicketCancleOK()
    {
        DDTicketCancleEsc();
        Client.clientObj.CancelTranRequest();
    }

    void DDTicketCancleEsc()
    {
        KeyBoardShortCuts.keybord_isListening = true;
        CancelTicketPopup.SetActive(false);
    }
    #endregion


    #endregion

    #region report
    public void OpenReportPop()
    {
        Reportpopup.SetActive(true);
    }

    public void ColseReportPop()
    {
        Reportpopup.SetActive(false);
    }

    /// <summary>
    /// Both report screens start on today's server date, for the range and for the calendar alike.
    /// </summary>
    public void OpenGamewiseReport()
    {
        GameTabOff();
        m_gamewisecanvas.enabled = true;
        ColseReportPop();
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;

    }

    public void OpenDaywiseReport()
    {
        GameTabOff();

        m_ReportCanvas.enabled = true;
        ColseReportPop();
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;

    }
    #endregion

    /// <summary>
    /// Lucky pick is refused while any of the odd, even or family selections is active.
    /// </summary>
    public void OpenLuckyPickPanel()
    {
        if (DDTable.IsEven || DDTable.Isfamily1 || DDTable.IsOdd || DDTable.Isfamily2)
        {
            MessageBox.Show("Please Close Family Toggle First ..! ");
            return;
        }
        LuckyPickPanel.SetActive(true);
    }

    /////////////toggles

    [SerializeField]
    GameObject[] resultArray;

    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs.Invoke(false);
    }

    /// <summary>
    /// Turns on only the toggle at _index; an index outside the array turns all of them off.
    /// </summary>
    public void familyToggleOnOff(int _index)
    {
        for (int i = 0; i < FamilyToggles.Length; i++)
        {
            if (i == _index)
            {
                FamilyToggles[i].isOn = true;
            }
            else
            {
                FamilyToggles[i].isOn = false;
            }
        }
    }

    #region GameSpecificLunchFunction
    /// <summary>
    /// The order matters: Globals receives the UI references before anything updates them, and the
    /// advance-draw indicator is looked up by name before any clear can touch it.
    /// </summary>
    private void Start()
    {
        drawoverindicate = false;
        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        isbetplace = true;
        Globals.TMP_balanceText = BalanceTxt;
        Globals.TMP_totalBettext = TotalTxt;
        Globals.PrizePoolContribution = PrizePoolContribution;
        Globals.TotalSelectedSpot = TotalSelectedSpot;
        Globals.GameServicePoints = GameServicePoints;
        Globals.GameMrp = Globals.DoubleDigitMrp;
        Globals.UserMoney = Globals.UserMoney;
        ID.text = Globals.UserName;

        LastTran.text = LastSaleAmt.text = " - ";
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        Globals.GlobalPer = Globals.Skill_S_per;
        TOTALPLAY = 0;

        // Countdown is started here and again inside ShowDDReult when results exist, which stops
        // the earlier loop first.
        if (drtype.Contains("F"))
        {
            if (countdownRoutine != null)
            {
                StopCoroutine(countdownRoutine);
            }
            countdownRoutine = StartCoroutine(Countdown());
            ShowDDReult(true);
        }


        // Single-level games go straight to level 1, which loads the limits and the bet flag.
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }

        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");

        DrawDate.text = Globals.GetServerTime().Date.ToString("MM/dd/yyyy");

        SetbtnCalls();

        // Turns the game tabs on; the other screens turn them off through GameTabOff.
        GameSwtichOnTab.OnOffTabs.Invoke(true);


        // Shows the last transaction numbers and sale total in place of the " - " placeholders set
        // above.
        GetLastTranWithSale();

        Balance_hideTxt.enabled = true;


    }
    #endregion
    #region update
    /// <summary>
    /// For Time and date
    /// </summary>
    private void FixedUpdate()
    {
        // Refreshes the server clock and last draw time on the fixed physics step, not on every
        // rendered frame.
        ServerDateTime.text = Globals.GetServerTime().ToString("MM/dd/yyyy hh:mm:ss tt");

        DrawTime.text = Globals.timeLastDraw.ToString("hh:mm tt");
    }
    #region Window  quit and testing

    /// <summary>
    /// For Inputs
    /// </summary>
    private void Update()
    {
        // Space confirms and Escape closes the cancel popup; these keys are checked even while
        // shortcuts are off.
        if (CancelTicketPopup.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                DDTicketCancleOK();
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                DDTicketCancleEsc();
            }
        }

        if (!KeyBoardShortCuts.keybord_isListening)
        {
            return;
        }
        else
        {
            // F1 and F2 select the first and second family toggles as if they were clicked, and
            // only while shortcuts are on.
            if (Input.GetKeyDown(KeyCode.F1))
            {
                EventSystem.current.SetSelectedGameObject(FamilyToggles[0].gameObject);
                FamilyToggles[0].OnPointerClick(new PointerEventData(EventSystem.current));
            }
            if (Input.GetKeyDown(KeyCode.F2))
            {
                EventSystem.current.SetSelectedGameObject(FamilyToggles[1].gameObject);
                FamilyToggles[1].OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Holds the running countdown so Start and ShowDDReult can stop it before starting a new one.
    /// </summary>
    Coroutine countdownRoutine;
    /// <summary>
    /// Timer Method
    /// </summary>
    /// <returns></returns>
    public IEnumerator Countdown()
    {
        while (true)
        {
            Globals.GetRemainingTime();
            // Each part is padded to two digits, so 1 h 5 m 3 s shows as "01:05:03".
            TimeToDraw.text = Globals.timeRemaining.Hours.ToString("00") + ":" + Globals.timeRemaining.Minutes.ToString("00") + ":" + Globals.timeRemaining.Seconds.ToString("00");
            // This fires when the remaining time falls to zero; it repeats each frame while that
            // holds.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 00 && Globals.timeRemaining.Seconds <= 00 && drawoverindicate)
            {
                Globals.GetLastDraw();
                OnClickedDDClear();

            }
            yield return new WaitForEndOfFrame();
        }
    }

    private int f1Count;

    #endregion

    #endregion
}
