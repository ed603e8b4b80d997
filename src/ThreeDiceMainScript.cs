/*
 * Runs a three-dice betting table in Unity. Start wires the buttons and resets the shared Globals.
 * Bets collect in the static cartList and on the bet buttons. Pressing spin copies cartList into
 * previousBet and submits the round. AnimationStart splits the three-digit result into winners and
 * throws the dice. CheckWin then scores every entry of previousBet by the name of its button. Move
 * slides the losing and winning chips to their targets, and stopMove clears the table for the next
 * round. Last bet, double up and undo all read previousBet and undoStack. Other scripts reach this
 * object's UI through the static mainScript and TotalBet.
 */
using Drarolia;
using Drarolia.Math;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One instance per scene. Start stores it in mainScript, so the static TotalBet setter can reach
/// this instance's buttons.
/// </summary>
public class ThreeDiceMainScript: MonoBehaviour
{
    #region Variables

    public GameObject objServerTime;//object name declared
    public Button autoButton;//button name declared
    public RectTransform settingsMask;
    public Button historyButton;  //button name declared
    /// <summary>
    /// Set by CheckWin when any bet wins. While it is true, Update starts Globals.ColorCount every
    /// frame, and Move shows the first child of each win object. Move clears it once the win chips
    /// arrive.
    /// </summary>
    bool m_blink;
    public Button infoButton; //button name declared
    public GameObject objInfo;
    public Button infoCloseButton; //button name declared
    public Button homeButton; //button name declared
    public Animator diceAnimator; //animation name declared
    public Button clearButton; //button name declared
    public Button undoButton; //button name declared
    public Button lastBetButton; //button name declared
    public Button spinButton; //button name declared
    public GameObject messageBox;
    public GameObject betButtons;
    public Image tableOverlay;
    public Text balanceText;
    public Text totalBetText;
    public Text totalWinText;
    public Toggle deleteBetToggle;
    public Toggle settings;
    /// <summary>
    /// Replaced in Start by the ThreeDiceButtonMouseEvent components under betButtons.
    /// SpinButtonOnclickHandler checks only the first Globals.NumberOfButtons of them, in this
    /// order.
    /// </summary>
    public ThreeDiceButtonMouseEvent[] betButtonsChilds;
    /// <summary>
    /// Start copies these into the static chips array, which has ten slots, so more than ten
    /// prefabs would make Array.Copy throw.
    /// </summary>
    public GameObject[] chipPrefabs;
    /// <summary>
    /// Three die renderers. AnimationStart shuffles which renderer gets which die result.
    /// </summary>
    public MeshRenderer[] dice;
    /// <summary>
    /// Indexed as slot*6 + face-1, so it needs three blocks of six materials, one block for each
    /// die slot.
    /// </summary>
    public Material[] dieMaterials;
    public static int level;
    public static GameObject coinInstancesContainer;//object name declared
    public static ThreeDiceMainScript mainScript;
    /// <summary>
    /// Static loop counter shared by SpinButtonOnclickHandler, Reload and DeleteBetEventHandler, so
    /// none of these may call another from inside its loop.
    /// </summary>
    static int i;
    public static bool deleteBetFlag = false;
    /// <summary>
    /// Decoded in Awake. Containing "O" selects the spin-button mode (result from
    /// Globals.valTDSpin), and containing "F" selects the countdown mode (result from
    /// Globals.valTDTimer).
    /// </summary>
    public static string drtype = "";
    public static bool Exit = false;
    /// <summary>
    /// Scratch space for the three faces, filled by SeparateNumbers. ResultBar, AnimationStart and
    /// CheckWin each overwrite it, so read it right after the SeparateNumbers call that set it.
    /// </summary>
    public static int[] winners = new int[3];
    public static float ParTriolowerLimit;
    public static float ParTrioupperLimit;
    public static float AnyTriolowerLimit;
    public static float AnyTrioupperLimit;
    public static float SMEOlowerLimit;
    public static float SMEOupperLimit;
    public static float ParDoublelowerLimit;
    public static float ParDoubleupperLimit;
    public static float AnyDoublelowerLimit;
    public static float AnyDoubleupperLimit;
    public static float AnyOnelowerLimit;
    public static float AnyOneupperLimit;
    public static float TotallowerLimit;
    public static float TotalupperLimit;
    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }
    public static GameObject[] chips;
    /// <summary>
    /// Chip objects whose "Overlay" child DeleteBetEventHandler switches. The TotalBet setter
    /// replaces the list, without destroying the objects, when the total drops to zero.
    /// </summary>
    public static List<GameObject> coinInstances;
    /// <summary>
    /// Bets of the current round. AddToCart keeps at most one entry per myBet.
    /// </summary>
    public static List<TDMyCart> cartList;
    /// <summary>
    /// Copy of cartList taken when spin is pressed. Last bet, double up, CheckLimit, CheckWin and
    /// undo of 'L' records all read it.
    /// </summary>
    public static List<TDMyCart> previousBet;
    /// <summary>
    /// Each record holds an operation: 'A' for an add, 'R' for a remove, or 'L' for a last bet or
    /// double up, which stores its multiplier in myQuantity.
    /// </summary>
    public static Stack<TDUndo> undoStack;
    static int chipSelected = 0;
    public static double totalWin = 0;
    public Button m_doubleUp;
    List<int> m_t = new List<int>();
    public GameObject objPlay;
    public GameObject objCountdownTimer;
    public static List<GameObject> m_lastInsatnce;
    float DrawTime;
    public GameObject objResultPanel;
    public GameObject objResultElement;
    public Sprite[] resultSprites;
    public Toggle[] m_toggleChips;
    public Toggle[] m_toggleSelectedChips;
    public GameObject m_cnsInformation;
    /// <summary>
    /// Sum of previousBet quantities, recomputed at each AnimationStart.
    /// </summary>
    public int totalLastBet = 0;
    /// <summary>
    /// Written by CheckLimit from the tag of the bet it checks, and shown in the upper-limit
    /// message.
    /// </summary>
    int m_upperLimit;
    int m_reminder;
    string m_currentName;
    public AudioClip m_diceRoll;
    public AudioClip win;
    public AudioSource m_audio;
    #endregion
    bool m_result = false;
    int m_timer;
    int Total;
    bool m_chipCall;
    public int GlobalWin;
    public Canvas m_canvas;
    public Text txtplayerid;
    public Text txttranid;
    public GameObject m_downObj;
    public GameObject m_upObj;
    public InputField autoInputfield;
    public Text m_min;
    public Text m_max;

    void Awake()
    {
        // Awake runs before Start, so drtype is decoded before Start and AnimationStart test it
        // for "F" or "O".
        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        m_audio = GetComponent<AudioSource>();
    }
    /// <summary>
    /// ThreeDice start level
    /// </summary>
    void Start()
    {
        // Resets the transaction id and the blink and timer flags in Globals before any round of
        // this table starts.
        Client.clientObj.trans_id = 0;
        Globals.m_timerOff = 0;
        Globals.m_timeron = 0;
        Globals.m_blnk = true;
        Globals.m_blinkOn = false;
        Globals.m_blinkOff = true;
        VirtualKeybourdScript.current = EventSystem.current;
        print("TD start");
        // Must come before TotalBet = 0 below, because the TotalBet setter dereferences
        // mainScript.
        mainScript = this;
        Globals.balanceText = balanceText;
        Globals.totalWinText = totalWinText;
        Globals.totalBettext = totalBetText;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        txtplayerid.text = "PlayId: " + Globals.machine.ToString();
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        // Shows the first min and max of the limit entry at index currentGameLevel-1, for example
        // level 3 reads Globals.limit[2]. A level outside 1 to 5 leaves both labels as they are.
        if (m_min != null && m_max != null)
        {
            if (Globals.currentGameLevel == 1)
            {
                m_min.text = "Min: " + Globals.limit[0].ld0[0].ToString();
                m_max.text = "Max: " + Globals.limit[0].ld1[0].ToString();
            }
            if (Globals.currentGameLevel == 2)
            {
                m_min.text = "Min: " + Globals.limit[1].ld0[0].ToString();
                m_max.text = "Max: " + Globals.limit[1].ld1[0].ToString();
            }
            if (Globals.currentGameLevel == 3)
            {
                m_min.text = "Min: " + Globals.limit[2].ld0[0].ToString();
                m_max.text = "Max: " + Globals.limit[2].ld1[0].ToString();
            }
            if (Globals.currentGameLevel == 4)
            {
                m_min.text = "Min: " + Globals.limit[3].ld0[0].ToString();
                m_max.text = "Max: " + Globals.limit[3].ld1[0].ToString();
            }
            if (Globals.currentGameLevel == 5)
            {
                m_min.text = "Min: " + Globals.limit[4].ld0[0].ToString();
                m_max.text = "Max: " + Globals.limit[4].ld1[0].ToString();
            }
        }
        Exit = false;
        // Going through the setter with zero also disables spin, clear and delete-bet mode.
        TotalBet = 0;
        Globals.TotalWin = 0;
        DeleteBetFlag = false;
        // Fresh lists and an empty undo stack, so no bets from an earlier scene remain.
        coinInstances = new List<GameObject>();
        m_lastInsatnce = new List<GameObject>();
        cartList = new List<TDMyCart>();
        previousBet = new List<TDMyCart>();
        chips = new GameObject[10];
        undoStack = new Stack<TDUndo>();
        deleteBetToggle.onValueChanged.AddListener(delegate {
            DeleteBetToggleValueChanged(deleteBetToggle);
        });
        clearButton.onClick.AddListener(() =>
        {
            ClearButtonOnclickHandler();
        });
        undoButton.onClick.AddListener(() =>
        {
            Undone();
        });
        lastBetButton.onClick.AddListener(() =>
        {
            LastBetButtonOnClickHandler();
        });
        spinButton.onClick.AddListener(() =>
        {
            SpinButtonOnclickHandler();
        });
        m_doubleUp.onClick.AddListener(() =>
        {
            DoubleUpBetOnClickHandler();
        });
        // Start replaces whatever the inspector held, so the button list always matches the
        // children of betButtons.
        betButtonsChilds = betButtons.GetComponentsInChildren<ThreeDiceButtonMouseEvent>();
        coinInstancesContainer = GameObject.Find("CoinInstancesContainer");
        infoButton.onClick.AddListener(() =>
        {
            OpenCansInfo();
        });
        Array.Copy(chipPrefabs, chips, chipPrefabs.Length);
        // Both buttons stay disabled until a round has left previousBet filled or an action has
        // pushed an undo record.
        lastBetButton.interactable = false;
        undoButton.interactable = false;
        Globals.UserMoney = Globals.UserMoney;
        // Loads the latest draw data before ResultBar builds the result strip from
        // Globals.DrawResultList.
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        ResultBar();
        // "F" is checked first: countdown mode hides the play object and shows the timer. A drtype
        // with neither letter leaves both objects unchanged.
        if (drtype.Contains("F"))
        {
            objPlay.SetActive(false);
            objCountdownTimer.SetActive(true);

        }
        else if (drtype.Contains("O"))
        {
            objPlay.SetActive(true);
            objCountdownTimer.SetActive(false);


        }
        autoButton.gameObject.SetActive(true);
        m_chipCall = true;
        StartCoroutine(UpdateserverClock());
        Globals.selectMinimumCoin();
        // Starts the chip panel refresh after the minimum chip has been selected on the line
        // above.
        StartCoroutine(ThreeDiceChipScript.objTDChipScript.updatePanel(true));
    }
    /// <summary>
    /// this method opens the information panel
    /// </summary>
    void OpenCansInfo()
    {
        m_cnsInformation.gameObject.SetActive(true);
    }
    /// <summary>
    /// Doubles every stake restored from previousBet. Nothing changes if any doubled stake would
    /// pass its button's upper limit, or if twice the total would exceed the balance.
    /// </summary>
    void DoubleUpBetOnClickHandler()
    {
        string currentname;
        if (CheckLimit(out currentname))
        {
            foreach (var temp in previousBet)
            {
                var TBMB = betButtons.transform.Find(temp.myBet).GetComponent<ThreeDiceButtonMouseEvent>();
                MessageBox.Show(" Your upper Limit is " + m_upperLimit + " in " + currentname);

            }
            return;
        }
        // For example, a total of 50 with 90 available fails, since 100 > 90. The name here is
        // always empty, because CheckLimit returned false.
        if(Globals.TotalBet * 2 > Globals.UserMoney)
        {
            MessageBox.Show("Low Point " + currentname);
            return;
        }
        // Adds each button's current stake once more. A stake of 20 becomes 40, TotalBet rises by
        // 20, and the chips are redrawn.
        foreach (var temp in previousBet)
        {
            var TBMB = betButtons.transform.Find(temp.myBet).GetComponent<ThreeDiceButtonMouseEvent>();
            int toBeAdded = TBMB.currentBet;

            TotalBet += (toBeAdded);

            betButtons.transform.Find(temp.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet += toBeAdded;
            betButtons.transform.Find(temp.myBet).GetComponent<ThreeDiceButtonMouseEvent>().Instantiate(temp.myQuantity);
        }
        // The multiplier 2 lets Undone compute the stake before the double as currentBet / 2.
        undoStack.Push(new TDUndo()
        {
            cartItem = new TDMyCart { myBet = null, myQuantity = 2 },
            operation = 'L'
        });
    }
   
    /// <summary>
    /// Refreshes the server-time label every 0.2 seconds for as long as this component's coroutines
    /// keep running.
    /// </summary>
    IEnumerator UpdateserverClock()
    {
        while (true)
        {
            objServerTime.GetComponent<Text>().text = Globals.GetServerTime().ToString();
            yield return new WaitForSeconds(0.2f);
        }
    }
    //main logic
    public IEnumerator AnimationStart()
    {
        // The transaction id is shown only when this round had a bet. Otherwise the label is
        // blanked.
        if (txttranid != null)
        {
            if (Globals.TotalBet > 0)
            {
                txttranid.text = "Tran Id: " + Client.clientObj.trans_id.ToString();
            }
            else
            {
                txttranid.text = "";
            }
        }
        m_cnsInformation.GetComponent<CloseScript>().CloseButtonClick();
        Globals.boolTDAnimation = false;
        homeButton.interactable = false;
        lastBetButton.gameObject.SetActive(true);
        lastBetButton.interactable = false;
        m_doubleUp.gameObject.SetActive(false);
        // Spin mode reads the result from valTDSpin. Countdown mode reads it from valTDTimer.
        if (drtype.Contains("O"))
            SeparateNumbers(Globals.valTDSpin);
        else if (drtype.Contains("F"))
            SeparateNumbers(Globals.valTDTimer);
        // randomize dice materials
        int[] shuffledIndeces = new int[]{0, 1, 2};
        // Shuffles which renderer shows which die. The material block still follows the die's
        // slot: slot k uses dieMaterials[k*6 + face-1].
        KRandom.Shuffle(shuffledIndeces);
        // mapping of actual die number to material
        dice[shuffledIndeces[0]].material = dieMaterials[winners[0]-1];
        dice[shuffledIndeces[1]].material = dieMaterials[winners[1]-1+6];
        dice[shuffledIndeces[2]].material = dieMaterials[winners[2]-1+12];
       
        autoInputfield.interactable = false;
        // Selects the root object so the auto-spin input field loses keyboard focus while it is
        // locked.
        VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
        // Random.Range with two ints excludes the maximum, so one of the animations 0 to 6 plays.
        diceAnimator.SetInteger("Animation", UnityEngine.Random.Range(0, 7));
        diceAnimator.SetTrigger("Throw");
        totalLastBet = 0;
        foreach (var temp in previousBet)
        {
            totalLastBet += (Convert.ToInt32(temp.myQuantity));
        }
        yield return null;
    }
    #region stopMove      
    IEnumerator stopMove()
    {
        // The one-second pause leaves the last chip movement on screen before
        // ClearButtonOnclickHandler wipes the table.
        yield return new WaitForSeconds(1.00f);
        print("In StopMove"+ DateTime.Now.ToString()+" "+DateTime.Now.Millisecond.ToString());
        txttranid.text = "";
        ClearButtonOnclickHandler();
        Globals.boolInteractable = true;
        Globals.GetLastDraw();
        // After the table is cleared and the last draw is reloaded, the broadcast receiver is
        // restarted for the next round.
        Globals.RestartBroadcastReseiver(false);
    }
    #endregion
    #region Move
    IEnumerator Move()
    {

        // With no chips to move, or with a nonzero Globals.ecount, the round ends at once through
        // stopMove.
        if((Globals.m_looseObj.Count==0 && Globals.m_winObj.Count==0)||Globals.ecount!=0)
        {
                 StartCoroutine("stopMove"); 
        }
        else
        {
            // Three seconds of the result stay visible before any chip starts to move.
            yield return new WaitForSeconds(3);
            // Loose chips fly to m_upObj first. Win chips fly to m_downObj only after the loose
            // list is empty. The loop ends once both lists are cleared.
            while (Globals.m_looseObj.Count != 0 || Globals.m_winObj.Count != 0)  
            {
                int s_width = Screen.currentResolution.width;
                int s_height = Screen.currentResolution.height;
                float speed = 0;
                float frac = 0;
                float totalDist = 0;
                float totalWinDist = 0;
                int hope = 0;
                int hopeo = 0;
                float canFistYVal = m_upObj.transform.position.y;
                float canEndYVal = m_downObj.transform.position.y;
                float canFistXVal = m_upObj.transform.position.x;
                float canEndXVAl = m_downObj.transform.position.x;
                float canZPosVal = m_canvas.transform.position.z;

                Vector3 canEnd = new Vector3(canEndXVAl, canEndYVal, canZPosVal);
                Vector3 canFirst = new Vector3(canFistXVal, canFistYVal, canZPosVal);
                int count = 0;
                int win_last = 0;
                // The short wait makes each pass of the loop one step, so Time.deltaTime below is
                // one frame's time.
                yield return new WaitForSeconds(.01f);
                foreach (var brokenObj in Globals.m_winObj)
                {
                    // Shows or hides the first child of every win chip, following m_blink, on each
                    // step.
                    brokenObj.WinObj.transform.GetChild(0).gameObject.SetActive(m_blink);
                }
                if (Globals.m_looseObj.Count > 0)
                {
                    #region Loose Object Movement

                    count = 0;

                    for (int i = 0; i < Globals.m_looseObj.Count; i++)
                    {

                        if (Globals.m_looseObj[i].LooseObj != null)
                        {
                            totalDist = Vector3.Distance(Globals.m_looseObj[i].LooseObj.transform.position, canFirst);

                            // Dividing speed*deltaTime by the remaining distance makes Lerp move a
                            // fixed length per step. With m_sped 500, a delta of 0.02 and 100
                            // units left, frac is 0.1 and the chip moves 10 units.
                            frac = (Globals.m_looseObj[i].m_sped * Time.deltaTime) / totalDist;
                            Globals.m_looseObj[i].LooseObj.transform.position = Vector3.Lerp(
                            Globals.m_looseObj[i].LooseObj.transform.position, canFirst, frac);

                            // A loose chip counts as arrived once it is within one unit below the
                            // target's y.
                            if( Globals.m_looseObj[i].LooseObj.transform.position.y > canFistYVal-1)
                            {
                                count = count + 1;
                            }
                     
                        }
                        // Checked after each chip, so the list is cleared only when every chip so
                        // far, and so all of them, has arrived. stopMove starts here only if no
                        // win chips wait.
                        if (count == Globals.m_looseObj.Count)
                        {

                            Globals.m_looseObj.Clear();
                            if (Globals.m_winObj.Count == 0)
                            {
                                StartCoroutine("stopMove");
                            }

                        }
                    }

                    #endregion
                }
               else if (Globals.m_winObj.Count > 0)
                {
                    #region Win Object Movement
                    hope = 0;
                    for (int j = 0; j < Globals.m_winObj.Count; j++)
                    {

                        if (Globals.m_winObj[j].WinObj != null)
                        {

                            totalWinDist = Vector3.Distance(Globals.m_winObj[j].WinObj.transform.position, canEnd);

                            speed = (Globals.m_winObj[j].m_sped * Time.deltaTime) / totalWinDist;

                            Globals.m_winObj[j].WinObj.transform.position = Vector3.Lerp(
                            Globals.m_winObj[j].WinObj.transform.position, canEnd, speed);
                            // A win chip counts as arrived once its x, rounded to an int, is at or
                            // left of the rounded target x.
                            if (Convert.ToInt32(Globals.m_winObj[j].WinObj.transform.position.x) <= Convert.ToInt32(canEndXVAl))
                            {
                                win_last++;
                            }
                        }
                        // When every win chip has arrived, the list is cleared and blinking stops
                        // before stopMove starts.
                        if (win_last == Globals.m_winObj.Count)
                        {
                            Globals.m_winObj.Clear();
                            m_blink = false;
                            StartCoroutine("stopMove");

                        }


                    }
                    #endregion
                }
            }


        }
    }

    #endregion
    /// <summary>
    /// Adds one row to the result strip for each draw not yet shown, and refreshes the total win
    /// label.
    /// </summary>
    public void ResultBar()
    {
        bool isall = false;
        totalWinText.text=Globals.ConvertToDisplayMoney(Globals.TotalWin);
        // The panel keeps one fixed first child. With 10 results and 8 children (7 rows), 3 new
        // rows are built from list indices 7, 8 and 9. A negative count builds nothing.
        int table_count = Globals.DrawResultList.Count - (objResultPanel.transform.childCount - 1);
        // With only the fixed child present, every draw in the list is built, starting from index
        // 0.
        if (objResultPanel.transform.childCount == 1)
        {
            table_count = Globals.DrawResultList.Count;

        }
        else
        {
            isall = true;
        }
            for (int i = 0; i < table_count; i++)
        {

                    GameObject _first = Instantiate(objResultElement) as GameObject;
                    _first.transform.SetParent(objResultPanel.transform, false);
                    // Each new row goes straight after the fixed child, so later rows appear above
                    // earlier ones.
                    _first.transform.SetSiblingIndex(1);
                int temp = 0;
                 
                    if (isall)
                    {
                       // The three characters after the first one of slno are parsed as the
                       // three-digit result.
                       temp= Convert.ToInt32(Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - (table_count - 1) + i].slno).Substring(1, 3));
                    }
                    else
                    {
                       string val = Encoding.ASCII.GetString(Globals.DrawResultList[i].slno);
                        
                    int tot = Convert.ToInt32(val.Substring(1, 3));
                    temp = tot;
                    }

                    SeparateNumbers(temp);
                    int totc = winners[0] + winners[1] + winners[2];

                    // The sprite blocks per position are: child 0 shows winners[0] from block 12,
                    // child 1 shows winners[1] from block 0, child 2 shows winners[2] from block
                    // 6. Child 3 shows the sum.
                    _first.transform.GetChild(0).GetComponent<Image>().sprite = resultSprites[winners[0] - 1 + 12];
                    _first.transform.GetChild(1).GetComponent<Image>().sprite = resultSprites[winners[1] - 1];
                    _first.transform.GetChild(2).GetComponent<Image>().sprite = resultSprites[winners[2] - 1+6];
                   _first.transform.GetChild(3).GetComponent<Text>().text = totc.ToString();

        }

    }
