using System;
using System.Collections;
using Drarolia.Unity;
using Drarolia.Unity.Graphics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using KIOSK;
using UnityEngine.EventSystems;

/// <summary>
/// To Deal With All Games Common Things
/// </summary>
public abstract class GAME_PARENT : MonoBehaviour
{
    [SerializeField] Canvas m_ResultCanvas = null;
    [SerializeField] Canvas m_ReportCanvas = null;
    [SerializeField] Canvas m_gamewisecanvas = null;
    [SerializeField] Canvas m_adcanceDrawcanvas = null;

    //KEYBOARD SHORT CUTS
    [SerializeField] protected KeyCode KeyCode_Buybtn;
    [SerializeField] protected KeyCode KeyCode_Cancelbtn;
    [SerializeField] protected KeyCode KeyCode_OpenReprintCanvas;
    [SerializeField] protected KeyCode KeyCode_OpenReportCanvas;
    [SerializeField] protected KeyCode KeyCode_OpenResultCanvas;
    [SerializeField] protected KeyCode KeyCode_OpenAdvanceCanvas;
    [SerializeField] protected KeyCode KeyCode_ClearBtn;
    [SerializeField] protected KeyCode KeyCode_CloseCancleTicket;
    [SerializeField] protected KeyCode KeyCode_OkCancleTicket;
    //input Fields
    [SerializeField] protected TMP_InputField[] Tableinputs = null;
    [SerializeField] protected TMP_InputField[] Verticalinputs = null;
    [SerializeField] protected TMP_InputField[] Horizontalinputs = null;
    //Text fields
    [SerializeField] private TMP_Text TotalText;
    [SerializeField] private TMP_Text BalanceText;
    [SerializeField] private TMP_Text ID;
    [SerializeField] private TMP_Text LastTran;
    [SerializeField] private TMP_Text LastSaleAmt;
    [SerializeField] private TMP_Text TimeToDraw;
    [SerializeField] private TMP_Text DrawDate;
    [SerializeField] private TMP_Text Balance_hideTxt;
    [SerializeField] private TMP_Text ServerDateTime;
    [SerializeField] private TMP_Text DrawTime;
    [SerializeField] private TMP_Text PrizePoolContribution;
    [SerializeField] private TMP_Text GameServicePoints;
    [SerializeField] private TMP_Text TotalSelectedSpot;
    //butoons
    [SerializeField] protected Button ClearBtn = null;
    [SerializeField] protected Button BuyBtn = null;
    [SerializeField] protected Button AdvanceDrawBtn = null;
    [SerializeField] protected Button ReportBtn = null;
    [SerializeField] protected Button GamewiseReportBtn = null;
    [SerializeField] protected Button DaywiseReportBtn = null;
    [SerializeField] protected Button CloseReportBtn = null;
    [SerializeField] protected Button ResultBtn = null;
    [SerializeField] protected Button CancleTicketBtn = null;
    [SerializeField] protected Button OKCancleTicketBtn = null;
    [SerializeField] protected Button CloseCancleTicketBtn = null;
    [SerializeField] protected Button LogoutBtn;
    [SerializeField] protected Button ReprintBtn = null;
    [SerializeField] protected Button CloseReprintBtn = null;
    [SerializeField] protected Button BalenceHideUnhideBtn = null;
    [SerializeField] protected Button InfoBtn = null;
    //Game objects and input fileds
    [SerializeField] protected TMP_InputField BarcodeInputFiled = null;
    [SerializeField] GameObject Reportpopup = null;
    [SerializeField] GameObject ReprintPanel = null;
    [SerializeField] GameObject CancelTicketPopup = null;
    [SerializeField] GameObject InfoPanel = null;
    //events
    public static Action<char, TMP_InputField, int> ADD_INPUT;
    public static Action TABLE_CALCULATIONS;
    public static Action CLEAR_IP;
    public static Action CLEAR_DATA;
    public static Action EXIT;
    public static Action GET_LAST_TRAN;

    //BOOLS and INTS
    protected bool IsGameActive;
    public static bool IsIPBusy = false;
    private int total;
    protected bool drawoverindicate;
    protected string drtype;
    /// <summary>
    /// Sum of the chip bets of games that keep them outside the input fields (UpDown).
    /// </summary>
    protected double ALLTOTAL;
    private int count;
   
