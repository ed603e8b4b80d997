using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lottery screen of HEATSKILL4D and FOUR_DIGIT_S3. LotteryArray keeps the quantity of every
/// number 0000-9999 at the number itself (series block * 1000 + number, as Client reads it). The
/// 100 cells show one hundred-block, chosen by GameLottery (thousand-block) and SubGameLottery
/// (hundred-block); in Multi and All modes a stake goes to the same cell of every selected block.
/// </summary>
public class TableLottery : LOTTERY_GAMEHANDLER
{
    public static TableLottery instance;
    public static Action<int, int> ACTION_INSERT_BET;
    public static Action<int, int> ACTION_INSERT_HORIZONTAL_BET;
    public static Action<int, int> ACTION_INSERT_VERTICAL_BET;
    public Toggle FamilyToggle;
    public TMP_Text TotalQtyText, TotalAmountText;
    /// <summary>
    /// The number shown in cell 0, e.g. 2300 shows 2300-2399.
    /// </summary>
    int StartRange;
    bool isFillProcess;

    private void Awake()
    {
        instance = this;
        LotteryArray = new int[10000];
    }
    private void Start()
    {
        Init();
        FamilyToggle.onValueChanged.AddListener((a) => RefreshCells());
        StartCoroutine(FirstTable());
    }
    private void OnEnable()
    {
        ACTION_INSERT_BET += InsertBet;
        ACTION_INSERT_HORIZONTAL_BET += InsertHorizontalBet;
        ACTION_INSERT_VERTICAL_BET += InsertVerticalBet;
        ACTION_CALL_TABLE += ShowTable;
        ACTION_OPEN_RESULTPANEL += ResultPanelOpen;
        ACTION_OPEN_INFOPANEL += InfoPanelOpen;
        FUNC_GET_TOTAL += GetTotal;
        Globals.GetLuckyPick += SetLuckyPick;
        SPOTAdvanceDraw.ACTION_ADVACNCEDRAW_OFF += AdvanceDrawClose;
    }
    private void OnDisable()
    {
        ACTION_INSERT_BET -= InsertBet;
        ACTION_INSERT_HORIZONTAL_BET -= InsertHorizontalBet;
        ACTION_INSERT_VERTICAL_BET -= InsertVerticalBet;
        ACTION_CALL_TABLE -= ShowTable;
        ACTION_OPEN_RESULTPANEL -= ResultPanelOpen;
        ACTION_OPEN_INFOPANEL -= InfoPanelOpen;
        FUNC_GET_TOTAL -= GetTotal;
        Globals.GetLuckyPick -= SetLuckyPick;
        SPOTAdvanceDraw.ACTION_ADVACNCEDRAW_OFF -= AdvanceDrawClose;
    }

    /// <summary>
    /// The range toggles never draw the first table themselves (their set-up runs with the change
    /// handlers muted), so after every Start of the scene has run the first series is opened here.
    /// </summary>
    IEnumerator FirstTable()
    {
        yield return null;
        if (GameLottery.instacne != null && GameLottery.instacne.LotteryToggles.Length > 0)
            GameLottery.instacne.ChildDataModify(10, GameLottery.instacne.LotteryToggles[0].Lot_rangeStart, 100);
    }

    /// <summary>
    /// Draws the block that starts at _startRange: labels (child 1 of each cell, four digits, which
    /// the cells read back as their key) and the stored stakes. The row and column fields are emptied.
    /// </summary>
    void ShowTable(int _totalSubgames, int _startRange)
    {
        StartRange = _startRange;
        IsTableIPProcess = true;
        for (int i = 0; i < LotteryTableObjects.Length; i++)
        {
            int number = _startRange + i;
            bool inRange = i < _totalSubgames && number < LotteryArray.Length;
            LotteryTableObjects[i].transform.GetChild(1).GetComponent<TMP_Text>().text = inRange ? number.ToString("0000") : "";
            LotteryTableObjects[i].GetComponent<TMP_InputField>().text = (inRange && LotteryArray[number] != 0) ? LotteryArray[number].ToString() : "";
            LotteryTableObjects[i].GetComponent<TMP_InputField>().interactable = inRange;
            LotteryTableObjects[i].GetComponent<LotteryTableInput>().ondeselect();
        }
        for (int i = 0; i < HorizontalIP.Length; i++)
            HorizontalIP[i].GetComponent<TMP_InputField>().text = "";
        for (int i = 0; i < VerticalIP.Length; i++)
            VerticalIP[i].GetComponent<TMP_InputField>().text = "";
        IsTableIPProcess = false;
        RefreshSubLots();
    }

    /// <summary>
    /// Block starts (a multiple of 100 plus the sub-lot offset) of every selected series and sub-lot;
    /// the block on screen is always one of them.
    /// </summary>
    List<int> SelectedBlocks()
    {
        List<int> blocks = new List<int> { StartRange };
        if (GameLottery.instacne == null || SubGameLottery.instance == null)
            return blocks;
        foreach (LottryData main in GameLottery.instacne.LotteryToggles)
        {
            if (!main.Lot_toggle.gameObject.activeSelf || !main.Lot_toggle.isOn) continue;
            foreach (LottryData sub in SubGameLottery.instance.LotteryToggles)
            {
                if (!sub.Lot_toggle.isOn) continue;
                int block = main.Lot_rangeStart / 1000 * 1000 + sub.Lot_rangeStart % 1000;
                if (!blocks.Contains(block)) blocks.Add(block);
            }
        }
        return blocks;
    }

