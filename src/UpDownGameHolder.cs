/*
 * Runs a two-dice game screen on top of GAME_PARENT. It wires the screen's buttons, loads bet
 * limits, totals the stacked bets, animates the dice for a draw and shows recent results. Every
 * result is a two-digit number whose tens and units digits are split into the shared winners array
 * by SeparateNumbers. Dice materials, face sprites and the sum sprite are all indexed from those
 * digits. DiceSpin lowers the dice table and picks a result, and DiceAnimationStart throws the
 * dice. GetPanelUp then raises the table and fires Globals.SHOW_RESULT, which Show3DigitReult
 * handles to fill the recent-result slots and restart the countdown.
 */
using DG.Tweening;
using Drarolia.Unity;
using Drarolia.Unity.Graphics;
using Velvero;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static MyDisplayManager;
using static Packets;
using Debug = Drarolia.Diagnostics.Debug;
using Random = UnityEngine.Random;

public class UpDownGameHolder : GAME_PARENT
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static UpDownGameHolder ObjUpDown;

    public GameObject[] TableButtons;
    /// <summary>
    /// Rebuilt from scratch by AddTableDataOnLIst. It maps each table button that has more than one
    /// child to the text found under that button's second child.
    /// </summary>
    public static Dictionary<GameObject, string> UpDown_LIST = new Dictionary<GameObject, string>();
    [Header("BUTTON---------")]
    [SerializeField] private Button ChipPanelUpDown = null;
    [Header("GAMEOBJECT---------")]
    [SerializeField] private GameObject ChipPanelMOve = null;
    /// <summary>
    /// Local Y the chip panel moves to when it is opened; ChipPanelUp alternates it with -1050.
    /// </summary>
    float chipMove = -120f;
    [SerializeField] private GameObject DiceTable = null;
    [SerializeField] private Sprite[] ChipImageSprites = null;
    /// <summary>
    /// Die-face sprites, indexed by digit minus 1.
    /// </summary>
    public Sprite[] resultSprites;
    /// <summary>
    /// Indexed by the sum of both digits minus 2, so sums from 2 to 12 need 11 entries.
    /// </summary>
    public Sprite[] resultNumberSprite;

    public Animator diceAnimator;
    public MeshRenderer[] dice;
    /// <summary>
    /// Indexed by digit minus 1, like resultSprites; ResetDice also puts index 2 on the spare dice.
    /// </summary>
    public Material[] diceMaterials;
    /// <summary>
    /// Holds 0 while the chip panel sits at -1050 and 1 while it sits at chipMove.
    /// </summary>
    int ChipSelectcount = 0;
    /// <summary>
    /// Holds the tens and units digits of the last number passed to SeparateNumbers. The animation,
    /// the result display and GetCardImage all read it straight after splitting, because the next
    /// split overwrites it.
    /// </summary>
    static public int[] winners = new int[2];

    float SpeedRotation1;
    public AudioClip m_diceRoll, win;

    public AudioSource m_audio;

    /// <summary>
    /// Show3DigitReult writes up to ten slots, so this array needs as many entries as results that
    /// will be shown.
    /// </summary>
    [SerializeField] public GameObject[] Result;
    /// <summary>
    /// GameReset is raised with ?. on data reset and on screen switch, so it may have no
    /// subscribers.
    /// </summary>
    public static Action GameReset, GAMELIMIT;
    public GameObject Screen1;
    public Button screenButton;
    public static bool Isscreen;
    /// <summary>
    /// 0 while Screen1 is shown, 1 while it is hidden.
    /// </summary>
    byte scount = 0;

    private void Awake()
    {
        InfoBtn.gameObject.SetActive(false);
        ObjUpDown = this;
    }
    /// <summary>
    /// Hides the base class's Update with an empty body; the base version is not called from here.
    /// </summary>
    new void Update() { }
    private void FixedUpdate()
    {
        base.FixedUpdate();
    }
    private void Start()
    {
        base.Start();
        // base.Start runs first, then the shared rate and percentage globals are overwritten with
        // this game's values.
        Globals.GameMrp = Globals.UpDownMrp;
        Globals.GlobalPer = Globals.Skill_UpDown_per;
        ChipPanelUpDown.onClick.AddListener(() => { ChipPanelUp(); });
        print("Aaa");
    }

    private void OnEnable()
    {
        // CALCULATION is subscribed before base.OnEnable and SHOW_RESULT after it. OnDisable
        // removes both, so a disabled screen stops reacting to these broadcasts.
        Globals.CALCULATION += Calaculation;
        base.OnEnable();
        Globals.SHOW_RESULT += Show3DigitReult;
    }

    private void OnDisable()
    {
        Globals.CALCULATION -= Calaculation;
        Globals.SHOW_RESULT -= Show3DigitReult;
        base.OnDisable();
    }

    private void ClearIP()
    {
    }

    /// <summary>
    /// Listeners are added, not replaced, so calling this twice makes every click run its handler
    /// twice.
    /// </summary>
    public override void SetbtnCalls()
    {
        ClearBtn.onClick.AddListener(() => OnClickedClear());
        AdvanceDrawBtn.onClick.AddListener(() => OnClickedAdvanceDraw());
        BuyBtn.onClick.AddListener(() => OnClickedBuy());
        GamewiseReportBtn.onClick.AddListener(() => OpenGamewiseReport());
        DaywiseReportBtn.onClick.AddListener(() => OpenDaywiseReport());
        ReportBtn.onClick.AddListener(() => OpenReportPop());
        CloseReportBtn.onClick.AddListener(() => ColseReportPop());
        ResultBtn.onClick.AddListener(() => OnClickedResult());
        CancleTicketBtn.onClick.AddListener(() => OnClickedCancleTicket());
        LogoutBtn.onClick.AddListener(() => OnClickedLogout());
        ReprintBtn.onClick.AddListener(() => OnClickedReprint());
        BalenceHideUnhideBtn.onClick.AddListener(() => OnClikedBalanceHideUnhide());
        screenButton.onClick.AddListener(() => ScreenSwtiching());
        InfoBtn.onClick.AddListener(() => OpenInfo());
    }

    public override void SetBetList()
    {
        AddTableDataOnLIst();
    }

    /// <summary>
    /// Everything inside the block depends on Set_Player_Level_Request returning true.
    /// </summary>
    public override void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == (int)UserTypes.Admin)
            {
                // currentGameLevel is treated as 1-based, so level 1 reads limit[0]. Values from
                // ld0 become minimums and values from ld1 become maximums, with one index per bet
                // type.
                Globals.TD_MinParTrioValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[5]);
                Globals.TD_MaxParTrioValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[5]);
                //min any trio        
                Globals.TD_MinAnyTrioValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[4]);
                Globals.TD_MaxAnyTrioValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[4]);
                //min par double              
                Globals.TD_MinParDoubleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[3]);
                Globals.TD_MaxParDoubleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[3]);
                //min any double
                Globals.TD_MinAnyDoubleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[2]);
                Globals.TD_MaxAnyDoubleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[2]);
                // min total
                Globals.TD_MinTotalValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[1]);
                Globals.TD_MaxTotalValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[1]);
                //min smeo
                Globals.TD_MinSMEOValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.TD_MaxSMEOValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);

                //min any one
                Globals.TD_MinAnyOneValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.TD_MaxAnyOneValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }

                // When bets are closed, the message is shown only if drtype contains T or O; in
                // every other case only boolCanPlaceBets changes.
                if (KRDB.objKrdb.Get_Bet_Status())
                {
                    Globals.boolCanPlaceBets = true;
                }
                else
                {
                    Globals.boolCanPlaceBets = false;
                    if (drtype.Contains("T") || drtype.Contains("O"))
                    {
                        Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                        MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                    }
                }
        }

        // Runs whether or not the level request succeeded.
        GAMELIMIT();
    }

    /// <summary>
    /// Adds every BetAmount entry of every stacked button into ALLTOTAL and Total. For example,
    /// entries {10, 20} and {5} give 35. An empty stack returns before either value is touched, so
    /// the old totals stay until OtherDAtaReste zeroes them.
    /// </summary>
    public void Calaculation()
    {
        int total = 0;
        if (Globals.ButtonStack.Count <= 0) return;

        foreach (ButtonDataStruct test in Globals.ButtonStack)
        {

            for (int i = 0; i < test.BetAmount.Length; i++)
            {
                total += test.BetAmount[i];

            }
        }
        ALLTOTAL = total;
        Total = (int)ALLTOTAL;

    }

    public override void OtherDAtaReste()
    {
        // GameReset handlers run before the totals and ButtonStack are cleared, so they still see
        // the old stack.
        GameReset?.Invoke();
        ALLTOTAL = 0;
        Total = 0;
        Globals.ButtonStack.Clear();
    }

    /// <summary>
    /// The steps run only when the toggle is on. The chip value is stored first. The chip button
    /// then shows the sprite whose index is parsed from the toggle's tag, along with the chip
    /// amount, and the chip panel is toggled. The tag must be an integer string within the bounds
    /// of ChipImageSprites.
    /// </summary>
    public void OnclickSetdata(Toggle t)
    {
        SetChip(t);
        if (t.isOn)
        {
            ChipPanelUpDown.transform.GetComponent<Image>().sprite = ChipImageSprites[int.Parse(t.tag)];
            ChipPanelUpDown.transform.GetChild(0).GetComponent<TMP_Text>().text = t.GetComponent<ChipAmount>().Amount.ToString();
            ChipPanelUp();
        }
    }
    public void SetChip(Toggle _t)
    {
        if (_t.isOn)
        {
            Globals.CURRENT_CHIP_VALUE = _t.GetComponent<ChipAmount>().Amount;
        }
    }

    /// <summary>
    /// Each call moves the panel to the other position over 0.8 seconds. The counter flips at once,
    /// so a second click during a tween starts the reverse move.
    /// </summary>
    public void ChipPanelUp()
    {
        if (ChipSelectcount == 0)
        {
            ChipPanelMOve.transform.DOLocalMoveY((chipMove), 0.8f);
            ChipSelectcount = 1;
        }
        else
        {
            ChipPanelMOve.transform.DOLocalMoveY(-1050, 0.8f);
            ChipSelectcount = 0;
        }
    }
    public void DiceSpin()
    {
        GetPanelDown();
        // Lists every pair from 11 to 66 whose digits are both 1 to 6. The integer Random.Range
        // excludes its upper bound, giving indices 0 to 35, so each of the 36 results is equally
        // likely.
        int[] _reuslt = {
            11, 12, 13, 14, 15, 16,
            21, 22, 23, 24, 25, 26,
            31, 32, 33, 34, 35, 36,
            41, 42, 43, 44, 45, 46,
             51, 52, 53, 54, 55, 56,
            61, 62, 63, 64, 65, 66

        };
        int result = Random.Range(0, _reuslt.Length);

        PlayAnimtion(_reuslt[result]);

    }

    public override void PlayAnimtion(int result)
    {
        StartCoroutine(DiceAnimationStart(result));
    }

    /// <summary>
    /// Waits one second, then shows dice 0 and 1 with the materials for their digits; a 3 uses
    /// diceMaterials[2]. It then fires the Throw trigger with a random Animation value from 0 to 6.
    /// GetPanelUp keeps the table down four more seconds before raising it.
    /// </summary>
    public IEnumerator DiceAnimationStart(int result)
    {

        SeparateNumbers(result);
        print(result);
        yield return new WaitForSeconds(1f);
        dice[0].gameObject.SetActive(true);
        dice[1].gameObject.SetActive(true);

        dice[0].material = diceMaterials[winners[0] - 1];
        dice[1].material = diceMaterials[winners[1] - 1];

        diceAnimator.SetInteger("Animation", Random.Range(0, 7));
        diceAnimator.SetTrigger("Throw");

        m_audio.PlayOneShot(m_diceRoll, 1f);

        DiceAnimationComplete();


    }

    /// <summary>
    /// Uses dice 2 and 3 instead. Each spins to Y 3780, which is ten and a half turns, with
    /// FastBeyond360 over a random 3.5 to 4 seconds. The follow-up is chained to the tween on dice
    /// 3 alone.
    /// </summary>
    public IEnumerator DiceAnimationStart1(int result)
    {

        SeparateNumbers(result);
        print(result);
        yield return new WaitForSeconds(1f);
        dice[2].material = diceMaterials[winners[0] - 1];
        dice[3].material = diceMaterials[winners[1] - 1];

        SpeedRotation1 = 3780;
        dice[2].transform.DORotate(new Vector3(90, SpeedRotation1, 0), Random.Range(3.5f, 4.0f), RotateMode.FastBeyond360);
        dice[3].transform.DORotate(new Vector3(90, SpeedRotation1, 0), Random.Range(3.5f, 4.0f), RotateMode.FastBeyond360).OnComplete(() =>
        {
            DiceAnimationComplete1();
        });

    }

    /// <summary>
    /// Returns dice 2 and 3 to zero rotation and to material index 2 once the table has been
    /// raised.
    /// </summary>
    void ResetDice()
    {
        dice[2].transform.eulerAngles = Vector3.zero;
        dice[3].transform.eulerAngles = Vector3.zero;
        dice[2].material = diceMaterials[2];
        dice[3].material = diceMaterials[2];
    }

    void DiceAnimationComplete()
    {
        StartCoroutine(GetPanelUp());
    }
    void DiceAnimationComplete1()
    {
        StartCoroutine(GetPanelUp1());
    }

    public IEnumerator GetPanelUp1()
    {
        yield return new WaitForSeconds(2f);
        DiceTable.transform.DOLocalMoveY(1080, 1f);
        yield return new WaitForSeconds(1f);
        ResetDice();//after dice animation reset
        Globals.SHOW_RESULT(true);

    }

    /// <summary>
    /// The four-second wait covers the throw. The table then moves to Y 1080 over one second, and
    /// the second wait lets that move finish before the dice are hidden and SHOW_RESULT(true)
    /// fires.
    /// </summary>
    public IEnumerator GetPanelUp()
    {
        yield return new WaitForSeconds(4f);
        DiceTable.transform.DOLocalMoveY(1080, 1f);
        yield return new WaitForSeconds(1f);
        dice[0].gameObject.SetActive(false);
        dice[1].gameObject.SetActive(false);
        Globals.SHOW_RESULT(true);

    }

    /// <summary>
    /// CanvasClose runs first, then the dice table slides to local Y 0 over one second; GetPanelUp
    /// and GetPanelUp1 send it back to 1080.
    /// </summary>
    public override void GetPanelDown()
    {
        CanvasClose();
        DiceTable.transform.DOLocalMoveY(0, 1f);
    }
    public void AddTableDataOnLIst()
    {
        // A new dictionary is assigned rather than clearing the old one. Add throws if the same
        // GameObject appears twice in TableButtons.
        UpDown_LIST = new Dictionary<GameObject, string>();

        for (int i = 0; i < TableButtons.Length; i++)
        {
            if (TableButtons[i].transform.gameObject.transform.childCount > 1)
            {
                UpDown_LIST.Add(TableButtons[i], TableButtons[i].transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text);
            }
        }

        foreach (System.Collections.Generic.KeyValuePair<GameObject, string> kp in UpDown_LIST)
        {
            print("Key " + kp.Key + " value  " + kp.Value);
        }
    }

    /// <summary>
    /// Fills up to ten Result slots, newest first: slot 0 takes the last entry of DrawResultList.
    /// </summary>
    public void Show3DigitReult(bool b)
    {

        if (Globals.DrawResultList.Count < 0) return;
        for (int i = 0; i < (Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count); i++)
        {

            // Characters 1 and 2 of the ASCII slno text form the result. If they are "34", the
            // dice show faces 3 and 4 and the sum 7 uses resultNumberSprite[5].
            int no = int.Parse(Encoding.ASCII.GetString((Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno)).TrimEnd().Substring(1, 2));
            SeparateNumbers(no);
            string time = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].draw_time);
            int lastno = winners[0] + winners[1];
            Result[i].transform.gameObject.SetActive(true);
            Result[i].transform.GetChild(0).GetComponent<Image>().sprite = resultSprites[winners[0] - 1];
            Result[i].transform.GetChild(1).GetComponent<Image>().sprite = resultSprites[winners[1] - 1];
            Result[i].transform.GetChild(2).GetComponent<Image>().sprite = resultNumberSprite[lastno - 2];
            // The first four characters of draw_time are read as HHmm and shown in 12-hour form,
            // so 1430 becomes 02:30 PM.
            DateTime parsedTime = DateTime.ParseExact(time.Substring(0, 4), "HHmm", null);
            string formattedTime = parsedTime.ToString("hh:mm tt");
            Result[i].transform.GetChild(3).GetComponent<TMP_Text>().text = formattedTime;
        }

        // After the slots are filled, the last draw is refreshed, the countdown and broadcast
        // receiver restart, and interaction is enabled again.
        Globals.GetLastDraw();
        RestartCountdown();
        Globals.RestartBroadcastReseiver(false);
        Globals.boolInteractable = true;

        drawoverindicate = true;

    }

    /// <summary>
    /// For example, 46 gives 4 and 6. Only the last two digits are kept, so 146 also gives 4 and 6.
    /// </summary>
    void SeparateNumbers(int input)
    {
        // Get the tens digit
        winners[0] = input/10%10 ;  

        // Get the units digit
        winners[1] = input % 10; 
    }

    /// <summary>
    /// Turns a result string into two face sprites and the sum sprite. For example, "25" gives
    /// faces 2 and 5 and resultNumberSprite[5] for the sum 7. As a side effect it overwrites the
    /// shared winners array.
    /// </summary>
    public Sprite[] GetCardImage(string c)
    {
        Sprite[] cards = new Sprite[3];
        int m_result = int.Parse(c);
        SeparateNumbers(m_result);
        int _result = winners[0] + winners[1];
        cards[0] = resultSprites[winners[0] - 1];
        cards[1] = resultSprites[winners[1] - 1];
        cards[2] = resultNumberSprite[_result - 2];
        return cards;
    }

    /// <summary>
    /// Isscreen is true while Screen1 is hidden, and GameReset is raised after every switch.
    /// </summary>
    void ScreenSwtiching()
    {
        if (scount == 0)
        {
            Screen1.SetActive(false);
            screenButton.GetComponentInChildren<TMP_Text>().text = "SCREEN 2";
            scount = 1;
            Isscreen = true;
        }
        else
        {
            Screen1.SetActive(true);
            screenButton.GetComponentInChildren<TMP_Text>().text = "SCREEN 1";
            scount = 0;
            Isscreen = false;
        }

        GameReset?.Invoke();
    }
}