///////////////////////////////////   Get Result    /////////////////////////////////////////
    public void CheckWin()
    {
        Reload();
        if (Globals.timerBetPlaced)
        {
            var isWin = false;
            if (previousBet.Count > 0)
            {
                foreach (var temp in previousBet)
                {
                    isWin = false;
                    var TBMB = betButtons.transform.Find(temp.myBet).GetComponent<ThreeDiceButtonMouseEvent>();

                    // The faces are parsed again for each bet, because nothing else in the loop
                    // changes winners.
                    if (drtype.Contains("O"))
                        SeparateNumbers(Globals.valTDSpin);
                    else
                        SeparateNumbers(Globals.valTDTimer);

                    // ONE to SIX win when any die shows that face, for example "FOUR" against
                    // {4,2,6}.
                    if (TBMB.name == "ONE")
                    {
                        if (winners[0] == 1 || winners[1] == 1 || winners[2] == 1)
                            isWin = true;
                    }
                    else if (TBMB.name == "TWO")
                    {
                        if (winners[0] == 2 || winners[1] == 2 || winners[2] == 2)
                            isWin = true;
                    }
                    else if (TBMB.name == "THREE")
                    {
                        if (winners[0] == 3 || winners[1] == 3 || winners[2] == 3)
                            isWin = true;
                    }
                    else if (TBMB.name == "FOUR")
                    {
                        if (winners[0] == 4 || winners[1] == 4 || winners[2] == 4)
                            isWin = true;
                    }
                    else if (TBMB.name == "FIVE")
                    {
                        if (winners[0] == 5 || winners[1] == 5 || winners[2] == 5)
                            isWin = true;
                    }
                    else if (TBMB.name == "SIX")
                    {
                        if (winners[0] == 6 || winners[1] == 6 || winners[2] == 6)
                            isWin = true;
                    }
                    else if (TBMB.name == "SMALL")
                    {
                        // SMALL, BIG, ODD and EVEN lose on a triple. For example {3,3,3} sums to 9
                        // but is not SMALL, while {1,3,5} is SMALL and ODD.
                        if ((winners[0] != winners[1] || winners[1] != winners[2]) && (winners[0] + winners[1] + winners[2] >= 3 && winners[0] + winners[1] + winners[2] <= 10))
                            isWin = true;
                    }
                    else if (TBMB.name == "BIG")
                    {
                        if ((winners[0] != winners[1] || winners[1] != winners[2]) && (winners[0] + winners[1] + winners[2] >= 11 && winners[0] + winners[1] + winners[2] <= 18))
                            isWin = true;
                    }
                    else if (TBMB.name == "ODD")
                    {
                        if ((winners[0] != winners[1] || winners[1] != winners[2]) && (winners[0] + winners[1] + winners[2]) % 2 != 0)
                            isWin = true;
                    }
                    else if (TBMB.name == "EVEN")
                    {
                        if ((winners[0] != winners[1] || winners[1] != winners[2]) && (winners[0] + winners[1] + winners[2]) % 2 == 0)
                            isWin = true;
                    }
                    else if (TBMB.name == "123456")
                    {
                        // This name wins on any triple.
                        if (winners[0] == winners[1] && winners[1] == winners[2])
                            isWin = true;
                    }
                    else if (TBMB.name.Contains("-"))
                    {
                        string TBMC_NoDash = TBMB.name.Replace("-", "");
                        char[] w = TBMC_NoDash.ToArray();
                        // Subtracting 48, the ASCII code of '0', turns digit characters into
                        // numbers, so "2-5" gives w0=2 and w1=5.
                        int w0 = w[0] - 48;
                        int w1 = w[1] - 48;
                        // Three digits must match the dice position by position: "2-2-2" wins only
                        // on {2,2,2}.
                        if (TBMC_NoDash.Length == 3)
                        {
                            int w2 = w[2] - 48;
                            if (winners[0] == w0 && winners[1] == w1 && winners[2] == w2)
                                isWin = true;
                        }
                        else
                        {
                            // Two digits win when some die shows w0 and a different die shows w1.
                            // "3-5" against {5,1,3} matches winners[2]=3 and winners[0]=5.
                            if (winners[0] == w0)
                            {
                                if (winners[1] == w1)
                                    isWin = true;
                                else if (winners[2] == w1)
                                    isWin = true;
                            }
                            else if (winners[1] == w0)
                            {
                                if (winners[0] == w1)
                                    isWin = true;
                                else if (winners[2] == w1)
                                    isWin = true;
                            }
                            else if (winners[2] == w0)
                            {
                                if (winners[0] == w1)
                                    isWin = true;
                                else if (winners[1] == w1)
                                    isWin = true;
                            }
                        }
                    }
                    else
                    {
                        // Any other name is read as a total: "10" wins against {2,3,5}. A name
                        // that is not a number makes int.Parse throw.
                        Total = int.Parse(TBMB.name);
                        if (winners[0] + winners[1] + winners[2] == Total)
                            isWin = true;

                    }

                    if (isWin)
                    {
                        // Reload zeroed the stake, so it is set back to the entry's quantity
                        // before the win or loss chip instance is made.
                        TBMB.currentBet = temp.myQuantity;
                        TBMB.CurrentWinInstance(temp.myQuantity);
                        m_blink = true;
                    }
                    else
                    {
                        TBMB.currentBet = temp.myQuantity;
                        TBMB.CurrentLooseInstance(temp.myQuantity);
                    }

                }

            }
        }
    }

    void Update()
    {
        if (m_blink)
        {
            // A new ColorCount coroutine starts on every frame while m_blink stays true.
            StartCoroutine(Globals.ColorCount(m_blink));
        }

    }
    /// <summary>
    /// this method is for separate dice's result
    /// </summary>
    /// <param name="input"></param>
    void SeparateNumbers(int input)
    {
        winners[0] = ((input / 100) % 10);//working
        winners[1] = ((input / 10) % 10);//working
        winners[2] = (input % 10); ;//working
    }
    public void SpinButtonOnclickHandler()
    {
        // With no stake on the table, spin does nothing.
        if (TotalBet > 0)
        {
            for (i = 0; i < Globals.NumberOfButtons; i++)
            {
                int qn = betButtonsChilds[i].GetComponent<ThreeDiceButtonMouseEvent>().currentBet;
                float lower = betButtonsChilds[i].GetComponent<ThreeDiceButtonMouseEvent>().lowerLimit;
                // Buttons with no stake are skipped. One nonzero stake below its lowerLimit shows
                // a message, resets auto spin, clears the whole table and stops the submit.
                if (qn != 0)
                {
                    if (qn < lower)
                    {
                        MessageBox.Show("Lower Limit for " + betButtonsChilds[i].name + " is " + betButtonsChilds[i].lowerLimit);
                        AutoSpinControler.thisObj.reset();
                        ClearButtonOnclickHandler();
                        return;
                    }
                }
            }
            // Controls are locked and previousBet is copied before Submit_Data sends the round.
            PlayButtonPressed();
            Client.clientObj.Submit_Data(gameObject);
            Globals.timerBetPlaced = true;
        }

    }
    void PlayButtonPressed()
    {
        EnableDisableControls(false);
        spinButton.interactable = false;
        lastBetButton.interactable = false;
        m_doubleUp.interactable = false;
        clearButton.interactable = false;
        deleteBetToggle.isOn = false;
        deleteBetToggle.interactable = false;
        undoStack.Clear();
        undoButton.interactable = false;
        autoButton.interactable = false;
        infoButton.interactable = false;
        // In any mode without "O" the history button stays usable while the round runs.
        if (!drtype.Contains("O"))
            historyButton.interactable = true;

        // ToList makes a new list, so the cartList.Clear in ClearButtonOnclickHandler cannot empty
        // the saved last bet. The entries themselves are shared.
        previousBet = cartList.ToList();
    }
    void DeleteBetToggleValueChanged(Toggle toggle)
    {
        // Turning delete mode on shows the overlay of each chip and of the table. Turning it off
        // hides them.
        DeleteBetFlag = toggle.isOn;
        DeleteBetEventHandler(toggle.isOn);
        tableOverlay.enabled = toggle.isOn;
    }
    public static bool DeleteBetFlag
    {
        get { return deleteBetFlag; }
        set { deleteBetFlag = value; }
    }
    /// <summary>
    /// Writes through to Globals.TotalBet. It needs mainScript set by Start, and on the positive
    /// path AutoSpinControler.thisObj as well.
    /// </summary>
    public static float TotalBet
    {
        get { return Globals.TotalBet; }
        set 
        { 
            Globals.TotalBet = value;
            // At zero or below, delete mode, clear and spin are all disabled, and the coin list
            // starts over.
            if (Globals.TotalBet <= 0)
            {
                mainScript.deleteBetToggle.isOn = false;
                mainScript.deleteBetToggle.interactable = false;
                coinInstances = new List<GameObject>();
                mainScript.clearButton.interactable = false;
                mainScript.spinButton.interactable = false;
            }
            else
            {
                // Delete and clear stay usable only when auto spin is not looping and its spin
                // count is 0.
                mainScript.deleteBetToggle.interactable = !AutoSpinControler.thisObj.loop && AutoSpinControler.thisObj.spin == 0;
                mainScript.clearButton.interactable = !AutoSpinControler.thisObj.loop && AutoSpinControler.thisObj.spin == 0;
                if (AutoSpinControler.thisObj && !AutoSpinControler.thisObj.flag)
                {
                    mainScript.spinButton.interactable = true;
                }
            }
        }
    }
    public static int ChipSelected
    {
        get { return chipSelected; }
        set { chipSelected = value; }
    }
    /// <summary>
    /// Empties the table: totals, cart, chip objects and pending win and loss animations. The
    /// controls return only when auto spin has no spins left, and auto looping always stops.
    /// </summary>
    public void ClearButtonOnclickHandler()
    {
        TotalBet = 0;
        Globals.TotalWin = 0;
        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        Globals.m_winObj = new List<Globals.WinObjs>();
        Globals.m_looseObj = new List<Globals.LooseObjs>();
        cartList.Clear();
        for (int i = 0; i < betButtonsChilds.Length; i++)
        {
            betButtonsChilds[i].currentBet = 0;
            // DestroyImmediate removes each button's chip at once, so nothing of the old round
            // shows in the same frame.
            DestroyImmediate(betButtonsChilds[i].instance);
        }
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            EnableDisableControls(true);
            undoStack = new Stack<TDUndo>();
            undoButton.interactable = false;
            lastBetButton.gameObject.SetActive(true);
            m_doubleUp.gameObject.SetActive(false);
            // Last bet is offered only when a previous round left bets behind.
            lastBetButton.interactable = previousBet.Count != 0;
            autoButton.interactable = true;
            if (!AutoSpinControler.thisObj.flag)
            {
                infoButton.interactable = historyButton.interactable = true;
            }
            homeButton.interactable = true;
            autoInputfield.interactable = true;
        }
        if (AutoSpinControler.thisObj != null)
        {
            AutoSpinControler.thisObj.loop = false;
        }
    }
    public void Reload()//same as void Clear() without erasing undoStack and previousBet data
    {
        TotalBet = 0;
        Globals.TotalWin = 0;
        // A new list is assigned instead of clearing, so any list reference taken before the reset
        // keeps its entries.
        cartList = new List<TDMyCart>();
        for (i = 0; i < betButtonsChilds.Length; i++)
        {
            betButtonsChilds[i].currentBet = 0;
        }
        for (i = 0; i < coinInstancesContainer.transform.childCount; i++)
        {
        }
    }
    public void DeleteBetEventHandler(bool input)
    {
        // Every coin instance needs an "Overlay" child. Otherwise Find returns null and the call
        // throws.
        for (i = 0; i < coinInstances.Count; i++)
        {
           
            coinInstances[i].transform.Find("Overlay").gameObject.SetActive(input);
         
        }
    }
    public void Undone()//undo latest operation
    {
        TDUndo record;
        if (undoStack.Count > 0)
        {
            // Leaves delete mode first. Through the toggle listener this also hides the overlays.
            if (deleteBetToggle.isOn)
            {
                deleteBetToggle.isOn = false;
            }
            record = undoStack.Pop();
            if (undoStack.Count <= 0)
            {
                undoButton.interactable = false;
            }
        }
        else
        {
            undoButton.interactable = false;
            return;
        }
        // Passing the negative quantity makes the button take those chips away again.
        if (record.operation == 'A')//undo Add operation, substract
        {
            TotalBet -= record.cartItem.myQuantity;
            betButtons.transform.Find(record.cartItem.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet -= record.cartItem.myQuantity;//decrease cart
            betButtons.transform.Find(record.cartItem.myBet).GetComponent<ThreeDiceButtonMouseEvent>().Instantiate(-record.cartItem.myQuantity);
        }
        else if (record.operation == 'R')//undo Remove operation, add
        {
            TotalBet += record.cartItem.myQuantity;
            betButtons.transform.Find(record.cartItem.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet += record.cartItem.myQuantity;//increase cart
            betButtons.transform.Find(record.cartItem.myBet).GetComponent<ThreeDiceButtonMouseEvent>().Instantiate(record.cartItem.myQuantity);
        }
        else if (record.operation == 'L')
        {
            
            // Recovers the stake from before the record: currentBet minus currentBet / multiplier.
            // After a double, 40 - 40/2 = 20, so the stake goes back to 20 and TotalBet drops by
            // 20. After a last bet, 20 - 20/1 = 0, so the bet is removed.
            foreach (var item in previousBet)
            {
               var  quantity = betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet / record.cartItem.myQuantity;

                quantity = betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet - quantity;

                if (quantity > 0)
                {
                    
                    betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet = (quantity);
                    betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().Instantiate(quantity);
                    TotalBet -= quantity;
                }
                else
                {
                    betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().RemoveBet();
                }
            }

            // Once nothing is staked, last bet is offered again in place of double up.
            if(TotalBet == 0)
            {
                lastBetButton.transform.gameObject.SetActive(true);
                lastBetButton.interactable = true;
                m_doubleUp.transform.gameObject.SetActive(false);
                m_doubleUp.interactable = false;
            }
        }
    }
    public void EnableDisableControls(bool value)
    {
        foreach (var item in betButtonsChilds)
        {
            item.GetComponent<Button>().interactable = value;
        }
    }
    /// <summary>
    /// Replaces the entry with the same myBet, or adds one. With no match the index is -1, the
    /// indexer throws ArgumentOutOfRangeException, and the catch appends instead.
    /// </summary>
    public void AddToCart(TDMyCart input)
    {
        try
        {
            var index = cartList.IndexOf(cartList.Find(o => o.myBet == input.myBet));
            cartList[index] = input;
        }
        catch (ArgumentOutOfRangeException e)
        {
            cartList.Add(input);
        }
    }

    /// <summary>
    /// With no matching entry, RemoveAt(-1) throws and the exception is swallowed, so removing an
    /// absent bet changes nothing.
    /// </summary>
    public void RemoveFromCart(TDMyCart input)
    {
        try
        {
            int index = cartList.IndexOf(cartList.Find(o => o.myBet == input.myBet));
            cartList.RemoveAt(index);
        }
        catch (Exception e)
        {

        }
    }
    /// <summary>
    /// Returns true at the first previous bet whose current stake, doubled, would pass that
    /// button's upperLimit. Stake 30 against a limit of 50 gives 60 &gt; 50. The tag sets only the
    /// name and m_upperLimit used in the message.
    /// </summary>
    public bool CheckLimit(out string currentname)
    {
        foreach (var temp in previousBet)
        {
            
            var TBMB = betButtons.transform.Find(temp.myBet).GetComponent<ThreeDiceButtonMouseEvent>();
            switch (TBMB.gameObject.tag)
            {
                case "ParTrio":

                    currentname = "Trio";
                    m_upperLimit = (int)Globals.TD_MaxParTrioValue;
                    break;
                case "AnyTrio":

                    currentname = "All Trio";
                    m_upperLimit = (int)Globals.TD_MaxAnyTrioValue;
                    break;
                case "SMEO":

                    currentname = "Small / Big / Even / Odd";
                    m_upperLimit = (int)Globals.TD_MaxSMEOValue;
                    break;
                case "ParDouble":

                    currentname = "Double";
                    m_upperLimit = (int)Globals.TD_MaxParDoubleValue;
                    break;
                case "AnyDouble":

                    currentname = "Two Dice";
                    m_upperLimit = (int)Globals.TD_MaxAnyDoubleValue;
                    break;
                case "AnyOne":

                    currentname = "One Dice";
                    m_upperLimit = (int)Globals.TD_MaxAnyOneValue;
                    break;
                case "Total":

                    currentname = "Total";
                    m_upperLimit = (int)Globals.TD_MaxTotalValue;
                    break;
                // An unknown tag gives an empty name and leaves m_upperLimit as it was.
                default:
                    currentname = "";
                    break;

            }
            if (TBMB.currentBet + TBMB.currentBet > TBMB.upperLimit)
            {
                return true;
            }
        }
        currentname = "";
        return false;
    }
    public bool isLastBetAvailable()
    {
        if (previousBet.Count > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Places the previous round's bets again. The table is cleared first unless auto spin is
    /// looping, and each stake is set to its saved quantity rather than added to.
    /// </summary>
    public void LastBetButtonOnClickHandler()
    {
        if(previousBet.Count<= 0)
        {
            lastBetButton.interactable = false;
            return;
        }
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.loop == false)
        {
            ClearButtonOnclickHandler();
        }
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            lastBetButton.gameObject.SetActive(false);
            m_doubleUp.gameObject.SetActive(true);
        }
       Globals.TotalWin = 0;
        string temp;
        // On a limit breach no bet is placed, but the table may already have been cleared above.
        if (CheckLimit(out temp))
        {
            foreach (var item in previousBet)
            {
                var TBMB = betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>();
                MessageBox.Show(" Your upper Limit is " + m_upperLimit + " in " + temp);

            }
            return;
        }
        foreach (var item in previousBet)
        {
            betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().currentBet = (Convert.ToInt32(item.myQuantity));
            betButtons.transform.Find(item.myBet).GetComponent<ThreeDiceButtonMouseEvent>().Instantiate(item.myQuantity);
            TotalBet += item.myQuantity;
        }
        // The multiplier 1 makes undo remove every restored stake.
        undoStack.Push(new TDUndo()
        {
            cartItem = new TDMyCart { myBet = null, myQuantity = 1 },
            operation = 'L'
        });
        if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
        {
            lastBetButton.gameObject.SetActive(false);
            m_doubleUp.gameObject.SetActive(true);
            m_doubleUp.interactable = true;
            undoButton.interactable = true;
        }

        // Reads only the first character of drtype, so an empty drtype would throw. Spin opens
        // only in spin mode while the auto-spin window is hidden.
        if (drtype[0] == 'O' && AutoSpinControler.thisObj != null && !AutoSpinControler.thisObj.window.activeSelf)
        {
            spinButton.interactable = true;
        }
    }
    #region History Detail
    /// <summary>
    /// history result
    /// </summary>
    /// <param name="tempHistory"></param>
    /// <param name="startHistoryindex"></param>
    /// <param name="endHistoryindex"></param>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
           
    {

        int number = 0; int bnumber = 0;
        double bet = 0; double win = 0;
        
        if (Globals.boolInteractable)
        {
            win = 0;bet = 0;
            for (int ij = startHistoryindex; ij < endHistoryindex; ij++)
            {
                GameObject tempObject=null;
                // An isrolling of 0 uses the HistoryElement template. Any other value uses
                // HistoryElementRC.
                if (Globals.isrolling == 0)
                {
                  tempObject = GameObject.Instantiate(tempHistory.transform.Find("Back").transform.Find(
                            "Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
                 
                }
                else
                {
                     tempObject = GameObject.Instantiate(tempHistory.transform.Find("Back").transform.Find(
                            "Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElementRC").gameObject);
                }

                tempObject.transform.SetParent(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform, false);
                tempObject.transform.SetSiblingIndex(0);
                tempObject.SetActive(true);
                
                 
                        // The opening balance shows only on the first row of each run of equal
                        // play_draw values, compared with colons removed. For
                        // "1:05","1:05","1:20", rows 0 and 2 show it and row 1 is blank.
                        if (ij == 0) {
                        tempObject.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ij].open_bal;

                    }
                    else if (ij <= Globals.listHistory.Count-1)
                    {
                        int temp = Convert.ToInt32(Globals.listHistory[ij].play_draw.Replace(":",""));
                        number = Convert.ToInt32(Globals.listHistory[ij - 1].play_draw.Replace(":",""));
                                if (temp == number)
                            {
                                tempObject.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";

                            }
                            else
                            {
                                tempObject.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ij].open_bal;
                            }
                    }
                    else
                    {
                        tempObject.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                        // The closing balance shows only on the last row of each run, or on the
                        // last row of the list. In the same example, rows 1 and 2 show it and row
                        // 0 is blank.
                        if (ij == Globals.listHistory.Count-1)
                        {
                            tempObject.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ij].close_bal;
                        }
                        else if(ij >= 0)
                        {
                        int temp = Convert.ToInt32(Globals.listHistory[ij].play_draw.Replace(":",""));
                        bnumber = Convert.ToInt32(Globals.listHistory[ij+1].play_draw.Replace(":",""));
                        if (temp == bnumber)
                            {
                                tempObject.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                            }

                            else
                            {
                                tempObject.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[ij].close_bal;
                            }
                        }
                        else
                        {
                            tempObject.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                        }


                    tempObject.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[ij].play_draw;

                    tempObject.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[ij].trans_id;

                    tempObject.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[ij].date;

                    // The row's bet is total_bet scaled by Globals.TDMrp.
                    double bb = float.Parse(Globals.listHistory[ij].total_bet)*Globals.TDMrp;
                  bet = bet + bb;
                    tempObject.transform.Find("TotalBet").GetComponentInChildren<Text>().text = "" + bb;
                    tempObject.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[ij].total_win;
                    tempObject.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[ij].bal_cr_dr;

                        if (tempObject.transform.Find("Rolling") != null)
                        {
                            tempObject.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[ij].rolling_com;
                        }

                        // The result is split into hundreds a, tens b and units c. Dice images are
                        // filled only for trantype 128: Dice 1 shows b from block 0, Dice 2 shows
                        // c from block 6, Dice 3 shows a from block 12.
                        int yourNumber = Int32.Parse(Globals.listHistory [ij].result);
                        int a = ((yourNumber / 100) % 10);
                        int b = ((yourNumber / 10) % 10);
                        int c = (yourNumber % 10);

                        if (Globals.listHistory [ij].trantype == 128) {

                        tempObject.transform.Find("Result").Find("Result Panel").Find("Dice 1").GetComponent<Image>().sprite= resultSprites[b - 1];
                        tempObject.transform.Find("Result").Find("Result Panel").Find("Dice 2").GetComponent<Image>().sprite = resultSprites[c - 1+6];
                        tempObject.transform.Find("Result").Find("Result Panel").Find("Dice 3").GetComponent<Image>().sprite = resultSprites[a - 1 + 12];
                        tempObject.transform.Find("Result").Find("Result Panel").Find("Text").GetComponent<Text>().text = (a + b + c).ToString();
                        try{
                                 // A total_win that is not an integer adds nothing to the sum
                                 // instead of stopping the list.
                                 win = win + Convert.ToInt32(Globals.listHistory [ij].total_win);
                            }
                            catch(Exception e){

                                win = win+0;
                            }   
                        }

                        // Both cells store the transaction id for their detail script. A trans_id
                        // that is not numeric makes Convert.ToInt32 throw.
                        tempObject.transform.Find("TotalBet").GetComponent<DiceHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[ij].trans_id);
                        tempObject.transform.Find("TotalWin").GetComponent<DiceHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[ij].trans_id);
                    }
            tempHistory.SetActive(true);
            // The footer totals come from Globals.grandbet, scaled by TDMrp, and Globals.grandwin,
            // not from the rows built here.
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = ((Globals.grandbet)*Globals.TDMrp).ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
          

    }
    #endregion
    /// <summary>
    /// Leaves the table. It switches all ten chip toggles back on, clears the bets and all draw and
    /// history data, resets the game number and level to -1, then loads the scene named by
    /// m_gameIndex.
    /// </summary>
    public void BackToMenu()
    {
        Globals.m_chipON_OFF = new bool[] { true, true, true, true, true, true, true, true, true, true };
        Exit = true;
        ClearButtonOnclickHandler();
        
        previousBet.Clear();
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        TotalBet = 0;
        Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        Globals.currentGameLevel = -1;
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex], LoadSceneMode.Single);
        // LoadScene in Single mode finishes in a later frame, so these last lines still run on
        // this object.
        Globals.RestartBroadcastReseiver(false);
        Globals.ecount = 0;
    }
}