    /// <summary>
    /// Total is a view over Globals.TotalBet, so every game screen and anything else reading that
    /// global share one running bet total.
    /// </summary>
    public float Total
    {
        get
        {
            return Globals.TotalBet;
        }

        set
        {
            Globals.TotalBet= value;
        }
    }
    
    /// <summary>
    /// setting input field 0 to highlight as soon as game is scene loaded
    /// </summary>
    protected void FirstIPBlinked()
    {
        ((Selectable)Tableinputs[0]).Select();
        Tableinputs[0].ActivateInputField();

        // Both the field background and its first child's Image are tinted, so the highlight shows
        // on the frame and the inner graphic together.
        Tableinputs[0].GetComponent<Image>().color = Colour.BetHighlighted;
        Tableinputs[0].gameObject.transform.GetChild(1).GetComponent<Image>().color = Colour.BetHighlighted;

    }
    /// <summary>
    /// for timer and Key shortcuts
    /// </summary>
    protected void FixedUpdate()
    {
        //timer and date    
        ServerDateTime.text = Globals.GetServerTime().ToString("MM/dd/yyyy hh:mm:ss tt");
        DrawTime.text = Globals.timeLastDraw.ToString("hh:mm tt");
        
        // The N key moves focus into the barcode field so a scan lands there; the 'N' typed along
        // with it is stripped in BarcodeInputOnValueChanged.
        if (Input.GetKeyDown(KeyCode.N))
        {
            EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
            BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
        }

        //KEYBOARDS SHORT CUTS
        {
            // Each shortcut first closes any open canvas or popup, so only one panel is open at a
            // time.
            if (Input.GetKeyDown(KeyCode_OpenAdvanceCanvas))
            {
                CloseOpenPanels();
                OnClickedAdvanceDraw();
            }

            if (Input.GetKeyDown(KeyCode_Buybtn))
            {
                CloseOpenPanels();
                OnClickedBuy();
            }
            if (Input.GetKeyDown(KeyCode_Cancelbtn))
            {
                CloseOpenPanels();
                OnClickedCancleTicket();
            }
            if (Input.GetKeyDown(KeyCode_ClearBtn))
            {
                CloseOpenPanels();
                OnClickedClear();
            }
            if (Input.GetKeyDown(KeyCode_OpenReportCanvas))
            {
                CloseOpenPanels();
                OpenReportPop();
            }
            if (Input.GetKeyDown(KeyCode_OpenReprintCanvas))
            {
                CloseOpenPanels();
                OnClickedReprint();
            }
            if (Input.GetKeyDown(KeyCode_OpenResultCanvas))
            {
                CloseOpenPanels();
                OnClickedResult();
            }
            //CanceTicket
            if (CancelTicketPopup.activeSelf)
            {
                if (Input.GetKeyDown(KeyCode_CloseCancleTicket))
                {
                    TicketCancleEsc();
                }
                if (Input.GetKeyDown(KeyCode_OkCancleTicket))
                {
                    TicketCancleOK();
                }
            }


        }
    }

    /// <summary>
    /// for subscribing to incomming events
    /// </summary>
     protected void OnEnable()
    {      
        // Handlers are static events; the matching removal in OnDisable keeps a disabled or
        // destroyed screen from being called.
        ADD_INPUT += AddInput;
        TABLE_CALCULATIONS += TableCalculations;
        GET_LAST_TRAN += GetLastTranWithSale;
        CLEAR_DATA += OnClickedClear;
        
    }
    /// <summary>
    /// Unsubscribing from events
    /// </summary>
    protected void OnDisable()
    {       
        ADD_INPUT -= AddInput;
        TABLE_CALCULATIONS -= TableCalculations;
        GET_LAST_TRAN -= GetLastTranWithSale;
        CLEAR_DATA -= OnClickedClear;
        
    }
    /// <summary>
    /// Element that gets called after everything loaded and wait to allocate values
    /// </summary>
    protected void Start()
    {
        drawoverindicate = false;
        // dr_type is a byte array; the countdown and result display below start only when its
        // UTF-8 text contains "F".
        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);

