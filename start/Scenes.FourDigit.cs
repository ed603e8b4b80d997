// Scenes of the 4-digit grid screen (GameManager4D, lt_type F): "FOUR_DIGIT" (one series, last ten results) and
// "FOUR_DIGIT_Screen3" (result columns of the first three series), both reached from the lottery-table screen of the
// "Skill11 4D" tab ("FOUR_DIGIT_S3") by its screen buttons (tag = index into GameSwtichOnTab._sceneinfo).
using System;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
    static void FourDigit() => FourDigitGrid(false);
    static void FourDigitScreen3() => FourDigitGrid(true);

    /// <summary>FOUR_DIGIT_S3: the lottery table and its buttons to the three 4D screens.</summary>
    static void FourDigitS3()
    {
        LotteryTable();
        ScreenButtons<FourDigitSceneChane>("Game/Screens");
    }

    /// <summary>Screen switches 0-2 under path: the script T, its button (path/i/SceneChange) tagged with the index.</summary>
    static void ScreenButtons<T>(string path) where T : Component
    {
        for (int i = 0; i < 3; i++)
        {
            Go(path + "/" + i + "/SceneChange").tag = i.ToString();
            Set(Add<T>(path + "/" + i), "data", new _sceneData());
        }
    }

    /// <summary>A toggle whose child 1 (the label) also carries a TMP text, as the 4D scripts read it.</summary>
    static Toggle TmpToggle(string path, ToggleGroup group = null, bool active = true)
    {
        Go(path, active);
        var t = Add<Toggle>(path);
        Add<TextMeshProUGUI>(path + "/Label");
        if (group != null) t.group = group;
        return t;
    }

    static void FourDigitGrid(bool screen3)
    {
        const string g = "Game";
        LotteryCommon();
        Go(g + "/Buypopup", false); Go(g + "/CancelTicketPopup", false); Go(g + "/CancelPopObject", false);
        Go(g + "/Reportpopup", false); Go(g + "/m_ReprintPanel", false);
        Go(g + "/AdvDrawNotification", false); Add<Text>(g + "/AdvDrawNotification/Count");
        var gm = Add<GameManager4D>(g);
        Set(gm, "LuckyPickPanel", Go("LuckyPick/Panel"));
        foreach (var c in new[] { gm.m_gamewisecanvas, gm.m_ReportCanvas }) c.enabled = false;

        // the grid: cell i (named i) is an input field, child 1 its four-digit label
        for (int i = 0; i < 100; i++)
        {
            string c = g + "/Table/" + i;
            var f = Add<TMP_InputField>(c);
            Add<TextMeshProUGUI>(c + "/Number");
            f.characterLimit = 3;
            var cell = Add<input>(c);
            Add<FDTableElementValidation>(c).inputType = InputTypes.PositiveIntegersWithoutPreceding0;
            f.onValueChanged.AddListener(_ => cell.onvaluechange());
            f.onSelect.AddListener(_ => cell.onselect());
            f.onDeselect.AddListener(_ => cell.ondeselect());
            gm.TableObjects[i] = f.gameObject;
        }
        for (int i = 0; i < 10; i++)
        {
            var row = gm.HORIZONTAL_IP[i] = Add<TMP_InputField>(g + "/Rows/" + i);
            row.onValueChanged.AddListener(_ => gm.FillAllRow(row));
            var col = gm.VERTICAL_IP[i] = Add<TMP_InputField>(g + "/Cols/" + i);
            col.onValueChanged.AddListener(_ => gm.FillAllColumn(col));
            Add<TextMeshProUGUI>(g + "/Qty/" + i + "/Text"); gm.QTY_GAMEOBJECT[i] = Go(g + "/Qty/" + i);
            Add<TextMeshProUGUI>(g + "/Amt/" + i + "/Text"); gm.AMT_GAMEOBJECT[i] = Go(g + "/Amt/" + i);
            // a result row: number and time, or on Screen3 one number per series column
            foreach (var n in screen3 ? new[] { "S0", "S1", "S2" } : new[] { "Number", "Time" })
                Add<TextMeshProUGUI>(g + "/Results/" + i + "/" + n);
            gm.Result[i] = Go(g + "/Results/" + i);
            gm.Result[i].SetActive(false);
        }

        // series bar (one toggle per game of the menu, named by the code) and the all-series panel with its multi toggle
        var series = Add<GameSeriesToggle>(g + "/Series");
        var seriesGroup = Add<ToggleGroup>(g + "/Series");
        var allToggle = Add<Toggle>(g + "/AllSeries");
        Go(g + "/AllSeries/AllSeriesPanel", false);
        var all = Add<AllSeries>(g + "/AllSeries");
        allToggle.onValueChanged.AddListener(_ => all.AllseriesOnOff(allToggle));
        all.MultiToggle.onValueChanged.AddListener(_ => all.Multi_ToggleOn(all.MultiToggle));
        all.AllSeriesToggle = new Toggle[10];
        for (int i = 0; i < 10; i++)
        {
            var t = TmpToggle(g + "/Series/" + i, seriesGroup, false);
            t.onValueChanged.AddListener(_ => series.boolvalue(t.gameObject));
            series.GameSeriestoogles[i] = t.gameObject;
            var a = all.AllSeriesToggle[i] = TmpToggle(g + "/AllSeries/AllSeriesPanel/" + i, null, false);
            a.onValueChanged.AddListener(_ => all.WhichSeriesOnOff(a));
            series.AllgameseriesToggle[i] = a.gameObject;
        }

        // hundred-blocks of the series (single-series mode) and the page-down toggles (10 = "ALL")
        var blocks = Add<SingleSeriesToggle>(g + "/Blocks");
        var blockGroup = Add<ToggleGroup>(g + "/Blocks");
        for (int i = 0; i < 10; i++)
        {
            var t = Add<Toggle>(g + "/Blocks/" + i);
            t.group = blockGroup;
            Add<Image>(g + "/Blocks/" + i + "/Checkmark/Fill");
            t.onValueChanged.AddListener(_ => blocks.boolvalue(t.gameObject));
            blocks.SingleSeriestoogles[i] = t.gameObject;
        }
        var pages = Add<PageDown>(g + "/Pages");
        for (int i = 0; i < 11; i++)
        {
            var t = pages.PageDownToggles[i] = TmpToggle(g + "/Pages/" + (i < 10 ? i.ToString() : "ALL"));
            t.onValueChanged.AddListener(_ => pages.ToggleEntry(t.gameObject));
        }

        // rate toggles (renamed to their amounts by BetTable), family / even / odd toggles
        var rates = Go(g + "/Rates");
        var rateGroup = Add<ToggleGroup>(g + "/Rates");
        var bet = Add<BetTable>(g + "/Rates");
        for (int i = 0; i < gm.Bet_Amount.Length; i++)
        {
            var t = Add<Toggle>(g + "/Rates/" + i);
            t.group = rateGroup;
            t.onValueChanged.AddListener(_ => bet.ToggleOnGameObject(t.gameObject));
        }
        UnityEngine.Object.Destroy(gm.togglerate.gameObject); // the blank Host.Add gave: the first rate is the default one
        gm.togglerate = rates.transform.GetChild(0).GetComponent<Toggle>();
        var family = Add<FamilyToggle>(g + "/Family");
        for (int i = 0; i < 4; i++)
        {
            var t = family.Family[i] = Add<Toggle>(g + "/Family/" + i);
            t.onValueChanged.AddListener(_ => family.ToogleOnOff(t));
        }
        Add<KeyboardInput>("Keys");

        // the buttons' inspector-wired handlers
        foreach (var (b, a) in new (string, Action)[] { ("Buy", gm.Buy_popup), ("Clear", gm.Clear), ("LuckyPick", gm.OpenLuckyPickPanel),
            ("Result", gm.OpenResultCanvas), ("Advance", gm.OpenAdvacneDrawCanvas), ("Reprint", gm.OpenReprintPanel),
            ("Cancel", gm.CancleTicket), ("Report", gm.OpenReportPopup), ("BalanceShow", gm.Balance_Hide),
            ("Buypopup/Yes", gm.Buy_Confrim), ("Buypopup/No", gm.Buy_Cancel) })
            On(Add<Button>(g + "/" + b), a);
        gm.barcode_input.onValueChanged.AddListener(_ => gm.BarcodeInputOnValueChanged(gm.barcode_input));
        ScreenButtons<JokerScreenChange>(g + "/Screens");

        // result history: date, series toggles, rows of ten results (child 10/0 the time) under the content's template
        const string r = "ResultCanvas";
        var canvas = Add<Canvas>(r);
        canvas.enabled = false;
        Go(r).tag = "REPORT";
        Go(r + "/List/Content/Template", false);
        for (int i = 0; i <= 10; i++) Add<TextMeshProUGUI>("Prefabs/FDRow/" + i + "/Text");
        var history = Add<FourDigitResultCanvas>(r);
        history._scrollviewContent = Go(r + "/List/Content");
        history._rawPrefab = Host.Find("Prefabs/FDRow");
        history._singleSeriesList = new GameObject[10];
        history.GameSeriesList = new Toggle[10];
        for (int i = 0; i < 10; i++)
        {
            Add<TextMeshProUGUI>(r + "/Blocks/" + i + "/Text");
            history._singleSeriesList[i] = Go(r + "/Blocks/" + i);
            var t = history.GameSeriesList[i] = TmpToggle(r + "/Series/" + i, null, screen3 && i == 0);
            t.onValueChanged.AddListener(_ => history.ToogleClick(t.gameObject));
        }
        history._firstToggle = history.GameSeriesList[0];
        history.M_ResultCanvas = canvas;
        history.DatePickerCanvas = Host.Find("DatePickerCanvas").GetComponent<Canvas>();
        On(Add<Button>(r + "/Close"), history.ExitRsultCanvs);
        On(Host.Add<Button>(history.calenderbtn), history.DateCalendareOpen);
        gm.m_ResultCanvas = canvas;
        // the blanks Host.Add gave the fields set above
        foreach (var blank in new[] { r + "/_scrollviewContent", r + "/_rawPrefab", r + "/_firstToggle", r + "/M_ResultCanvas", r + "/DatePickerCanvas", g + "/m_ResultCanvas" })
            UnityEngine.Object.Destroy(Host.Find(blank));
    }
}
