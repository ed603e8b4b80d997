/*
 * Runs the main betting screen of a three-place race game. Start wires the pick toggles and
 * buttons, picks timer or on-demand draw mode from the game's draw type, and fills the
 * past-results strip. Toggle callbacks keep the ordered picks in mainBet and a weighted sum in
 * playOption; SetPlayOptionName turns that sum into a bet name before AddToCart hands the pick to
 * DerbyTableScript through SetCart. Update shows server time, locks input near a timed draw,
 * handles hotkeys and loads the "Level" scene once Globals.startDerbyAnimation is raised. Play
 * submits the cart and keeps a copy so Last Bet can rebuild it in a later round.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using Drarolia.Math;
using UnityEngine.EventSystems;

public class DerbyMainScript : MonoBehaviour {

    public float lastTime;
    /// <summary>
    /// Picked numbers in place order: first place at the front, then second, then third. Static so
    /// SetCart can read it without an instance.
    /// </summary>
    public static List<int> mainBet = new List<int>();
    public GameObject m_resultElement;
    public GameObject m_objectResultPanel;
    /// <summary>
    /// Shared static flags: eventFlag turns the keyboard shortcuts on and off, and Exit stays set
    /// after ExitToLobby so Start can skip the countdown coroutine.
    /// </summary>
    public static bool showTooltip = false;
    /// <summary>
    /// Result-strip rows that AddResult creates, one for each entry in Globals.DrawResultList.
    /// </summary>
    private List<GameObject> ListResult = new List<GameObject>();
    public GameObject schemeWindow;
    public GameObject advanceGameWindow;
    public GameObject firstUI;
    public GameObject playModeGroup;

    public GameObject m_topButtons;
    public GameObject objPlay, objCountdownTimer, objServerTime, NextButton, BoxButton, objHistory;
    public GameObject objElement;
    public GameObject m_objElmentRc;

    public AudioSource noMoreThan10Bets;
    public AudioSource pleaseEnterTheQuantity;
    public AudioSource placeYourBets;
    public AudioSource recycle;
    public AudioSource mouseClick;

    public Text balanceText;
    public Text quantityText;
    public Text amountText;
    public Text m_win;
    public Button m_lastBetButton;
    public Button m_doubleUp;
    public Image Overlay;
    public Image[] winners;
    public Text txtplayerid;

    public GameObject messageBox;
    public GUISkin myGUI;
    public InputField quantityInputField;
    public ToggleGroup firstToggleGroup, secondToggleGroup, thirdToggleGroup;
    public Toggle[] firstToggles, secondToggles, thirdToggles;
    public Text[] SchemeValueTexts;

    public static DerbyMainScript mainScript;
    public static BettingScheme CurrentScheme { get; set; }
    public static EventSystem eventSystem;
    public static bool eventFlag = true;
    public static bool Exit = false;
    /// <summary>
    /// betToAmountMuliplier turns a quantity into an amount for the amount label; Start sets it
    /// from Globals.DerbyMrp.
    /// </summary>
    public static int totalQuantity,betToAmountMuliplier=0;
    /// <summary>
    /// playOption holds a weighted sum of the places picked (first 1, second 3, third 5), so each
    /// combination has its own total. timeNow, timeBefore and timeAfter are scratch values for
    /// LoadHistory.
    /// </summary>
    private int playOption, timeNow, timeBefore, timeAfter;
    public static string tooltipText;
    public static string playOptionName,drtype="";
    /// <summary>
    /// Cart rows and their view scripts are static, so DerbyTableScript and the last-bet rebuild
    /// both work on the same lists.
    /// </summary>
    public static List<DerbyMyCart> cartList = new List<DerbyMyCart>();
    public static List<DerbyRowScript> rows = new List<DerbyRowScript>();
    public List<DerbyMyCart> m_saveCartList;
    public static Sprite[] jerseyImages;
    float DrawTime;
   
    double TotalBet = 0;
    double TotalWin = 0;
    /// <summary>
    /// Lock-once flag. It goes false the first time input is locked near a timed draw, and again
    /// before the results scene loads.
    /// </summary>
    bool UInteracable = true;

    /// <summary>
    /// Setup order matters: the Globals UI references, listeners and jersey sprites must be set
    /// before AddResult runs, because AddResult indexes jerseyImages.
    /// </summary>
    void Start () {
        mainScript = this;
        if (Globals.listHistory.Count == 0)
        {
            Globals.grandbet = 0;
            Globals.grandwin = 0;
        }
        Overlay.raycastTarget = false;
        Globals.totalBettext = quantityText;
        Globals.balanceText = balanceText;
        Globals.playButton = objPlay.GetComponent<Button>();
        Globals.TotalBet = 0;
        Globals.ecount = 0;
        Globals.boolInteractable = true;
        Globals.UserMoney = Globals.UserMoney;
        Exit = false;
        m_lastBetButton.interactable = m_lastBet = false;
        eventSystem = EventSystem.current;
        // Sprite order matters: index 0 is used for digit 9 and index d+1 for any other digit d
        // (see ShowResults).
        jerseyImages = Resources.LoadAll<Sprite>("Derby/Jerseys");

        m_lastBetButton.onClick.AddListener(() =>
        {
            OnClickLastBet();
        });

        m_doubleUp.onClick.AddListener(() =>
        {
            OnClickDoubleUp();
        });


        for (int i = 0; i < 10; i++)
        {
            // Copied into a per-iteration local so each lambda captures its own index and not the
            // final value of i.
            int j = i;

            firstToggles[i].onValueChanged.AddListener((a) =>
            {
                FirstTogglesValueChanged(j);
            });

            secondToggles[i].onValueChanged.AddListener((a) =>
            {
                SecondTogglesValueChanged(j);
            });

            thirdToggles[i].onValueChanged.AddListener((a) =>
            {
                ThirdTogglesValueChanged(j);
            });


        }

        CurrentScheme = BettingScheme.MainScheme;

        // The draw type is read from the current game's dr_type bytes. "F" runs a countdown and
        // "O" shows the play button with no timer. If it matches neither, both objects keep their
        // scene state.
        Globals.GetLastDrawForTime();
        DrawTime = Globals.GetDrawTime();
        Globals.GetLastDraw();
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (drtype.Contains("F"))
        {
            if (!Exit)
            {
                // Exit is set only by ExitToLobby, so the countdown does not start again after
                // leaving the game.
                StartCoroutine(GetComponent<DerbyCountDownScript>().Countdown());
            }
            objCountdownTimer.SetActive(true);
            if (Globals.UserType == 0)
            {
                objPlay.SetActive(false);
            }
            else if(Globals.UserType == 1)
            {
                objPlay.SetActive(true);
            }
        }
        else if (drtype.Contains("O"))
        {
            objPlay.SetActive(true);
            objCountdownTimer.SetActive(false);
        }

        NextButton.SetActive(!Globals.isMobile);
        BoxButton.SetActive(!Globals.isMobile);

        AddResult();
        betToAmountMuliplier = (int)Globals.DerbyMrp;
        // Each payout goes to the scheme label with the same index, so SchemeValueTexts must have
        // at least as many entries as Globals.DerbyPay.
        for (int i = 0; i < Globals.DerbyPay.Length; i++)
        {
            SchemeValueTexts[i].text = Globals.DerbyPay[i].ToString();
        }
        TotalWin = 0;
        Globals.totalWinText = m_win;
        m_win.text=TotalWin+"";
        txtplayerid.text = "PLAYERID :" + Globals.machine;
    }

    /// <summary>
    /// Doubles every cart quantity when the balance covers the doubled cost. Cost is the total
    /// quantity × 10 × 2; for example, quantities 3 and 2 give 5 × 10 × 2 = 100, which needs a
    /// balance of 100 or more. It does nothing while m_lastBet is set or when another scheme is
    /// showing.
    /// </summary>
    void OnClickDoubleUp()
    {
        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        if (!m_lastBet)
        {
            if ((cartList.Sum(item => item.myQuantity) * 10 * 2) <= Globals.UserMoney)
            {
                for (int i = 0; i < cartList.Count; i++)
                {
                    // DerbyMyCart is a struct (Play assigns fields without new), so the list gives
                    // back a copy. The changed copy must be written back to cartList[i], or the
                    // doubling is lost.
                    DerbyMyCart cartItem = cartList[i];
                    cartItem.myQuantity = cartItem.myQuantity + cartItem.myQuantity;
                    cartList[i] = cartItem;
                    DerbyTableScript.UpdateRow(i);
                    mainBet.Clear();
                }
            }
            else
            {
                Globals.Server_Error = "Low Balance";
                MessageBox.Show(Globals.Server_Error);
            }
        }
    }

    /// <summary>
    /// The getter reads Globals.TotalBet and not the static field. The setter writes both and
    /// refreshes the labels; for example, with a multiplier of 2 a quantity of 7 shows 7 and 14. It
    /// uses mainScript, so it needs Start to have run first.
    /// </summary>
    public static int TotalQuantity
    {
        get
        {
            return (int)Globals.TotalBet;
        }
        set
        {
            Globals.TotalBet = totalQuantity = value;
            mainScript.quantityText.text = totalQuantity.ToString();
            mainScript.amountText.text = (totalQuantity * betToAmountMuliplier).ToString();
        }
    }

    /// <summary>
    /// Shows the latest draw as three jerseys and adds one history row for each stored draw. It
    /// does nothing when DrawResultList is empty.
    /// </summary>
    public void AddResult()
    {
        if (Globals.DrawResultList.Count > 0)
        {
            // The last result's slno is read as ASCII digits and parsed as an int. The hundreds,
            // tens and units digits give the first, second and third place.
            Globals.valDerbyAnimtationRun = int.Parse(Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno));
            if (Globals.m_derbyLastBet)
            {
                m_lastBetButton.interactable = true;
            }
            // Digit 9 becomes -1, so the +1 below uses sprite 0 for it. For 372 the sprites are 4,
            // 8 and 3; for 905 they are 0, 1 and 6.
            int last1 = Globals.valDerbyAnimtationRun / 100 % 10 == 9 ? -1 : Globals.valDerbyAnimtationRun / 100 % 10;
            int last2 = Globals.valDerbyAnimtationRun / 10 % 10 == 9 ? -1 : Globals.valDerbyAnimtationRun / 10 % 10;
            int last3 = Globals.valDerbyAnimtationRun % 10 == 9 ? -1 : Globals.valDerbyAnimtationRun % 10;
            winners[0].sprite = jerseyImages[last1+1];
            winners[1].sprite = jerseyImages[last2+1];
            winners[2].sprite = jerseyImages[last3+1];

            for (int i = 0; i < Globals.DrawResultList.Count; i++)
            {
                GameObject resultElement = Instantiate(m_resultElement);
                resultElement.transform.SetParent(m_objectResultPanel.transform, false);
                // Each new row goes in at sibling index 2, so later results appear ahead of
                // earlier ones, after the first two children of the panel.
                resultElement.transform.SetSiblingIndex(2);

                // Skips the first character of slno and reads the next three as the run number.
                // With a single result, both branches of the condition read the same entry.
                int runNo = Convert.ToInt32(Globals.DrawResultList.Count == 1 ? Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno).Substring(1, 3) : Encoding.ASCII.GetString(Globals.DrawResultList[i].slno).Substring(1, 3));
                int[] result= ShowResults(runNo);
                resultElement.transform.GetChild(0).GetComponent<Image>().sprite=jerseyImages[result[0]+1];
                resultElement.transform.GetChild(1).GetComponent<Image>().sprite=jerseyImages[result[1]+1];
                resultElement.transform.GetChild(2).GetComponent<Image>().sprite=jerseyImages[result[2]+1];
                ListResult.Add(resultElement);
            }
        }
    }



    /// <summary>
    /// Called every frame. It updates the server clock, locks input in the last seconds of a timed
    /// draw, runs hotkeys while eventFlag is set, and switches to the results scene once a draw is
    /// signalled.
    /// </summary>
    void Update () {
        Text timertext = objServerTime.GetComponent<Text>();
        DateTime Date = Globals.GetServerTime(); ;
        timertext.text = Date.ToString();

        // In the final five seconds before a timer draw, input locks once: an overlay blocks clicks,
        // the hotkeys stop, and all picks are cleared and disabled. UInteracable keeps this from
        // repeating on every frame.
        if (drtype.Contains("F") && Globals.timeRemaining.Seconds < 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes==0 )
        {
            if (UInteracable)
            {
                print(Globals.timeRemaining.Seconds);
                UInteracable = false;
                Overlay.raycastTarget = true;
                eventFlag = false;
                // Moves the focus back to the first selected object, so a focused control cannot
                // keep taking key input after the lock.
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Selectable>() != null)
                {
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.firstSelectedGameObject);
                }
                foreach (Button button in m_topButtons.GetComponentsInChildren<Button>())
                {
                    button.interactable = false;
                    
                }
                // Picks are cleared before the toggles are disabled, so the toggle callbacks still
                // run and empty mainBet and playOption.
                ResetFirstUIToggles();
                foreach (Toggle bt in firstToggles) { bt.interactable = false; }
                foreach (Toggle bt in secondToggles) { bt.interactable = false; }
                foreach (Toggle bt in thirdToggles) { bt.interactable = false; }
            }
        }

        // Hotkeys work only while no popup window has cleared eventFlag. AltGr with B, N, A or P
        // copies the Box, Next, Add and random-pick buttons; F6 opens the advance window and F5
        // clears everything.
        if (eventFlag)
        {
            if (Input.GetKey(KeyCode.AltGr))
            {
                if (Input.GetKeyDown(KeyCode.B))
                {
                    BoxButtonClick();
                }
                else if (Input.GetKeyDown(KeyCode.N))
                {
                    NextButtonClick();
                }
                else if (Input.GetKeyDown(KeyCode.A))
                {
                    AddToCart();
                }
                else if (Input.GetKeyDown(KeyCode.P))
                {
                    LPButtonClick();
                }
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.F6))
                {
                    SchemeWindowClose();
                    AdvanceGameButtonClick();
                }
                else if (Input.GetKeyDown(KeyCode.F5))
                {
                    ClearAll();
                }
            }
        }
        else
        {
            // While a popup is open, only Escape works; it closes both windows, and that sets
            // eventFlag again.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SchemeWindowClose();
                AdvanceGameWindowClose();
            }
        }

        // Globals.startDerbyAnimation is a one-shot signal and is reset here so the scene loads
        // only once. The run value comes from the timer or spin source, depending on the draw
        // type.
        if (Globals.startDerbyAnimation)
        {
            Globals.startDerbyAnimation = false;
            if (drtype.Contains("F"))
            {
                Globals.valDerbyAnimtationRun =
                Globals.valDerbyTimer
                ;
            }
            else if (drtype.Contains("O"))
            {
                Globals.valDerbyAnimtationRun =
                Globals.valDerbySpin
                ;
            }
            ShowResults(Globals.valDerbyAnimtationRun);
            Globals.DerbyDrawDate = Globals.GetServerTime().Date.ToString();
            Globals.DerbyDrawTime = Globals.GetServerTime().ToLongTimeString();
            // The draw date and time are saved to Globals before the scene changes, so they are
            // still there after this object is destroyed.
            Globals.RestartBroadcastReseiver(true);
            UInteracable = false;
            SceneManager.LoadScene("Level");
        }
    }

    /// <summary>
    /// Splits a run number into three place digits, with 9 mapped to -1. For example, 905 gives
    /// {-1, 0, 5} and 372 gives {3, 7, 2}.
    /// </summary>
    int[] ShowResults(int i)
    {
        int last1 = i / 100 % 10 == 9 ? -1 : i / 100 % 10;
        int last2 = i / 10 % 10 == 9 ? -1 : i / 10 % 10;
        int last3 = i % 10 == 9 ? -1 : i % 10;
        return new int[] { last1, last2, last3 };
    }

    /// <summary>
    /// Toggle index 9 stands for horse 0 and every other index stands for index + 1. The
    /// first-place pick is inserted at the front of mainBet, and that horse's second and third
    /// toggles are disabled so it cannot take two places.
    /// </summary>
    void FirstTogglesValueChanged(int toggleIndex)
    {
        if (firstToggles[toggleIndex].isOn)
        {
            mainBet.Insert(0, toggleIndex == 9 ? 0 : toggleIndex + 1);
            // The chained assignment already disables the third toggle, so the next line repeats
            // it.
            secondToggles[toggleIndex].interactable = thirdToggles[toggleIndex].interactable = false;
            thirdToggles[toggleIndex].interactable = false;
            ++playOption;

        }
        else
        {
            mainBet.Remove(toggleIndex == 9 ? 0 : toggleIndex + 1);
            secondToggles[toggleIndex].interactable = thirdToggles[toggleIndex].interactable = true;
            thirdToggles[toggleIndex].interactable = true;
            --playOption;

        }
    }

    /// <summary>
    /// Adds 3 to playOption. Before this runs, the sum is 0 or 1 with no third pick, and 5 or 6
    /// with one.
    /// </summary>
    void SecondTogglesValueChanged(int toggleIndex)
    {
        if (secondToggles[toggleIndex].isOn)
        {

            // A third place adds 5 to playOption; with none picked yet second place goes last.
            if (playOption < 5)
            {
                mainBet.Add(toggleIndex == 9 ? 0 : toggleIndex + 1);
            }
            else
            {
                // Second place goes before the last entry, the third-place pick made earlier.
                mainBet.Insert(mainBet.Count - 1, toggleIndex == 9 ? 0 : toggleIndex + 1);
            }

            firstToggles[toggleIndex].interactable = thirdToggles[toggleIndex].interactable = false;
            thirdToggles[toggleIndex].interactable = false;
            playOption += 3;

        }
        else
        {
            // Remove takes out the first matching value. This is enough because disabling the
            // toggles keeps a horse to one place.
            mainBet.Remove(toggleIndex == 9 ? 0 : toggleIndex + 1);
            firstToggles[toggleIndex].interactable = thirdToggles[toggleIndex].interactable = true;
            playOption -= 3;

        }
    }

    /// <summary>
    /// The third-place pick is always appended, so it stays last, and playOption goes up by 5.
    /// </summary>
    void ThirdTogglesValueChanged(int toggleIndex)
    {
        if (thirdToggles[toggleIndex].isOn)
        {
            mainBet.Add(toggleIndex == 9 ? 0 : toggleIndex + 1);
            firstToggles[toggleIndex].interactable = secondToggles[toggleIndex].interactable = false;
            playOption += 5;

        }
        else
        {
            mainBet.Remove(toggleIndex == 9 ? 0 : toggleIndex + 1);
            firstToggles[toggleIndex].interactable = secondToggles[toggleIndex].interactable = true;
            playOption -= 5;

        }
    }

    /// <summary>
    /// Opening a popup clears eventFlag so the hotkeys stop until the popup is closed.
    /// </summary>
    public void SchemeButtonClick()
    {
        eventFlag = false;
        mouseClick.Play();
        schemeWindow.SetActive(true);
    }

    public void SchemeWindowClose()
    {
        schemeWindow.SetActive(false);
        eventFlag = true;
    }

    public void AdvanceGameButtonClick()
    {
        eventFlag = false;
        mouseClick.Play();
        advanceGameWindow.SetActive(true);
    }

    public void AdvanceGameWindowClose()
    {
        advanceGameWindow.SetActive(false);
        eventFlag = true;
    }

    /// <summary>
    /// Works only on the main scheme. It clears the main picks and cart, swaps to the play-mode
    /// panel and hands over to DerbyPlayModeScript.
    /// </summary>
    public void NextButtonClick()
    {
        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        mouseClick.Play();
        ClearMainScheme();
        firstUI.SetActive(false);
        playModeGroup.SetActive(true);
        DerbyPlayModeScript.playModeScript.NextButtonOnclick();
    }

    public void BoxButtonClick()
    {
        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        mouseClick.Play();
        ClearMainScheme();
        firstUI.SetActive(false);
        playModeGroup.SetActive(true);
        DerbyPlayModeScript.playModeScript.BoxButtonOnclick();
    }

    /// <summary>
    /// Random pick. The toggles are reset first; then the three generated values are given to
    /// places in shuffled order. A value turns on the toggle at that index only if it is below 9,
    /// otherwise that place stays empty. Setting isOn runs the toggle callbacks, which fill mainBet
    /// and playOption.
    /// </summary>
    public void LPButtonClick()
    {
        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        mouseClick.Play();
        ResetFirstUIToggles();
        List<int> numbers = KRandom.GenerateRandom(3, 0, 12);
        int[] place = { 0, 1, 2 };
        KRandom.Shuffle(place);

        if (numbers[place[0]] < 9)
            firstToggles[numbers[place[0]]].isOn = true;
        if (numbers[place[1]] < 9)
            secondToggles[numbers[place[1]]].isOn = true;
        if (numbers[place[2]] < 9)
            thirdToggles[numbers[place[2]]].isOn = true;
    }

    /// <summary>
    /// Maps the playOption sum to a name: 1 first, 3 second, 4 first+second, 5 third, 6
    /// first+third, 8 second+third, 9 all three. Any other sum, including 0 with no picks, shows a
    /// prompt and leaves playOptionName as it was.
    /// </summary>
    public void SetPlayOptionName()
    {
        switch (playOption)
        {
            case 1: playOptionName = "First Position"; break;
            case 3: playOptionName = "Second Position"; break;
            case 4: playOptionName = "Front Pair"; break;
            case 5: playOptionName = "Third Position"; break;
            case 6: playOptionName = "Split Pair"; break;
            case 8: playOptionName = "Back Pair"; break;
            case 9: playOptionName = "Sequence"; break;

            default: MessageBox.Show("Place your Bets Please!"); break;
        }
    }

    /// <summary>
    /// If a last bet was loaded, the Last Bet button replaces Double Up again before the picks and
    /// the cart are cleared.
    /// </summary>
    public void ClearMainScheme()
    {
        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        if (m_lastBetClick)
        {
            m_lastBetClick = false;
            m_doubleUp.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
        }
        ResetFirstUIToggles();
        DerbyTableScript.ClearCart();
    }

    /// <summary>
    /// Clears the main scheme, then the Next and Box schemes, and raises
    /// DerbyPlayModeScript.clearInputFlag.
    /// </summary>
    public void ClearAll()
    {
        ClearMainScheme();
        if (m_lastBetClick)
        {
            m_lastBetClick = false;
            m_doubleUp.gameObject.SetActive(false);
            m_lastBetButton.gameObject.SetActive(true);
        }
        DerbyPlayModeScript.playModeScript.ClearNextScheme();
        DerbyPlayModeScript.playModeScript.ClearBoxScheme();
        DerbyPlayModeScript.clearInputFlag = true;
    }

    /// <summary>
    /// ActiveToggles gives only the toggles that are on. Turning each one off runs its callback,
    /// which removes the pick from mainBet, undoes its playOption weight and enables the other
    /// places again.
    /// </summary>
    public void ResetFirstUIToggles()
    {
        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        foreach (Toggle bt in firstToggleGroup.ActiveToggles()) { bt.isOn = false; }
        foreach (Toggle bt in secondToggleGroup.ActiveToggles()) { bt.isOn = false; }
        foreach (Toggle bt in thirdToggleGroup.ActiveToggles()) { bt.isOn = false; }
    }

    /// <summary>
    /// Builds a cart entry from the current picks. myCart is set on every path, but the method
    /// returns false when nothing is picked. mainBet is copied to an array so later picks do not
    /// change the entry. int.Parse throws on quantity text that is not numeric.
    /// </summary>
    public static bool SetCart(out DerbyMyCart myCart)
    {
        DerbyMyCart tempCart = new DerbyMyCart();
        if (mainBet != null && mainBet.Count > 0)
        {
            tempCart.myplayOption = playOptionName;
            tempCart.myBets = mainBet.ToArray();
            tempCart.myQuantity = int.Parse(mainScript.quantityInputField.text);
            myCart = tempCart;
        }
        else
        {
            myCart = tempCart;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks only that the quantity is not empty before naming the bet. The picks are cleared only
    /// when DerbyTableScript.AddRow accepts the row.
    /// </summary>
    public void AddToCart()
    {
        if (quantityInputField.text != "")
        {
            SetPlayOptionName();
            if (DerbyTableScript.AddRow())
            {
                ResetFirstUIToggles();
            }
        }
        else
        {
            MessageBox.Show("Please enter the quantity!");
        }
    }

    /// <summary>
    /// Logs each cart entry with its bet digits joined and no separator. For example, bets {3,7,0}
    /// with quantity 5 log as "Sequence,370,5".
    /// </summary>
    public void Print()
    {
        foreach (DerbyMyCart item in cartList)
        {
            DerbyMyCart i = item;
            Debug.Log(i.myplayOption + "," + string.Join(",", Array.ConvertAll(i.myBets, x => x.ToString())).Replace(",", "") + "," + i.myQuantity.ToString());
        }
    }
    bool m_lastBetClick = false;
    public static bool m_lastBet = false;

    /// <summary>
    /// Rebuilds the cart from the bets saved by the last Play. The cost check is total quantity ×
    /// 10 against the balance; for example, saved quantities of 4 need 40. On success, Double Up
    /// replaces the Last Bet button.
    /// </summary>
    public void OnClickLastBet()
    {

        if (CurrentScheme != BettingScheme.MainScheme)
            return;
        if (Globals.m_savedLsit.Count == 0)
        {
            MessageBox.Show("No last bet available");
            return;
        }
        if ((Globals.m_savedLsit.Sum(item => item.myQuantity) * 10) <= Globals.UserMoney)
        {
            m_lastBetClick = true;
            m_lastBetButton.gameObject.SetActive(false);
            m_doubleUp.gameObject.SetActive(true);
            DerbyTableScript.ClearCart();
            cartList.Clear();


            foreach (DerbyMyCart item in Globals.m_savedLsit)
            {
                DerbyMyCart tempCart = new DerbyMyCart();
                // Arrays are reference types, so each rebuilt entry shares its myBets array with
                // the saved entry.
                tempCart.myBets = item.myBets;
                tempCart.myplayOption = item.myplayOption;
                tempCart.myQuantity = item.myQuantity;
                cartList.Add(tempCart);
            }

            for (int i = 0; i < cartList.Count; i++)
            {
                // One row is created for each cart entry. The row's cartlistindex i ties it to
                // cartList[i], which UpdateRow(i) then displays.
                GameObject tableRow = Instantiate(DerbyTableScript.tableScript.tableRow);
                tableRow.transform.SetParent(DerbyTableScript.content, false);
                rows.Add(tableRow.GetComponent<DerbyRowScript>());
                tableRow.GetComponent<DerbyRowScript>().bets = cartList[i].myBets;
                tableRow.GetComponent<DerbyRowScript>().cartlistindex = i;
                DerbyTableScript.UpdateRow(i);
                mainBet = new List<int>();
            }
        }
        else
        {
            Globals.Server_Error = "Low Balance";
            MessageBox.Show(Globals.Server_Error);
        }
    }

    /// <summary>
    /// Clears picks, saved bets, results and history, resets totals and the game number, then loads
    /// the lobby scene chosen by Globals.m_gameIndex.
    /// </summary>
    public void ExitToLobby()
    {
        Exit = true;
        ClearAll();
        Globals.m_savedLsit.Clear();
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.TotalWin = Globals.TotalBet = 0; Globals.CurrentGameNumber = -1;
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
    }

    /// <summary>
    /// The cart is submitted first, then copied field by field into a new Globals.m_savedLsit for
    /// OnClickLastBet to use later.
    /// </summary>
    public void Play()
    {
        Client.clientObj.Submit_Data(null);
        m_lastBet = false;
        Globals.m_savedLsit = new List<DerbyMyCart>();

        foreach (var item in cartList)
        {
            DerbyMyCart tempCart;
            tempCart.myBets = item.myBets;
            tempCart.myplayOption = item.myplayOption;
            tempCart.myQuantity = item.myQuantity;
            Globals.m_savedLsit.Add(tempCart);
        }
    }

    /// <summary>
    /// Adds one history row for each index from startHistoryindex up to but not including
    /// endHistoryindex. Every index must be valid in Globals.listHistory. Each row is inserted at
    /// sibling 0, so later entries appear at the top.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {

        string BettingTime;
        TotalBet = TotalWin = 0;
        for (int i = startHistoryindex; i < endHistoryindex; i++)
        {
            BettingTime = "";
            GameObject temporaryHistoryElement =null;
            // The history row template depends on Globals.isrolling; only rows that have a
            // "Rolling" child get the rolling commission filled in.
            if (Globals.isrolling == 0)
            {
                temporaryHistoryElement = Instantiate(objElement);
            }
            else
            {
                temporaryHistoryElement = Instantiate(m_objElmentRc);
            }
            temporaryHistoryElement.transform.SetParent(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList"), false);
            temporaryHistoryElement.transform.SetSiblingIndex(0);
            temporaryHistoryElement.SetActive(true);
            // The opening balance is shown only on the first entry of a draw time. Times are
            // compared as ints with the colons removed; for example, "10:15" becomes 1015. If that
            // matches the previous entry, the cell stays blank. Index 0 always shows it.
            if (i == 0)
            {
                temporaryHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
            }
            else if (i <= Globals.listHistory.Count - 1)
            {
                BettingTime = Globals.listHistory[i].play_draw;
                BettingTime = BettingTime.Replace(":", "");
                timeNow = Convert.ToInt32(BettingTime);
                BettingTime = Globals.listHistory[i - 1].play_draw;
                BettingTime = BettingTime.Replace(":", "");
                timeBefore = Convert.ToInt32(BettingTime);
                if (timeNow == timeBefore)
                {
                    temporaryHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text ="";
                }
                else
                {
                    temporaryHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }
            }
            else
            {
                temporaryHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text ="";
            }
            // The closing balance is shown only on the last entry of a draw time: the final index
            // always shows it, and other entries show it only when the next entry has a different
            // time.
            if (i == Globals.listHistory.Count-1)
            {
               
                    temporaryHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
            }
            else if (i>=0)
            {
                BettingTime = Globals.listHistory[i].play_draw;
                BettingTime = BettingTime.Replace(":", "");
                timeNow = Convert.ToInt32(BettingTime);
                BettingTime = Globals.listHistory[i + 1].play_draw;
                BettingTime = BettingTime.Replace(":", "");
                timeAfter = Convert.ToInt32(BettingTime);
                if (timeNow == timeAfter)
                {
                    temporaryHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text ="";
                }
                else
                {
                    temporaryHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
                
            }
            else
            {
                temporaryHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text ="";
            }
            temporaryHistoryElement.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
            temporaryHistoryElement.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
            temporaryHistoryElement.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;
            // The bet total is added as a parsed number. A win that is not an integer throws in
            // Convert.ToInt32 and counts as 0 toward TotalWin.
            double a = float.Parse(Globals.listHistory[i].total_bet);
            TotalBet = TotalBet + a;
            temporaryHistoryElement.transform.Find("TotalBet").GetComponentInChildren<Text>().text = a.ToString();
            temporaryHistoryElement.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
            temporaryHistoryElement.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;
            if (temporaryHistoryElement.transform.Find("Rolling") != null)
            {
                temporaryHistoryElement.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
            }
            try
            {
                TotalWin = TotalWin + Convert.ToInt32(Globals.listHistory[i].total_win);
            }
            catch (Exception)
            {
                TotalWin = TotalWin + 0;
            }
            // Both detail cells get the transaction ID so that clicking either can find that
            // transaction.
            temporaryHistoryElement.transform.Find("TotalBet").GetComponent<DerbyHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);
            temporaryHistoryElement.transform.Find("TotalWin").GetComponent<DerbyHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i].trans_id);

            
            // Results are filled in only for transaction type 128, and left blank when the result
            // contains "-2". Otherwise the characters at positions 1 to 3 are converted by
            // DerbyConvertToZ and joined.
            if (Globals.listHistory[i].trantype == 128)
            {
                if (!Globals.listHistory[i].result.Contains("-2"))
                {
                    char[] resultSplit = Globals.listHistory[i].result.ToCharArray();
                    temporaryHistoryElement.transform.Find("Result").GetComponentInChildren<Text>().text = Globals.DerbyConvertToZ(resultSplit[1]) + Globals.DerbyConvertToZ(Convert.ToChar(resultSplit[2])) + Globals.DerbyConvertToZ(Convert.ToChar(resultSplit[3]));
                }
                else
                {
                    temporaryHistoryElement.transform.Find("Result").GetComponentInChildren<Text>().text ="";
                }
            }
        }

        Text txtGrandBet = GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>();
        // The grand bet is stored as a quantity and shown as an amount, multiplied by
        // Globals.DerbyMrp.
        double b = Globals.grandbet*Globals.DerbyMrp;
        txtGrandBet.text =b.ToString();
        GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
    }
}
