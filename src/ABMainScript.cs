/*
 * Runs the table scene of an Andar Bahar card game. Start wires the buttons, fills the min/max
 * labels and caches the bet spots. Bets collect in the static cartList; the undo stack and
 * previousCartList make undo, last bet and double-up possible. A spin copies cartList into
 * previousCartList and submits it through Client. ShowWinner and CheckWin then sort each staked
 * spot into a win or a loss, Move flies the chips off the table, and stopMove ends the round with
 * Clear. Much of the state is static or kept in Globals and shared with other scripts, and
 * FileReader.m_fileReader.m_id == 2 switches between two table layouts throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static ABMouseEventScript;
using static Globals;

public class ABMainScript : MonoBehaviour
{

    public Canvas canvasmain;
    public GameObject objServerTime;
    public Button historyButton;
    public Button infoButton;

    public GameObject objInfoWindow;
    public GameObject objInfo;
    public Button infoCloseButton;

    public Button homeButton;
    public Button undoButton;
    public Button spinButton;
    public Button clearButton;
    public Button lastBetButton;

    /// <summary>
    /// Shared chip prefabs, filled once in Start by copying the inspector's chips array into it;
    /// Array.Copy throws if chips holds more than these ten slots.
    /// </summary>
    public static GameObject[] chipsPrefab = new GameObject[10];

    int index;
    /// <summary>
    /// Backing field of the ChipSelected property; static, so it lives on across scene reloads.
    /// </summary>
    public static int chipSelected = 0;

    /// <summary>
    /// Current round's bets, at most one entry per spot name (cartObject) when entries go through
    /// AddToCart; emptied by Clear.
    /// </summary>
    public static List<ABCart> cartList = new List<ABCart>();
    /// <summary>
    /// Deep copy of cartList taken on each spin. OnClickLastBet replays it, DoubleUpBetHandler and
    /// undo 'L' walk it, and only a new spin or BackToMenu clears it.
    /// </summary>
    static List<ABCart> previousCartList = new List<ABCart>();
    public static List<ABCart> m_winList = new List<ABCart>();

    public static int totalBet = 0;

    public GameObject[] chips;

    public Text balanceText;
    public Text totalBetText;
    public Text winText;

    public static double win = 0;
    
    /// <summary>
    /// Set to this in Start so static callers and other scripts can reach the live instance.
    /// </summary>
    public static ABMainScript mainScriptObj;

    /// <summary>
    /// Class-level counter reused by the loops in EnableDisableSelctableObjects, Clear and
    /// ResultBar.
    /// </summary>
    int i;

    /// <summary>
    /// Draw type: in Start, "F" shows the countdown timer and "O" the play button;
    /// OnClickSpinHandler does nothing unless it contains one of them.
    /// </summary>
    public static string drtype = "";
    /// <summary>
    /// Every ABMouseEventScript under betButtons, collected in Start; the enable, clear,
    /// lower-limit and glow loops all walk this array.
    /// </summary>
    public ABMouseEventScript[] betButtonsChilds;

    public GameObject betButtons;

    private float M_TIMERWinSprites = 0;

    public static Vector2 tootlTipPosition = new Vector2(0, 0);
    public static Vector2 tooltipsize = new Vector2(175, 90);
    /// <summary>
    /// Chip objects placed on the table; DeleteBetEventHandler toggles each one's "Overlay" child,
    /// and Clear empties the list.
    /// </summary>
    public static List<GameObject> CoinInstances = new List<GameObject>();

    /// <summary>
    /// Undo entries: 'A' takes an added stake back off, 'R' puts a removed stake back, and 'L'
    /// reverts a whole last-bet or double-up using betamt as the divisor.
    /// </summary>
    public static Stack<Undo> undostack = new Stack<Undo>();

    public GameObject playScheampanel;
    public RectTransform settingsMask;

    public static int level;


    public GUISkin myGUI;

    public static bool showToolTip = false;
    public static string tooltipTxt;

    public Toggle deleteBetToggle;
    /// <summary>
    /// Backing field of DeleteBetFlag, raised while the delete-bet toggle is on.
    /// </summary>
    public static bool deleteBetFlag;

    public Image TableOverlay;

    public static bool updateResult = false;
    public static string massage;

    public GameObject massageBox;
    public GameObject main;

    public Button m_doubleUp;

    public GameObject objPlay;
    public GameObject objCountdownTimer;

    public Toggle[] m_toggleChips;
    public Toggle[] m_toggleSelectedChips;

    public GameObject objWinner;
    public Sprite[] winnerSprite;

    public GameObject objResultPanel;
    public GameObject m_balanceObj;
    public GameObject m_middlePannel;
    public GameObject objResultElement;

    /// <summary>
    /// Per-spot result in CheckWin: true when that staked spot matches the drawn card.
    /// </summary>
    bool m_showGlow;

    bool m_chipCall = false;
    public static List<GameObject> m_looseObj = new List<GameObject>();

    public Canvas m_canvas;

    public Image screnOverlay;

    public Sprite winandarcard;
    public Sprite winbaharcard;

    public Text txtplayerid;
    public Text txttranid;


    public AudioClip andarWinSound;
    public AudioClip baharWinSound;

    /// <summary>
    /// The second AudioSource on this object (index 1), so the object needs at least two.
    /// </summary>
    AudioSource winAudio;

    public GameObject[] m_winTextSpriteArray;
    public GameObject m_winTextSpriteParent;

    public List<Image> m_winSprites = new List<Image>();

    public Button autoButton;
    public InputField autoInputField;

    /// <summary>
    /// Set when a spot wins in CheckWin; Move clears it once every winning chip reaches its end
    /// point.
    /// </summary>
    bool m_blink;

    public Animator m_winAnim;

    /// <summary>
    /// Raised in CheckWin when an Andar or Bahar bet wins on a non-2 layout; it starts WinTextGlow
    /// and stopMove clears it.
    /// </summary>
    bool m_winTextGlow;
    /// <summary>
    /// Start records this position only when m_id != 2. CheckWin restores it for an Andar win and
    /// shifts it down for a Bahar win.
    /// </summary>
    Vector3 m_prevWinTextSpriteParentPos;


    /// <summary>
    /// Raised by BackToMenu as the scene is left, and reset in Start.
    /// </summary>
    public static bool Exit = false;

    public string historywinpath;

    public GameObject letestbet;

    public Sprite standSprite;
    public Sprite ASprite, BSprite;

    public Text m_min;
    public Text m_max;

    //minmax
    public Text singleMin, singleMax, abMin, abMax, cardMin, cardMax, colorMin, colorMax, sevenmin, sevenMax;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // A fresh table starts with no transaction; ABanimationStart shows this id only once a bet
        // has been placed.
        Client.clientObj.trans_id = 0;
        print(m_gameName[m_gameIndex] + "gamename");
        Globals.onColor = new Color(1.0f, 0.9725f, 0.0f, 1.0f);
        Globals.offColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        // The limit labels are filled only when all ten are assigned, so a layout without them
        // skips the block.
        if (singleMin != null && singleMax != null && abMin != null && abMax != null && cardMin != null && cardMax != null && colorMin != null && colorMax != null && sevenmin != null && sevenMax != null)
        {
            singleMin.text = "Min: " + AB_MinPCardValue;
            singleMax.text = "Max: " + AB_MaxPCardValue;

            abMin.text = "Min: " + AB_MinABValue;
            abMax.text = "Max: " + AB_MaxABValue;

            cardMin.text = "Min: " + AB_MinCardTypeValue;
            cardMax.text = "Max: " + AB_MaxCardTypeValue;

            colorMin.text = "Min: " + AB_MinColorValue;
            colorMax.text = "Max: " + AB_MaxColorValue;

            sevenmin.text = "Min: " + AB_MinSevenCardValue;
            sevenMax.text = "Max: " + AB_MaxSevenCardValue;
        }

        // Reset the shared blink and timer state so nothing from a previous visit carries over.
        Globals.m_timerOff = 0;
        Globals.m_timeron = 0;
        Globals.m_blnk = true;
        Globals.m_blinkOn = false;
        Globals.m_blinkOff = true;
        VirtualKeybourdScript.current = EventSystem.current;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        mainScriptObj = this;
        // Globals keeps these Text references for other scripts; BackToMenu sets them back to
        // null.
        Globals.totalBettext = totalBetText;
        Globals.totalWinText = winText;
        Globals.balanceText = balanceText;

        // Fullscreen at the monitor's current resolution.
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);

        Exit = false;

        infoButton.onClick.AddListener(() => openInformation());
        objInfo.SetActive(false);
        infoCloseButton.onClick.AddListener(() => closeInformation());

        homeButton.onClick.AddListener(() => BackToMenu());
        clearButton.onClick.AddListener(() => Clear());
        m_doubleUp.onClick.AddListener(() => DoubleUpBetHandler());
        lastBetButton.onClick.AddListener(() => OnClickLastBet());

        Globals.UserMoney = Globals.UserMoney;
        Globals.TotalBet = 0;
        Globals.TotalWin = 0;
        // Nothing is on the table yet, so undo has nothing to revert.
        undoButton.interactable = false;

        {
            // chips.Length must be 10 or less, because chipsPrefab has ten slots.
            System.Array.Copy(chips, chipsPrefab, chips.Length);
        }

        // Set before the listener is attached, so this does not go through
        // DeleteBetToggleValueChanged.
        DeleteBetFlag = false;
        deleteBetToggle.onValueChanged.AddListener(delegate {
            DeleteBetToggleValueChanged(deleteBetToggle);
        });
        GetLastDrawForTime();
        GetLastDraw();
        // The draw type is read after the two last-draw calls above; if it has neither "F" nor
        // "O", both objects stay as the scene had them.
        if (drtype.Contains("F"))
        {
            objCountdownTimer.SetActive(true);
            objPlay.SetActive(false);
        }
        else if (drtype.Contains("O"))
        {
            objPlay.SetActive(true);
            objCountdownTimer.SetActive(false);
        }
        autoButton.gameObject.SetActive(true);
        txtplayerid.text = "PlayerId: " + machine;
        m_chipCall = true;
        // First call: the panel holds only its fixed child, so ResultBar builds the whole result
        // history.
        ResultBar();

        // Must be filled before EnableDisableSelctableObjects below and before any Clear, Undone
        // or spin handler walks it.
        betButtonsChilds = betButtons.GetComponentsInChildren<ABMouseEventScript>();

        // Runs for the life of this object, refreshing the clock five times a second.
        StartCoroutine(updateServerClock());

        Globals.selectMinimumCoin();
        StartCoroutine(ABChipScript.thisObj.updatePanel(true));
        
        // On layouts other than 2, double-up stays hidden until a last bet is placed, the win-text
        // animation is reset, and the home position of the win text is recorded for CheckWin.
        if (FileReader.m_fileReader.m_id != 2)
        {
            m_doubleUp.gameObject.SetActive(false);
            m_winAnim.SetInteger("Anim",0);
            m_prevWinTextSpriteParentPos = m_winTextSpriteParent.transform.localPosition;
        }


        lastBetButton.gameObject.SetActive(true);
        lastBetButton.interactable = false;

        objWinner.SetActive(false);

        EnableDisableSelctableObjects(true);

        // Spin, clear and delete stay off until a bet exists; the bet spots themselves were just
        // enabled.
        spinButton.interactable = false;
        clearButton.interactable = false;
        deleteBetToggle.interactable = false;
        historyButton.interactable = true;
        infoButton.interactable = true;
        homeButton.interactable = true;

        // The clip is played through the second AudioSource by ShowWinner.
        winAudio = GetComponents<AudioSource>()[1];
        letestbet.gameObject.SetActive(false);
    }

    /// <summary>
    /// Doubles every spot that was staked in the previous round, after checking the per-spot upper
    /// limits and the balance, and records one undo entry for the whole action.
    /// </summary>
    private void DoubleUpBetHandler()
    {
        string st;
        // GetLimits returns true at the first cart entry whose doubled stake would pass its spot's
        // upper limit, and names that spot's group in st.
        if (GetLimits(out st))
        {
            MessageBox.Show("Your upper Limit reached in " + st);
            return;
        }
        // Doubling adds TotalBet once more: with TotalBet 300 and UserMoney 500 the check sees 600
        // > 500 and refuses.
        if (Globals.TotalBet * 2 > Globals.UserMoney)
        {
            MessageBox.Show("Low Point " + st);
            return;
        }
        // Only spots from previousCartList are doubled, using each button's live stake: a 50 stake
        // becomes 100 and TotalBet grows by 50.
        foreach (ABCart item in previousCartList)
        {
            int selectedChip = betButtons.transform.Find(item.cartObject).GetComponent<ABMouseEventScript>().currentBet;
            Globals.TotalBet += selectedChip;
            betButtons.transform.Find(item.cartObject).GetComponent<ABMouseEventScript>().currentBet += selectedChip;
            betButtons.transform.Find(item.cartObject).GetComponent<ABMouseEventScript>().InstantiateOnTable();
        }

        // One undo entry is pushed per double-up, and its single 'L' pop later loops over every
        // previous spot. betamt 2 tells Undone to halve the stakes rather than remove them.
        undostack.Push(new Undo() { cartItem = new ABCart() { cartObject = null, betamt = 2 }, operation = 'L' });
    }

    /// <summary>
    /// Starts the card reveal for the round: shows the transaction id when a bet was placed, plays
    /// the swap script on the main camera that matches the layout, locks the auto-spin input and
    /// takes UI focus away from every control.
    /// </summary>
    public IEnumerator ABanimationStart()
    {
        if (txttranid != null)
        {
            // With no stake there is no transaction to show, so the label is blanked.
            if (Globals.TotalBet > 0)
            {
                mainScriptObj.txttranid.text = "Tran Id: " + Client.clientObj.trans_id;
            }
            else
            {
                mainScriptObj.txttranid.text = "";
            }

        }

        // Layout 2 uses ABCardSwapScript3 and every other layout uses ABCardSwapscript; the one
        // that is played must be on the "Main Camera" object.
        if (FileReader.m_fileReader.m_id != 2)
        {
            GameObject.Find("Main Camera").GetComponent<ABCardSwapscript>().Play();
        }

        else
        {
            GameObject.Find("Main Camera").GetComponent<ABCardSwapScript3>().Play();

        }

        autoInputField.interactable = false;

        // Selecting the root object keeps a previously clicked control from staying selected
        // during the reveal.
        VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
        yield return null;

    }

    /// <summary>
    /// Shows the server time; it never ends on its own and stops only when the coroutine or object
    /// does.
    /// </summary>
    public IEnumerator updateServerClock()
    {
        while (true)
        {
            objServerTime.GetComponent<Text>().text = GetServerTime().ToString();
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Ends a round once the chip animation is done: waits one second, resets the win-text effect,
    /// clears the table, blanks the card sprites, glows the bets on layout 2, then asks for the
    /// next draw.
    /// </summary>
    IEnumerator stopMove()
    {
        m_chipCall = true;
        yield return new WaitForSeconds(1f);
        m_winTextGlow = false;
        if (FileReader.m_fileReader.m_id != 2)
        {
            m_winAnim.SetInteger("Anim", 0);
            m_winTextSpriteParent.GetComponent<Image>().enabled = false;

        }

        mainScriptObj.txttranid.text = "";
        // Clear removes all chips and stakes; during auto spin it leaves the buttons as they are.
        Clear();
        // The else branch also runs when the ABCardSwapscript instance is null, so
        // ABCardSwapScript3's instance must exist in that case.
        if (ABCardSwapscript.m_abcardSwapScript != null && FileReader.m_fileReader.m_id != 2)
        {
            ABCardSwapscript.m_abcardSwapScript.andarCard.sprite = ABCardSwapscript.m_abcardSwapScript.baharCard.sprite = ABCardSwapscript.m_abcardSwapScript.wincard.sprite = ABCardSwapscript.m_abcardSwapScript.blankCard;
        }
        else
        {
            ABCardSwapScript3.m_abcardSwapScript3.andarCard.sprite = ABCardSwapScript3.m_abcardSwapScript3.baharCard.sprite = ABCardSwapScript3.m_abcardSwapScript3.wincard.sprite = ABCardSwapScript3.m_abcardSwapScript3.blankCard;
        }

        if (FileReader.m_fileReader.m_id == 2)
        {
            StartCoroutine(mainScriptObj.Glowbets());

        }
        // From here on the table takes input again, and the next draw is requested.
        boolInteractable = true;
        Globals.GetLastDraw();
        RestartBroadcastReseiver(false);
    }

    /// <summary>
    /// Flies the round's chips off the table: losing chips go up past the top edge first, then
    /// winning chips go to the lower-left corner, and stopMove runs when the lists are empty.
    /// </summary>
    IEnumerator Move()
    {
        // With nothing to move, or with ecount non-zero, the round goes straight to stopMove.
        if ((Globals.m_looseObj.Count == 0 && Globals.m_winObj.Count == 0) || ecount != 0)
        {
            StartCoroutine("stopMove");
            yield break;
        }

        // Each pass is one animation step; the loop ends when both shared lists have been cleared.
        while (Globals.m_looseObj.Count != 0 || Globals.m_winObj.Count != 0)
        {
            float width = Screen.currentResolution.width;
            float height = Screen.currentResolution.height;

            float dist = 0;

            float distance = 0;

            int j = 0;

            // Targets scale from a 1920x1080 layout: on a 1080-high screen the losing target sits
            // at y 1280, 200 px above the top, and at x 1000 on a 1920-wide screen.
            float canFistYVal = height + 200 * (height / 1080f);

            // The winning target is (150, 100) at 1920x1080, near the lower-left corner.
            float canEndYVAl = ((100 * (height / 1080f)));

            float canFirstXVal = 1000 * (width / 1920);

            float canEndXVAl = 150 * (width / 1920);

            Vector3 canEnd = new Vector3(canEndXVAl, canEndYVAl, 0);
            Vector3 canFirst = new Vector3(canFirstXVal, canFistYVal, 0);

            int k = 0, u = 0;

            // This local counter hides the static win field inside this method.
            int win = 0;

            // Showing each winning chip's first child before moving it; win then counts the
            // entries handled this pass.
            foreach(WinObjs winobj in m_winObj)
            {
                winobj.WinObj.transform.GetChild(0).gameObject.SetActive(true);
                win++;
            }

            yield return new WaitForSeconds(0.01f);
            // Winning chips wait for this else-if: they move only after every losing chip has
            // gone.
            if (Globals.m_looseObj.Count > 0)
            {
                k = 0; j = 0; u = 0; 
                for (j = 0; j < Globals.m_looseObj.Count; j++)
                {
                    // A destroyed chip counts as already finished.
                    if (Globals.m_looseObj[j].LooseObj == null)
                        k++;
                    else
                    {
                        distance = Vector3.Distance(Globals.m_looseObj[j].LooseObj.transform.position, canFirst);
                        // Dividing the step by the distance makes Lerp move the chip m_sped *
                        // deltaTime units per step, a constant speed, whatever the distance left.
                        dist = ((Globals.m_looseObj[j].m_sped * (Time.deltaTime))) / distance;
                            Globals.m_looseObj[j].LooseObj.transform.position = Vector3.Lerp(Globals.m_looseObj[j].LooseObj.transform.position, canFirst, dist);

                        // A chip counts as done once it is within one unit of the target height.
                        if(Globals.m_looseObj[j].LooseObj.transform.position.y > canFistYVal - 1)
                            k++;
                    }
                }

                // Every losing chip is null or done, so the list is cleared; if no winner waits,
                // the round ends here, otherwise the next pass moves the winners.
                if (k == Globals.m_looseObj.Count)
                {
                    
                    Globals.m_looseObj.Clear();
                    if (Globals.m_winObj.Count == 0)
                    {    
                        StartCoroutine("stopMove");
                    }
                }
            }
            else if (Globals.m_winObj.Count > 0)
            {
                u = 0;
                if (win == Globals.m_winObj.Count)
                {
                    for (j = 0; j < Globals.m_winObj.Count; j++)
                    {
                        distance = Vector3.Distance(Globals.m_winObj[j].WinObj.transform.position, canEnd);
                        dist = (Globals.m_winObj[j].m_sped * Time.deltaTime) / distance;
                        Globals.m_winObj[j].WinObj.transform.position = Vector3.Lerp(Globals.m_winObj[j].WinObj.transform.position, canEnd, dist);

                        // Positions are rounded to whole numbers, so a chip counts as arrived once
                        // its x reaches the target x.
                        if ((System.Convert.ToInt32 (Globals.m_winObj[j].WinObj.transform.position.x) <= System.Convert.ToInt32(canEndXVAl)))
                            u++;
                    }

                    if (u == Globals.m_winObj.Count)
                    {
                        m_blink = false;
                        Globals.m_winObj.Clear();

                        StartCoroutine("stopMove");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns every bet spot's Button on or off together; every spot must have a Button component.
    /// </summary>
    public void EnableDisableSelctableObjects(bool interact)
    {
        bool checker = interact;
        for (i = 0; i < betButtonsChilds.Length; i++)
        {
            betButtonsChilds[i].GetComponent<Button>().interactable = checker;
        }
    }

    /// <summary>
    /// Submits the round's bets when the draw type allows it. It checks for at least one stake and
    /// for the lower limits, saves a copy for last bet, locks the table in "O" mode, and sets
    /// timerBetPlaced, which CheckWin requires.
    /// </summary>
    public void OnClickSpinHandler()
    {
        if (drtype.Contains("F") || drtype.Contains("O"))
        {
            // Nothing staked: the player is told and the table is reset.
            if (Globals.TotalBet == 0)
            {
                MessageBox.Show("Please Place a Bet");
                Clear();
                return;
            }
            //check for lower limits
            for (int i = 0; i < betButtonsChilds.Length; i++)
            {
                // An empty spot (stake 0) is fine, but a staked spot must reach its minimum: with
                // lowerLimit 10 a stake of 5 blocks the spin and resets auto spin.
                if (betButtonsChilds[i].currentBet != 0 && betButtonsChilds[i].currentBet < betButtonsChilds[i].lowerLimit)
                {
                    MessageBox.Show("Lower Limit for " + betButtonsChilds[i].name + " is " + betButtonsChilds[i].lowerLimit);
                    AutoSpinControler.thisObj.reset();
                    return;
                }
            }
            deleteBetToggle.isOn = false;
            // New ABCart objects and string copies are made, so later edits to cartList cannot
            // change the saved round.
            previousCartList.Clear();
            foreach (ABCart item in cartList)
            {
                ABCart cart = new ABCart();
                cart.betamt = item.betamt;
                cart.cartObject = new string(item.cartObject.ToCharArray());
                previousCartList.Add(cart);
            }

            if (drtype.Contains("O"))
            {
                // In "O" mode every control is locked until the round ends; the chained assignment
                // also switches the delete toggle off.
                if (Globals.TotalBet != 0)
                {
                    EnableDisableSelctableObjects(false);

                    autoButton.interactable = m_doubleUp.interactable = homeButton.interactable = historyButton.interactable = infoButton.interactable
                        = spinButton.interactable = lastBetButton.interactable = undoButton.interactable = clearButton.interactable
                        = deleteBetToggle.interactable = deleteBetToggle.isOn = false;

                }
            }
            else
            {
                historyButton.interactable = true;
            }

            // timerBetPlaced tells CheckWin whether this round's result has bets to settle.
            if (Globals.TotalBet > 0)
            {
                Client.clientObj.Submit_Data(gameObject);
                timerBetPlaced = true;
            }
            else
            {
                timerBetPlaced = false;
            }


        }
    }

    /// <summary>
    /// Shows the round's outcome: the layout-2 win animation when something was won, or the
    /// Andar/Bahar banner and sound on other layouts. It then refreshes the win text, chip panel
    /// and result bar, and starts settling the chips.
    /// </summary>
    public void ShowWinner()
    {
        if (FileReader.m_fileReader.m_id == 2 && Globals.TotalWin > 0)
        {
            Winanimscript.winanimobj.winanimator.SetTrigger("start");
            Winanimscript.winanimobj.winanimator.SetFloat("speed", 1);
            Winanimscript.win = Globals.TotalWin;
            
        }
        else if(FileReader.m_fileReader.m_id != 2)
        { 
            objWinner.SetActive(true);
            // winnerAndarBahar picks the banner: "A" uses winnerSprite[0] and the Andar sound, "B"
            // uses winnerSprite[1] and the Bahar sound.
            if (Globals.winnerAndarBahar.Contains("A"))
            {
                objWinner.GetComponentInChildren<Image>().sprite = winnerSprite[0];
                winAudio.PlayOneShot(andarWinSound);
            }
            else if (Globals.winnerAndarBahar.Contains("B"))
            {
                objWinner.GetComponentInChildren<Image>().sprite = winnerSprite[1];
                winAudio.PlayOneShot(baharWinSound);
            }
        }

        winText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        StartCoroutine(ABChipScript.thisObj.updatePanel(true));
        // Adds any new results to the bar before the chips start moving.
        ResultBar();
        if(FileReader.m_fileReader.m_id != 2)
        {
            // CheckWin fills the shared win and lose chip lists that Move then animates.
            CheckWin(true);
            StartCoroutine("Move");

        }
        // CheckWin runs here only for layout m_id 2. On other layouts it has already run
        // above, and it clears m_looseObj before refilling it.
        if (FileReader.m_fileReader.m_id == 2)
            CheckWin(true);
    }

    /// <summary>
    /// Sorts each staked spot into a win or a loss against the drawn card, spawning win or lose
    /// chips through its ABMouseEventScript. ABflag decides whether the Andar and Bahar spots can
    /// win.
    /// </summary>
    public void CheckWin(bool ABflag)
    {
        m_winTextGlow = false;
        // Lose entries left over from an earlier call are dropped before new ones are added.
        Globals.m_looseObj.Clear();
        if (Globals.timerBetPlaced == true)
        {
            ABMouseEventScript abMouseEventScript;

            {
                char twoGroup = ' ';
                // Result characters: [0] is the side A or B, [1] the suit C, D, H or S, [2] the
                // rank, with '1' for ace and 'T' for ten.
                char[] s = Globals.resultAndarBahar;
                if (s != null)
                {
                    // Diamonds and hearts count as red, and every other suit as black.
                    char card_type = (s[1] == 'D' || s[1] == 'H') ? 'R' : 'B';
                    // Ranks 8, 9, 10, J, Q and K fall into the high group 'B', a 7 stays ' ' (in
                    // neither group), and the rest fall into the low group 'S': a drawn 7 loses
                    // both "A to 6" and "8 to k".
                    if (s[2] == 'T' || s[2] == 'J' || s[2] == 'Q' || s[2] == 'K' || s[2] == '8' || s[2] == '9')
                    {
                        twoGroup = 'B';
                    }
                    else if (s[2] != '7')
                    {
                        twoGroup = 'S';
                    }
                    // Each cart entry is matched to its spot by object name; the first matching
                    // branch below decides it, and a spot with no match loses.
                    foreach (ABCart items in cartList)
                    {
                        abMouseEventScript = betButtons.transform.Find(items.cartObject).GetComponent<ABMouseEventScript>();
                        {
                            m_showGlow = false;
                            // For "BH7": Heart wins (suit H), Red wins (card_type R), Bahar wins
                            // when ABflag is set, and "A to 6" and "8 to k" lose.
                            if (abMouseEventScript.name == "Heart" && s[1] == 'H')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "spade" && s[1] == 'S')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "diamond" && s[1] == 'D')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "club" && s[1] == 'C')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "Red" && card_type == 'R')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "Black" && card_type == 'B')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "A to 6" && twoGroup == 'S')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "8 to k" && twoGroup == 'B')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "Ace" && s[2] == '1')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name == "10" && s[2] == 'T')
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (abMouseEventScript.name != "10" && abMouseEventScript.name.ToCharArray()[0] == s[2])
                            {
                                m_showGlow = true;
                                m_blink = true;
                            }
                            else if (ABflag && abMouseEventScript.name == "Andar" && s[0] == 'A')
                            {
                                m_showGlow = true;
                                m_blink = true;
                                if (FileReader.m_fileReader.m_id != 2)
                                {
                                    m_winTextGlow = true;
                                    m_winTextSpriteParent.transform.localPosition = m_prevWinTextSpriteParentPos;
                                    m_winTextSpriteParent.GetComponent<Image>().enabled = true;
                                }

                            }
                            else if (ABflag && abMouseEventScript.name == "Bahar" && s[0] == 'B')
                            {
                                m_showGlow = true;
                                m_blink = true;
                                if (FileReader.m_fileReader.m_id != 2)
                                {
                                    m_winTextGlow = true;
                                    // A Bahar win moves the win text down 345 units scaled to a
                                    // 900-high canvas: on a 1800-high canvas that is 690.
                                    m_winTextSpriteParent.transform.localPosition = new Vector3(m_prevWinTextSpriteParentPos.x, m_prevWinTextSpriteParentPos.y - (345 * (GameObject.Find("Canvas").GetComponent<Canvas>().GetComponent<RectTransform>().rect.height / 900f)), m_prevWinTextSpriteParentPos.z);
                                    m_winTextSpriteParent.GetComponent<Image>().enabled = true;
                                }
                            }

                            if (m_showGlow == true)
                            {
                                // The cart's amount becomes the spot's stake before the win chips
                                // are spawned; both branches call WinInstiate.
                                abMouseEventScript.currentBet = items.betamt;
                                if (m_blink)
                                {
                                    abMouseEventScript.WinInstiate();
                                }
                                else
                                    abMouseEventScript.WinInstiate();
                            }
                            else
                            {
                                abMouseEventScript.LooseInstiate();
                            }

                            // Once raised, m_winTextGlow stays true for the remaining cart
                            // entries, so WinTextGlow starts again for each; it only sets the
                            // animator integer.
                            if (m_winTextGlow == true)
                            {
                                m_winTextSpriteParent.SetActive(true);
                                
                                    if (m_winTextSpriteParent.activeSelf)
                                    {
                                        StartCoroutine(WinTextGlow());
                                    }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Switches the win-text animator to state 1 and ends after one frame.
    /// </summary>
    private IEnumerator WinTextGlow()
    {
        {
            m_winAnim.SetInteger("Anim", 1);
        }
        yield return null;
    }

    /// <summary>
    /// Adds result cards to objResultPanel for every entry of AB_ResultList not yet shown, each
    /// holding the drawn card's sprite and an Andar or Bahar mark.
    /// </summary>
    public void ResultBar()
    {

        bool m_turning = false;
        winText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        // The panel keeps one fixed child, so childCount - 1 is the number of cards shown: with 10
        // results and 8 children, cardCount is 3.
        int cardCount = AB_ResultList.Count - (objResultPanel.transform.childCount - 1);
        {
            // The first build, with only the fixed child, shows every result and reveals
            // letestbet.
            if (objResultPanel.transform.childCount == 1)
            {
                cardCount = AB_ResultList.Count;
                letestbet.gameObject.SetActive(true);
                print("win count");
            }
            else
            {
                m_turning = true;
            }
            // A zero or negative cardCount adds nothing.
            for (i = 0; i < cardCount; i++)
            {
                GameObject objCard = Instantiate(objResultElement);
                objCard.transform.SetParent(objResultPanel.transform, false);
                // Each card goes in at sibling index 1, right after the fixed child, so the last
                // one added sits in front.
                objCard.transform.SetSiblingIndex(1);

                char[] resultArray;

                if (m_turning)
                    resultArray = AB_ResultList[AB_ResultList.Count - 1 - (cardCount - 1) + i].ResultArray[0].ToCharArray();
                else
                    resultArray = AB_ResultList[i].ResultArray[0].ToCharArray();

                string resultText = resultArray[0].ToString();
                string fullResultString = "";
                if (m_turning)
                    fullResultString = AB_ResultList[AB_ResultList.Count - 1 - (cardCount - 1) + i].ResultArray[0];
                else
                    fullResultString = AB_ResultList[i].ResultArray[0];
                // Sprite index is the suit base (C 0, D 13, H 26, S 39) plus the rank offset
                // ('1'..'9' give 0..8, T 9, J 10, Q 11, K 12): "AH5" gives 26 + 4 = 30.
                int cardIndex = 0;
                if (fullResultString[1] == 'C')
                    cardIndex = 0;
                else if (fullResultString[1] == 'D')
                    cardIndex = 13;
                else if (fullResultString[1] == 'H')
                    cardIndex = 26;
                else if (fullResultString[1] == 'S')
                    cardIndex = 39;
                if (fullResultString[2] >= '1' && fullResultString[2] <= '9')
                    cardIndex += fullResultString[2] - '1';
                else if (fullResultString[2] == 'T')
                    cardIndex += 9;
                else if (fullResultString[2] == 'J')
                    cardIndex += 10;
                else if (fullResultString[2] == 'Q')
                    cardIndex += 11;
                else if (fullResultString[2] == 'K')
                    cardIndex += 12;
                switch (resultText)
                {
                    case "A":
                        // Layouts other than 2 write the side as text on the card; layout 2 uses
                        // the ASprite or BSprite badge and the ABCardSwapScript3 deck.
                        if(FileReader.m_fileReader.m_id !=2)
                        {
                            objCard.transform.GetChild(0).GetComponentInChildren<Image>().sprite = ABCardSwapscript.m_abcardSwapScript.cards[cardIndex];
                            objCard.transform.GetChild(0).transform.GetChild(0).GetComponentInChildren<Text>().text = "ANDAR";

                        }
                        else
                        {
                            objCard.transform.GetChild(0).GetComponentInChildren<Image>().sprite = ABCardSwapScript3.m_abcardSwapScript3.cards[cardIndex];
                            objCard.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = ASprite;
                        }
                        break;

                    case "B":

                        if(FileReader.m_fileReader.m_id != 2)
                        { 
                            objCard.transform.GetChild(0).GetComponentInChildren<Image>().sprite = ABCardSwapscript.m_abcardSwapScript.cards[cardIndex];
                            objCard.transform.GetChild(0).transform.GetChild(0).GetComponentInChildren<Text>().text = "BAHAR";
                            // On layouts other than 2, the Bahar label's background is set to
                            // black.
                            objCard.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().color = Color.black;
                      }


                        else
                        {
                            objCard.transform.GetChild(0).GetComponentInChildren<Image>().sprite = ABCardSwapScript3.m_abcardSwapScript3.cards[cardIndex];
                            objCard.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = BSprite;
                        }

                        break;
                    default:
                        break;
                }

                // Scrolls the bar back to its start after each card is added.
                objResultPanel.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

              
                // The card now at index 2 held the front spot before this insert, so it gets
                // standSprite on its second child's image.
                if (objResultPanel.transform.childCount > 2)
                {
                    if(standSprite != null)
                        objResultPanel.transform.GetChild(2).GetChild(1).GetComponentInChildren<Image>().sprite = standSprite;
                }

            }
        }
    }

    /// <summary>
    /// Plain static wrapper around chipSelected.
    /// </summary>
    public static int ChipSelected
    {
        get
        {
            return chipSelected;
        }
        set
        {
            chipSelected = value;
        }
    }

    /// <summary>
    /// Plain static wrapper around deleteBetFlag.
    /// </summary>
    public static bool DeleteBetFlag
    {
        get
        {
            return deleteBetFlag;
        }
        set
        {
            deleteBetFlag = value;
        }
    }

    /// <summary>
    /// Listener for the delete-bet toggle. Turning it on without bets is refused, and setting isOn
    /// back to false calls this listener again through the else branch.
    /// </summary>
    void DeleteBetToggleValueChanged(Toggle toggle)
    {
        if (toggle.isOn && cartList.Count == 0)
        {
            MessageBox.Show("No Bet Placed");
            toggle.isOn = false;
            return;
        }
        if (toggle.isOn)
        {
            // While deleting, the chip overlays are shown and double-up and last bet are locked.
            DeleteBetEventHandler(true);
            DeleteBetFlag = true;
            m_doubleUp.interactable = false;
            lastBetButton.interactable = false;
        }
        else
        {
            DeleteBetFlag = false;
            DeleteBetEventHandler(false);
            // Double-up and last bet come back only when a previous round exists to build on.
            if (previousCartList.Count > 0)
            {
                m_doubleUp.interactable = true;
                lastBetButton.interactable = true;
            }
            else
            {
                m_doubleUp.interactable = false;
                lastBetButton.interactable = false;
            }
        }
    }

    /// <summary>
    /// Shows or hides the "Overlay" child of every placed chip; each chip must have one.
    /// </summary>
    public void DeleteBetEventHandler(bool input)
    {
        for (int i = 0; i < CoinInstances.Count; i++)
        {
            CoinInstances[i].transform.Find("Overlay").gameObject.SetActive(input);
        }
    }
    /// <summary>
    /// Resets the table for a new round: undo history, chip lists, totals, every spot's stake, all
    /// objects tagged "Chip" and the cart. Outside auto spin it also puts the buttons back in their
    /// idle state.
    /// </summary>
    public void Clear()
    {
        undostack.Clear();
        undoButton.interactable = false;
        Globals.m_looseObj.Clear();
        Globals.m_winObj.Clear();
        Globals.TotalBet = 0;
        Globals.TotalWin = 0;
        winText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

        for (i = 0; i < betButtonsChilds.Length; i++)
        {
            // Stakes are reset on the spot scripts themselves; cartList is emptied further down.
            betButtonsChilds[i].currentBet = 0;
        }

        foreach (GameObject goChip in GameObject.FindGameObjectsWithTag("Chip"))
        {
            Destroy(goChip);
        }

        // Only layout 2 shows each spot's stake in a "BetText" label.
        if (FileReader.m_fileReader.m_id == 2)
        {

            foreach(ABMouseEventScript abme in betButtonsChilds)
            {
                abme.transform.Find("BetText").gameObject.GetComponent<Text>().text = "";
            }
        }

        cartList.Clear();

        print(AutoSpinControler.thisObj.spin + "spin");
        // The buttons are reset only when no auto spin is counting; during auto spin they keep
        // their current state.
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            if(FileReader.m_fileReader.m_id !=2)
            {
                m_doubleUp.gameObject.SetActive(false);

            }

            m_doubleUp.interactable = false;
            // Last bet is offered again only when a previous round is stored.
            if (previousCartList.Count > 0)
            {
                lastBetButton.gameObject.SetActive(true);
                lastBetButton.interactable = true;
            }
            autoInputField.interactable = true;
            EnableDisableSelctableObjects(true);

            {
                spinButton.interactable = false;
            }

            autoButton.interactable = true;
            clearButton.interactable = false;
            deleteBetToggle.interactable = false;
            homeButton.interactable = true;
            // While the auto-spin flag is raised, history and info stay as they are.
            if (!AutoSpinControler.thisObj.flag)
            {
                historyButton.interactable = true;
                infoButton.interactable = true;
            }

        }

        // Stops the auto-spin loop after every Clear.
        AutoSpinControler.thisObj.loop = false;

        objWinner.SetActive(false);

        // Only the list of references is emptied here.
        CoinInstances.Clear();
    }

    /// <summary>
    /// Replaces the cart entry for input's spot, or adds input when the spot has no entry yet.
    /// </summary>
    public void AddToCart(ABCart input)
    {
        try
        {
            // No match: Find gives null, IndexOf gives -1, and cartList[-1] throws
            // ArgumentOutOfRangeException, which the catch turns into an Add.
            index = cartList.IndexOf(cartList.Find(o1 => o1.cartObject == input.cartObject));
            cartList[index] = input;
        }
        catch(System.ArgumentOutOfRangeException)
        {
            cartList.Add(input);
        }
    }

    /// <summary>
    /// Creates a message box from the prefab, shows msg in it and centres it under main's parent.
    /// </summary>
    public void DispalyMessage(string msg)
    {
        GameObject m_massagebox = Instantiate(massageBox);
        m_massagebox.GetComponent<ABMassageBoxScript>().massage.text = msg;
        m_massagebox.transform.SetParent(main.transform.parent);
        m_massagebox.transform.localPosition = Vector2.zero;
    }

    /// <summary>
    /// Places the previous round's bets again. Outside auto spin the table is cleared first, so the
    /// stakes replace rather than add. Bets are added one at a time while the balance covers them.
    /// </summary>
    public void OnClickLastBet()
    {
        {
            if (previousCartList.Count == 0)
            {
                MessageBox.Show("No Last Bet Available");
                return;
            }
            Globals.TotalWin = 0;
            if (AutoSpinControler.thisObj.spin == 0)
            {
                // After this Clear the cart is empty, so the limit check below finds nothing to
                // refuse.
                Clear();
            }
            string sst;
            if (GetLimits(out sst))
            {
                MessageBox.Show("Your upper Limit reached in " + sst);
                return;
            }
            // firstAdded marks where this loop's entries start. With UserMoney 500 and three
            // previous bets of 200, the third fails (200 > 100) and only the two entries added
            // here are removed.
            int firstAdded = cartList.Count;
            foreach (ABCart cartcheck in previousCartList)
            {
                // Each previous bet is checked against the money left after the bets added so far
                // in this loop. On failure TotalBet is reset, and carts already added in this loop
                // are removed from cartList.
                if (cartcheck.betamt > Globals.UserMoney - Globals.TotalBet)
                {
                    MessageBox.Show("Low Balance");
                    Globals.TotalBet = 0;
                    cartList.RemoveRange(firstAdded, cartList.Count - firstAdded);
                    return;
                }
                ABCart cart = new ABCart();
                cart.betamt = cartcheck.betamt;
                cart.cartObject = new string(cartcheck.cartObject.ToCharArray());
                cartList.Add(cart);
                Globals.TotalBet += cart.betamt;
            }
            foreach (ABCart cart in cartList.ToArray()) // InstantiateOnTable replaces the entries (AddToCart)
            {
                // Clearing the spot's instance before setting its stake makes InstantiateOnTable
                // draw the chips again.
                betButtons.transform.Find(cart.cartObject).GetComponent<ABMouseEventScript>().instance = null;
                betButtons.transform.Find(cart.cartObject).GetComponent<ABMouseEventScript>().currentBet = cart.betamt;
                betButtons.transform.Find(cart.cartObject).GetComponent<ABMouseEventScript>().InstantiateOnTable();
            }

            // One undo entry covers the whole replay. With betamt 1 the 'L' branch of Undone
            // computes stake - stake/1 = 0, so each replayed spot is removed.
            undostack.Push(new Undo() { cartItem = new ABCart() { cartObject = null, betamt = 1 }, operation = 'L' });
            lastBetButton.interactable = false;
            // Outside auto spin the table becomes editable: double-up shows, undo, clear and
            // delete turn on, and spin turns on unless the auto-spin window is open.
            if (AutoSpinControler.thisObj.spin == 0)
            {
                if(FileReader.m_fileReader.m_id!=2)
                {
                    lastBetButton.gameObject.SetActive(false);
                }

                m_doubleUp.gameObject.SetActive(true);
                m_doubleUp.interactable = true;
                undoButton.interactable = true;
                if (!AutoSpinControler.thisObj.window.activeSelf)
                {
                    spinButton.interactable = true;
                }
                clearButton.interactable = true;
                deleteBetToggle.interactable = true;
            }
        }
    }

    /// <summary>
    /// Pops one undo entry and reverts it on its spot's script and on TotalBet, then adjusts the
    /// buttons. Switching the delete toggle off first calls its listener.
    /// </summary>
    public void Undone()
    {
        deleteBetToggle.isOn = false;
        if (undostack.Count > 0)
        {

            Undo item = undostack.Pop();
            if (item.operation == 'A')
            {
                // An add that brought the spot to exactly this amount is undone by removing the
                // bet; otherwise only the amount is taken off, for example 150 - 50 leaves 100.
                if ((betButtons.transform.Find(item.cartItem.cartObject).GetComponent<ABMouseEventScript>().currentBet - item.cartItem.betamt) == 0)
                {
                    betButtons.transform.Find(item.cartItem.cartObject).GetComponent<ABMouseEventScript>().RemoveBet();
                }
                else
                {
                    betButtons.transform.Find(item.cartItem.cartObject).GetComponent<ABMouseEventScript>().currentBet -= item.cartItem.betamt;
                    betButtons.transform.Find(item.cartItem.cartObject).GetComponent<ABMouseEventScript>().InstantiateOnTable();
                    Globals.TotalBet -= item.cartItem.betamt;
                }
            }
            else if (item.operation == 'R')
            {
                // A removed amount is put back on the spot and counted in TotalBet again.
                betButtons.transform.Find(item.cartItem.cartObject).GetComponent<ABMouseEventScript>().currentBet += item.cartItem.betamt;
                betButtons.transform.Find(item.cartItem.cartObject).GetComponent<ABMouseEventScript>().InstantiateOnTable();
                Globals.TotalBet += item.cartItem.betamt;
            }
            else if (item.operation == 'L')
            {
                foreach (ABCart carItem in previousCartList)
                {
                    // 'L' divides by betamt: for a double-up (2) a stake of 100 goes back to 100 -
                    // 50 = 50; for a last bet (1) it goes to 0 and the spot is removed.
                    int lastBet = betButtons.transform.Find(carItem.cartObject).GetComponent<ABMouseEventScript>().currentBet / item.cartItem.betamt;
                    lastBet = betButtons.transform.Find(carItem.cartObject).GetComponent<ABMouseEventScript>().currentBet - lastBet;
                    if (lastBet > 0)
                    {
                        betButtons.transform.Find(carItem.cartObject).GetComponent<ABMouseEventScript>().currentBet = lastBet;
                        betButtons.transform.Find(carItem.cartObject).GetComponent<ABMouseEventScript>().InstantiateOnTable();
                        Globals.TotalBet -= lastBet;
                    }
                    else
                    {
                        betButtons.transform.Find(carItem.cartObject).GetComponent<ABMouseEventScript>().RemoveBet();
                    }
                }
            }

            // With the history used up, undo turns off and last bet is offered again when a
            // previous round exists.
            if (undostack.Count <= 0)
            {
                undoButton.interactable = false;
                if (previousCartList.Count != 0)
                {
                    if(FileReader.m_fileReader.m_id!=2)
                    {
                        m_doubleUp.gameObject.SetActive(false);

                    }
                    lastBetButton.gameObject.SetActive(true);
                    lastBetButton.interactable = true;
                }
            }
            // Nothing staked any more, so spin, clear and delete turn off.
            if (Globals.TotalBet == 0)
            {
                spinButton.interactable = false;
                clearButton.interactable = false;
                deleteBetToggle.interactable = false;

            }
        }
        else
        {
            undoButton.interactable = false;
        }

    }

    /// <summary>
    /// Removes the cart entry for input's spot; a spot with no entry leaves the cart unchanged.
    /// </summary>
    public void RemoveFromCart(ABCart input)
    {
        int index;
        ABCart tempCartItem = cartList.Find(o => o.cartObject == input.cartObject);
        index = cartList.IndexOf(tempCartItem);
        if (tempCartItem != null)
        {
            cartList.RemoveAt(index);
        }

    }

    /// <summary>
    /// Returns true at the first cart entry whose stake, doubled, would pass its spot's upperLimit,
    /// and names that spot's group from its tag in mybetplace. For example, a stake of 600 with
    /// limit 1000 gives 1200 &gt; 1000. On false, mybetplace is "".
    /// </summary>
    public bool GetLimits(out string mybetplace)
    {
        foreach (ABCart items in cartList)
        {
            ABMouseEventScript abmouseevent = betButtons.transform.Find(items.cartObject).GetComponent<ABMouseEventScript>();
            switch (abmouseevent.gameObject.tag)
            {
                case "AndarBahar":
                    mybetplace = "Andar / Bahar";
                    break;
                case "Single":
                    mybetplace = "Single Card";
                    break;
                case "ThirteenGroup":
                    mybetplace = "Heart/Spade/Club/Diamond ";
                    break;
                case "TwentySixGroup":
                    mybetplace = "BLACK/RED";
                    break;
                case "SixGroup":
                    mybetplace = "Ato6/8toK";
                    break;
                // A spot with an unlisted tag gets an empty group name.
                default: mybetplace = "";
                    break;
            }

            if ((abmouseevent.currentBet + abmouseevent.currentBet) > abmouseevent.upperLimit)
                return true;
        }
        mybetplace = "";
        return false;
    }

    /// <summary>
    /// Fills the six payout lines as "1 : pay - 1", so a pay value of 2 shows "1 : 1"; the order of
    /// objInfo's children must match these six rates.
    /// </summary>
    private void openInformation()
    {
        objInfoWindow.SetActive(true);

        objInfo.transform.GetChild(0).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(AB_ABPay1stCard.ToString()) - 1);
        objInfo.transform.GetChild(1).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(AB_ABPay.ToString()) - 1);
        objInfo.transform.GetChild(2).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(AB_SixCardPay.ToString()) - 1);
        objInfo.transform.GetChild(3).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(AB_CardTypePay.ToString()) - 1);
        objInfo.transform.GetChild(4).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(AB_ColorPay.ToString()) - 1);
        objInfo.transform.GetChild(5).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(AB_PCardPay.ToString()) - 1);
    }

    public void closeInformation()
    {
        objInfoWindow.SetActive(false);
    }

    /// <summary>
    /// Leaves the table: turns all ten chips back on, clears the round and the shared history, draw
    /// and result globals, then loads the scene named by m_gameName[m_gameIndex].
    /// </summary>
    void BackToMenu()
    {
        Globals.m_chipON_OFF = new bool[] { true, true, true, true, true, true, true, true, true, true };
        Exit = true;
        Clear();
        previousCartList.Clear();
        Globals.DrawTimeArray = null;
        Globals.AB_ResultList.Clear();
        Globals.listHistory.Clear();
        Globals.TotalBet = 0;
        Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        Globals.currentGameLevel = -1;
        ClearAllGlobalsVar();
        // LoadScene takes effect after this frame, so the lines below still run against the
        // current scene.
        SceneManager.LoadScene(m_gameName[m_gameIndex]);
        RestartBroadcastReseiver(false);
        ecount = 0;
        Globals.totalBettext = null;
        Globals.totalWinText = null;
    }

    /// <summary>
    /// True when a previous round is stored for last bet or double-up.
    /// </summary>
    public bool isLastBetAvailable()
    {
        if (previousCartList.Count > 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Adds history rows for listHistory indexes startHistoryindex up to endHistoryindex - 1,
    /// stopping at the list's end. Rows that share a draw show the opening balance only on the
    /// first row and the closing balance only on the last, and rows matching a series tuple are
    /// highlighted.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {

        int prev = 0;
        int next = 0;
        double totalbet = 0;
        double horddentity = 0;

        bool found = false;
        for (int i = startHistoryindex; i < endHistoryindex; i++)
        {
            if (i >= listHistory.Count)
                break;
            found = false;
            GameObject panel = null;
            // With isrolling non-zero the "HistoryElementRC" template is used, which can carry a
            // Rolling cell.
            if (isrolling == 0)
            {
                panel = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
            }
            else
            {
                panel = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElementRC").gameObject);
            }

            char[] resultArray = listHistory[i].result.ToCharArray();

            // A row is marked found when an 'A' tuple meets an Andar result, or a 'B' tuple a
            // Bahar result, and the record's resultArray values differ by a multiple of 13.
            // Setting j to nooftupple ends the scan.
            for (int j = 0; j < listHistory[i].nooftupple; j++)
            {
                switch (listHistory[i].series[j].ToCharArray()[0])
                {
                    case 'A':
                        if (resultArray[0] == 'A' && (listHistory[i].resultArray[0] - listHistory[i].resultArray[2]) % 13 == 0)
                        {
                            found = true;
                            j = listHistory[i].nooftupple;
                        }
                        break;
                    case 'B':
                        if (resultArray[0] == 'B' && (listHistory[i].resultArray[0] - listHistory[i].resultArray[1]) % 13 == 0)
                        {
                            found = true;
                            j = listHistory[i].nooftupple;
                        }
                        break;
                }
            }

            panel.transform.SetParent(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform, false);
            // Each row goes to the top of the list, so later records appear above earlier ones.
            panel.transform.SetSiblingIndex(0);
            panel.SetActive(true);
            if (i == 0)
            {
                panel.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = listHistory[i].open_bal;
            }
            else
            {
                if (i < listHistory.Count)
                {
                    // Draw times are compared with colons removed and parsed as integers. Draws
                    // 10:15, 10:15, 10:30 put the opening balance on rows 0 and 2 and the closing
                    // balance on rows 1 and 2.
                    int tempprev = System.Convert.ToInt32(listHistory[i].play_draw.Replace(":", ""));
                    prev = System.Convert.ToInt32(listHistory[i - 1].play_draw.Replace(":", ""));

                    if (tempprev == prev)
                    {
                        panel.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        panel.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = listHistory[i].open_bal;
                    }
                }
                else
                {
                    panel.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }

            }

            if (i == listHistory.Count - 1)
            {
                panel.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = listHistory[i].close_bal;
            }
            else
            {
                if (i >= 0)
                {

                    int tempprev = System.Convert.ToInt32(listHistory[i].play_draw.Replace(":", ""));
                    next = System.Convert.ToInt32(listHistory[i + 1].play_draw.Replace(":", ""));

                    if (tempprev == next)
                    {
                        panel.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        panel.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = listHistory[i].close_bal;
                    }


                }
                else
                {
                    panel.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }


            }

            panel.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = listHistory[i].play_draw;
            panel.transform.Find("TransactionID").GetComponentInChildren<Text>().text = listHistory[i].trans_id;
            panel.transform.Find("Date").GetComponentInChildren<Text>().text = listHistory[i].date;

            // Stored bets are scaled by ABMrp for display.
            double temptotalbet = float.Parse(listHistory[i].total_bet) * ABMrp;
            totalbet += temptotalbet;

            panel.transform.Find("TotalBet").GetComponentInChildren<Text>().text = temptotalbet.ToString();
            panel.transform.Find("TotalWin").GetComponentInChildren<Text>().text = listHistory[i].total_win;
            panel.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = listHistory[i].bal_cr_dr;

            if ((panel.transform.Find("Rolling")) != null)
            {
                panel.transform.Find("Rolling").GetComponentInChildren<Text>().text = listHistory[i].rolling_com;
            }

            if (found == true)
            {
                panel.transform.Find("OpeningBalance").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("ClosingBalance").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("PlayDraw").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("TransactionID").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("Date").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("TotalBet").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("TotalWin").GetComponent<Image>().color = Color.yellow;
                panel.transform.Find("BalanceChange").GetComponent<Image>().color = Color.yellow;

                if ((panel.transform.Find("Rolling")) != null)
                {
                    panel.transform.Find("Rolling").GetComponent<Image>().color = Color.yellow;
                }
            }

            // Transaction type 128 rows also show the winning side and the drawn card, using the
            // same suit and rank index as ResultBar and the ABCardSwapscript deck.
            if (listHistory[i].trantype == 128)
            {
                string temp = listHistory[i].result;
                if (temp[0] == 'A')
                {
                    panel.transform.Find("Result").Find("Result panel").Find("Win AB card ").GetComponent<Image>().sprite = winandarcard;
                }

                else if (temp[0] == 'B')
                {
                    panel.transform.Find("Result").Find("Result panel").Find("Win AB card ").GetComponent<Image>().sprite = winbaharcard;
                }

                int cardIndex = 0;
                if (temp[1] == 'C')
                    cardIndex = 0;
                else if (temp[1] == 'D')
                    cardIndex = 13;
                else if (temp[1] == 'H')
                    cardIndex = 26;
                else if (temp[1] == 'S')
                    cardIndex = 39;
                if (temp[2] >= '1' && temp[2] <= '9')
                    cardIndex += temp[2] - '1';
                else if (temp[2] == 'T')
                    cardIndex += 9;
                else if (temp[2] == 'J')
                    cardIndex += 10;
                else if (temp[2] == 'Q')
                    cardIndex += 11;
                else if (temp[2] == 'K')
                    cardIndex += 12;

                panel.transform.Find("Result").Find("Result panel").Find("Win main card").GetComponent<Image>().sprite = ABCardSwapscript.m_abcardSwapScript.cards[cardIndex];

                try
                {
                    // A total_win that cannot be converted adds nothing.
                    horddentity += System.Convert.ToInt32(listHistory[i].total_win);
                }
                catch (Exception)
                {
                    horddentity += 0;
                }
            }
            // Both cells keep the transaction id for their ABHistoryDetailScript.
            panel.transform.Find("TotalBet").GetComponent<ABHistoryDetailScript>().TransactionID = System.Convert.ToInt32(listHistory[i].trans_id);
            panel.transform.Find("TotalWin").GetComponent<ABHistoryDetailScript>().TransactionID = System.Convert.ToInt32(listHistory[i].trans_id);
        }
        tempHistory.SetActive(true);
        // The grand totals come from Globals, with the bet total scaled by ABMrp like each row.
        GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = (grandbet * ABMrp).ToString();
        GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = (grandwin).ToString();
    }

    /// <summary>
    /// A simpler history list: rows are appended in order, PlayDraw shows the 1-based position, and
    /// there are no balance, date or highlight columns.
    /// </summary>
    public void LoadHistoryKJ(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {

        double totalbet = 0;
        double horddentity = 0;
        for (int i = startHistoryindex; i < endHistoryindex; i++)
        {
            if (i >= listHistory.Count)
                break;
            GameObject panel = null;
            // The template comes from Back/Panel only when isrolling is 0 on layouts other than 2;
            // every row is parented to Panel/PanelHistoryList.
            if (isrolling == 0)
            {
                if (FileReader.m_fileReader.m_id != 2)
                {
                    panel = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
                }
                else
                {
                    panel = Instantiate(tempHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
                }

            }
            else
            {
                panel = Instantiate(tempHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
            }

            char[] resultArray = listHistory[i].result.ToCharArray();

            for (int j = 0; j < listHistory[i].nooftupple; j++)
            {
                switch (listHistory[i].series[j].ToCharArray()[0])
                {
                    case 'A':
                        if (resultArray[0] == 'A' && (listHistory[i].resultArray[0] - listHistory[i].resultArray[2]) % 13 == 0)
                        {
                            j = listHistory[i].nooftupple;
                        }
                        break;
                    case 'B':
                        if (resultArray[0] == 'B' && (listHistory[i].resultArray[0] - listHistory[i].resultArray[1]) % 13 == 0)
                        {
                            j = listHistory[i].nooftupple;
                        }
                        break;
                }
            }
            panel.transform.SetParent(tempHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform, false);
            panel.SetActive(true);

            panel.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = (i + 1).ToString();
            panel.transform.Find("TransactionID").GetComponentInChildren<Text>().text = listHistory[i].trans_id;

            double temptotalbet = float.Parse(listHistory[i].total_bet) * ABMrp;
            totalbet += temptotalbet;

            panel.transform.Find("TotalBet").GetComponentInChildren<Text>().text = temptotalbet.ToString();
            panel.transform.Find("TotalWin").GetComponentInChildren<Text>().text = listHistory[i].total_win;

            {
                try
                {
                    horddentity += System.Convert.ToInt32(listHistory[i].total_win);
                }
                catch (Exception)
                {
                    horddentity += 0;
                }
            }
        }
        tempHistory.SetActive(true);
    }

    /// <summary>
    /// Blinks the "glow" child of every bet spot three times, 0.5 s on and 0.5 s off, about three
    /// seconds in all; each spot needs a "glow" child.
    /// </summary>
    public IEnumerator Glowbets()
    {
        for (int glowcount = 0; glowcount < 3;)
        {
            foreach (ABMouseEventScript a in betButtonsChilds)
            {
                a.transform.Find("glow").gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(0.5f);

            foreach (ABMouseEventScript a in betButtonsChilds)
            {
                a.transform.Find("glow").gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.5f);
            glowcount++;

        }
    }
    /// <summary>
    /// Only waits for the end of the current frame.
    /// </summary>
    public IEnumerator WinCounter()
    {
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Opens the info window and, at the end of this frame, switches its history toggle on through
    /// ToggleValueChanged; the window must have an InfoScript.
    /// </summary>
    public void InfoWindowShow(Button btName)
    {
        objInfoWindow.SetActive(true);
        StartCoroutine(ToggleValueChanged(objInfoWindow.GetComponent<InfoScript>().toggleHistory));
    }

    /// <summary>
    /// Setting isOn at end of frame runs after the window was activated in the same frame, and it
    /// also fires the toggle's listeners.
    /// </summary>
    IEnumerator ToggleValueChanged(Toggle toggle)
    {
        yield return new WaitForEndOfFrame();
        toggle.isOn = true;
    }
}
