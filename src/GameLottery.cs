/*
 * Builds the concrete series toggles: Awake makes one toggle per entry of Globals.FOURDIGITLIST
 * and fills a static map from series to slot, and Start runs the base Init. While the object is
 * enabled, it follows LOTTERY_GAMEHANDLER.ACTION_GAMESERIES_ENABLE to lock or unlock every toggle.
 * A chosen series goes to TableLottery and then to the ACTION_CALL_SUBGAME event.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameLottery : GAME_LOTTERY_HANDLER
{
    /// <summary>
    /// Set in Awake to the last GameLottery instance that woke.
    /// </summary>
    public static GameLottery instacne;
    /// <summary>
    /// Maps a series' thousands block to its toggle slot; it is rebuilt in Awake, and
    /// LotteryResultPanel reads it to label its filter toggles.
    /// </summary>
    public static Dictionary<int, int> GameseriesDB;
    private void Awake()
    {
        GameseriesDB = new Dictionary<int, int>();
        instacne = this;
        AssignLotName();
    }
    // Start is called before the first frame update
    void Start()
    {
        Init();
        print("Compelete game Setup");
    }

    private void OnEnable()
    {
        LOTTERY_GAMEHANDLER.ACTION_GAMESERIES_ENABLE += GamseriesEnable;
    }
    private void OnDisable()
    {
        LOTTERY_GAMEHANDLER.ACTION_GAMESERIES_ENABLE -= GamseriesEnable;
    }
    /// <summary>
    /// Disabling the Toggle components blocks clicks but keeps each toggle's current isOn value.
    /// </summary>
    private void GamseriesEnable(bool _b)
    {

        for (int i = 0; i < LotteryToggles.Length; i++)
        {
            LotteryToggles[i].Lot_toggle.enabled = _b;
        }
        AllToggle.enabled = _b;
        MultiToggle.enabled = _b;
        IndivitualToggle.enabled = _b;
    }
    public override void AssignLotName()
    {

        print("Maingame Data Assigne Complete");
        byte _Start;
        int from;
        _Start = 0;

        _Start = 0;
        for (; _Start < Globals.FOURDIGITLIST.Count; _Start++)
        {
            // Example: entry 3456 gives from 3, the range 3000-3999 and the name "3000-3999"; the
            // raw entry is kept in Serv_Lot_Name.
            from = Globals.FOURDIGITLIST[_Start] / 1000;
            LottryData ls = LotteryToggles[_Start];
            LotteryToggles[_Start].Lot_toggle.gameObject.SetActive(true);
            LotteryToggles[_Start].Lot_rangeStart = from * 1000;
            LotteryToggles[_Start].Lot_rangeEnd = from * 1000 + 999;
            LotteryToggles[_Start].Lot_name = LotteryToggles[_Start].Lot_rangeStart.ToString("0000") + "-" + LotteryToggles[_Start].Lot_rangeEnd.ToString("0000");
            LotteryToggles[_Start].Serv_Lot_Name = Globals.FOURDIGITLIST[_Start].ToString();
            LotteryToggles[_Start].Lot_displayText.text = LotteryToggles[_Start].Lot_name;
            UnityEngine.UI.Toggle t = LotteryToggles[_Start].Lot_toggle;
            int activeIndex = _Start;

            // Dictionary.Add throws if two entries share a thousands block, and LotteryToggles
            // needs at least as many slots as the list has entries.
            GameseriesDB.Add(from, _Start);
            // The per-iteration locals give each listener its own toggle, data and index; every
            // listener passes true as the clicked flag.
            LotteryToggles[_Start].Lot_toggle.onValueChanged.AddListener((a) => { OnClickedLotteryChange(t, ls, true, activeIndex); });

            LotteryToggles[_Start].TotalSubGames = 10; LotteryToggles[_Start].IndexMultiplier = 100;
        }
        DataSuccessfullAssign = true;
    }

    /// <summary>
    /// Returns until AssignLotName has set DataSuccessfullAssign.
    /// </summary>
    public override void ChildDataModify(int _totalSubgames, int _startRange, int indexmultiplier)
    {
        if (!DataSuccessfullAssign)
            return;
        TableLottery.instance.SeriesReult();
        LOTTERY_GAMEHANDLER.ACTION_CALL_SUBGAME?.Invoke(_totalSubgames, _startRange, indexmultiplier);
    }
}