        Globals.isbetplace = true;
        // The text fields are handed to Globals so balance and totals can be written from outside
        // this screen.
        Globals.TMP_balanceText = BalanceText;      
        Globals.TMP_totalBettext = TotalText;

        Globals.PrizePoolContribution = PrizePoolContribution;
        Globals.GameServicePoints = GameServicePoints;
        Globals.TotalSelectedSpot = TotalSelectedSpot;
        Globals.UserMoney = Globals.UserMoney;

        ID.text = Globals.UserName;
        LastTran.text = LastSaleAmt.text = " - ";
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        Total = 0;

        if (drtype.Contains("F"))
        {
            countdownRoutine = StartCoroutine(Countdown());
            Globals.SHOW_RESULT?.Invoke(true);
        }     
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }

        // The lookup is by exact object name, so renaming that object in the scene breaks
        // OnClickedClear, which uses this reference.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");

        DrawDate.text = Globals.GetServerTime().Date.ToString("MM/dd/yyyy");
        SetbtnCalls();
        GameSwtichOnTab.OnOffTabs(true);
        GetLastTranWithSale();
        // The balance starts hidden behind the placeholder text; OnClikedBalanceHideUnhide swaps
        // the two.
        BalanceText.enabled = false;
        Balance_hideTxt.enabled = true;
        // A limit of 14 leaves room for a full scan; the claim fires once 13 characters are
        // present.
        BarcodeInputFiled.characterLimit = 14;

        // A listener is added on every Start, so starting the screen again would add a second call
        // per change.
        BarcodeInputFiled.onValueChanged.AddListener(delegate { BarcodeInputOnValueChanged(BarcodeInputFiled); });

        print("ParentStart");
       
            
    }
    
    /// <summary>
    /// To be implimented in each game's parent
    /// </summary>
    public virtual void SetbtnCalls() { }
    /// <summary>
    /// This method is called when only one level is there in a game
    /// </summary>
    private void PlayLevel1()
    {
        Globals.currentGameLevel = 1;
        SwitchToGame();
      
    }
    /// <summary>
    /// To be Implimented in each game parent
    /// </summary>
    public virtual void SwitchToGame() { }
    /// <summary>
    /// Returning the balance from globals.cs 
    /// </summary>
    public static  double Balance
    {
        get
        {
            return (Globals.UserMoney);
        }       
    }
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
    /// Coroutine that will act as the countdown timer and call the necessary methods on each interval
    /// </summary>
    /// <returns></returns>
    public IEnumerator Countdown()
    {
        while (true)
        {
            Globals.GetRemainingTime();
            TimeToDraw.text = Globals.timeRemaining.Hours.ToString("00") + ":" + Globals.timeRemaining.Minutes.ToString("00") + ":" + Globals.timeRemaining.Seconds.ToString("00");

            // The board is cleared at draw time only when a subclass has set drawoverindicate;
            // with it false, the countdown only updates the text.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 0 && drawoverindicate)
            {
                Globals.GetLastDraw();
                OnClickedClear();
               
            }            
          


            yield return new WaitForEndOfFrame();

           

        }



    }
    /// <summary>
    /// count is a two-state toggle: 0 means hidden, 1 means shown.
    /// </summary>
    public void OnClikedBalanceHideUnhide()
    {

        if(count==0)
        {
            BalanceText.enabled = true;
            Balance_hideTxt.enabled = false;
            count = count + 1;
        }
        else
        {
            BalanceText.enabled = false;
            Balance_hideTxt.enabled = true;
            count = 0;
        }

    }

    /// <summary>
    /// Calculating total in input fields
    /// </summary>
    private void TableCalculations()
    {
        Total = 0;
        int sum = 0;

        for (int i = 0; i < Tableinputs.Length; i++)
        {
            if (Tableinputs[i] != null)
            {
                sum += Tableinputs[i].text == "" ? 0 : (int.Parse(Tableinputs[i].text));
            }
        }
        print("DDD    "+ sum.ToString());
        Total = sum;

        
    }

    /// <summary>
    /// This method will be implemented in each game Parent
    /// </summary>
    public virtual void SetBetList() { }

    /// <summary>
    /// Adding input fields to each game
    /// </summary>
    /// <param name="c"></param>
    /// <param name="obj"></param>
    /// <param name="index"></param>
    private void AddInput(char c, TMP_InputField obj, int index)
    {
        print("ADD");
        if (c == 'V')
        {
            Verticalinputs[index] = obj;
            return;
        }
        if (c == 'H')
        {
            Horizontalinputs[index] = obj;

            return;
        }
        Tableinputs[index] = obj;
    }
    /// <summary>
    /// Called On Bet Clicked And Calling Client for inserting  bets into database
    /// </summary>
    protected void OnClickedBuy()
    {
        // A total equal to the balance is also refused, so a bet must be strictly below the
        // balance.
        if (Total >= Balance)
        {
            MessageBox.Show("Low Balance Bet Not Placed ...!");
            return;
        }

        if (Total <= 0)
        {
            return;
        }

        // Subclasses build the bet list before the submit; the board is cleared right after the
        // request is sent.
        SetBetList();
        Globals.BetPlacedTime = Globals.GetServerTime().ToString("hh:mm:ss tt");
        print(Globals.BetPlacedTime);
        Client.clientObj.Submit_Data(null);
        OnClickedClear();
      
    }

    /// <summary>
    /// Reads the last reprint records and shows up to two service numbers and their summed absolute
    /// sale amount. Only a leading run of records with index 4 is used.
    /// </summary>
    public void GetLastTranWithSale()
    {
        byte i;
        int id=0;
        int trans=0;
        string sid1 = "";
        string sid2 = "";
        double sale = 0;
        KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);

        if (KRDB.srvtran_Details_.Length == 0)
        {
            return;
        }

        for (i = 0; i < KRDB.srvtran_Details_.Length; i++)
        {
            if (KRDB.srvtran_Details_[i].index != 4)
            {
                break;
            }
            id = (int)KRDB.srvtran_Details_[i].srv_no;
            // The first record goes into sid1 and each later one overwrites sid2, so with three
            // records the display is "third-first".
            if (i == 0)

            {
                sid1 = id.ToString();

            }
            else
            {
                sid2 = id.ToString();
            }

            sale = sale + Math.Abs(KRDB.srvtran_Details_[i].saleamt);
            trans = KRDB.srvtran_Details_[i].req_time;
            Client.clientObj.FromUnixTime(trans);
        }

        // With records 12 and 13 the text is "13-12" and the sale is the sum of both amounts.
        if (sid2 == "")
            LastTran.text =  sid1;
        else
            LastTran.text = sid2 + "-" + sid1;


        LastSaleAmt.text = sale.ToString();

    }
    /// <summary>
    /// Calling all Clear Input Field methods and clearing bets
    /// </summary>
    protected void OnClickedClear()
    {
        print("Clear clicked");
        // CLEAR_IP is invoked without a null check, so at least one handler must be subscribed
        // before any clear.
        CLEAR_IP.Invoke();
        OtherDAtaReste();
        Total = 0;
        FirstIPBlinked();
        BarcodeInputFiled.text = "";
        Globals.SelectedAdvanceDraw.Clear();
        // Color takes values from 0 to 1, and alpha 0 makes the advance-draw badge fully
        // transparent.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
        AdvanceDraw.Advobj.m_NumberOfAdvanceDraw.text = "0";
    }
    /// <summary>
    /// For Advance Draw Management Canvas Activation
    /// </summary>
    public void OnClickedAdvanceDraw()
    {
        // Advance draw is blocked in the last five seconds before a draw.
        if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0)
        {
            return;
        }



        GameTabOff();
        AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
        AdvanceDraw.Advobj.AdvanceDrawCreate();


    }
    /// <summary>
    /// For Result Canvas Activation
    /// </summary>
    public void OnClickedResult()
    {
        GameTabOff();
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
        ResultSheet.M_Obj.SelectedDate();
         

    }
     
    /// <summary>
    /// For Reprint Panel Activation
    /// </summary>
    public void OnClickedReprint()
    {
        ReprintPanel.SetActive(true);

    }
    /// <summary>
    /// Clearing bets and restarting the broadcast receiver when the game is active
    /// </summary>
    public void Exit()
    {
        print("GAME DD START" + DateTime.Now.ToString());
        if (IsGameActive == false)
            return;
        OnClickedClear();
        Globals.RestartBroadcastReseiver(false);
        print("GAME DD END" + DateTime.Now.ToString());


    }
    /// <summary>
    /// To Exit from Application
    /// </summary>
    public void OnClickedLogout()
    {
        Application.Quit();


    }
    /// <summary>
    /// Ticket Cancel Location
    /// </summary>
    public void OnClickedCancleTicket()
    {          
            CancelTicketPopup.SetActive(true);
        
    }
    /// <summary>
    /// Ticket Cancel Pop Up's Ok Button Click
    /// </summary>
    public void TicketCancleOK()
    {
        // The popup closes and keyboard listening comes back on before the cancel request is sent.
        TicketCancleEsc();
        Client.clientObj.CancelTranRequest();

    }
    /// <summary>
    /// Ticket Cancel Pop Up's Close Button Click
    /// </summary>
    public void TicketCancleEsc()
    {     
            KeyBoardShortCuts.keybord_isListening = true;     
            CancelTicketPopup.SetActive(false);    
    }
    /// <summary>
    /// For Showing Report Button Menu
    /// </summary>
    public void OpenReportPop()
    {
            Reportpopup.SetActive(true);          
    }
    /// <summary>
    /// For Closing Report Button Menu
    /// </summary>
    public void ColseReportPop()
    {
            Reportpopup.SetActive(false);
    }
    
    /// <summary>
    /// For Game Wise Canvas Activation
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
    /// <summary>
    /// for Day wise Canvas Activation
    /// </summary>
    public void OpenDaywiseReport()
    {
        GameTabOff();
        m_ReportCanvas.enabled = true;
        ColseReportPop();
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
    }
    /// <summary>
    /// To Switch off Game Tabs on Game Scene
    /// </summary>
    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs(false);
    }
    /// <summary>
    /// Barcode  Scanner
    /// </summary>
    /// <param name="input"></param>
    public void BarcodeInputOnValueChanged(TMP_InputField input) 
    {
        // Writing text here raises onValueChanged again; the call nested inside sees text that is
        // already upper-case.
        BarcodeInputFiled.text = input.text.ToString().ToUpper();
        print(input.text);
       
        // Drops the 'N' that the focus shortcut typed into the field.
        if (input.text!="" &&  input.text[0] == 'N')
        {
            input.text = "";
            return;
        }  
        
        // Nothing is sent until 13 characters arrive; uint.Parse throws if the converted string is
        // not a valid unsigned number.
        if (input.text.Length < 13)
            return;
        string newStr = "";
        string str = input.text.Substring(0);
        BarcodeGenerator.GenerateTranString(out newStr, str);
        Client.clientObj.WinningClaimRequest(uint.Parse(newStr));
        input.text = "";
    }

    /// <summary>
    /// Game-specific reset, run by every clear.
    /// </summary>
    public virtual void OtherDAtaReste() { }
    /// <summary>
    /// Game-specific draw animation for a result number.
    /// </summary>
    public virtual void PlayAnimtion(int result) { }
    /// <summary>
    /// Game-specific: brings the draw table into view.
    /// </summary>
    public virtual void GetPanelDown() { }
    /// <summary>
    /// Shows the game's information panel.
    /// </summary>
    public void OpenInfo()
    {
        InfoPanel.SetActive(true);
    }
    /// <summary>
    /// Closes whatever canvas or popup is open, e.g. before a draw animation.
    /// </summary>
    public void CanvasClose()
    {
        CloseOpenPanels();
    }
    /// <summary>
    /// Closing open Canvas and panels on gameswitches
    /// </summary>
    void CloseOpenPanels()
    {
        if (m_ResultCanvas.enabled)
        {
            Globals.CloseResultCanvas?.Invoke();
        }
        if (m_gamewisecanvas.enabled)
        {
            Globals.CloseGamewiseCanvas?.Invoke();
        }
        if (m_ReportCanvas.enabled)
        {
            Globals.CloseDaywiseCanvas?.Invoke();
        }
        if (m_adcanceDrawcanvas.enabled)
        {
            Globals.CloseAdvanceCanvas?.Invoke();
        }
        if (Reportpopup.activeSelf)
        {
            ColseReportPop();
        }
        if (ReprintPanel.activeSelf)
        {
            Globals.CloseReprintCanavas?.Invoke();
        }


    }
}
