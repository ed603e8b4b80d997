/*
 * Drives a three-digit betting screen. Every bet amount lives in one 2400-slot array, split into
 * straight (0–999), box (1000–1999) and four 100-slot place sections starting at 2000, 2100, 2200
 * and 2300. TableData writes into it, TableUpdated redraws a 100-field page from it, and
 * Calaculation recomputes totals and highlight flags after each change. Mode flags pick which
 * section a write or page view uses. A motor mode, switched by MotorCanvasOpenClose, hands
 * calculation and reset to SPOTMotorManager, and Show3DigitReult fills the recent-draw rows for
 * each lottery series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using TMPro;

/// <summary>
/// Scene manager for the three-digit game built on GameController; Awake stores the instance in
/// _objspot3GameManger so static callers can reach it.
/// </summary>
public class Spot3GameManger : GameController
{
    /// <summary>
    /// Set in Awake; the last instance to wake is the one static callers see.
    /// </summary>
    public static Spot3GameManger _objspot3GameManger;

    [Space]
    [Header("                          Child Class")]           
    [SerializeField]
    public bool ISSTRIGHT;    
    [SerializeField]
    public bool IsBOX;
    [SerializeField]
    public bool IsFP;
    [SerializeField]
    public bool IsBP;
    [SerializeField]
    public bool IsSP;
    [SerializeField]
    public bool IsAP;
    /// <summary>
    /// In all mode, selects the thousands block TableData writes to (value times 1000). It also
    /// marks which game-switch entry is drawn as on when that entry has no bets; only values 0 and
    /// 1 get digit highlighting.
    /// </summary>
    [SerializeField]
    public int ActiveGameSeries;
    /// <summary>
    /// Digit 0–9 drawn as the selected single toggle outside all mode, when that digit holds no
    /// bets.
    /// </summary>
    [SerializeField]
    public int ActiveSingleSeries;
    /// <summary>
    /// When true, TableData writes the bet once per enabled multi toggle and Calaculation takes its
    /// all-mode path; TableData tests it before any of the mode flags above.
    /// </summary>
    [SerializeField]
    public bool IsALL;
    [SerializeField]
    public bool IsDataPresent;
    [SerializeField]
    public bool Motor2Enable;

    /// <summary>
    /// These static hooks are attached to this instance's handlers in OnEnable, so other code can
    /// refresh a table page, switch the series toggles or show the motor canvas without holding a
    /// reference.
    /// </summary>
    public static System.Action<int> A_TableUpdated;
    public static System.Action<bool> AllLotteryOn;
    /// <summary>
    /// Per-digit "has bets" flags rebuilt by Calaculation: entries 0–9 mark the hundreds digit of
    /// straight slots, entries 10–19 the same digit of box slots.
    /// </summary>
    public int[] Check_SingleToggle = new int[20];      // for case all is 0=0,1=0,2=0,3=0,4=0,5=0,6=0,7=0,8=0,9=0, for 012 serise = 20
    
    [SerializeField]
    GameObject TogleMaskImage;
    [SerializeField]
    Sprite[] GameSweichImage; // gamesweitch On - Off Image
    [SerializeField]
    public Sprite BetOnImage;      // gamesweitch On - Off Image
    [SerializeField]
    public Sprite BetOffImage;      // gamesweitch On - Off Image
    [SerializeField]
    public Sprite BethiglightImgae; //for hiligh ligt
    [SerializeField]
    public Sprite FamilyBethiglightImgae;
    /// <summary>
    /// One flag per bet section, in WriteDataArray order (straight, box, first, back, single, all
    /// place); 1 means the section holds at least one nonzero amount.
    /// </summary>
    public int[] GameSwtichArray = new int[6];
    [SerializeField]
    Animator TextMoveAnimator; //mov text of result

    // ****************  Lottery Information  ******************
    [SerializeField]
    Toggle[] GameSeriesToggle;     // Lottery list
    [SerializeField]
    public Image GameSeriesMaskImagae; // lottery mask
    [SerializeField]
    public Toggle[] GameSeriesDB;     // Lottery list
    /// <summary>
    /// Index into Globals.KRDB_SPOT3_GetResult whose latest draws fill the Result rows.
    /// </summary>
    public int GameLotteryIndex;     // for result 

    // ***************** Motor data And UI **********

    [SerializeField]
    public Canvas C_MotorCanvas;
    [SerializeField]
    Button B_MotorButton;
    [SerializeField]
    Toggle B_MotorButton2;
    [SerializeField]
    GameObject Motor2Object;

    public static System.Action<bool> MotorCanvasopen;
    //******** Show Lottery Result
    [SerializeField]
    private Sprite[] motorSprite;
    [SerializeField]
    private Image MotorImageLotteryEnable;
    [SerializeField]
    Sprite DOTADVANCEDRAWIMAGE;
    [SerializeField]
    GameObject[] LotteryResultPanel;
    /// <summary>
    /// Cleared to zeros by OtherDAtaReste.
    /// </summary>
    [SerializeField]
    public int[] GameSeriesDBCheck = new int[3];
    public List<string> GameSeriesDBstringvalue = new List<string> { "A", "B", "C" };
    /// <summary>
    /// While true, OtherDAtaReste keeps the current lottery series toggles instead of turning all
    /// but the first off.
    /// </summary>
    public static bool IsResetSpot3SeriesDB;

    // **************** local 
    int Total, GameSeriesCount, count, privouesindex;

    #region Initial inforamation
    /// <summary>
    /// True while motor mode is off. MotorCanvasOpenClose flips it on each call, and
    /// ActionCanvasOPentAndCLosed only acts while it is false.
    /// </summary>
    bool IsMotoronSingleButton= true ;

    private void Awake()
    {
        _objspot3GameManger = this;
        // Allocated here, before Start and any subscribed handler runs, because TableData,
        // TableUpdated and Calaculation all index into it.
        WriteDataArray = new int[2400];      //pic3   2400  Pic4   4000    // PIck5    10000       // Pick6  10,00,000
        GameLevelAssigne();
    }

    private void Start()
    {
        // Hands the serialized sprite to the inherited field before init runs.
        AdvancedDrawImage = DOTADVANCEDRAWIMAGE;
        init();
        B_MotorButton.onClick.AddListener(() => { MotorCanvasOpenClose(); });
        B_MotorButton2.onValueChanged.AddListener((bool a) => { Motor2OnOFf(B_MotorButton2); });
        GameSeriesToggleOn();
        ISSCNEPPRESENT = false;
        Globals.GlobalPer = Globals.Skill_Pick3_per;
        Globals.GameMrp = Globals.Pick3Mrp;
        Globals.BetonImage = BetOnImage;
        Globals.BetOFFImage = BetOffImage;
        Globals.BetHiglightImgae = BethiglightImgae;
        Globals.FamilyBetHiglightImgae = FamilyBethiglightImgae;
        FirstIPBlinked();
        // This first call runs with IsMotoronSingleButton still true, so the screen starts in
        // motor mode.
        MotorCanvasOpenClose();
        B_MotorButton2.isOn = true;
        // Called directly as well because a Unity Toggle raises onValueChanged only when isOn
        // actually changes; this applies the Motor2 state even if the toggle was already on.
        Motor2OnOFf(B_MotorButton2);
        print("Start");
    }

    private void OnEnable()
    {
        // The base handlers are attached first. Every subscription here has a matching removal in
        // OnDisable, so a disabled instance stops receiving the static and Globals callbacks.
        base.OnEnable();
        A_TableUpdated += TableUpdated;
        Globals.WriteDataOnArray += TableData;
        Globals.CALCULATION += Calaculation;
        AllLotteryOn += AllGameLotteryToggleISOn;
        MotorCanvasopen += ActionCanvasOPentAndCLosed;
        JokerDataFill += GetMotorListFill;
    }

    private void OnDisable()
    {
        base.OnDisable();
        A_TableUpdated -= TableUpdated;
        Globals.WriteDataOnArray -= TableData;
        Globals.CALCULATION -= Calaculation;
        AllLotteryOn -= AllGameLotteryToggleISOn;
        MotorCanvasopen -= ActionCanvasOPentAndCLosed;
        JokerDataFill -= GetMotorListFill;
    }
    #endregion

    #region Some Action

    // ***** when lottery reser then all lottery will be true and not interactable
    public void GameSeriesToggleOn()
    {
        // Rebuilds GameSeriesDB with one toggle per Globals.PIC3LIST entry, taken in order from
        // GameSeriesToggle; GameSeriesToggle and LotteryResultPanel need at least that many
        // entries.
        GameSeriesDB = new Toggle[Globals.PIC3LIST.Count];
        for (int i = 0; i < Globals.PIC3LIST.Count; i++)
        {
            LotteryResultPanel[i].SetActive(true);
            GameSeriesDB[i] = GameSeriesToggle[i];
            if (i == 0)
            {
                // Only the first series is switched on here; the other toggles keep whatever isOn
                // state they already had.
                GameSeriesDB[i].isOn = true;
            }
            // The toggle is renamed to its index, e.g. "2" for the third series.
            GameSeriesDB[i].name = i.ToString();
            GameSeriesDB[i].gameObject.SetActive(true);
            // The label is the third character of the list entry, with a blank shown as "A".
            String text = Globals.PIC3LIST[i].Substring(2, 1);
            GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text = (text == " " ? "A" : text);
        }
    }

    public void AllGameLotteryToggleISOn(bool Ison)
    {
        for (int i = 0; i < GameSeriesDB.Length; i++)
        {
            // The flag is raised only for the duration of each isOn assignment, one toggle at a
            // time.
            Globals._inputFieldIsProcess = true;
            GameSeriesDB[i].isOn = Ison;
            Globals._inputFieldIsProcess = false;
        }
    }
    #endregion
    #region Game Manager inherit function

    public override void SwitchToGame()
    {
        // Limits and bet status are refreshed only when the level request returns true.
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                // currentGameLevel is read as 1-based, so level 1 uses limit[0]; ld0 supplies the
                // minimum and ld1 the maximum.
                Globals.Pick3MinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.Pick3MaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
                print(Globals.Pick3MaxLimit + "--------------" + Globals.Pick3MinLimit);
            }
            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;
                // The closed-table message appears only when drtype contains "T" or "O"; otherwise
                // betting is just switched off.
                if ((drtype.Contains("T")) || (drtype.Contains("O")))
                {
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                }
            }
        }
    }

    private void Update()
    {
        base.Update();
    }

    #endregion
    #region         Table 
    // table data fill 100
    public void TableUpdated(int _index)
    {
        // _index selects a page of 100 numbers. Page 3 labels its fields 300–399 and, for straight
        // and box, reads slots 300–399 or 1300–1399.
        int srNo = _index * 100;
        RowColumReset();

        if (ISSTRIGHT)               // Right
        {
            for (int i = 0; i < TableInputFeild.Length; i++)
            {
                Globals._inputFieldIsProcess = true;
                // Labels are padded to three digits, e.g. field 7 on page 0 shows "007". An amount
                // of 0 leaves the input empty, and an empty input gets the off sprite.
                TableInputFeild[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (srNo + i).ToString("000");
                TableInputFeild[i].GetComponent<TMP_InputField>().text = WriteDataArray[_index * 100 + i] == 0 ? "" : WriteDataArray[_index * 100 + i].ToString();
                TableInputFeild[i].image.sprite = TableInputFeild[i].text == "" ? BetOffImage : BetOnImage;
                Globals._inputFieldIsProcess = false;
            }
        }
        else if (IsBOX)                // BOX
        {
            for (int i = 0; i < TableInputFeild.Length; i++)
            {
                Globals._inputFieldIsProcess = true;
                TableInputFeild[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (srNo + i).ToString("000");
                TableInputFeild[i].GetComponent<TMP_InputField>().text = WriteDataArray[1000 + _index * 100 + i] == 0 ? "" : WriteDataArray[1000 + _index * 100 + i].ToString();
                TableInputFeild[i].image.sprite = TableInputFeild[i].text == "" ? BetOffImage : BetOnImage;
                Globals._inputFieldIsProcess = false;
            }
        }
        else if (IsFP)                   //fist place
        {
            for (int i = 0; i < TableInputFeild.Length; i++)
            {
                Globals._inputFieldIsProcess = true;
                // The place sections have only 100 slots, so _index does not shift the data index
                // here. The label format adds a literal star, e.g. field 7 on page 0 shows "07*".
                TableInputFeild[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (srNo + i).ToString("00*");
                TableInputFeild[i].GetComponent<TMP_InputField>().text = WriteDataArray[2000 + i] == 0 ? "" : WriteDataArray[2000 + i].ToString();
                TableInputFeild[i].image.sprite = TableInputFeild[i].text == "" ? BetOffImage : BetOnImage;
                Globals._inputFieldIsProcess = false;
            }
        }
        else if (IsBP)                         // Back Place
        {
            for (int i = 0; i < TableInputFeild.Length; i++)
            {
                Globals._inputFieldIsProcess = true;
                // With "*00" the star comes first, e.g. field 7 on page 0 shows "*07".
                TableInputFeild[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (srNo + i).ToString("*00");
                TableInputFeild[i].GetComponent<TMP_InputField>().text = WriteDataArray[2100 + i] == 0 ? "" : WriteDataArray[2100 + i].ToString();
                TableInputFeild[i].image.sprite = TableInputFeild[i].text == "" ? BetOffImage : BetOnImage;
                Globals._inputFieldIsProcess = false;
            }
        }
        else if (IsSP)                       // Single Place
        {
            for (int i = 0; i < TableInputFeild.Length; i++)
            {
                Globals._inputFieldIsProcess = true;
                // With "0*0" the two padded digits sit on either side of the star, e.g. field 7 on
                // page 0 shows "0*7".
                TableInputFeild[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (srNo + i).ToString("0*0");
                TableInputFeild[i].GetComponent<TMP_InputField>().text = WriteDataArray[2200 + i] == 0 ? "" : WriteDataArray[2200 + i].ToString();
                TableInputFeild[i].image.sprite = TableInputFeild[i].text == "" ? BetOffImage : BetOnImage;
                Globals._inputFieldIsProcess = false;
            }
        }
        else if (IsAP)                        // All Place
        {
            for (int i = 0; i < TableInputFeild.Length; i++)
            {
                Globals._inputFieldIsProcess = true;
               
                // The all-place label has no star, e.g. field 7 on page 0 shows "07".
                TableInputFeild[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (srNo + i).ToString("00");
                TableInputFeild[i].GetComponent<TMP_InputField>().text = WriteDataArray[2300 + i] == 0 ? "" : WriteDataArray[2300 + i].ToString();
                TableInputFeild[i].image.sprite = TableInputFeild[i].text == "" ? BetOffImage : BetOnImage;
                Globals._inputFieldIsProcess = false;
            }
        }

        // Totals and highlights are recomputed after every page redraw.
        Calaculation();
    }

    public override void TableData(int Number, int PlaceHolder, int BetAmt)
    {
        if (IsALL)               // For All
        {
            // In all mode the bet is copied to every digit whose multi toggle is on, at slot
            // ActiveGameSeries*1000 + digit*100 + Number. For example, series 1, digit 3 and
            // Number 45 write slot 1345. PlaceHolder is unused in this branch.
            for (int i = 0; i < Spot3AllToggle._objalltoggle.MultiToggle.Length; i++)
            {
                if (Spot3AllToggle._objalltoggle.MultiToggle[i].isOn)
                {
                    print("Game index" + ActiveGameSeries.ToString() + " -----" + (ActiveGameSeries * 1000 + i * 100 + (Number)).ToString() + "    Bet---" + BetAmt);
                    int NUmberCalaculate = ActiveGameSeries * 1000 + (i * 100 + (Number));
                    WriteDataArray[NUmberCalaculate] = BetAmt;
                }
            }
        }
        else if (ISSTRIGHT)               // Right
        {
            // Straight bets use PlaceHolder directly as the slot, 0–999.
            WriteDataArray[PlaceHolder] = BetAmt;
            Debug.Log("ISSTRIGHT" + "   [ " + PlaceHolder + " ]  = " + WriteDataArray[PlaceHolder] + "    Total ="+ Total);
        }
        else if (IsBOX)                // BOX
        {
            // Box bets sit 1000 slots after straight, so PlaceHolder 345 writes slot 1345.
            WriteDataArray[1000 + PlaceHolder] = BetAmt;
            Debug.Log("IsBOX" + "   [ " + (1000 + PlaceHolder) + " ]  = " + WriteDataArray[1000 + PlaceHolder] + "    Total =" + Total);
        }
        else if (IsFP)                   //fist place
        {
            // The place sections index by Number alone, e.g. first place with Number 45 writes
            // slot 2045.
            WriteDataArray[2000 + Number] = BetAmt;
            Debug.Log("IsFP" + "   [ " + (2000 + Number) + " ]  = " + WriteDataArray[2000 + Number] + "    Total =" + Total);
        }
        else if (IsBP)                         // Back Place
        {
            WriteDataArray[2100 + Number] = BetAmt;
            Debug.Log("IsBP" + "   [ " + (2100 + Number) + " ]  = " + WriteDataArray[2100 + Number] + "    Total =" + Total);
        }
        else if (IsSP)                       // Single Place
        {
            WriteDataArray[2200 + Number] = BetAmt;
            Debug.Log("IsSP" + "   [ " + (2200 + Number) + " ]  = " + WriteDataArray[2200 + Number] + "    Total =" + Total);
        }
        else if (IsAP)                        // All Place
        {
            WriteDataArray[2300 + Number] = BetAmt;
            Debug.Log("IsAP" + "   [ " + (2300 + Number) + " ]  = " + WriteDataArray[2300 + Number] + "    Total =" + Total);
        }
        // Every write, in any mode, is followed by a full recalculation.
        Calaculation();
    }


    // *****************  Calaculation
    public override void Calaculation()
    {
        // In motor mode the totals come from SPOTMotorManager, and nothing below is touched.
        if (C_MotorCanvas.enabled)
        {
            SPOTMotorManager._motorManager.Calculation();
        }
        else
        {
            // The flags are rebuilt from zero on each pass, so cleared bets lose their highlights.
            ResetArray();
            GameSeriesCount = 0;
            for (int i = 0; i < GameSeriesDB.Length; i++)
            {
                if (GameSeriesDB[i].isOn)
                {
                    GameSeriesCount += 1;
                }
            }
            // The count of enabled series is published to Globals and multiplies the stake below.
            Globals._GameseriesCount = GameSeriesCount;
            if (IsALL)           // For All
            {
                Total = 0;
                // The all-mode pass sums the whole array but marks only the straight and box
                // sections in GameSwtichArray.
                for (int i = 0; i < WriteDataArray.Length; i++)
                {
                    if (WriteDataArray[i] != 0)
                    {
                        if (i < 1000)
                            GameSwtichArray[0] = 1;
                        if (i >= 1000 && i < 2000)
                            GameSwtichArray[1] = 1;
                        Total += WriteDataArray[i];
                    }
                }
                if (Total > 0)
                {
                    TogleMaskImage.SetActive(true);
                    GameSeriesMaskImagae.enabled = true;
                    for (int i = 0; i < Spot3AllToggle._objalltoggle.MultiToggle.Length; i++)
                    {
                        if (Spot3AllToggle._objalltoggle.MultiToggle[i].isOn)
                        {
                            // Series 0 marks entries 0–9 and series 1 marks entries 10–19, one per
                            // enabled digit.
                            Check_SingleToggle[ActiveGameSeries * 10 + i] = 1;
                        }
                    }
                }
                else
                {
                    GameSeriesMaskImagae.enabled = false;
                    TogleMaskImage.SetActive(false);
                }
                // The stake is multiplied by the number of enabled series: 50 on the table with 3
                // series on gives ALLTOTAL 150.
                ALLTOTAL = Total * GameSeriesCount;
                TotalBetPlay = (float)ALLTOTAL;
                HiglightImage(ActiveGameSeries);
                // Returns early so the per-section pass below does not also run in all mode.
                return;
            }

            // othere totla value calaculation
            Total = 0;
            for (int i = 0; i < WriteDataArray.Length; i++)
            {
                if (WriteDataArray[i] != 0)
                {
                    if (i < 1000)
                    {
                        // A straight slot flags its hundreds digit, so slot 345 sets entry 3.
                        Check_SingleToggle[i / 100] = 1;
                        GameSwtichArray[0] = 1;
                    }
                    if (i >= 1000 && i < 2000)
                    {
                        // A box slot flags 10 plus its hundreds digit: slot 1345 gives 1345/100 =
                        // 13, 13 % 10 = 3, so entry 13 is set.
                        Check_SingleToggle[10 + ((i / 100) % 10)] = 1;
                        GameSwtichArray[1] = 1;
                    }
                    if (i >= 2000 && i < 2100)
                        GameSwtichArray[2] = 1;
                    if (i >= 2100 && i < 2200)
                        GameSwtichArray[3] = 1;
                    if (i >= 2200 && i < 2300)
                        GameSwtichArray[4] = 1;
                    if (i >= 2300 && i < 2400)
                        GameSwtichArray[5] = 1;
                    Total += WriteDataArray[i];
                }
            }
            // The series mask shows whenever any amount is nonzero; TogleMaskImage is left
            // unchanged on this path.
            GameSeriesMaskImagae.enabled = (Total > 0) ? true : false;
            HiglightImage(ActiveGameSeries);
            ALLTOTAL = Total * GameSeriesCount;
            TotalBetPlay = (float)ALLTOTAL;
        }
    }
   
    #endregion

    #region Button Action
    
   
    public void ResetArray()
    {
        System.Array.Clear(GameSwtichArray, 0, GameSwtichArray.Length);
        System.Array.Clear(Check_SingleToggle, 0, Check_SingleToggle.Length);
    }

    //************** include lottery and Single Toggle
    void HiglightImage(int GameseriesIndex)
    {
        // Both fields are reset on every call before the loops below count into them.
        count = 0; privouesindex = 0;
       //             HIGHLIGHT IMAGE    
        if (IsALL)
        {
            // Digit highlighting runs only for series 0 and 1, which have entries in
            // Check_SingleToggle; any other value goes straight to the game-switch images.
            if (GameseriesIndex <= 1)
                for (int i = 0; i < 2; i++)
                {
                    if (GameseriesIndex == i)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            // A digit holding bets gets the bet-placed colour. Otherwise it is
                            // drawn on or off to match its multi toggle.
                            if (Check_SingleToggle[i * 10 + j] == 1)
                            {
                                Spot3SingleSeriesToggle._objSingleSeries.ToggleBetPlaceColor(j);
                                count++;
                            }
                            else if (Spot3AllToggle._objalltoggle.MultiToggle[j].isOn)
                            {
                                Spot3SingleSeriesToggle._objSingleSeries.ToggleOnOffColor(j, true);
                            }
                            else
                            {
                                Spot3SingleSeriesToggle._objSingleSeries.ToggleOnOffColor(j, false);
                            }
                            if (Check_SingleToggle[i * 10 + j] == 1)
                            {
                                count++;
                            }
                        }
                    }
                }
        }
        else
        {
            if (GameseriesIndex <= 1)
                for (int i = 0; i < 2; i++)
                {
                    if (GameseriesIndex == i)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            // Outside all mode, among digits without bets, only ActiveSingleSeries
                            // is drawn as on.
                            if (Check_SingleToggle[i * 10 + j] == 1)
                            {
                                Spot3SingleSeriesToggle._objSingleSeries.ToggleBetPlaceColor(j);
                                count++;
                            }
                            else if (ActiveSingleSeries == j)
                            {
                                Spot3SingleSeriesToggle._objSingleSeries.ToggleOnOffColor(j, true);
                            }
                            else
                            {
                                Spot3SingleSeriesToggle._objSingleSeries.ToggleOnOffColor(j, false);
                            }
                            if (Check_SingleToggle[i * 10 + j] == 1)
                            {
                                count++;
                            }
                        }
                    }
                }
        }
        SwtchingGameImageEnable(GameseriesIndex);
    }

    public void SwtchingGameImageEnable(int _intex)
    {
        // Each of the six sections gets its bet colour if it holds bets; otherwise it is drawn on
        // only when it matches ActiveGameSeries.
        for (int i = 0; i < GameSwtichArray.Length; i++)
        {
            if (GameSwtichArray[i] == 1)
            {
                SpotGameSwtichToggle._objgameSwchtoggle.BetColor(i);
            }
            else if (ActiveGameSeries == i)
            {
                SpotGameSwtichToggle._objgameSwchtoggle.BetOffColor(i, true);
            }
            else
            {
                SpotGameSwtichToggle._objgameSwchtoggle.BetOffColor(i, false);
            }
        }
    }
    public void VertcalFeild(TMP_InputField T)
    {
        FillDataColum(T);
    }
    public void HorizontalFeild(TMP_InputField T)
    {
        FillDataRow(T);
    }
    #endregion Button Action

    #region reset Calling
    //***********   Reteset 
    public override void OtherDAtaReste()
    {
        // Motor mode only clears the amounts, zeroes the totals and resets the motor; the table,
        // the toggles and all mode are left as they are.
        if (C_MotorCanvas.enabled)
        {
            Array.Clear(WriteDataArray, 0, WriteDataArray.Length);
            ALLTOTAL = 0;
            TotalBetPlay = 0;
            SPOTMotorManager.MotorReset();
        }
        else
        {
            TableReset();
            MultiToggleOFf();
            IsALL = false;
            // The flag is raised only while the all toggle is switched off.
            Globals._inputFieldIsProcess = true;
            Spot3AllToggle._objalltoggle.IsAllToggle.isOn = false;
            Globals._inputFieldIsProcess = false;
            Spot3AllToggle._objalltoggle.GameToggleOFf(false);
            // Runs the same handler a click on the first single toggle would run.
            Spot3SingleSeriesToggle._objSingleSeries.SeriesToggleClick(Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[0]);
        }
        GameSeriesMaskImagae.enabled = false;
        Array.Clear(GameSeriesDBCheck, 0, GameSeriesDBCheck.Length);
        // Lucky pick is usable only outside motor mode; this relies on the caller having already
        // set C_MotorCanvas.enabled.
        B_LuckyPicPanel.interactable = !C_MotorCanvas.enabled;
        if (!C_MotorCanvas.enabled)
        {
            // The series toggles go back to only the first one on, unless IsResetSpot3SeriesDB
            // asks to keep the current state.
            if (!IsResetSpot3SeriesDB)
            {
                SpotGameSwtichToggle._objgameSwchtoggle.ToggleEnableClear();
                for (int i = 0; i < GameSeriesDB.Length; i++)
                {
                    if (i == 0)
                    {
                        GameSeriesDB[i].isOn = true;
                    }
                    else
                    {
                        GameSeriesDB[i].isOn = false;
                    }
                }
            }
        }
    }
    public void TableReset()
    {
        TableClear();
        //**********  single Toggle Reset
        for (int i = 0; i < Spot3SingleSeriesToggle._objSingleSeries.SingleToggle.Length; i++)
        {
            if (i == 0)
            {
                Globals._inputFieldIsProcess = true;
                // The first single toggle is switched on under the flag and drawn as on; every
                // other single toggle is drawn off.
                Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[0].isOn = true;
                Globals._inputFieldIsProcess = false;
                Spot3SingleSeriesToggle._objSingleSeries.ToggleOnOffColor(i, true);
            }
            else
            {
                Spot3SingleSeriesToggle._objSingleSeries.ToggleOnOffColor(i, false);
            }
        }
        Familytoggle[0].isOn = false;
        Familytoggle[1].isOn = false;
        Family1 = Family2 = false;
        TogleMaskImage.SetActive(false);
        // Clears every section, not just the page on screen, and zeroes both totals.
        Array.Clear(WriteDataArray, 0, WriteDataArray.Length);
        ALLTOTAL = 0;
        TotalBetPlay = 0;
    }
    public void MultiToggleOFf()
    {
         Spot3AllToggle._objalltoggle.MultiToggleOn(false);
    }

    public void FamilyBoolOn(Toggle T)
    {
        FamilyBoolFunction(T);
        // While this family toggle is on, the all toggle cannot be used.
        if (T.isOn)
        {
            Spot3AllToggle._objalltoggle.IsAllToggle.interactable = false;
        }
        else
        {
            Spot3AllToggle._objalltoggle.IsAllToggle.interactable = true;
        }

    }

    #endregion
    public override void Show3DigitReult()
    {
        // Returns early when there are no results or no result list yet; the length is checked
        // before the first entry is read.
        if (Globals.KRDB_SPOT3_GetResult.Length == 0)
        {
            return;
        }
        if (Globals.KRDB_SPOT3_GetResult[0].Pic3DrawResultList == null)
        {
            return;
        }

        string _text = "";
        // GameLotteryIndex must be a valid index into the result array.
        Globals.krdb_SPOT3_getResults _pick3Result = Globals.KRDB_SPOT3_GetResult[GameLotteryIndex];
        int count = 0;
        // Walks back from the newest draw over at most ten entries. With 15 draws, i runs from 14
        // down to 5; with 4 draws, from 3 down to 0. Result needs a row for each entry written.
        for (int i = _pick3Result.Pic3DrawResultList.Count - 1; i >= ((_pick3Result.Pic3DrawResultList.Count >= 10) ? _pick3Result.Pic3DrawResultList.Count - 10 : 0); i--)
        {
            // The series letter is the third character of lt_code, shown as "A" when blank.
            _text = Encoding.ASCII.GetString(_pick3Result.lt_code).Substring(2, 1);
            _text = (_text == " ") ? 'A'.ToString() : _text;
            // Characters 1–3 of slno form the displayed number, shown after the series letter.
            string slNO = Encoding.ASCII.GetString(_pick3Result.Pic3DrawResultList[i].slno).Substring(1, 3);
            // The first four characters of draw_time are read as hours and minutes with a colon
            // inserted, e.g. "1430" becomes "14:30", then converted from the "HH:mm" pattern to
            // the "h:mm tt" pattern.
            string drawTime = Encoding.ASCII.GetString(_pick3Result.Pic3DrawResultList[i].draw_time).Substring(0, 4).Insert(2, ":");
            
            Result[count].transform.GetChild(0).GetComponent<TMP_Text>().text = (DateTimeExtentions.ConvertFromToTime(drawTime, "HH:mm", "h:mm tt"));
            Result[count].transform.GetChild(1).GetComponent<TMP_Text>().text = _text + slNO;
            count++;

        }
        _text = "";
        // for result show
        for (int i = 0; i < Globals.KRDB_SPOT3_GetResult.Length; i++)
        {
            // count restarts for each series, so every panel fills its rows from its first child.
            count = 0;
            _text = Encoding.ASCII.GetString(Globals.KRDB_SPOT3_GetResult[i].lt_code).Substring(2, 1);
            _text = (_text == " ") ? 'A'.ToString() : _text;
            for (int j = Globals.KRDB_SPOT3_GetResult[i].Pic3DrawResultList.Count - 1; j >= ((Globals.KRDB_SPOT3_GetResult[i].Pic3DrawResultList.Count >= 10) ? Globals.KRDB_SPOT3_GetResult[i].Pic3DrawResultList.Count - 10 : 0); j--)
            {
                string slNO = Encoding.ASCII.GetString(Globals.KRDB_SPOT3_GetResult[i].Pic3DrawResultList[j].slno).Substring(1, 3);
                string drawTime = Encoding.ASCII.GetString(Globals.KRDB_SPOT3_GetResult[i].Pic3DrawResultList[j].draw_time).Substring(0, 4).Insert(2, ":");

                // Panel i needs a child row for each entry written, up to ten.
                LotteryResultPanel[i].transform.GetChild(count).GetChild(0).GetComponent<TMP_Text>().text = (DateTimeExtentions.ConvertFromToTime(drawTime, "HH:mm", "h:mm tt"));
                LotteryResultPanel[i].transform.GetChild(count).GetChild(1).GetComponent<TMP_Text>().text = _text + slNO;
                count++;
            }
        }

        // Once all rows are filled, the last draw, the countdown and the broadcast receiver are
        // refreshed.
        Globals.GetLastDraw();
        RestartCountdown();
        Globals.RestartBroadcastReseiver(false);

    }

    #region Motor manager

    private void MotorCanvasOpenClose()
    {
        // The first call, from Start, enters motor mode; each later call switches to the other
        // mode.
        if (IsMotoronSingleButton)
        {
            // Chained assignment: Family1, the first family toggle's interactable and the lucky
            // pick panel's interactable all become false.
            Family1 = Familytoggle[0].interactable = B_LuckyPicPanel.interactable = false;
            B_MotorButton.transform.GetComponent<Image>().sprite = motorSprite[0];
            SpotGameSwtichToggle._objgameSwchtoggle.GameSwtichToggle[1].isOn = true;
            C_MotorCanvas.enabled = true;
            // The motor lottery image and the game-switch toggle group are enabled only while
            // Motor2Object is not active.
            MotorImageLotteryEnable.gameObject.SetActive(!Motor2Object.activeInHierarchy);
            SpotGameSwtichToggle._objgameSwchtoggle.ToggleGroupOnAndOff(!Motor2Object.activeInHierarchy);
            Testingtext.text = "ENABLE";
            B_MotorButton2.gameObject.SetActive(true);
            IsMotoronSingleButton = false;
        }
        else
        {
            Family1 = Familytoggle[0].interactable = B_LuckyPicPanel.interactable = true;
            B_MotorButton.transform.GetComponent<Image>().sprite = motorSprite[1];
            C_MotorCanvas.enabled = false;
            Testingtext.text = "Disable";

            IsMotoronSingleButton = true;
            B_MotorButton2.gameObject.SetActive(false);
            MotorImageLotteryEnable.gameObject.SetActive(false);
            SpotGameSwtichToggle._objgameSwchtoggle.ToggleGroupOnAndOff(true);
            SpotGameSwtichToggle._objgameSwchtoggle.GameSwtichToggle[1].isOn = true;

        }
        // The reset runs after C_MotorCanvas.enabled has been set, because OtherDAtaReste branches
        // on that value.
        OtherDAtaReste();
    }

    public override void CanvasPopCloseAndOpen(bool Ison)
    {
        // Goes through the static action, so every subscribed instance handles the request.
        MotorCanvasopen(Ison);
    }

    void ActionCanvasOPentAndCLosed(bool b)
    {
        // Outside motor mode the canvas stays as it is, whatever b is.
        if (!IsMotoronSingleButton)
        {
            C_MotorCanvas.enabled = b;
        }
    }
    void Motor2OnOFf(Toggle T)
    {
        if (T.isOn)
        {
            Motor2Object.SetActive(true);
            MotorImageLotteryEnable.gameObject.SetActive(false);
            SpotGameSwtichToggle._objgameSwchtoggle.ToggleGroupOnAndOff(false);
            Motor2Enable = true;
            GameSeriesMaskImagae.enabled = false; //********* for high ligt image
        }
        else
        {
            Motor2Enable = false;
            Motor2Object.SetActive(false);
            MotorImageLotteryEnable.gameObject.SetActive(true);
            SpotGameSwtichToggle._objgameSwchtoggle.GameSwtichToggle[1].isOn = true;
            SpotGameSwtichToggle._objgameSwchtoggle.ToggleGroupOnAndOff(true);
        }
        // The motor is reset after either change.
        SPOTMotorManager.MotorReset();
    }

    //*******  EXTRA TIME CUSTOMER DATA FILL
    void GetMotorListFill()
    {
        // Handler for JokerDataFill, attached in OnEnable.
        SPOTMotorManager._motorManager.PlayData();
    }

    /// <summary>
    /// Shows "ENABLE" or "Disable" as MotorCanvasOpenClose switches modes.
    /// </summary>
    public TMP_Text Testingtext;
    #endregion Motor manager
}
