/*
 * Runs the betting screen of a three-digit draw game. Bet buttons are gathered and labelled at
 * start; each stake change goes through the TotalBet property, which keeps Globals.TotalBet and
 * the control states in step, and is recorded on a shared undo stack. Pressing spin copies the
 * placed stakes into previousBet and hands them to Client for submission. PlayAnimation then shows
 * the drawn number and OnAnimationEnd settles each staked button and clears the board. Start must
 * run before anything sets TotalBet or DeleteBetFlag, because their static setters reach the scene
 * through mainScript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// The code treats betButtons in four fixed index ranges that follow the order of the buttons
/// array: 0-9 single digits (Akda), 10-129 SP, 130-219 DP and 220-229 triples. BetAll,
/// CheckBetLimit and Undone all rely on these same bounds.
/// </summary>
public class MatkaMainScript : MonoBehaviour {

    public Canvas canvasMain, canvasAkda, canvasSP, canvasDP, canvasTriple, canvasHistory, canvasInfo, m_ResultCanvas, m_ReportCanvas, m_gamewisereportcanvas;
    public GameObject losePosition, ReportPop;
    public GameObject ReprintPanel;
    /// <summary>
    /// Sum of the previousBet quantities, recomputed only in PlayAnimation; CheckLimit("LastBet")
    /// compares the balance against it, so it is 0 until the first result animation has run.
    /// </summary>
    public int totalLastBet;
    public InputField autoInputfield;
    public MatkaCoundownScript countdown;
    /// <summary>
    /// Selects which index range BetAll works on and which canvas SetPlaymodeCanvas toggles; Start
    /// resets it to Akda on every scene load.
    /// </summary>
    public static PlayScheme playScheme = PlayScheme.Akda;
    public GameObject objPlay, objCountdownTimer, objServerTime, objPrefabElement,m_timerObj;
    public Text balanceText, totalWinText, totalBetText,txtplayerid,txttranid,resultText,resultDigitSumText, akadaLimitText, SPLimitText, DPLimitText,TRLimitText,akdaPayoutText, spPayoutText, dpPayoutText, triplePayoutText;
    public Toggle deleteToggle;
    public Button lastBetButton, doubleUpButton, clearButton, undoButton, infoButton, historyButton, autoButton,spinButton,homeButton,Resultbtn,Reportbtn;
    public GameObject betPrefab, ObjInfo, historyElement, historyElementRC, historyElementParent;
    public Transform buttonParent;
    public Transform[] buttonParents;
    public DoTweenAnimation slot1Anim ;
    public DoTweenAnimation slot2Anim ;
    public DoTweenAnimation slot3Anim ;
    public DoTweenAnimation slot4Anim ;
    public DoTweenAnimation slot5Anim ;
    public DoTweenAnimation slot6Anim ;
    /// <summary>
    /// Replaced at runtime by NameButtons, so any value set in the scene is overwritten; position i
    /// carries the label buttons[i].
    /// </summary>
    public MatkaBetButtonScript[] betButtons;
    public Button[] AllButtons, HorizontalButtons, VerticalButtons;
    /// <summary>
    /// Set in Start; the static TotalBet, DeleteBetFlag and SetPlaymodeCanvas members dereference
    /// it, so they can only be used after Start has run.
    /// </summary>
    public static MatkaMainScript mainScript;
    public static bool boolShowTripleResultList = true;
    /// <summary>
    /// Stakes of the last submitted spin; each entry holds a button reference and the stake it
    /// carried at submit time, and is reused by last-bet, double-up and undo.
    /// </summary>
    public static List<MTKCart> previousBet;
    /// <summary>
    /// One entry per bet action, so Undone can reverse actions newest first; ClearBets empties it.
    /// </summary>
    public static Stack<MTKUndo> undoStack;
    /// <summary>
    /// Labels in bet-button order. OnAnimationEnd finds a winning button by searching this array
    /// for the result text, so a label's position must match its button index; "0" sits at index 9
    /// after "1" to "9".
    /// </summary>
    public static readonly string[] buttons = {"1","2","3","4","5","6","7","8","9","0","128","129","120","130","140","123","124","125","126","127","137","138","139","149","159","150","160","134","135","136","146","147","148","158","168","169","179","170","180","145","236","156","157","167","230","178","250","189","234","190","245","237","238","239","249","240","269","260","270","235","290","246","247","248","258","259","278","279","289","280","380","345","256","257","267","268","340","350","360","370","470","390","346","347","348","349","359","369","379","389","489","480","490","356","357","358","368","378","450","460","560","570","580","590","456","367","458","459","469","479","579","589","670","680","690","457","467","468","478","569","678","679","689","789","780","790","890","567","568","578","100","110","166","112","113","114","115","116","117","118","119","200","229","220","122","277","133","224","144","226","155","228","300","266","177","330","188","233","199","244","227","255","337","338","339","448","223","288","225","299","335","336","355","400","366","466","377","440","388","334","344","499","445","446","447","556","449","477","559","488","399","660","599","455","500","600","557","558","577","550","588","688","779","699","799","880","566","800","667","668","669","778","788","770","889","899","700","990","900","677","777","444","111","888","555","222","999","666","333","000"};
    public static bool Exit = false;
    public static BetLimit betLimit;
    /// <summary>
    /// Text decoded from the current game's dr_type bytes; the code tests it for "F" (countdown
    /// shown, result canvas gated to the last seconds) and "O" (controls locked on spin).
    /// </summary>
    public static string drtype = "";
    public Animator m_resultanim;
    public GameObject m_WinResultCanvas;
    public GameObject toadjustanchorobj1, toadjustanchorobj2, toadjustanchorobj3;
    public GameObject element1, element2, element3;
    public InputField BarcodeInputFiled;
    private GameObject objListParent;
    private static bool deleteBetFlag;
    private static bool isLastBetPresent;
    /// <summary>
    /// Three-digit drawn number, set by PlayAnimation from Globals.valMTKTimer and reduced to 0 by
    /// the digit loop in OnAnimationEnd.
    /// </summary>
    public static int result;
    /// <summary>
    /// Set when OnAnimationEnd finds a staked winning button, and reset only once the coin
    /// animation it waits on has completed.
    /// </summary>
    public static bool checkWin = false;

    /// <summary>
    /// Amount added per bet; BetAll refuses to run while it is 0, and BackToMenu resets it to 0.
    /// </summary>
    private static int chipSelected;

    public static int ChipSelected   
    {
        get { return chipSelected; }
        set { chipSelected = value; }
    }

     /// <summary>
     /// Points the shared calendar date at today before calling the result sheet's SelectedDate.
     /// </summary>
     public void OpenResultCanvas()
     {
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = DateTime.Now;
        ResultSheet.M_Obj.SelectedDate();

    }

    //******************  Open Advance Draw Canvas ************************
    public void OpenAdvanceDrawCanvas()
    {
        // Blocks opening in the final five seconds of the countdown, the same window
        // SpinButtonOnclickHandler uses. At 0:00:04 it returns at once; at 0:01:04 the minutes
        // test fails and the canvas opens.
        if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0)
        {
            return;
        }

        AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
        AdvanceDraw.Advobj.AdvanceDrawCreate();        
    }
    public void OpenReportCanvas()
     {
        // Both report openers hide the choice popup and reset the calendar date to today.
        m_ReportCanvas.enabled = true;
        ReportPop.SetActive(false);
        Globals.SelectedDateCalendare = DateTime.Now;
    }
    public void OpenGameWiseReportCanvas()
    {
        m_gamewisereportcanvas.enabled = true;
        Globals.SelectedDateCalendare = DateTime.Now;
        ReportPop.SetActive(false);
    }
    public void OpenReportPopup()
    {
        ReportPop.gameObject.SetActive(true);
    }
    public void ColseReportPopup()
    {
        ReportPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Every write both stores the total and resyncs the controls, so any code that changes the
    /// stake must go through this property rather than Globals.TotalBet to keep buttons in step.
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
            // The "<=" test also covers a total pushed below zero, and locks delete, clear and
            // spin in either case.
            if (Globals.TotalBet <= 0)
            {
                mainScript.deleteToggle.isOn = false;
                mainScript.deleteToggle.interactable = false;
                mainScript.clearButton.interactable = false;
                mainScript.spinButton.interactable = false;
            }
            else
            {
                // Delete and clear stay locked while auto spin is looping or has spins left; spin
                // is unlocked only when the auto-spin flag is off.
                mainScript.deleteToggle.interactable = !(AutoSpinControler.thisObj.loop || AutoSpinControler.thisObj.spin != 0);
                mainScript.clearButton.interactable = !(AutoSpinControler.thisObj.loop || AutoSpinControler.thisObj.spin != 0);
                if (AutoSpinControler.thisObj && !AutoSpinControler.thisObj.flag)
                {
                    mainScript.spinButton.interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// Decoding here, before Start, makes drtype ready for the "O" check at the top of Start, which
    /// runs before Start decodes it again.
    /// </summary>
    private void Awake()
    {
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
    }
    // Use this for initialization
    void Start () {
        GameObject testiingtext = GameObject.Find("TestingText");
        testiingtext.transform.GetComponent<Text>().text = Globals.TestingText;
        // For "O" games the six result slots start as "-". The ResultBar(true) call further down
        // overwrites them whenever a past draw exists.
        if (drtype.Contains("O"))
        {
            Text[] slot1text = slot1Anim.GetComponentsInChildren<Text>();
            Text[] slot2text = slot2Anim.GetComponentsInChildren<Text>();
            Text[] slot3text = slot3Anim.GetComponentsInChildren<Text>();
            Text[] slot4text = slot4Anim.GetComponentsInChildren<Text>();
            Text[] slot5text = slot5Anim.GetComponentsInChildren<Text>();
            Text[] slot6text = slot6Anim.GetComponentsInChildren<Text>();

            slot1text[0].text = "-";
            slot2text[0].text = "-";
            slot3text[0].text = "-";
            slot4text[0].text = "-";
            slot5text[0].text = "-";
            slot6text[0].text = "-";
        }

        // Must come before the TotalBet and DeleteBetFlag assignments below, whose setters use
        // mainScript.
        mainScript = this;
        // PlayAnimation prints this id, so it starts at 0 for each scene load.
        Client.clientObj.trans_id = 0;
        betLimit = new BetLimit();        
        playScheme = PlayScheme.Akda;
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);        

        // A coroutine runs synchronously up to its first yield, so betButtons is already filled
        // when this call returns. That lets DeleteBetFlag below walk the buttons, while the labels
        // from index 10 on are written a frame later.
        StartCoroutine(NameButtons());
        objListParent = GameObject.Find("ResultList");
        VirtualKeybourdScript.current = EventSystem.current;

        Globals.balanceText = balanceText;
        Globals.totalWinText = totalWinText;
        Globals.totalBettext = totalBetText;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        txtplayerid.text = Globals.machine.ToString();
        Exit = false;
        // Going through the setter locks spin, clear and delete until a stake is placed.
        TotalBet = 0;
        Globals.TotalWin = 0;
        // Through its setter this repaints any stake markers yellow.
        DeleteBetFlag = false;
        historyButton.gameObject.SetActive(true);

        lastBetButton.interactable = false;
        undoButton.interactable = false;    
        // The limit labels are optional; each is filled only when assigned in the scene.
        if (akadaLimitText)
        {
            akadaLimitText.text = "Akada Min : " + Globals.MTK_Akda_MinValue.ToString() + "\tMax : " + Globals.MTK_Akda_MaxValue.ToString();
        }
        if (SPLimitText)
        {
            SPLimitText.text = "Min :\n" + Globals.MTK_SP_MinValue + "\nMax : " + Globals.MTK_SP_MaxValue.ToString();
        }
        if (DPLimitText)
        {
            DPLimitText.text = "Min :\n" + Globals.MTK_DP_MinValue + "\nMax : " + Globals.MTK_DP_MaxValue.ToString();
        }
        if (TRLimitText)
        {
            TRLimitText.text = "Tripple Min : " + Globals.MTK_Triple_MinValue.ToString() + "\tMax : " + Globals.MTK_Triple_MaxValue.ToString();
        }
        
        Globals.UserMoney = Globals.UserMoney + 0;
        // Loads the latest draws and builds the result list; passing true also writes the newest
        // number into the six slots.
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        ResultBar(true);

        // "F" shows the countdown and "O" hides it; a type with neither leaves both objects as the
        // scene set them.
        if (drtype.Contains("F"))
        {
            objCountdownTimer.SetActive(true);
            m_timerObj.SetActive(true);
        }
        else if (drtype.Contains("O"))
        {
            objCountdownTimer.SetActive(false);
            m_timerObj.SetActive(false);
        }
        autoButton.gameObject.SetActive(true);
        StartCoroutine(UpdateserverClock());
        //grab all references to components and add event listner here 
        deleteToggle.onValueChanged.AddListener((bool a) =>
        {
            DeleteBetFlag = deleteToggle.isOn;
        });
        clearButton.onClick.AddListener(() => { ClearBets(); });
        undoButton.onClick.AddListener(() => { Undone(); });
        spinButton.onClick.AddListener(() => { SpinButtonOnclickHandler(); });
        lastBetButton.onClick.AddListener(() => { LastBetButtonOnClickHandler(); });
        doubleUpButton.onClick.AddListener(() => { DoubleUpBetOnClickHandler(); });
        homeButton.onClick.AddListener(() => { BackToMenu(); });
        infoButton.onClick.AddListener(() => { OpenInfo(); });
        // Both collections are recreated per scene load, so the last bet and the undo history do
        // not carry over between visits.
        previousBet = new List<MTKCart>();
        undoStack = new Stack<MTKUndo>();
        SetPayoutText();

        Globals.currentGameLevel = 1; 

        Client.clientObj.Set_Player_Level_Request();
        Globals.selectMinimumCoin();
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");
        StartCoroutine(MatkaChipScript.objMatkaChipScript.updatePanel(true));
        GameSwtichOnTab.OnOffTabs(true);
    }
    
    /// <summary>
    /// Payout labels are written only in the desktop layout; on mobile these fields are left
    /// untouched.
    /// </summary>
    private void SetPayoutText()
    {
        if (!Globals.isMobile)
        {
            akdaPayoutText.text = "AkdaX" + Globals.MTK_AkdaPay;
            spPayoutText.text = "SPX" + Globals.MTK_SPPay;
            dpPayoutText.text = "DPX" + Globals.MTK_DPPay;
            triplePayoutText.text = "TripleX" + Globals.MTK_TriplePay;
        }
    }
    /// <summary>
    /// Shows the result canvas, locks most controls for "O" games, and if any stake is placed
    /// disables betting, snapshots every staked button into previousBet and submits. With TotalBet
    /// at 0 the canvas and locks still apply but nothing is submitted.
    /// </summary>
    public void SpinButtonOnclickHandler()
    {
        if (drtype.Contains("F"))
        {
            // For "F" games the result canvas is shown only when five or fewer seconds remain;
            // other games show it on every press.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5)
            {
                // Deactivating first makes the following SetActive(true) re-enable the object even
                // when it is already showing.
                if (m_WinResultCanvas.activeSelf)
                {
                    m_WinResultCanvas.SetActive(false);
                }
                m_WinResultCanvas.SetActive(true);
            }
        }
        else
        {
            if (m_WinResultCanvas.activeSelf)
            {
                m_WinResultCanvas.SetActive(false);
            }
            m_WinResultCanvas.SetActive(true);
        }

        if (drtype.Contains("O"))
        {
            doubleUpButton.interactable = false;
            doubleUpButton.gameObject.SetActive(false);
            lastBetButton.gameObject.SetActive(true);
            lastBetButton.interactable = false;
            undoButton.interactable = false;
            historyButton.interactable = false;
            infoButton.interactable = false;
            homeButton.interactable = false;
            autoButton.interactable = false;
            Globals.boolInteractable = false;
        }
        if (TotalBet > 0)
        {
            EnableDisableControls(false);
            spinButton.interactable = false;
            clearButton.interactable = false;
            deleteToggle.isOn = false;
            deleteToggle.interactable = false;
            // Setting the toggle off only fires its listener if the value changed; assigning the
            // flag directly also covers a toggle that was already off.
            DeleteBetFlag = false;
            // previousBet is emptied here and then refilled from the bets about to be submitted.
            // Index -1 marks whole-button entries, which are not row or column entries. The list is
            // filled before Submit_Data, whose sale reply clears the cells.
            MatkaMainScript.previousBet.Clear();
            for (int a = 0; a < betButtons.Length; a++)
            {
                if (betButtons[a].Bet > 0)
                {
                    MTKCart cartItem = new MTKCart();
                    cartItem.Button = betButtons[a];
                    cartItem.Qty = betButtons[a].Bet;
                    cartItem.Index = -1;
                    MatkaMainScript.previousBet.Add(cartItem);
                }
            }
            // Sends this GameObject along with the bets now held on the buttons.
            Client.clientObj.Submit_Data(gameObject);
        }
    }
    /// <summary>
    /// Adds digits by repeated mod and divide: 128 gives 8+2+1 = 11. Zero gives 0; because C#
    /// remainder keeps the sign, -12 gives -3.
    /// </summary>
    public static int GetSumOfDigits(int result)
    {
        int num = result, sum = 0;
        while (num != 0)
        {
            int rem = num % 10;
            num /= 10;
            sum += rem;
        }
        return sum;
    }
    /// <summary>
    /// Shows the last digit of the result's digit sum, works out two winning buttons (the
    /// three-digit number and its digit-sum digit), and sends each staked button's coins toward the
    /// balance or the lose position. For 128, the sum 11 gives digit 1 at index 0 and "128" sits at
    /// index 10, so only buttons 0 and 10 win.
    /// </summary>
    public void OnAnimationEnd()
    {        
        resultDigitSumText.text = (GetSumOfDigits(result) % 10).ToString();       
        tween = null;
        int ans = 0;
        // Index of the three-digit winner in the buttons array. For example, result 128 gives
        // index 10, and 0 the triple "000".
        int index = Array.IndexOf(buttons, result.ToString("000"));
        // Repeats the digit sum on the static field itself, so result reads 0 once this loop ends.
        while (result > 0)
        {
            ans = ans + (result % 10);
            result = result / 10;
        }
        ans = ans % 10;
        // Converts the digit to its button index: digits 1-9 map to 0-8 and 0 maps to 9, so a sum
        // of 20 leaves 0 and picks index 9.
        ans = Array.IndexOf(buttons, ans.ToString());
        for (int a = 0; a < betButtons.Length; a++)
        {
            // When TempCh is 'R' no button animates, so tween stays null and the immediate cleanup
            // branch below runs.
            if (Globals.TempCh != 'R' && betButtons[a].Bet > 0)
            {
                if (a == index || a == ans)
                {
                    checkWin = true;
                    // The sound depends on the win total already reported in Globals, not only on
                    // the match found here; it uses the second AudioSource, so the object needs at
                    // least two.
                    if (Globals.TotalWin > 0)
                    {
                        GetComponents<AudioSource>()[1].PlayOneShot(win);
                    }
                    // tween is overwritten on each staked button, so it ends up holding the
                    // animation of the last staked button in index order.
                    tween = betButtons[a].GetComponentInChildren<DoTweenAnimation>();
                    tween.PlayCoinAnimation(true, balanceText.GetComponent<RectTransform>());
                }
                else
                {
                    tween = betButtons[a].GetComponentInChildren<DoTweenAnimation>();
                    tween.PlayCoinAnimation(false, losePosition.GetComponent<RectTransform>());
                }
            }
        }
        ResultBar(false);
        // With no staked button nothing was animated, so the board is cleared and the draw data
        // refreshed at once.
        if (tween)
        {
            // Clearing waits for the last-started coin animation, so stakes and totals are reset
            // only after that animation finishes.
            tween.OnComplete.AddListener(() =>
            {
                txttranid.text = "";

                ClearBets();
                checkWin = false;
                Globals.boolInteractable = true;
                Globals.GetLastDraw();
                Globals.RestartBroadcastReseiver(false);
            });
        }
        else
        {
            ClearBets();
            Globals.boolInteractable = true;
            Globals.GetLastDraw();
            Globals.RestartBroadcastReseiver(false);
        }
    }

    /// <summary>
    /// Last coin animation started by OnAnimationEnd, which resets it to null before searching the
    /// buttons.
    /// </summary>
    private DoTweenAnimation tween = null;
    public AudioClip win, win1;

    /// <summary>
    /// Returns true, after showing a message, when the action must be blocked, and false to
    /// proceed. A double needs money for twice the current total (TotalBet 50 with a balance of 90
    /// fails, since 90 &lt; 100) and every button's doubled stake within its own maximum. Other
    /// option names always pass.
    /// </summary>
    public bool CheckLimit(string betOption)
    {
        switch (betOption)
        {
            case "LastBet":
                if (Globals.UserMoney < totalLastBet)
                {
                    MessageBox.Show("Low balance");
                    return true;
                }
                break;
            case "DoubleBet":
                if (Globals.UserMoney < TotalBet * 2)
                {
                    MessageBox.Show("Low balance");
                    return true;
                }
                foreach (MatkaBetButtonScript item in betButtons)
                {
                    if (item.Bet * 2 > item.MTK_MaxValue)
                    {
                        MessageBox.Show("Upper limit reached in : " + item.transform.GetComponentInChildren<Text>().text);
                        return true;
                    }
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// Places the previous stakes again. Unless auto spin is looping, the board is cleared first;
    /// then each stored button gets its stored quantity and the total grows by the same amount.
    /// </summary>
    public void LastBetButtonOnClickHandler()
    {
        if (MatkaMainScript.previousBet.Count > 0)
        {
            Globals.TotalWin = 0;
            if (!CheckLimit("LastBet"))
            {
                if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.loop == false)
                {
                    ClearBets();
                }
                foreach (MTKCart item in previousBet)
                {
                    item.Button.Bet = Convert.ToInt32(item.Qty);
                    TotalBet += item.Qty;
                }
                MTKUndo lastBetUndo = new MTKUndo();
                // Qty is the factor Undone divides by, with 1 marking a plain last bet; Button
                // stays null because Undone walks previousBet instead.
                lastBetUndo.cartItem = new MTKCart() { Button = null, Qty = 1 };
                lastBetUndo.operation = Operation.LastBet;
                undoStack.Push(lastBetUndo);

                // Once no auto spins are left, the last-bet button gives way to double-up and undo
                // becomes available.
                if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
                {
                    lastBetButton.interactable = false;
                    lastBetButton.gameObject.SetActive(false);
                    doubleUpButton.gameObject.SetActive(true);
                    doubleUpButton.interactable = true;
                    undoButton.interactable = true;
                }
                // Only the first character of drtype is tested here, unlike the Contains checks
                // elsewhere; spin is unlocked when the auto-spin window is closed.
                if (drtype[0] == 'O' && AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.window.activeSelf == false)
                {
                    spinButton.interactable = true;
                }
            }
        }
        else
        {
            MessageBox.Show("No last bet available!");
        }
    }

    public bool isLastBetAvailable()
    {
        if (MatkaMainScript.previousBet.Count > 0)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Doubles only the buttons listed in previousBet: a button holding 20 becomes 40 and the total
    /// grows by 20. Stakes on other buttons are left as they are.
    /// </summary>
    private void DoubleUpBetOnClickHandler()
    {
        int newTotalBet = 0;
        if (!CheckLimit("DoubleBet"))
        {
            foreach (MTKCart item in previousBet)
            {
                int current = item.Button.Bet;
                TotalBet += current;
                newTotalBet += current;
                item.Button.Bet = item.Button.Bet + current;
            }
            // A zero sum means none of the previous-bet buttons holds a stake, so the screen
            // returns to the last-bet button; an undo entry is still pushed afterwards.
            if (newTotalBet == 0)
            {
                MessageBox.Show("Place last bet to double it!");
                lastBetButton.gameObject.SetActive(true);
                doubleUpButton.gameObject.SetActive(false);
                if (MatkaMainScript.previousBet.Count > 0)
                {
                    lastBetButton.interactable = true;
                }
            }
            deleteToggle.isOn = false;
            MTKUndo lastBetUndo = new MTKUndo();
            // Factor 2 makes Undone take back half of each listed button's stake.
            lastBetUndo.cartItem = new MTKCart() { Button = null, Qty = 2 };
            lastBetUndo.operation = Operation.LastBet;
            undoStack.Push(lastBetUndo);
        }
    }

    /// <summary>
    /// Colours each button's stake marker (its "Bet(Clone)" child) red in delete mode and yellow
    /// otherwise. Buttons without a marker are skipped, and nothing changes while bets are locked.
    /// </summary>
    public void DeleteBetEventHandler(bool flag)
    {
        if (Globals.boolInteractable)
        {
            for (int a = 0; a < betButtons.Length; a++)
            {
                Transform child = betButtons[a].transform.Find("Bet(Clone)");
                if (child != null)
                {
                    if (flag)
                    {
                        child.GetComponent<Image>().color = Color.red;
                    }
                    else
                    {
                        child.GetComponent<Image>().color = Color.yellow;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Row and column bet buttons exist only in the desktop layout, so on mobile only the main grid
    /// and the bet buttons are toggled.
    /// </summary>
    public void EnableDisableControls(bool value)
    {
        foreach (var item in AllButtons)
            item.interactable = value;

        if (!Globals.isMobile)
        {
            foreach (var item in HorizontalButtons)
                item.interactable = value;
            foreach (var item in VerticalButtons)
                item.interactable = value;
        }

        foreach (var item in betButtons)
            item.GetComponent<Button>().interactable = value;
    }

    /// <summary>
    /// Each assignment recolours the stake markers through mainScript, so it needs Start to have
    /// run.
    /// </summary>
    public static bool DeleteBetFlag
    {
        get { return deleteBetFlag; }
        set
        {
            deleteBetFlag = value;
            mainScript.DeleteBetEventHandler(deleteBetFlag);
        }
    }

    /// <summary>
    /// Empties the advance-draw selection, zeroes totals and stakes, and drops the undo history.
    /// Controls are re-enabled only when no auto spins remain, and auto-spin looping is always
    /// switched off at the end.
    /// </summary>
    public void ClearBets()
    {
        Globals.SelectedAdvanceDraw.Clear();
        // An alpha of 0 makes the badge fully transparent whatever the other three values are.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
        TotalBet = 0;
        Globals.TotalWin = 0;
        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        foreach (MatkaBetButtonScript item in betButtons)
        {
            // Only buttons that hold a stake are written, which leaves idle buttons untouched.
            if (item.Bet > 0)
            {
                item.Bet = 0;
            }
        }
        undoStack.Clear();
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            EnableDisableControls(true);
            undoStack = new Stack<MTKUndo>();
            undoButton.interactable = false;
            lastBetButton.gameObject.SetActive(true);
            doubleUpButton.gameObject.SetActive(false);

            Resultbtn.interactable = true;
            Reportbtn.interactable = true;
            // Last bet can be pressed only once a previous spin has stored stakes.
            lastBetButton.interactable = previousBet.Count != 0;
            autoButton.interactable = true;
            // Info and history stay locked while the auto-spin flag is set.
            if (!AutoSpinControler.thisObj.flag)
                infoButton.interactable = historyButton.interactable = true;
            homeButton.interactable = true;
            autoInputfield.interactable = true;
        }
        if (AutoSpinControler.thisObj != null)
        {
            AutoSpinControler.thisObj.loop = false;
        }
    }
    public void MatkaCancelTicket()
    {
        Client.clientObj.CancelTranRequest();
    }
    public void MatkaReprintTicket()
    {
        ReprintPanel.SetActive(true);
    }
    /// <summary>
    /// On an F12 key event, selection moves to the barcode field and a simulated click activates it
    /// for typing.
    /// </summary>
    private void OnGUI()
    {
        Event e = Event.current;
        if (e.isKey && e.keyCode == KeyCode.F12)
        {
            EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
            BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
        }
    }
    /// <summary>
    /// Refreshes the win label and adds result rows for draws not yet listed. The list keeps one
    /// fixed first child, so shown rows are childCount - 1: with 5 draws and 3 rows (childCount 4),
    /// two rows are added for the last two draws. On first fill (childCount 1) every draw is added.
    /// </summary>
    public void ResultBar(bool lastres)
    {
        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

        bool istrue = false; ;

        if (Globals.DrawResultList.Count > 0)
        {
            boolShowTripleResultList = false;
            int objListParentChildCount = Globals.DrawResultList.Count - (objListParent.transform.childCount - 1);
            // One more row than draws gives -1, which is turned into a single row for the latest
            // draw; zero or other negative values add nothing.
            if (objListParentChildCount == -1)
            {
                objListParentChildCount = 1;
            }
            if (objListParent.transform.childCount == 1)
            {
                objListParentChildCount = Globals.DrawResultList.Count;
            }
            else
            {
                istrue=true;
            }
            for (int a = 0; a < objListParentChildCount; a++)
            {
                GameObject temp;
                temp = Instantiate<GameObject>(objPrefabElement);
                temp.transform.SetParent(objListParent.transform, false);
                // Each new row goes to sibling index 1, straight after the fixed child. Rows are
                // added in ascending draw order, so the newest ends up on top.
                temp.transform.SetSiblingIndex(1);
                temp.SetActive(true);
                string t1 = Encoding.ASCII.GetString(istrue ? Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (objListParentChildCount - 1) + a].draw_time : Globals.DrawResultList[(a)].draw_time);
                string t2 = Encoding.ASCII.GetString(istrue ? Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (objListParentChildCount - 1) + a].slno : Globals.DrawResultList[a].slno);
                t2 = t2.Substring(1, 3);
                // The first four characters of draw_time are shown with a colon after the second,
                // so "1530" becomes "15:30".
                temp.transform.GetChild(0).GetComponent<Text>().text = t1.Substring(0, 4).Insert(2,":");
                // The row shows the number and the last digit of its digit sum: 128 shows 1.
                temp.transform.GetChild(1).GetComponent<Text>().text = (GetSumOfDigits(int.Parse(t2)) % 10).ToString();
                temp.transform.GetChild(2).GetComponent<Text>().text = t2;
            }
        }
        // Only the call from Start passes true, writing the newest draw into both sets of three
        // slots.
        if (lastres && Globals.DrawResultList.Count > 0)
        {
            // The number is characters 1-3 of slno, as in the rows above.
            int result = int.Parse(Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno).Substring(1, 3));
            // Splits the number into hundreds, tens and ones: 128 gives 1, 2 and 8. This local
            // shadows the static result field.
            int one = result % 10;
            int ten = result / 10 % 10;
            int hun = result / 100;
            Text a1 = slot1Anim.GetComponentInChildren<Text>();
            Text a2 = slot2Anim.GetComponentInChildren<Text>();
            Text a3 = slot3Anim.GetComponentInChildren<Text>();
            Text a4 = slot4Anim.GetComponentInChildren<Text>();
            Text a5 = slot5Anim.GetComponentInChildren<Text>();
            Text a6 = slot6Anim.GetComponentInChildren<Text>();
            a1.text = hun.ToString();
            a2.text = ten.ToString();
            a3.text = one.ToString();
            a4.text = hun.ToString();
            a5.text = ten.ToString();
            a6.text = one.ToString();
            resultDigitSumText.text = (GetSumOfDigits(result) % 10).ToString();
        }
    }
    /// <summary>
    /// Hides the main canvas; on mobile the current scheme's canvas is hidden as well.
    /// </summary>
    private void OpenInfo()
    {
        canvasMain.enabled = false;
        canvasInfo.enabled = true;
        if (Globals.isMobile)
        {
            SetPlaymodeCanvas(false);
        }
    }
    /// <summary>
    /// Destroys children from the end until only keep remain. DestroyImmediate removes each one at
    /// once, so childCount and the index fall together; keep 0 removes all, and keep at or above
    /// childCount does nothing.
    /// </summary>
    public static void DestroyChilds(Transform parent , int keep)
    {
        int destroyStartIndex = parent.childCount - 1;
        while (parent.childCount > keep)
        {
            DestroyImmediate(parent.GetChild(destroyStartIndex).gameObject);
            destroyStartIndex = destroyStartIndex - 1;
        }
    }

    //Find MaxIndex Bet
    private int FindMaxIndex<T>(T[] array, int start, int end)
    {
        int value = 0;
        for (int i = start; i <= end; i++)
        {
            if (betButtons[i].Bet > value)
            {
                value = betButtons[i].Bet;
            }
        }
        return value;
    }

    //Find MinIndex Bet
    private int FindMinIndex<T>(T[] array, int start, int end)
    {
        int value = 0;
        for (int i = start; i <= end; i++)
        {
            if (betButtons[i].Bet < value)
            {
                value = betButtons[i].Bet;
            }
        }
        return value;
    }

    /// <summary>
    /// Adds one amount to every button of the scheme's range. It is refused while bets are locked,
    /// during auto loop, in delete mode or with no chip. Desktop takes the scheme from the
    /// argument, while mobile keeps the current playScheme. The balance must cover the current
    /// total plus the amount times the range size, and the highest stake plus the amount must stay
    /// within the scheme maximum.
    /// </summary>
    public void BetAll(string currentScheme)
    {
        if (!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No more bets please! ");
            return;
        }
        if (deleteBetFlag)
        {
            MessageBox.Show("You Can't delete all!");
            return;
        }
        if (!Globals.isMobile)
        {
            switch (currentScheme)
            {
                case "Akda":
                    playScheme = PlayScheme.Akda;
                    break;
                case "SP":
                    playScheme = PlayScheme.SP;
                    break;
                case "DP":
                    playScheme = PlayScheme.DP;
                    break;
                case "Triple":
                    playScheme = PlayScheme.Triple;
                    break;
            }
        }
        if (ChipSelected > 0)
        {
            switch (playScheme)
            {
                case PlayScheme.Akda:
                    // The amount is the chip or, when a button would stay below the minimum, the
                    // minimum itself. For example, with chip 5, a total of 0 and a balance of 100,
                    // the balance check needs 50; a highest stake of 20 against a maximum of 25
                    // passes, since 25 <= 25.
                    int minLimitChecked = CheckBetLimit("Akda");
                    // Ten Akda buttons, indices 0-9, each receive the amount.
                    if (Globals.UserMoney >= TotalBet + (minLimitChecked * 10))
                    {
                        int max = FindMaxIndex(betButtons, 0, 9);
                        FindMinIndex(betButtons, 0, 9);
                        // The upper limit is checked against the biggest current stake in the
                        // range plus the amount added.
                        if (max + minLimitChecked <= Globals.MTK_Akda_MaxValue)
                        {
                            for (int a = 0; a <= 9; a++)
                            {
                                betButtons[a].Bet += minLimitChecked;
                            }
                            TotalBet += (minLimitChecked * 10);
                            MTKUndo undoBet = new MTKUndo();
                            undoBet.cartItem = new MTKCart() { Button = null, Qty = minLimitChecked };
                            undoBet.operation = Operation.All;
                            undoBet.scheme = PlayScheme.Akda;
                            undoStack.Push(undoBet);
                            undoButton.interactable = true;
                        }
                        else
                        {
                            MessageBox.Show("Upper limit is : " + Globals.MTK_Akda_MaxValue.ToString());
                        }
                    }
                    else
                        MessageBox.Show("Low balance!");
                    break;
                case PlayScheme.SP:
                    int minLimitCheckedSP = CheckBetLimit("SP");
                    // The SP range holds 120 buttons, indices 10-129, so the cost is the amount
                    // times 120.
                    if (Globals.UserMoney >= TotalBet + (minLimitCheckedSP * 120))
                    {
                        int max = FindMaxIndex(betButtons, 10, 129);
                        FindMinIndex(betButtons, 10, 129);
                        if (max + minLimitCheckedSP <= Globals.MTK_SP_MaxValue)
                        {
                            for (int a = 10; a <= 129; a++)
                            {
                                betButtons[a].Bet += minLimitCheckedSP;
                            }
                            TotalBet += (minLimitCheckedSP * 120);
                            MTKUndo undoBet = new MTKUndo();
                            undoBet.cartItem = new MTKCart() { Button = null, Qty = minLimitCheckedSP };
                            undoBet.operation = Operation.All;
                            undoBet.scheme = PlayScheme.SP;
                            undoStack.Push(undoBet);
                            undoButton.interactable = true;
                        }
                        else
                        {
                            MessageBox.Show("Upper limit is : " + Globals.MTK_SP_MaxValue.ToString());
                        }
                    }
                    else
                        MessageBox.Show("Low balance!");
                    break;
                case PlayScheme.DP:
                    int minLimitCheckedDP = CheckBetLimit("DP");
                    // The DP range holds 90 buttons, indices 130-219.
                    if (Globals.UserMoney >= TotalBet + (minLimitCheckedDP * 90))
                    {
                        int maxDP = FindMaxIndex(betButtons, 130, 219);
                        FindMinIndex(betButtons, 0, 9);
                        if (maxDP + minLimitCheckedDP <= Globals.MTK_DP_MaxValue)
                        {
                            for (int a = 130; a <= 219; a++)
                            {
                                betButtons[a].Bet += minLimitCheckedDP;
                            }
                            TotalBet += (minLimitCheckedDP * 90);
                            MTKUndo undoBet = new MTKUndo();
                            undoBet.cartItem = new MTKCart() { Button = null, Qty = minLimitCheckedDP };
                            undoBet.operation = Operation.All;
                            undoBet.scheme = PlayScheme.DP;
                            undoStack.Push(undoBet);
                            undoButton.interactable = true;
                        }
                        else
                        {
                            MessageBox.Show("Upper limit is : " + Globals.MTK_DP_MaxValue.ToString());
                        }
                    }
                    else
                        MessageBox.Show("Low balance!");
                    break;
                case PlayScheme.Triple:
                    int minLimitCheckedTripple = CheckBetLimit("Triple");
                    // The triple range holds 10 buttons, indices 220-229.
                    if (Globals.UserMoney >= TotalBet + (minLimitCheckedTripple * 10))
                    {
                        int max = FindMaxIndex(betButtons, 220, 229);
                        FindMinIndex(betButtons, 0, 9);
                        if (max + minLimitCheckedTripple <= Globals.MTK_Triple_MaxValue)
                        {
                            for (int a = 220; a <= 229; a++)
                            {
                                betButtons[a].Bet += minLimitCheckedTripple;
                            }
                            TotalBet += (minLimitCheckedTripple * 10);
                            MTKUndo undoBet = new MTKUndo();
                            undoBet.cartItem = new MTKCart() { Button = null, Qty = minLimitCheckedTripple };
                            undoBet.operation = Operation.All;
                            undoBet.scheme = PlayScheme.Triple;
                            undoStack.Push(undoBet);
                            undoButton.interactable = true;
                        }
                        else
                        {
                            MessageBox.Show("Upper limit is : " + Globals.MTK_Triple_MaxValue.ToString());
                        }
                    }
                    else
                        MessageBox.Show("Low balance!");
                    break;
                default:
                    break;
            }
        }
        else
            MessageBox.Show("Please select chip!");
    }
    /// <summary>
    /// Returns the amount BetAll should add: the chip, unless chip plus stake would leave any
    /// button in the range below the scheme minimum, in which case the minimum is returned after a
    /// message. With minimum 10 and chip 5, a button at 0 reaches only 5, so 10 is returned for the
    /// whole range. Unknown names return 0.
    /// </summary>
    public int CheckBetLimit(string currentScheme)
    {
        switch (currentScheme)
        {
            case "Akda":
                for (int a = 0; a <= 9; a++)
                {
                    if (betButtons[a].Bet + ChipSelected < Globals.MTK_Akda_MinValue)
                    {
                        MessageBox.Show("Lower Limit is " + Globals.MTK_Akda_MinValue.ToString());
                        return (int)Globals.MTK_Akda_MinValue;
                    }
                }
                return ChipSelected;
            case "SP":
                for (int b = 10; b <= 129; b++)
                {
                    if (betButtons[b].Bet + ChipSelected < Globals.MTK_SP_MinValue)
                    {
                        MessageBox.Show("Lower Limit is " + Globals.MTK_SP_MinValue.ToString());
                        return (int)Globals.MTK_SP_MinValue;
                    }
                }
                return ChipSelected;
            case "DP":
                for (int c = 130; c <= 219; c++)
                {
                    if (betButtons[c].Bet + ChipSelected < Globals.MTK_DP_MinValue)
                    {
                        MessageBox.Show("Lower Limit is " + Globals.MTK_DP_MinValue.ToString());
                        return (int)Globals.MTK_DP_MinValue;
                    }
                }
                return ChipSelected;
            case "Triple":
                for (int d = 220; d <= 229; d++)
                {
                    if (betButtons[d].Bet + ChipSelected < Globals.MTK_Triple_MinValue)
                    {
                        MessageBox.Show("Lower Limit is " + Globals.MTK_Triple_MinValue.ToString());
                        return (int)Globals.MTK_Triple_MinValue;
                    }
                }
                return ChipSelected;
            default:
                return 0;
        }
    }
    #region History purpose commenting

    /// <summary>
    /// Rebuilds the history rows for listHistory entries start to end-1 while bets are unlocked.
    /// Rows are created from the highest index down, each inserted at sibling 0, so they end up in
    /// list order from the top. End must not exceed the list length, since each row reads
    /// listHistory[i].
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        int result1 = 0;
        int result2 = 0;
        int lastdrawID;
        double totalbetamt = 0;
        double resultwinamt = 0;
        
        if (Globals.boolInteractable)
        {
            resultwinamt = 0;
            totalbetamt = 0;

            DestroyChilds(historyElementParent.transform, 0);
            for (int i = endHistoryindex - 1; i > startHistoryindex - 1; i--)
            {
                GameObject objHistoryRowElement = null;
                // Which prefab is used depends on Globals.isrolling: 0 picks the plain row, any
                // other value the row built from historyElementRC.
                if (Globals.isrolling == 0)
                {
                    objHistoryRowElement = Instantiate<GameObject>(historyElement);
                }
                else
                {
                    objHistoryRowElement = Instantiate<GameObject>(historyElementRC);
                }
                objHistoryRowElement.transform.SetParent(historyElementParent.transform, false);
                objHistoryRowElement.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, (historyElementParent.transform.childCount - 1) * -25);
                objHistoryRowElement.transform.SetSiblingIndex(0);
                objHistoryRowElement.SetActive(true);
                // Opening balance is shown only on the first entry of each run of equal play_draw
                // values, and closing balance only on the last. With draws 10:00, 10:00, 10:15,
                // opening shows on entries 0 and 2 and closing on 1 and 2.
                if (i == 0)
                {
                    objHistoryRowElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }
                else if (i <= Globals.listHistory.Count - 1)
                {
                    lastdrawID = Convert.ToInt32(Globals.listHistory[i].play_draw.Replace(":", ""));
                      result2 = Convert.ToInt32(Globals.listHistory[i - 1].play_draw.Replace(":", ""));
                    if (lastdrawID == result2)
                    {
                        objHistoryRowElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        objHistoryRowElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                    }
                }
                else
                {
                    objHistoryRowElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
                if (i == Globals.listHistory.Count - 1)
                {
                    objHistoryRowElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
                else if (i >= 0)
                {
                    lastdrawID = Convert.ToInt32(Globals.listHistory[i].play_draw.Replace(":", ""));
                     result1 = Convert.ToInt32(Globals.listHistory[i + 1].play_draw.Replace(":", ""));
                    if (lastdrawID == result1)
                    {
                        objHistoryRowElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        objHistoryRowElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                    }
                }
                else
                {
                    objHistoryRowElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
                objHistoryRowElement.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
                objHistoryRowElement.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
                objHistoryRowElement.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
                // Each stored bet is scaled by MatkaMrp before display, so a bet of 4 with a rate
                // of 10 shows 40.
                double value = float.Parse(Globals.listHistory[i].total_bet) * Globals.MatkaMrp;
                totalbetamt += value;
                objHistoryRowElement.transform.Find("TotalBet").GetComponentInChildren<Text>().text = value.ToString();
                objHistoryRowElement.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
                objHistoryRowElement.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
                if (objHistoryRowElement.transform.Find("Rolling") != null)
                {
                    objHistoryRowElement.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
                }
                // The result is parsed for every row, so each entry's result must be numeric, but
                // it is written only for trantype 128.
                int res = int.Parse(Globals.listHistory[i].result);
                if (Globals.listHistory[i].trantype == 128)
                {
                    objHistoryRowElement.transform.Find("Result").GetComponentInChildren<Text>().text = res.ToString();
                    try
                    {
                        resultwinamt += Convert.ToInt32(Globals.listHistory[i].total_win);
                    }
                    catch (Exception)
                    {
                        resultwinamt += 0.0;
                    }
                }
                // Both cells receive the transaction id that the detail script needs.
                objHistoryRowElement.transform.Find("TotalBet").GetComponent<MatkaHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
                objHistoryRowElement.transform.Find("TotalWin").GetComponent<MatkaHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            }
            tempHistory.SetActive(true);
            // The footer totals come from the grand totals in Globals, not from the rows built
            // above.
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = (Globals.grandbet * Globals.MatkaMrp).ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = (Globals.grandwin).ToString();
        }
    }
    #endregion

    /// <summary>
    /// Resets the ten chip toggles, clears stakes and the shared draw and history lists, marks the
    /// game as left, and loads the menu scene. LoadScene takes effect on the next frame, so the
    /// resets below it still run here.
    /// </summary>
    public void BackToMenu()
    {
        Globals.m_chipON_OFF = new bool[] { true, true, true, true, true, true, true, true, true, true };
        Exit = true;
        ClearBets();
        MatkaMainScript.previousBet.Clear();
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        TotalBet = 0;
        Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        Globals.currentGameLevel = -1;
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
        Globals.ecount = 0;
        ChipSelected = 0;
        drtype = "";

    }

    /// <summary>
    /// Pops the newest action and reverses it. When the stack runs empty, the double-up button
    /// gives way to last bet. Add and Remove move one button's stake back; All subtracts the amount
    /// from each button in the scheme range and the amount times the range size from the total.
    /// </summary>
    public void Undone()
    {
        if (undoStack.Count > 0)
        {
            if (deleteToggle.isOn) deleteToggle.isOn = false;

            MTKUndo temp = undoStack.Pop();

            if (undoStack.Count <= 0)
            {
                undoButton.interactable = false;
                doubleUpButton.interactable = false;
                doubleUpButton.gameObject.SetActive(false);
                lastBetButton.gameObject.SetActive(true);
            }

            switch (temp.operation)
            {
                case Operation.Add:
                    TotalBet -= temp.cartItem.Qty;
                    temp.cartItem.Button.Bet -= temp.cartItem.Qty;
                    break;

                case Operation.Remove:
                    TotalBet += temp.cartItem.Qty;
                    temp.cartItem.Button.Bet += temp.cartItem.Qty;
                    break;

                // Reverses a last-bet or double action. Qty holds the factor that was pushed: 1
                // for last bet, 2 for double. Each button keeps Bet - Bet/Qty. For a double, a bet
                // of 20 keeps 20 - 20/2 = 10, so 10 is removed. For a plain last bet the result is
                // 0, so the button's whole stake comes off TotalBet and the button is reset to zero.
                case Operation.LastBet:
                    foreach (MTKCart item in previousBet)
                    {
                        int preBetQty = item.Button.Bet / temp.cartItem.Qty;
                        preBetQty = item.Button.Bet - preBetQty;

                        if (preBetQty > 0)
                        {
                            item.Button.Bet = preBetQty;
                            TotalBet -= preBetQty;
                        }
                        else
                        { 
                            TotalBet -= item.Button.Bet;
                            item.Button.Bet = 0;
                        } 
                    }

                    // Once the total is back to zero, last bet can be pressed again and double-up
                    // is hidden.
                    if (TotalBet == 0)
                    {
                        lastBetButton.transform.gameObject.SetActive(true);
                        lastBetButton.interactable = true;
                        doubleUpButton.transform.gameObject.SetActive(false);
                        doubleUpButton.interactable = false;
                    }
                    break;
                case Operation.All:
                    switch (temp.scheme)
                    {
                        case PlayScheme.Akda:
                            for (int a = 0; a <= 9; a++)
                            {
                                betButtons[a].Bet -= temp.cartItem.Qty;
                            }
                            TotalBet -= (temp.cartItem.Qty * 10);
                            break;
                        case PlayScheme.SP:
                            for (int a = 10; a <= 129; a++)
                            {
                                betButtons[a].Bet -= temp.cartItem.Qty;
                            }
                            TotalBet -= (temp.cartItem.Qty * 120);
                            break;
                        case PlayScheme.DP:
                            for (int a = 130; a <= 219; a++)
                            {
                                betButtons[a].Bet -= temp.cartItem.Qty;
                            }
                            TotalBet -= (temp.cartItem.Qty * 90);
                            break;
                        case PlayScheme.Triple:
                            for (int a = 220; a <= 229; a++)
                            {
                                betButtons[a].Bet -= temp.cartItem.Qty;
                            }
                            TotalBet -= (temp.cartItem.Qty * 10);
                            break;
                    }
                    break;
                case Operation.Horizontal:
                    // Walks a column in steps of 10 from Index, one step per row. If GetRowLenth
                    // returns 12 and Index is 13, buttons 13, 23, up to 123 each lose the amount.
                    for (int a = temp.cartItem.Index; a < temp.cartItem.Index + (MatkaHorizontalBet.GetRowLenth(temp.scheme) * 10); a += 10)
                    {
                        betButtons[a].Bet -= temp.cartItem.Qty;
                        TotalBet -= temp.cartItem.Qty;
                    }
                    break;
                case Operation.Vertical:
                    // Clears one block of ten buttons: Index 2 covers buttons 20 to 29.
                    for (int b = temp.cartItem.Index * 10; b < (temp.cartItem.Index * 10) + 10; b++)
                    {
                        betButtons[b].Bet -= temp.cartItem.Qty;
                        TotalBet -= temp.cartItem.Qty;
                    }
                    break;
                default:
                    break;
            }
        }
        else
            undoButton.interactable = false;
    }

    /// <summary>
    /// Toggles only the canvas of the current playScheme, reaching it through mainScript.
    /// </summary>
    public static void SetPlaymodeCanvas(bool val)
    {
        switch (playScheme)
        {
            case PlayScheme.Akda:
                mainScript.canvasAkda.enabled = val;
                break;
            case PlayScheme.SP:
                mainScript.canvasSP.enabled = val;
                break;
            case PlayScheme.DP:
                mainScript.canvasDP.enabled = val;
                break;
            case PlayScheme.Triple:
                mainScript.canvasTriple.enabled = val;
                break;
            default:
                break;
        }
    }

    #region Animation
    /// <summary>
    /// Hundreds, tens and ones of result, set by PlayAnimation.
    /// </summary>
    public int num1, num2, num3;
    public Text[] text4, text5, text6;
    public Text[] text1, text2, text3;

    /// <summary>
    /// Starts the result sequence. It aligns anchors, shows the transaction id only when a stake is
    /// placed, locks input, sums previousBet into totalLastBet, splits the drawn number into digits
    /// (128 gives 1, 2, 8), starts the animator and makes the first 40 reel labels transparent.
    /// </summary>
    public void PlayAnimation()
    {
        toadjustanchorobj1.transform.localPosition = element1.transform.localPosition;
        toadjustanchorobj2.transform.localPosition = element2.transform.localPosition;
        toadjustanchorobj3.transform.localPosition = element3.transform.localPosition;
        if (Globals.TotalBet > 0)
        {
            txttranid.text = "Tran Id: " + Client.clientObj.trans_id;
        }
        else
        {
            txttranid.text = "";
        }
        canvasInfo.enabled = false;
        Globals.boolInteractable = false;
        homeButton.interactable = false;
        lastBetButton.gameObject.SetActive(true);
        lastBetButton.interactable = false;
        doubleUpButton.gameObject.SetActive(false);
        autoInputfield.interactable = false;
        // Moving selection to the root object takes keyboard focus away from any input field.
        VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
        totalLastBet = 0;
        foreach (MTKCart item in previousBet)
        {
            totalLastBet += Convert.ToInt32(item.Qty);
        }
        result = Globals.valMTKTimer;
        num3 = result % 10;
        num2 = (result / 10) % 10;
        num1 = result / 100;
        text1 = slot1Anim.GetComponentsInChildren<Text>();
        text2 = slot2Anim.GetComponentsInChildren<Text>();
        text3 = slot3Anim.GetComponentsInChildren<Text>();
        text4 = slot4Anim.GetComponentsInChildren<Text>();
        text5 = slot5Anim.GetComponentsInChildren<Text>();
        text6 = slot6Anim.GetComponentsInChildren<Text>();
        m_resultanim.SetInteger("ResultAnim", 1);

        // Each reel needs at least 40 entries. The first entry's colour is saved into TextColor
        // before being cleared; on desktop all three saved colours come from slot1Element.
        for (int i = 0; i < 40; i++)
        {
            if (i == 0)
            {
                if (Globals.isMobile)
                {
                    Resultimage.resultimageobj.TextColor[0] = Resultimage.resultimageobj.slot1.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color;
                    Resultimage.resultimageobj.TextColor[1] = Resultimage.resultimageobj.slot2.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color;
                    Resultimage.resultimageobj.TextColor[2] = Resultimage.resultimageobj.slot3.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color;
                }
                else
                {
                    Resultimage.resultimageobj.TextColor[0] = Resultimage.resultimageobj.slot1Element.transform.GetChild(0).GetChild(0).GetComponent<Text>().color;
                    Resultimage.resultimageobj.TextColor[1] = Resultimage.resultimageobj.slot1Element.transform.GetChild(0).GetChild(0).GetComponent<Text>().color;
                    Resultimage.resultimageobj.TextColor[2] = Resultimage.resultimageobj.slot1Element.transform.GetChild(0).GetChild(0).GetComponent<Text>().color;

                }
            }
            if (Globals.isMobile)
            {
                Resultimage.resultimageobj.slot1.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
                Resultimage.resultimageobj.slot2.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
                Resultimage.resultimageobj.slot3.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Resultimage.resultimageobj.slot1Element.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
                Resultimage.resultimageobj.slot2Element.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
                Resultimage.resultimageobj.slot3Element.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
            }
        }
    }
    /// <summary>
    /// Refreshes the server clock label every 0.2 seconds in 12-hour form with AM/PM, for as long
    /// as the coroutine keeps running.
    /// </summary>
    private IEnumerator UpdateserverClock()
    {
        while (true)
        {
            objServerTime.GetComponent<Text>().text = Globals.GetServerTime().ToString("dd/MM/yyyy hh:mm:ss tt");
            yield return new WaitForSeconds(0.2f);
        }
    }
    #endregion Animation
    

    /// <summary>
    /// Application.Quit has no effect inside the editor.
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
    }

    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs(false);
    }

    /// <summary>
    /// On mobile, joins the bet buttons under the four parents in order, so indices follow panel
    /// order; desktop takes all buttons under one parent. The first ten are labelled at once, the
    /// rest after the frame ends, and the countdown is enabled only afterwards. There must be no
    /// more buttons than labels.
    /// </summary>
    private IEnumerator NameButtons()
    {
        if (Globals.isMobile)
        {
            MatkaBetButtonScript[] a1bet = buttonParents[0].GetComponentsInChildren<MatkaBetButtonScript>();
            MatkaBetButtonScript[] a2bet = buttonParents[1].GetComponentsInChildren<MatkaBetButtonScript>();
            MatkaBetButtonScript[] a3bet = buttonParents[2].GetComponentsInChildren<MatkaBetButtonScript>();
            MatkaBetButtonScript[] a4bet = buttonParents[3].GetComponentsInChildren<MatkaBetButtonScript>();
            betButtons = new MatkaBetButtonScript[a1bet.Length + a2bet.Length + a3bet.Length + a4bet.Length];

            Array.Copy(a1bet, betButtons, a1bet.Length);
            int i = a1bet.Length;
            Array.Copy(a2bet, 0, betButtons, i, a2bet.Length);
            i += a2bet.Length;
            Array.Copy(a3bet, 0, betButtons, i, a3bet.Length);
            i += a3bet.Length;
            Array.Copy(a4bet, 0, betButtons, i, a4bet.Length);
        }
        else
            betButtons = buttonParent.GetComponentsInChildren<MatkaBetButtonScript>();

        for (int i = 0; i < 10; i++)
        {
            betButtons[i].transform.GetChild(0).GetComponent<Text>().text = buttons[i].ToString();
        }
        if (Globals.isMobile)
            GameSwitchScript.obj.objAkda.enabled = true;
        yield return new WaitForEndOfFrame();

        for (int i = 10; i < betButtons.Length; i++)
        {
            betButtons[i].transform.GetChild(0).GetComponent<Text>().text = buttons[i].ToString();
        }
        countdown.enabled = true;
    }
}