    /// <summary>
    /// A cell changed (fullKey is its four-digit label). With the family toggle on, the cell's family
    /// (each digit with its partner digit+5, both ways round) gets the same stake.
    /// </summary>
    void InsertBet(int fullKey, int value)
    {
        int cell = fullKey - StartRange;
        if (cell < 0 || cell >= LotteryTableObjects.Length) return;
        foreach (int block in SelectedBlocks())
            if (block + cell < LotteryArray.Length) LotteryArray[block + cell] = value;
        if (FamilyToggle.isOn && !isFillProcess)
        {
            isFillProcess = true;
            foreach (int f in FamilyOf(cell))
                if (f != cell) LotteryTableObjects[f].GetComponent<TMP_InputField>().text = value == 0 ? "" : value.ToString();
            isFillProcess = false;
        }
        TOTALQTY = LotteryArray.Sum();
    }
    static List<int> FamilyOf(int cell)
    {
        int a = cell / 10, b = cell % 10;
        List<int> family = new List<int>();
        foreach (int x in new[] { a, (a + 5) % 10 })
            foreach (int y in new[] { b, (b + 5) % 10 })
            {
                if (!family.Contains(x * 10 + y)) family.Add(x * 10 + y);
                if (!family.Contains(y * 10 + x)) family.Add(y * 10 + x);
            }
        return family;
    }
    /// <summary>
    /// Row field `row` puts its stake on the ten cells of that row (an empty field clears them).
    /// </summary>
    void InsertHorizontalBet(int row, int value)
    {
        if (IsTableIPProcess) return;
        FillCells(Enumerable.Range(row * 10, 10), value);
    }
    void InsertVerticalBet(int column, int value)
    {
        if (IsTableIPProcess) return;
        FillCells(Enumerable.Range(0, 10).Select(r => r * 10 + column), value);
    }
    void FillCells(IEnumerable<int> cells, int value)
    {
        isFillProcess = true;
        foreach (int c in cells)
            if (c < LotteryTableObjects.Length && LotteryTableObjects[c].GetComponent<TMP_InputField>().interactable)
                LotteryTableObjects[c].GetComponent<TMP_InputField>().text = value == 0 ? "" : value.ToString();
        isFillProcess = false;
    }

    /// <summary>
    /// Lucky pick: bets are cell indexes 0-99 of the block on screen.
    /// </summary>
    public void SetLuckyPick(List<int> bets, int Amt)
    {
        for (int i = 0; i < bets.Count; i++)
            if (bets[i] >= 0 && bets[i] < LotteryTableObjects.Length)
                LotteryTableObjects[bets[i]].GetComponent<TMP_InputField>().text = Amt.ToString();
    }

    float GetTotal()
    {
        return Globals.SKILLFOURDMRP * TOTALQTY * Draws;
    }
    public override void BaseTotal(float _value)
    {
        TotalQtyText.text = _value == 0 ? "" : (_value * Draws).ToString();
        TotalAmountText.text = _value == 0 ? "" : (Globals.SKILLFOURDMRP * _value * Draws).ToString("0.00");
        RefreshSubLots();
    }
    /// <summary>
    /// The advance draw list opened or closed (OK, Close, Cancel): the totals follow the draws now picked.
    /// </summary>
    void AdvanceDrawClose()
    {
        BaseTotal(TOTALQTY);
    }
    void RefreshCells()
    {
        for (int i = 0; i < LotteryTableObjects.Length; i++)
            LotteryTableObjects[i].GetComponent<LotteryTableInput>().ondeselect();
    }
    /// <summary>
    /// Sub-lot toggles of the series on screen show placed (holds a stake), selected or removed.
    /// </summary>
    void RefreshSubLots()
    {
        if (SubGameLottery.instance == null) return;
        int series = StartRange / 1000 * 1000;
        foreach (LottryData sub in SubGameLottery.instance.LotteryToggles)
        {
            if (sub.BG == null) continue;
            int start = series + sub.Lot_rangeStart % 1000;
            bool placed = false;
            for (int n = start; n < start + 100 && n < LotteryArray.Length && !placed; n++)
                placed = LotteryArray[n] != 0;
            SubGameLottery.instance.ChangeToggleImage(sub, placed ? 2 : sub.Lot_toggle.isOn ? 0 : 1);
        }
    }

    public override void ChildClear()
    {
        TOTALQTY = 0;
        Globals.SelectedAdvanceDraw.Clear();
        Globals.TodaySelectedAdvanceDraw.Clear();
        Globals.NextDaySelectedAdvanceDraw.Clear();
    }

    /// <summary>
    /// Last results (up to one per result slot, oldest first) of the series on screen; the draw-over
    /// clear is armed as on the other 4D screen.
    /// </summary>
    public override void childShowResult(bool _b)
    {
        int series = GameLottery.instacne != null ? GameLottery.instacne.ActiveGameIndex : StartRange / 1000;
        List<Globals.krdb_getResults> list = Globals.KRDB_4Digit_GetResults[series].FourDigitDrawResultList;
        if (list != null)
        {
            int i = 0;
            foreach (Globals.krdb_getResults drResult in list.Skip(Math.Max(0, list.Count - Results.Length)))
            {
                Results[i].SetActive(true);
                Results[i].transform.GetChild(0).GetComponent<TMP_Text>().text = Encoding.ASCII.GetString(drResult.slno);
                string Drtime = Encoding.ASCII.GetString(drResult.draw_time).Substring(0, 4).Insert(2, ":");
                Results[i].transform.GetChild(1).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(Drtime, "HH:mm", "h:mm tt");
                i++;
            }
        }
        Globals.GetLastDraw();
        Globals.RestartBroadcastReseiver(false);
        drawoverindicate = true;
    }

    void ResultPanelOpen()
    {
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
    }
    void InfoPanelOpen()
    {
        Reportpopup.SetActive(true);
    }
}
