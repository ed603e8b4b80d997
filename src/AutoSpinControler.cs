/*
 * Runs a chosen number of automatic rounds for whichever game is loaded, reading the game type
 * from the first character of the current game's lt_type. Start binds the static play, clear,
 * last-bet and last-bet-available delegates and borrows that game's buttons. OnClickAuto opens and
 * closes the count window. OnClickAutostart checks the bet, balance and count, locks the game
 * controls and starts the Autostart coroutine. The coroutine repeats rounds until spin reaches
 * zero, a stop, low balance or a positive Globals.ecount; OnClickAutoStop and reset return the UI
 * to idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using Drarolia;

public class AutoSpinControler : MonoBehaviour
{
    public Button auto;                      // Named as auto
    public GameObject window;                // Refers autospin window which contains autospin count
    public Button start, stop;
    public InputField count;
    public GameObject countDown;
    /// <summary>
    /// Rounds still to play; zero means no run is active, which is also what OnClickClose checks
    /// before toggling the window.
    /// </summary>
    public int spin;                         // Refers no.of autospins  
    /// <summary>
    /// Set true before each round; Autostart polls it once a second and only moves on when it turns
    /// false, which OnClickAutoStop does only while Globals.boolInteractable is set, and reset
    /// always does.
    /// </summary>
    public bool loop;
    /// <summary>
    /// True while the count window is open; OnClickAuto flips it to decide between opening and
    /// closing.
    /// </summary>
    public bool flag;
    public delegate void autoDelegate();
    /// <summary>
    /// The static delegates are bound in Start to the loaded game's own handlers so Autostart can
    /// drive any game the same way.
    /// </summary>
    public static autoDelegate playObj;
    public static autoDelegate clearObj;    // Refers clearing the current game bets
    public static autoDelegate lastbetObj;
    public delegate bool isLastBetAvailable();
    public static isLastBetAvailable LastBetAvailableObj;
    /// <summary>
    /// Total bet taken when the run starts, compared against Globals.UserMoney before and after
    /// every round, and zeroed when the run ends.
    /// </summary>
    private float bet;
    public static AutoSpinControler thisObj;

    /// <summary>
    /// Controls borrowed from the game's main script; any that the game type does not assign stay
    /// null, which the null checks in OnClickAuto and OnClickAutostart rely on.
    /// </summary>
    Button spinButton;
    Button clearButton;
    Button m_doubleUp;
    Button undoButton;
    Button historyButton;
    Button infoButton;
    Button lastBetButton;
    Toggle deleteBetToggle;
    void Start()
    {
        thisObj = this;
        spin = 0;                                                           
        loop = false;
        flag = false;
        start.onClick.AddListener(() => { OnClickAutostart(); });
        stop.onClick.AddListener(() => { OnClickAutoStop(); });

        // Gives the virtual keyboard this object and the start handler's name, so a submit from
        // the keyboard can begin the run.
        VirtualKeybourdScript.onSubmitDelegate = "OnClickAutostart";
        VirtualKeybourdScript.currentGameObject = gameObject; 
        bet = 0;
        // Chooses the game by the first character of lt_type, decoded as ASCII; for example 'R'
        // wires the roulette script and finds its reset, undo, history and info buttons by object
        // name.
        switch (System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0])
        {
            case 'K':
                clearObj = new autoDelegate(KenoMainScript.mainScript.AutospinClear);
                playObj = new autoDelegate(KenoMainScript.mainScript.Play);
                lastbetObj = new autoDelegate(KenoMainScript.mainScript.OnClickLastBet);
                LastBetAvailableObj = new isLastBetAvailable(KenoMainScript.mainScript.islastbetavailable);

                spinButton = KenoMainScript.mainScript.playButton;
                clearButton = KenoMainScript.mainScript.clearButton;
                m_doubleUp = KenoMainScript.mainScript.m_doubleUp;
                historyButton = KenoMainScript.mainScript.historyButton;
                infoButton = KenoMainScript.mainScript.schemeButton;
                lastBetButton = KenoMainScript.mainScript.m_lastBet;

                break;
            case 'T':
                clearObj = new autoDelegate(BaccaratMainScript.mainScript.Reset);
                playObj = new autoDelegate(BaccaratMainScript.mainScript.Play);
                lastbetObj = new autoDelegate(BaccaratMainScript.mainScript.Lastbet);
                LastBetAvailableObj = new isLastBetAvailable(BaccaratMainScript.mainScript.isLastBetAvailable);

                spinButton = BaccaratMainScript.mainScript.dealButton;
                clearButton = BaccaratMainScript.mainScript.clearButton;
                m_doubleUp = BaccaratMainScript.mainScript.m_doubleUp;
                undoButton = BaccaratMainScript.mainScript.undoButton;
                deleteBetToggle = BaccaratMainScript.mainScript.deleteBetToggle;
                historyButton = BaccaratMainScript.mainScript.historyButton;
                infoButton = BaccaratMainScript.mainScript.infoButton;
                lastBetButton = BaccaratMainScript.mainScript.lastBetButton;

                break;
            case 'N':
                clearObj = new autoDelegate(ABMainScript.mainScriptObj.Clear);
                playObj = new autoDelegate(ABMainScript.mainScriptObj.OnClickSpinHandler);
                lastbetObj = new autoDelegate(ABMainScript.mainScriptObj.OnClickLastBet);
                LastBetAvailableObj = new isLastBetAvailable(ABMainScript.mainScriptObj.isLastBetAvailable);

                spinButton = ABMainScript.mainScriptObj.spinButton;
                clearButton = ABMainScript.mainScriptObj.clearButton;
                m_doubleUp = ABMainScript.mainScriptObj.m_doubleUp;
                undoButton = ABMainScript.mainScriptObj.undoButton;
                deleteBetToggle = ABMainScript.mainScriptObj.deleteBetToggle;
                historyButton = ABMainScript.mainScriptObj.historyButton;
                infoButton = ABMainScript.mainScriptObj.infoButton;
                lastBetButton = ABMainScript.mainScriptObj.lastBetButton;

                break;
            case 'R':
                clearObj = new autoDelegate(RouletteMainScript.m_roulMainScript.Reset);
                playObj = new autoDelegate(RouletteMainScript.m_roulMainScript.Play);
                lastbetObj = new autoDelegate(RouletteMainScript.m_roulMainScript.LastBet);
                LastBetAvailableObj = new isLastBetAvailable(RouletteMainScript.m_roulMainScript.isLastBetAvailable);

                spinButton = RouletteMainScript.m_roulMainScript.objPlay.GetComponent<Button>();
                clearButton = GameObject.Find("Reset").GetComponent<Button>();
                m_doubleUp = RouletteMainScript.m_roulMainScript.m_doubleUp;
                undoButton = GameObject.Find("Undo").GetComponent<Button>();
                deleteBetToggle = RouletteMainScript.m_roulMainScript.deleteBetToggle;
                historyButton = GameObject.Find("HistoryButton").GetComponent<Button>();
                infoButton = GameObject.Find("Info").GetComponent<Button>();
                lastBetButton = RouletteMainScript.m_roulMainScript.m_lastbeButtont;
                break;
            case 'C':
                clearObj = new autoDelegate(TripleMainScript.mainScript.ClearBets);
                playObj = new autoDelegate(TripleMainScript.mainScript.Play);
                lastbetObj = new autoDelegate(TripleMainScript.mainScript.OnClickLastBet);
                LastBetAvailableObj = new isLastBetAvailable(TripleMainScript.mainScript.isLastBetAvailable);

                spinButton = TripleMainScript.mainScript.objPlay.GetComponent<Button>();
                clearButton = TripleMainScript.mainScript.clearButton;
                m_doubleUp = TripleMainScript.mainScript.m_doubleUpButton;
                undoButton = TripleMainScript.mainScript.undoButton;
                deleteBetToggle = TripleMainScript.mainScript.m_removeToggle;
                historyButton = TripleMainScript.mainScript.history;
                infoButton = TripleMainScript.mainScript.info;
                lastBetButton = TripleMainScript.mainScript.m_lastBetButton;
                break;
            case 'P':
                clearObj = new autoDelegate(TrippleJPMainScript.mainScript.ClearBets);
                playObj = new autoDelegate(TrippleJPMainScript.mainScript.Play);
                lastbetObj = new autoDelegate(TrippleJPMainScript.mainScript.OnClickLastBet);
                LastBetAvailableObj = new isLastBetAvailable(TrippleJPMainScript.mainScript.isLastBetAvailable);

                spinButton = TrippleJPMainScript.mainScript.objPlay.GetComponent<Button>();
                clearButton = TrippleJPMainScript.mainScript.clearButton;
                m_doubleUp = TrippleJPMainScript.mainScript.m_doubleUpButton;
                undoButton = TrippleJPMainScript.mainScript.undoButton;
                deleteBetToggle = TrippleJPMainScript.mainScript.m_removeToggle;
                historyButton = TrippleJPMainScript.mainScript.history;
                infoButton = TrippleJPMainScript.mainScript.info;
                lastBetButton = TrippleJPMainScript.mainScript.m_lastBetButton;
                break;
            case 'I':
                clearObj = new autoDelegate(ThreeDiceMainScript.mainScript.ClearButtonOnclickHandler);
                playObj = new autoDelegate(ThreeDiceMainScript.mainScript.SpinButtonOnclickHandler);
                lastbetObj = new autoDelegate(ThreeDiceMainScript.mainScript.LastBetButtonOnClickHandler);
                LastBetAvailableObj = new isLastBetAvailable(ThreeDiceMainScript.mainScript.isLastBetAvailable);

                spinButton = ThreeDiceMainScript.mainScript.spinButton;
                clearButton = ThreeDiceMainScript.mainScript.clearButton;
                m_doubleUp = ThreeDiceMainScript.mainScript.m_doubleUp;
                undoButton = ThreeDiceMainScript.mainScript.undoButton;
                deleteBetToggle = ThreeDiceMainScript.mainScript.deleteBetToggle;
                historyButton = ThreeDiceMainScript.mainScript.historyButton;
                infoButton = ThreeDiceMainScript.mainScript.infoButton;
                lastBetButton = ThreeDiceMainScript.mainScript.lastBetButton;
                break;
            case 'M':
                clearObj = new autoDelegate(MatkaMainScript.mainScript.ClearBets);
                playObj = new autoDelegate(MatkaMainScript.mainScript.SpinButtonOnclickHandler);
                lastbetObj = new autoDelegate(MatkaMainScript.mainScript.LastBetButtonOnClickHandler);
                LastBetAvailableObj = new isLastBetAvailable(MatkaMainScript.mainScript.isLastBetAvailable);

                spinButton = MatkaMainScript.mainScript.spinButton;
                clearButton = MatkaMainScript.mainScript.clearButton;
                m_doubleUp = MatkaMainScript.mainScript.doubleUpButton;
                undoButton = MatkaMainScript.mainScript.undoButton;
                deleteBetToggle = MatkaMainScript.mainScript.deleteToggle;
                historyButton = MatkaMainScript.mainScript.historyButton;
                infoButton = MatkaMainScript.mainScript.infoButton;
                lastBetButton = MatkaMainScript.mainScript.lastBetButton;
                break;
            case 'O':
                clearObj = new autoDelegate(SingleJPMainScript.mainScript.ClearBets);
                playObj = new autoDelegate(SingleJPMainScript.mainScript.Play);
                lastbetObj = new autoDelegate(SingleJPMainScript.mainScript.OnClickLastBet);
                LastBetAvailableObj = new isLastBetAvailable(SingleJPMainScript.mainScript.isLastBetAvailable);

                spinButton = SingleJPMainScript.mainScript.objPlay.GetComponent<Button>();
                clearButton = SingleJPMainScript.mainScript.clearButton;
                m_doubleUp = SingleJPMainScript.mainScript.m_doubleUpButton;
                undoButton = SingleJPMainScript.mainScript.undoButton;
                deleteBetToggle = SingleJPMainScript.mainScript.m_removeToggle;
                historyButton = SingleJPMainScript.mainScript.history;
                infoButton = SingleJPMainScript.mainScript.info;
                lastBetButton = SingleJPMainScript.mainScript.m_lastBetButton;
                break;
            case 'B':
		        clearObj = new autoDelegate(STMainScript.mainScript.ClearBets);
               playObj = new autoDelegate(STMainScript.mainScript.Play);
                lastbetObj = new autoDelegate(STMainScript.mainScript.OnClickLastBet);
                LastBetAvailableObj = new isLastBetAvailable(STMainScript.mainScript.isLastBetAvailable);

                spinButton = STMainScript.mainScript.objPlay.GetComponent<Button>();
                clearButton = STMainScript.mainScript.clearButton;
                m_doubleUp = STMainScript.mainScript.m_doubleUpButton;
                undoButton = STMainScript.mainScript.undoButton;
                deleteBetToggle = STMainScript.mainScript.m_removeToggle;
                historyButton = STMainScript.mainScript.history;
                infoButton = STMainScript.mainScript.info;
                lastBetButton = STMainScript.mainScript.m_lastBetButton;
                break;
	        // The 'X' case binds only clear and play plus the spin, history and info buttons;
	        // lastbetObj and LastBetAvailableObj are not assigned in this case, and the other
	        // control fields keep their null value.
	        case 'X':
	   		clearObj = new autoDelegate(ScratchMainScript.mainScript.ClearBets);
        		playObj = new autoDelegate(ScratchMainScript.mainScript.Play);
	        	spinButton = ScratchMainScript.mainScript.buyButton.GetComponent<Button>();
           		historyButton = ScratchMainScript.mainScript.historyButton;
           		infoButton=ScratchMainScript.mainScript.infoButton;
	        	break;

        }
    }

    public void OnClickAutoClose()
    {
        window.gameObject.SetActive(false);                 // To Close the autspin window 
        flag = false;
    }

    public void OnClickClose()                              // To Close the popup when click auto button twice(open and close) 
    {
        // The roulette game on mobile also plays the click sound here, since OnClickAuto will play
        // it again only if it runs.
        if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0] == 'R' && Globals.isMobile)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }

        print ("spin = " + spin);
        // While a run is active the window stays as it is, so a second press of the auto button
        // cannot close it mid-run.
        if (spin == 0)
        {
            OnClickAuto();
        }
    }

    public void OnClickAuto()
    {
        string curLttyp = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        if (curLttyp[0] == 'R' && Globals.isMobile)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }
        // Opening the window: for 'O' draw types, or 'X' games with an 'F' draw type, history,
        // info and spin are all locked; otherwise only history is re-enabled.
        if (!flag)
        {
            window.gameObject.SetActive(true);
            flag = true;
            string drType = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
            if (drType.Contains("O") || ((curLttyp.Contains('X'.ToString())) && (drType.Contains("F"))))
            {
                historyButton.interactable = infoButton.interactable = spinButton.interactable = false;
            }
            else
                historyButton.interactable = true;
            count.ActivateInputField();
        }
        else
        {
            OnClickAutoClose();
            // Closing the window restores last-bet from the game's availability check and enables
            // spin only when a bet is on the table, e.g. TotalBet 0 leaves it disabled.
            if (lastBetButton != null)                   //for slots games the lastBetButton will be empty.
                lastBetButton.interactable = LastBetAvailableObj();

            if (Globals.TotalBet > 0)
                spinButton.interactable = true;
            else
                spinButton.interactable = false;

            historyButton.interactable = infoButton.interactable = true;
        }
    }

    public void OnClickAutostart()
    {
        string curLttyp = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);

        // Three checks run in order before anything changes: a bet must exist, the balance must
        // cover it, and the count must be a positive integer.
        if (Globals.TotalBet == 0)
        {
            MessageBox.Show("Please Place a Bet"); return;
        }

        bet = Globals.TotalBet;

        if (Globals.UserMoney < bet)
        {
            MessageBox.Show("Low Balance"); return;
        }

        // Text that int.Parse rejects, such as "abc" or an empty field, throws and becomes 0, so
        // it falls into the invalid-count message below; "-2" parses but fails the same check.
        try
        {
            spin = int.Parse(count.text);
        }
        catch (Exception e)
        {
            spin = 0;
        }

        if (spin <= 0)
        {
            MessageBox.Show("Please Enter the valid Auto Play Count"); return;
        }
        // From here the run is committed: auto is locked, the start control is swapped for stop
        // and the count field is hidden until Autostart finishes.
        auto.gameObject.GetComponent<Button>().interactable = false;
        stop.gameObject.SetActive(true);
        stop.interactable = true;
        start.gameObject.SetActive(false);
        count.gameObject.SetActive(false);
        string drType = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (!curLttyp.Contains('X'.ToString()))
        {
            if (drType.Contains("O"))
            {
                historyButton.interactable = false;
            }
            else
                historyButton.interactable = true;
        }


        // Games whose lt_type contains 'O' also lock the odd and even buttons of the
        // single-jackpot script.
        if (curLttyp.Contains('O'.ToString()))
        {
            SingleJPMainScript.mainScript.m_oddBut.interactable = false;
            SingleJPMainScript.mainScript.m_evenButt.interactable = false;
        }
        // The spin, clear and double-up buttons are only locked when a last-bet button exists, so
        // for 'X' games, which leave those fields null, none of them is touched.
        if (lastBetButton)
            lastBetButton.interactable = false;
        if (lastBetButton)
            spinButton.interactable = false;
        if (lastBetButton)
            clearButton.interactable = false;
        if (lastBetButton)
            m_doubleUp.interactable = false;
        // The chained assignment sets both isOn and interactable to false.
        if (deleteBetToggle)
            deleteBetToggle.isOn = deleteBetToggle.interactable = false;
        if (undoButton)
            undoButton.interactable = false;
        StartCoroutine(Autostart());
    }

    /// <summary>
    /// Drives the rounds. For 'O' draw types and 'X' games it starts each round through playObj;
    /// for the rest it only waits for loop to turn false. Between rounds it re-places the last bet,
    /// and at the end it restores the UI and clears bets.
    /// </summary>
    IEnumerator Autostart()
    {
        string curLttyp = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        string drType = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        Globals.AutoButtonPlayBool = true;
        print("Autostart = " + Globals.UserMoney);
        countDown.GetComponent<Text>().text = " ";
        // Holds the starting count so the roulette zoom-out below happens only on the first round.
        int controlspin = spin;

        // Counts down alongside spin but is not zeroed by OnClickAutoStop, so it keeps the rounds
        // left when the run is stopped early.
        int tempspin = this.spin;
        while (spin > 0)
        {
            stop.interactable = true;

            countDown.GetComponent<Text>().text = "" + (spin);
            print("Globals.UserMoney = " + Globals.UserMoney + " bet = " + bet);

            if (Globals.UserMoney < bet)
            {
                MessageBox.Show("Low Balance"); OnClickAutoStop(); break;
            }
            // Roulette with an 'O' draw type zooms out the table once before the first round and
            // pauses one second.
            if (curLttyp[0] == 'R' && drType[0] == 'O' && controlspin == spin)
            {
                RouletteMainScript.m_roulMainScript.zoomOutTier();
                yield return new WaitForSeconds(1f);
            }
            loop = true;
            if ((drType[0] == 'O') || curLttyp.Contains('X'.ToString()))
                playObj();

            // Waits in one-second steps, keeping stop enabled, until loop is set false.
            while (loop)
            {
                stop.interactable = true;
                yield return new WaitForSeconds(1);
            }

            print(Globals.ecount);
            // A stop during the round has set spin to 0, and a positive Globals.ecount also ends
            // the run, both before the count is decremented.
            if (spin == 0 || Globals.ecount > 0)
            {
                break;
            }

            if (Globals.UserMoney < bet)
            {
                MessageBox.Show("Low Balance"); OnClickAutoStop(); break;
            }

            // Example: a count of 5 shows 5, 4, 3, 2, 1 in countDown; after the fifth round spin
            // reaches 0 and the outer loop ends.
            spin--;
            tempspin--;

            // The previous bet is re-placed only when another round follows, so the last round
            // leaves the table as it is.
            if (spin != 0 && lastbetObj != null)
                lastbetObj();

            // Matka games, and roulette on desktop, get an extra two-second pause between rounds.
            if (curLttyp[0] == 'M')
            {
                yield return new WaitForSeconds(2f);
            }
            else if (!Globals.isMobile && curLttyp[0] == 'R')
            {
                yield return new WaitForSeconds(2f);
            }

            loop = true;
        }
        // Runs on every exit path, including after a low-balance break that already called it.
        OnClickAutoStop();

        // Shows the rounds left; stopping with spin at 3 leaves "3" here, while a full run leaves
        // "0".
        count.text = "" + (tempspin);
        bet = 0;
        start.interactable = true;
        auto.gameObject.GetComponent<Button>().interactable = true;
        count.gameObject.SetActive(true);

        // Clears the table bets for the game through the bound delegate once the run is over.
        if (clearObj != null)
            clearObj();
        countDown.GetComponent<Text>().text = "";
        yield return null;
    }

    /// <summary>
    /// Ends the run flag and returns the start and stop controls to idle; start stays
    /// non-interactable until Autostart or reset enables it again. For roulette it also re-enables
    /// the tier image's button and raycasts.
    /// </summary>
    public void OnClickAutoStop()
    {
        Globals.AutoButtonPlayBool = false;
        if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0] == 'R')
        {
            RouletteMainScript.m_roulMainScript.m_TierImage.transform.GetComponent<Button>().enabled = true;
            RouletteMainScript.m_roulMainScript.m_TierImage.transform.GetComponent<Image>().raycastTarget = true;
        }
        spin = 0;
        start.gameObject.SetActive(true);
        start.interactable = false;
        stop.gameObject.SetActive(false);
        stop.interactable = false;
	// loop is only released when Globals.boolInteractable is set; otherwise Autostart keeps
	// waiting until loop is cleared elsewhere.
	if (Globals.boolInteractable){
        loop = false;
	}

    }

    /// <summary>
    /// Puts the controls back to idle like the end of Autostart, but enables start directly and
    /// always releases loop, without clearing bets or touching Globals.AutoButtonPlayBool.
    /// </summary>
    public void reset()
    {
        spin = 0;
        start.gameObject.SetActive(true);
        start.interactable = true;
        stop.gameObject.SetActive(false);
        auto.gameObject.GetComponent<Button>().interactable = true;
        count.gameObject.SetActive(true);

        loop = false;
    }
}
