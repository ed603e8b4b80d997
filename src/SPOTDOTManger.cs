/*
 * Runs the DOT game on top of GameController with a ten-cell bet array keyed by the input fields'
 * numbers, subscribing TableData and Calaculation to the global actions while enabled and summing
 * every cell into ALLTOTAL and TotalBetPlay. Start publishes the DOT rate and MRP into Globals.
 * SwitchToGame sets limits for user type 0 and, when bets are closed and drtype contains "T" or
 * "O", stores and shows a closed-table message. Show3DigitReult fills up to ten result rows newest
 * first, restarts the countdown and receiver, then picks a background sprite seeded by the last
 * draw time.
 */
using KRLib;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Text;
using Battlehub.RTTitleBar;
using System.Linq;
using UnityEngine.UI;

public class SPOTDOTManger : GameController
{
    public static SPOTDOTManger _objDotManger;
    int Total;
    [SerializeField] Sprite DOTADVANCEDRAWIMAGE;
    [SerializeField] public Sprite BetOnImage, BetOffImage, BethiglightImgae;

    [SerializeField] Sprite[] BGCrcicketImage;
    [SerializeField] UnityEngine.UI.Image BackgroundImage;
    [SerializeField] Animator TextMoveAnimator;


    private void Awake()
    {
        _objDotManger = this;
        // Ten cells, so a cell number taken from a field name must lie in 0 to 9.
        WriteDataArray = new int[10];
        GameLevelAssigne();

    }
    void Start()
    {
        AdvancedDrawImage = DOTADVANCEDRAWIMAGE;
        Total_Txt.text = "0";
        init();
        ISSCNEPPRESENT = true;
        Globals.GlobalPer = Globals.Skill_Dot_per;
        Globals.GameMrp = Globals.DOTMrp;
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
                Globals.DOTMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.DOTMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }
            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;
                // With any other drtype the bets are only disabled, with no message.
                if (drtype.Contains("T") || drtype.Contains("O"))
                {
                    // The same text is kept in Server_Error as well as shown in the box.
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                }
            }

        }
    }
    public override void TableData(int Number, int PlaceHolder, int BetAmt)
    {
        // Assigns rather than adds, so re-typing a cell replaces its earlier amount.
        WriteDataArray[Number] = BetAmt;
        Calaculation();
        Debug.Log("DOT   [ " + Number + " ]  = " + WriteDataArray[Number] + "    Total =" + Total);
    }
    public override void Calaculation()
    {
        // The total is rebuilt from every cell, e.g. cell 2 holding 5 and cell 7 holding 15 give
        // 20.
        Total = 0;
        for (int i = 0; i < WriteDataArray.Length; i++)
        {
            if (WriteDataArray[i] != 0)
            {
                Total += WriteDataArray[i];
            }

        }
        ALLTOTAL = Total;
        TotalBetPlay = (float)ALLTOTAL;
    }
    public override void OtherDAtaReste()
    {
        ALLTOTAL = 0;
        TotalBetPlay = 0;
        Array.Clear(WriteDataArray, 0, WriteDataArray.Length);
    }
    public override void Show3DigitReult()
    {
        if (Globals.DrawResultList.Count < 0)
        {
            return;
        }
        // Caps the rows at ten; with three draws only rows 0 to 2 are written.
        int j = Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count;
        for (int i = 0; i < j; i++)
        {
            string Number = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].prize_no);
            string slno = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno);
            // The first four characters are read as HHmm with a colon inserted, e.g. "0915"
            // becomes "09:15".
            string draw_Time = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].draw_time).Substring(0, 4).Insert(2, ":");
            Result[i].transform.GetChild(0).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(draw_Time, "HH:mm", "hh:mm tt");
            // Unlike the double table, the whole slno picks the letter, e.g. slno "7" shows
            // Table_IPArrayChar[7] followed by 7.
            Result[i].transform.GetChild(1).GetComponent<TMP_Text>().text = GameController.Table_IPArrayChar[int.Parse(slno)].ToString() + slno;

        }
                    
        Globals.GetLastDraw();
        RestartCountdown();
        Globals.RestartBroadcastReseiver(false);
        RuntimeImageChange();

    }
    void RuntimeImageChange()
    {
        // Hour and minute are joined without padding, e.g. 9:05 gives "95" and 10:30 gives "1030".
        string LastDrawTime = Globals.timeLastDraw.Hour.ToString() + Globals.timeLastDraw.Minute.ToString();
        // Seeding from the draw time makes the same draw time pick the same image every time.
        UnityEngine.Random.seed = int.Parse(LastDrawTime);
        // The int Range excludes its upper bound, so the index always falls inside the sprite
        // array.
        int imgidx = UnityEngine.Random.Range(0, BGCrcicketImage.Length);
        print(LastDrawTime + " --->  " + imgidx);
        BackgroundImage.sprite = BGCrcicketImage[imgidx];

    }
}
