// Scenes of the 4-digit lotteries: the lottery-table screen (TableLottery on LOTTERY_GAMEHANDLER) of "HEATSKILL4D"
// and "FOUR_DIGIT_S3", and the 4-digit grid screen (GameManager4D) of "FOUR_DIGIT" and "FOUR_DIGIT_Screen3".
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using TMPro;
using Velvero;

public static partial class Scenes
{
    /// <summary>A range toggle of a series bar: toggle, label and background.</summary>
    static LottryData Lot(string path, ToggleGroup group, string name = "")
    {
        var t = Add<Toggle>(path);
        t.group = group;
        return new LottryData { Lot_toggle = t, Lot_displayText = Add<TextMeshProUGUI>(path + "/Name"), BG = Add<Image>(path + "/BG"), Lot_name = name };
    }

    /// <summary>What both 4D screens share: the advance draw canvas the code finds ("SPOT3Advance"), the main-screen
    /// advance count, the lucky pick panel, the result panel with its date picker.</summary>
    static void LotteryCommon()
    {
        Add<EventSystem>("EventSystem");
        SpotAdvance();
        var (page, date) = AdvancePage();
        Set(Host.Find("SPOT3Advance").GetComponent<SPOTAdvanceDraw>(), "AdvDrawObject", page);
        Set(Host.Find("SPOT3Advance").GetComponent<SPOTAdvanceDraw>(), "AdvDateObject", date);

        // lucky pick: Panel/Box holds count, amount, close, OK
        Add<TMP_InputField>("LuckyPick/Panel/Box/Count"); Add<TMP_InputField>("LuckyPick/Panel/Box/Amount");
        Add<Button>("LuckyPick/Panel/Box/Close"); Add<Button>("LuckyPick/Panel/Box/OK");
        Add<LuckPickPanel>("LuckyPick");

        DatePickerScreen(); // Scenes.Screens.cs
    }

    /// <summary>The advance draw list's prefabs: a page of eight draw toggles (SPOTAdvElement, child 1 the time) and the
    /// day label (child 0 the date, child 1 the field that ticks the first N draws).</summary>
    static (GameObject page, GameObject date) AdvancePage()
    {
        if (Host.Find("Prefabs/AdvDrawPage") == null)
        {
            Prefab("AdvDrawPage");
            for (int i = 0; i < 8; i++)
            {
                var p = "Prefabs/AdvDrawPage/" + i;
                Go(p, false);
                Add<Toggle>(p); Add<SPOTAdvElement>(p);
                Go(p + "/Checkmark"); Add<Text>(p + "/Time");
            }
            Prefab("AdvDrawDate");
            Add<TextMeshProUGUI>("Prefabs/AdvDrawDate/Date"); Add<TMP_InputField>("Prefabs/AdvDrawDate/Count");
        }
        return (Host.Find("Prefabs/AdvDrawPage"), Host.Find("Prefabs/AdvDrawDate"));
    }

    /// <summary>A game's AdvDrawObject and AdvDateLabel: the advance draw list's prefabs, which its init hands on to the list.</summary>
    static void AdvancePrefabs(Component game)
    {
        var (page, date) = AdvancePage();
        Set(game, "AdvDrawObject", page);
        Set(game, "AdvDateLabel", date);
    }

