/*
 * Runs the double-digit table on top of GameController with a 100-cell bet array: while enabled it
 * subscribes to the global WriteDataOnArray and CALCULATION actions, stores each amount by cell
 * number and sums all cells into ALLTOTAL and TotalBetPlay. Start publishes this game's rate, MRP
 * and bet sprites into Globals, where the input fields read them. SwitchToGame, once the level
 * request succeeds, sets min and max limits for user type 0 and whether bets may be placed.
 * Show3DigitReult fills up to ten result rows newest first, then restarts the countdown and
 * broadcast receiver.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class SDoubleGameHolder : GameController
{
    public static SDoubleGameHolder _objSDouble;
    [Header("                                Child Class")]
    [SerializeField] Animator TextMoveAnimator;
    [SerializeField] public Sprite BetOnImage, BetOffImage, BethiglightImgae, FamilyBethiglightImgae;
    [SerializeField] Sprite DOTADVANCEDRAWIMAGE;
    int Total;
    private void Awake()
    {
        _objSDouble = this;
        // One slot per table number, so a Number passed to TableData must lie in 0 to 99.
        WriteDataArray = new int[100];
        GameLevelAssigne();

    }
    void Start()
    {
        AdvancedDrawImage = DOTADVANCEDRAWIMAGE;
        Total_Txt.text = "0";
        init();
        ISSCNEPPRESENT = false;
        Globals.GlobalPer = Globals.Skill_S_per;
        Globals.GameMrp = Globals.DoubleDigitMrp;
        // SDoubleInput reads these sprites on every edit, select and deselect, so they must be set
        // before the fields are used.
        Globals.BetonImage = BetOnImage;
        Globals.BetOFFImage = BetOffImage;
        Globals.BetHiglightImgae = BethiglightImgae;
        Globals.FamilyBetHiglightImgae = FamilyBethiglightImgae;
        FirstIPBlinked();
    }
    private void OnEnable()
    {
        base.OnEnable();
        Globals.WriteDataOnArray += TableData;
        Globals.CALCULATION += Calaculation;
    }
    private void OnDisable()
    {
        base.OnDisable();
        Globals.WriteDataOnArray -= TableData;
        Globals.CALCULATION -= Calaculation;

    }

    void Update()
    {
        base.Update();
    }
    public override void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                // currentGameLevel is 1-based here: level 1 reads limit[0].
                Globals.DoubleDigitMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.DoubleDigitMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }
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
    public override void TableData(int Number, int PlaceHolder,int BetAmt)
    {
        // Assigns rather than adds, so re-typing a cell replaces its earlier amount before the
        // total is rebuilt.
        WriteDataArray[Number] = BetAmt;
        Calaculation();
        Debug.Log("Double   [ " + Number + " ]  = " + WriteDataArray[Number] + "    Total =" + Total);
    }
    public override void Calaculation()
    {
        // The total is rebuilt from every cell on each call, e.g. cell 5 holding 10 and cell 42
        // holding 20 give 30.
        Total = 0;
        for (int i = 0; i < WriteDataArray.Length;i++)
        {
            if(WriteDataArray[i] != 0)
            {
                Total += WriteDataArray[i];
            }
            
        }
        ALLTOTAL = Total;
        TotalBetPlay = (float)ALLTOTAL;
    }
    public override void OtherDAtaReste()
    {
        // Family mode is switched off along with the amounts, so later input edits go back to
        // WriteDataOnArray.
        Familytoggle[0].isOn = false;
        Familytoggle[1].isOn = false;
        Family1 = Family2 = false;
        ALLTOTAL = 0;
        TotalBetPlay = 0;
        // Zeroing every cell makes the next Calaculation return 0.
        System.Array.Clear(WriteDataArray, 0, WriteDataArray.Length);

    }
        
    public override void Show3DigitReult()
    {
        if (Globals.DrawResultList.Count < 0)
        {
            return;
        }
        // Caps the rows at ten; with four draws only rows 0 to 3 are written.
        int j = Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count;
        for (int i = 0; i < j; i++)
        {
            // Index Count - 1 - i walks back from the last entry, so row 0 shows the newest draw.
            string slno = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno);
            // The first four characters are read as HHmm with a colon inserted, e.g. "1430"
            // becomes "14:30", then converted to 12-hour text.
            string draw_Time = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].draw_time).Substring(0, 4).Insert(2, ":");
            Result[i].transform.GetChild(0).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(draw_Time,"HH:mm", "hh:mm tt");
            // The tens digit picks the prefix letter, e.g. slno "37" shows Table_IPArrayChar[3]
            // followed by 37.
            Result[i].transform.GetChild(1).GetComponent<TMP_Text>().text = GameController.Table_IPArrayChar[int.Parse(slno) / 10].ToString() + slno;
        }
        
        Globals.GetLastDraw();
        RestartCountdown();
        Globals.RestartBroadcastReseiver(false);

    }

    /// <summary>
    /// These wrappers let UI events reach the inherited fill and family helpers.
    /// </summary>
    public void VertcalFeild(TMP_InputField T)
    {
        FillDataColum(T);
    }
    public void HorizontalFeild(TMP_InputField T)
    {
        FillDataRow(T);
    }
    public void FamilyBoolOn(Toggle T)
    {
        FamilyBoolFunction(T);
    }
}