    /// <summary>The result panel: date selection (DatePicker, OK) and the result section (series toggles, list).</summary>
    static LotteryResultPanel ResultPanel(string r)
    {
        Add<Canvas>(r).enabled = false;
        var toggles = new Toggle[11];
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i] = Add<Toggle>(r + "/Result/Series/" + i, i == 0);
            Add<TextMeshProUGUI>(r + "/Result/Series/" + i + "/Text");
        }
        Add<TextMeshProUGUI>("Prefabs/FDResultRow/Dr_time"); Add<TextMeshProUGUI>("Prefabs/FDResultRow/Res");
        Add<FDDyanamicScrollviewElement>("Prefabs/FDResultRow");
        var scroll = Add<DynamicScrollView>(r + "/Result/List");
        scroll.itemPrototype = LotteryRow("Prefabs/FDResultRow", r + "/Result/List");
        scroll.content = Go(r + "/Result/List/Content").transform;
        var date = Add<DatePicker>(r + "/Dates/DatePicker");
        var panel = Add<LotteryResultPanel>(r);
        Set(panel, "DateSelectionPanel", Go(r + "/Dates"));
        Set(panel, "ResultSection", Go(r + "/Result", false));
        Set(panel, "GameSeriesToggle", toggles);
        Set(panel, "scrollView", scroll);
        Set(panel, "toDate", date);
        On(Host.Find(r + "/CalenderOpenBtn").GetComponent<Button>(), date.From_OnClick);
        return panel;
    }

    static GameObject LotteryRow(string prefab, string parent)
    {
        var g = UnityEngine.Object.Instantiate(Host.Find(prefab));
        g.name = "Row";
        g.transform.SetParent(Go(parent).transform, false);
        return g;
    }

    // ---- HEATSKILL4D and FOUR_DIGIT_S3 (lt_type F): TableLottery

    static void LotteryTable()
    {
        const string g = "Game";
        LotteryCommon();
        var cells = new GameObject[100];
        for (int i = 0; i < 100; i++)
        {
            string c = g + "/Table/" + i;
            Add<TMP_InputField>(c).contentType = TMP_InputField.ContentType.IntegerNumber;
            Add<TextMeshProUGUI>(c + "/Number");
            Add<LotteryTableInput>(c);
            UnityEngine.Object.Destroy(Go(c + "/_InputField")); // the blank Host.Add gave the field Init sets itself
            cells[i] = Go(c);
            cells[i].tag = "TABLE";
        }
        var rows = new GameObject[10]; var cols = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            Add<TMP_InputField>(g + "/Rows/" + i).contentType = TMP_InputField.ContentType.IntegerNumber; Add<LotteryHorizontalInput>(g + "/Rows/" + i); rows[i] = Go(g + "/Rows/" + i);
            Add<TMP_InputField>(g + "/Cols/" + i).contentType = TMP_InputField.ContentType.IntegerNumber; Add<LotteryVerticalInput>(g + "/Cols/" + i); cols[i] = Go(g + "/Cols/" + i);
        }
        var results = new GameObject[10];
        for (int i = 0; i < results.Length; i++)
        {
            Go(g + "/Results/" + i, false); Add<TextMeshProUGUI>(g + "/Results/" + i + "/Number"); Add<TextMeshProUGUI>(g + "/Results/" + i + "/Time");
            results[i] = Go(g + "/Results/" + i);
        }
        Add<Text>(g + "/Balance");
        var table = Add<TableLottery>(g);
        table.LotteryTableObjects = cells; table.HorizontalIP = rows; table.VerticalIP = cols; table.Results = results;
        table.balanceText = Host.Find(g + "/Balance").GetComponent<Text>();
        table.LuckyPickPanel = Go("LuckyPick/Panel");
        AdvancePrefabs(table);

        // series bar (thousand-blocks from FOURDIGITLIST) and sub-series bar (hundred-blocks)
        var series = Add<GameLottery>(g + "/Series");
        series.LotteryToggles = new LottryData[10];
        for (int i = 0; i < 10; i++) series.LotteryToggles[i] = Lot(g + "/Series/Lots/" + i, series.toggleGroup);
        foreach (var l in series.LotteryToggles) l.Lot_toggle.gameObject.SetActive(false);
        var sub = Add<SubGameLottery>(g + "/SubSeries");
        sub.LotteryToggles = new LottryData[10];
        for (int i = 0; i < 10; i++) sub.LotteryToggles[i] = Lot(g + "/SubSeries/Lots/" + i, sub.toggleGroup, (i * 100).ToString("0000") + " - " + (i * 100 + 99).ToString("0000"));
        // each bar's Individual/Multi/All mode toggles: one group, so one mode is on
        var modes = Add<ToggleGroup>(g + "/Series/Modes");
        foreach (var t in new[] { series.IndivitualToggle, series.MultiToggle, series.AllToggle }) t.group = modes;
        var subModes = Add<ToggleGroup>(g + "/SubSeries/Modes");
        foreach (var t in new[] { sub.IndivitualToggle, sub.MultiToggle, sub.AllToggle }) t.group = subModes;

        var result = ResultPanel("ResultCanvas");
        table.m_ResultCanvas = result.GetComponent<Canvas>();
        LotteryKeys(series, sub); // Scenes.Screens.cs
    }
}
