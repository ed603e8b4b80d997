// The shared screens every game scene carries (notes/games.md §3): the date picker, the day-wise and game-wise reports
// (ReportSheet, GameWiseReport; FB_RepoertInistate/FB_GamewiseReportInistate behind ReportSheetClosed), the result sheet,
// reprint of the last tickets, claim by barcode, opening/closing balance and the server message marquee. A game scene
// builder calls these and points its own fields (m_ReportCanvas, m_ResultCanvas, ReprintPanel, ...) at what they return.
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>n children c0..c(n-1) under path, each an Image with a label child (GetChild(i).GetChild(0)).</summary>
    static void LabelCells<T>(string path, int n) where T : Component
    {
        for (int i = 0; i < n; i++) { Add<Image>(path + "/c" + i); Add<T>(path + "/c" + i + "/Text"); }
    }

    /// <summary>The calendar (DateTimePicker) on the root "DatePickerCanvas", tagged DATE_PICKER (DatePicker.From_OnClick
    /// finds it by tag): 42 date toggles d0..d41 (a click picks that day), month toggles named 1..12, the month arrows
    /// m_backMOnthBUtt and m_frontMonthBUtt, OK and Cancel.</summary>
    public static Canvas DatePickerScreen()
    {
        var found = Host.Find("DatePickerCanvas");
        if (found != null) return found.GetComponent<Canvas>();
        var root = Go("DatePickerCanvas");
        root.tag = "DATE_PICKER";
        var canvas = Host.Add<Canvas>(root);
        canvas.enabled = false;
        var dates = new GameObject[42];
        var toggles = new Toggle[42];
        for (int i = 0; i < 42; i++)
        {
            Add<Text>("DatePickerCanvas/Dates/d" + i);
            toggles[i] = Add<Toggle>("DatePickerCanvas/Dates/d" + i);
            dates[i] = toggles[i].gameObject;
        }
        var months = new Toggle[12];
        for (int i = 0; i < 12; i++) months[i] = Add<Toggle>("DatePickerCanvas/Months/" + (i + 1));
        var ok = Add<Button>("DatePickerCanvas/OK");
        var picker = Add<DateTimePicker>("DatePickerCanvas");
        picker.m_calenderDates = dates;
        picker.m_dateToggleArray = toggles;
        picker.m_toggleMnthArray = months;
        picker.m_datePickerPanel = canvas;
        foreach (var t in toggles) { var tg = t; tg.onValueChanged.AddListener(on => { if (on) picker.SelectDate(tg); }); }
        foreach (var m in months) { var tg = m; tg.onValueChanged.AddListener(on => { if (on) picker.ShowSelectedMonth(tg); }); }
        On(ok, picker.OK);
        On(picker.m_backMOnthBUtt, picker.MonthsMoveBack);
        On(picker.m_frontMonthBUtt, picker.MonthsMoveFront);
        return canvas;
    }

    /// <summary>A From or To date button: a Button whose label (child 0) is the report's own date text, carrying a
    /// DatePicker whose From/To labels are the TMP texts given.</summary>
    static DatePicker DateButton(string path, TMP_Text from, TMP_Text to)
    {
        if (Host.Find(path)?.GetComponent<Button>() == null) Add<Button>(path);
        var dp = Add<DatePicker>(path);
        dp.From_dateText = from; dp.TO_dateText = to;
        return dp;
    }

    /// <summary>Day-wise (ReportSheet, "ReportCanvas") and game-wise (GameWiseReport, "GamewiseCanvas") report canvases,
    /// both off. From/To: the DatePicker opens the calendar and the report notes which end is picked; Show lists, Print
    /// prints, Close closes. The picked dates show in From/Date and To/Date.</summary>
    public static (Canvas day, Canvas game) ReportScreens()
    {
        var pickerCanvas = DatePickerScreen();
        ResultScreen(); // the calendar's OK raises Globals.CalenderOKCliked, which the result sheet subscribes to

        // day-wise: rows of 5 Text cells (date, in, margin, out, net) under List (child 0 is the header)
        if (Host.Find("Prefabs/DayRow") == null) for (int i = 0; i < 5; i++) Add<Text>("Prefabs/DayRow/c" + i);
        Go("ReportCanvas/List/Header");
        Add<Button>("ReportCanvas/FromCalenderbtn"); Add<Button>("ReportCanvas/ToCalenderbtn");
        var dFrom = Add<TextMeshProUGUI>("ReportCanvas/FromCalenderbtn/Date");
        var dTo = Add<TextMeshProUGUI>("ReportCanvas/ToCalenderbtn/Date");
        var dayFrom = DateButton("ReportCanvas/FromCalenderbtn", dFrom, dTo);
        var dayTo = DateButton("ReportCanvas/ToCalenderbtn", dFrom, dTo);
        var day = Add<ReportSheet>("ReportCanvas");
        Host.Add<Canvas>(day.gameObject).enabled = false;
        day.reportCanvas = day.GetComponent<Canvas>();
        day.DatePickerCanvas = pickerCanvas;
        day.prefab = Host.Find("Prefabs/DayRow");
        day.ScrolliveiwParent = Go("ReportCanvas/List");
        day.Fromdate = day.FromCalenderbtn.transform.GetChild(0).GetComponent<Text>();
        day.Todate = day.ToCalenderbtn.transform.GetChild(0).GetComponent<Text>();
        Set(day, "R_fromDate", dayFrom); Set(day, "R_toDate", dayTo);
        On(day.FromCalenderbtn, () => { dayFrom.From_OnClick(); day.FromDatePicker(); });
        On(day.ToCalenderbtn, () => { dayTo.To_OnClick(); day.ToDatePicker(); });
        On(day.Showbtn, day.ShowList);
        On(day.printButton, day.printReport);
        On(day.closebtn, day.ReportCanvasClose);

        // game-wise: a date row (Image + label) then rows of 5 cells (game, sale, margin, claim, net); two header children
        if (Host.Find("Prefabs/GameRow") == null)
        {
            Add<Image>("Prefabs/GameDateRow"); Add<Text>("Prefabs/GameDateRow/Text");
            for (int i = 0; i < 5; i++) Add<Text>("Prefabs/GameRow/c" + i);
        }
        Go("GamewiseCanvas/List/Header"); Go("GamewiseCanvas/List/Header2");
        Add<Button>("GamewiseCanvas/FromCalenderbtn"); Add<Button>("GamewiseCanvas/ToCalenderbtn");
        var gFrom = Add<TextMeshProUGUI>("GamewiseCanvas/FromCalenderbtn/Date");
        var gTo = Add<TextMeshProUGUI>("GamewiseCanvas/ToCalenderbtn/Date");
        var gameFrom = DateButton("GamewiseCanvas/FromCalenderbtn", gFrom, gTo);
        var gameTo = DateButton("GamewiseCanvas/ToCalenderbtn", gFrom, gTo);
        var game = Add<GameWiseReport>("GamewiseCanvas");
        Host.Add<Canvas>(game.gameObject).enabled = false;
        game.gamewisereportCanvas = game.GetComponent<Canvas>();
        game.DatePickerCanvas = pickerCanvas;
        game.prefab = Host.Find("Prefabs/GameRow");
        game.dateprefab = Host.Find("Prefabs/GameDateRow");
        game.ScrolliveiwParent = Go("GamewiseCanvas/List");
        game.Fromdate = game.FromCalenderbtn.transform.GetChild(0).GetComponent<Text>();
        game.Todate = game.ToCalenderbtn.transform.GetChild(0).GetComponent<Text>();
        Set(game, "R_fromDate", gameFrom); Set(game, "R_toDate", gameTo);
        On(game.FromCalenderbtn, () => { gameFrom.From_OnClick(); game.FromDatePicker(); });
        On(game.ToCalenderbtn, () => { gameTo.To_OnClick(); game.ToDatePicker(); });
        On(game.Showbtn, game.ShowList);
        On(game.printButton, game.printReport);
        On(game.closebtn, game.ReportCanvasClose);
        return (day.reportCanvas, game.gamewisereportCanvas);
    }

    /// <summary>The lottery report canvas "FBReport" (ReportSheetClosed: children 0 Daywise, 1 Gamewise, 2 picker buttons,
    /// 3 date popup): Daywise/Gamewise pick the report (Wich_report_open 0/1), Dates/From and Dates/To open the calendar
    /// (their labels are the reports' From/To texts), Dates/OK lists the chosen report, Print prints it.</summary>
    public static Canvas LotteryReportScreens()
    {
        DatePickerScreen();
        ResultScreen();
        const string r = "FBReport";
        var canvas = Host.Add<Canvas>(Go(r));
        canvas.enabled = false;
        Go(r + "/Daywise/Items", false); Go(r + "/Gamewise/Items", false);
        Add<Button>(r + "/Pick/Daywise"); Add<Button>(r + "/Pick/Gamewise");
        var from = Add<TextMeshProUGUI>(r + "/Dates/From/Label");
        var to = Add<TextMeshProUGUI>(r + "/Dates/To/Label");
        var dpFrom = DateButton(r + "/Dates/From", from, to);
        var dpTo = DateButton(r + "/Dates/To", from, to);
        var ok = Add<Button>(r + "/Dates/OK");
        Host.Find(r + "/Dates").SetActive(false);
        var closed = Add<ReportSheetClosed>(r);
        closed.Daywise = Go(r + "/Daywise"); closed.Gamewise = Go(r + "/Gamewise");

        // rows: cells whose label is child 0 of child i (TMP)
        if (Host.Find("Prefabs/FBDayRow") == null)
        {
            LabelCells<TextMeshProUGUI>("Prefabs/FBDayRow", 5);
            LabelCells<TextMeshProUGUI>("Prefabs/FBGameRow", 5);
            LabelCells<TextMeshProUGUI>("Prefabs/FBGameDateRow", 1);
        }
        Go(r + "/Daywise/Items/List/Header");
        var day = Add<FB_RepoertInistate>(r + "/Daywise");
        day.reportCanvas = canvas; day.ItemsSeen = Go(r + "/Daywise/Items");
        day.prefab = Host.Find("Prefabs/FBDayRow"); day.ScrolliveiwParent = Go(r + "/Daywise/Items/List");
        day.Fromdate = from; day.Todate = to;
        day.FromCalenderbtn = dpFrom.GetComponent<Button>(); day.ToCalenderbtn = dpTo.GetComponent<Button>();
        On(day.printButton, day.printReport);
        Go(r + "/Gamewise/Items/List/Header"); Go(r + "/Gamewise/Items/List/Header2");
        var game = Add<FB_GamewiseReportInistate>(r + "/Gamewise");
        game.gamewisereportCanvas = canvas; game.ItemSeen = Go(r + "/Gamewise/Items");
        game.prefab = Host.Find("Prefabs/FBGameRow"); game.dateprefab = Host.Find("Prefabs/FBGameDateRow");
        game.ScrolliveiwParent = Go(r + "/Gamewise/Items/List");
        game.Fromdate = from; game.Todate = to;
        game.FromCalenderbtn = dpFrom.GetComponent<Button>(); game.ToCalenderbtn = dpTo.GetComponent<Button>();
        On(Add<Button>(r + "/Gamewise/Print"), game.printReport);

        On(Host.Find(r + "/Pick/Daywise").GetComponent<Button>(), () => { closed.Wich_report_open("0"); closed.DatePopOpen(); });
        On(Host.Find(r + "/Pick/Gamewise").GetComponent<Button>(), () => { closed.Wich_report_open("1"); closed.DatePopOpen(); });
        On(dpFrom.GetComponent<Button>(), () => { dpFrom.From_OnClick(); Globals.ToorFromdatePress = 1; });
        On(dpTo.GetComponent<Button>(), () => { dpTo.To_OnClick(); Globals.ToorFromdatePress = 2; });
        On(ok, () => { day.Ok_click(); game.On_click(); });
        On(Add<Button>(r + "/Close"), closed.ReportCanvasClosed);
        return canvas;
    }

    /// <summary>The result sheet canvas "ResultCanvas" (off): rows of time, number, multiplier; Calendar opens the date
    /// picker, whose OK lists that day's results.</summary>
    public static Canvas ResultScreen()
    {
        var found = Host.Find("ResultCanvas");
        if (found != null) return found.GetComponent<Canvas>();
        var picker = DatePickerScreen();
        if (Host.Find("Prefabs/ResultRow") == null)
        {
            Add<Image>("Prefabs/ResultRow");
            for (int i = 0; i < 3; i++) Add<Text>("Prefabs/ResultRow/c" + i);
            Add<Image>("Prefabs/ResultRow/c3");
        }
        var sheet = Add<ResultSheet>("ResultCanvas");
        var canvas = Host.Add<Canvas>(sheet.gameObject);
        canvas.enabled = false;
        sheet.M_ResultCanvas = canvas;
        sheet.DatePickerCanvas = picker;
        sheet.m_ResultObj = sheet.JokerResultObj = Host.Find("Prefabs/ResultRow");
        sheet.CardImages = Sprites(52);
        On(Host.Add<Button>(sheet.calenderbtn), sheet.DateCalendareOpen);
        On(Host.Add<Button>(sheet.closebtn), sheet.ExitRsultCanvs);
        return canvas;
    }

    /// <summary>The reprint panel "ReprintPanel" (inactive, ReprintLastFive): a row per recent ticket (toggle, time, first
    /// and last ticket number, amount, status), Printbtn reprints the ticked one.</summary>
    public static GameObject ReprintScreen()
    {
        if (Host.Find("Prefabs/ReprintRow") == null) { Add<Toggle>("Prefabs/ReprintRow/Pick"); LabelCells<Text>("Prefabs/ReprintRow", 5); }
        Go("ReprintPanel/Container/Header");
        Add<Button>("ReprintPanel/Printbtn"); Add<Button>("ReprintPanel/Closebtn");
        var panel = Go("ReprintPanel");
        panel.SetActive(false);
        var reprint = Add<ReprintLastFive>("ReprintPanel");
        Set(reprint, "prefab", Host.Find("Prefabs/ReprintRow"));
        return panel;
    }

    /// <summary>The barcode field "BarcodeField" (BarcodeScanning): eleven characters claim the ticket.</summary>
    public static TMP_InputField BarcodeScreen()
    {
        var field = Add<TMP_InputField>("BarcodeField");
        var scan = Add<BarcodeScanning>("BarcodeField");
        field.onValueChanged.AddListener(_ => scan.BarcodeInputOnValueChanged(field));
        return field;
    }

    /// <summary>The opening/closing balance canvas "BalanceCanvas" (off) opened by the root button "BalanceOpen": a row per
    /// ticket today (cells c0..c8: ticket, game, draw, amount, win, in/out, result, closing); a click on the ticket shows
    /// its bets under Detail.</summary>
    public static Canvas BalanceScreen()
    {
        if (Host.Find("Prefabs/BalanceRow") == null)
        {
            // each cell: its label (child 0), a button; the result cell also a card image (child 2)
            for (int i = 0; i < 9; i++) { Add<TextMeshProUGUI>("Prefabs/BalanceRow/c" + i + "/Label"); Add<Button>("Prefabs/BalanceRow/c" + i); }
            Add<Image>("Prefabs/BalanceRow/c6/Card").gameObject.SetActive(false);
            Add<Image>("Prefabs/BalanceDetailRow");
            LabelCells<TextMeshProUGUI>("Prefabs/BalanceDetailRow", 2);
        }
        Go("BalanceCanvas/List/Header");
        Add<TextMeshProUGUI>("BalanceCanvas/Date/Text");
        Go("BalanceCanvas/Detail/List/Header");
        var bal = Add<OpeingCloseingCanvas>("BalanceCanvas");
        var canvas = Host.Add<Canvas>(bal.gameObject);
        canvas.enabled = false;
        bal._openClosecanvas = canvas;
        bal.Parent = Go("BalanceCanvas/List").transform;
        bal._dataprefab = Go("BalanceCanvas/Date");
        bal._listPrefab = Host.Find("Prefabs/BalanceRow");
        bal._childParent = Go("BalanceCanvas/Detail/List");
        bal._childPrefab = Host.Find("Prefabs/BalanceDetailRow");
        bal.HistroyElementPanel = Go("BalanceCanvas/Detail");
        bal.HistroyElementPanel.SetActive(false);
        Set(bal, "CardImages", Sprites(52));
        Set(bal, "AorB", Sprites(2));
        bal.ResultArray_4DIGIT = new GameObject[10];
        for (int i = 0; i < 10; i++) { Add<TextMeshProUGUI>("BalanceCanvas/Result4D/r" + i + "/Text"); bal.ResultArray_4DIGIT[i] = Go("BalanceCanvas/Result4D/r" + i); }
        // a 4-digit row's result click fills Result4D and slides it in (PanelMoving) from off screen
        Add<PanelMoving>("BalanceCanvas/Result4D").transform.localPosition = new Vector3(2170, 0, 0);
        On(Add<Button>("BalanceOpen"), bal.CanvasOpen);
        On(Add<Button>("BalanceCanvas/Close"), bal.CanvasClosed);
        return canvas;
    }

    /// <summary>The server message marquee "Marquee" (TextScrolling): shows Globals._msgInfo (the 186 reply).</summary>
    public static TextScrolling MarqueeScreen()
    {
        var text = Add<TextMeshProUGUI>("Marquee");
        var scroll = Add<TextScrolling>("Marquee");
        scroll.textMeshPro = text;
        scroll.textRectTransform1 = (RectTransform)text.transform;
        return scroll;
    }

    /// <summary>The SPOT games' info panel: GameController's INFOPANEL (InfoPanelSwtiching, opened by B_InfpPanelOPEN) with
    /// toggles Tabs/0 result, 1 game report, 2 previous bets, 3 reports; Previous (InforamtionPanel) lists today's tickets
    /// of the game (Velvero.DynamicScrollView of TicketItems rows: cells c0..c8, c6 the barcode, c9 View), and a row's
    /// View opens the ticket slip under Tickets/Slip (SPOTPrivouesTicket: Lines, Data/h0..h12, Close).</summary>
    public static InfoPanelSwtiching InfoScreen(GameController gc)
    {
        const string p = "Canvas/Game/INFOPANEL";
        var picker = DatePickerScreen();
        var sw = Add<InfoPanelSwtiching>(p);
        sw.C_ResultAndReport = Get<Canvas>(gc, "m_InfoResultAndReport");
        sw.DatePickerCanvas = picker;
        sw.ResultObject = Go(p + "/Result"); sw.ReportObject = Go(p + "/Game"); sw.Report = Go(p + "/Reports");
        var day = Add<TextMeshProUGUI>(p + "/Result/Date/Label");
        Set(sw, "toDate", DateButton(p + "/Result/Date", day, day));
        sw.F_Fromdate = day;
        sw.ResultSubmitButton = Add<Button>(p + "/Result/Show");
        var from = Add<TextMeshProUGUI>(p + "/Game/From/Label");
        var to = Add<TextMeshProUGUI>(p + "/Game/To/Label");
        Set(sw, "R_fromDate", DateButton(p + "/Game/From", from, to));
        Set(sw, "R_toDate", DateButton(p + "/Game/To", from, to));
        sw.R_FromDate = from; sw.R_RTodate = to;
        sw.ReportSubmitButton = Add<Button>(p + "/Game/Show");
        Add<SPOTReporteCreated>(p + "/Game"); // Show: the game report of the From..To days (ReportPanel), PrintButton prints it
        for (int i = 0; i < 4; i++)
        {
            var t = Add<Toggle>(p + "/Tabs/" + i);
            t.onValueChanged.AddListener(_ => sw.InfoToggleClick(t));
        }
        sw.ResultToggle = Host.Find(p + "/Tabs/0").GetComponent<Toggle>();

        // previous bets: a TicketItems row per ticket
        const string item = "Prefabs/TicketItem";
        if (Host.Find(item) == null)
        {
            var cells = new Text[9];
            for (int i = 0; i < 9; i++) cells[i] = Add<Text>(item + "/Content/c" + i);
            Add<BarcodeSet>(item + "/Content/c6");
            Add<ViewDataSet>(item + "/Content/c9");
            // inspector-wired to the row's own ViewDataSet; a copied listener would call the prefab's, so take the clicked one
            On(Add<Button>(item + "/Content/c9"), () => EventSystem.current.currentSelectedGameObject.GetComponent<ViewDataSet>().TicketGenerated());
            var ti = Add<Velvero.TicketItems>(item);
            (ti.No, ti.DrawTime, ti.QTY, ti.Points, ti.Margine, ti.Outpoints, ti.Barcode, ti.IssueTime, ti.status) =
                (cells[0], cells[1], cells[2], cells[3], cells[4], cells[5], cells[6], cells[7], cells[8]);
            ti.Content = Host.Find(item + "/Content");
        }
        Go(p + "/Previous/Sheet/View/Content");
        var list = Add<Velvero.DynamicScrollView>(p + "/Previous/Sheet/View");
        list.itemPrototype = UnityEngine.Object.Instantiate(Host.Find(item));
        list.itemPrototype.name = "Item";
        list.itemPrototype.transform.SetParent(list.transform, false);
        list.content = Host.Find(p + "/Previous/Sheet/View/Content").transform;
        var info = Add<InforamtionPanel>(p + "/Previous");
        info.sheetWindow = Host.Find(p + "/Previous/Sheet");
        info.sheetWindow.SetActive(false);
        info.Container = list.content.gameObject;
        info.dynamicScrollView = list;

        // the ticket slip: a TMP line per bet (child 0 a card image for Joker), header lines h0..h12
        const string slip = p + "/Tickets/Slip";
        var tickets = Add<SPOTPrivouesTicket>(p + "/Tickets");
        if (Host.Find("Prefabs/SlipLine") == null) { Add<TextMeshProUGUI>("Prefabs/SlipLine"); Add<Image>("Prefabs/SlipLine/Card"); }
        tickets.ViewTicket = Host.Find("Prefabs/SlipLine");
        Go(slip + "/Lines/Header");
        tickets.ViewTicketParent = Host.Find(slip + "/Lines").transform;
        for (int i = 0; i < 13; i++) Add<TextMeshProUGUI>(slip + "/Data/h" + i + "/Text");
        tickets.ViewAllData = Host.Find(slip + "/Data");
        tickets.ViewTicketObject = Host.Find(slip);
        tickets.ViewClosed = Add<Button>(slip + "/Close");
        tickets.ViewTicketObject.SetActive(false);
        return sw;
    }

    /// <summary>The lottery table's hotkeys "LotteryKeys" (LotteryButtonNevigation on TableLottery): F7 buy, Esc clear, F10
    /// cancel, F3 reprint, F4 report, F5 result (as KeyBoardShortCuts has them); letters A..J pick the sub-series.</summary>
    public static LotteryButtonNevigation LotteryKeys(GameLottery series, SubGameLottery sub)
    {
        var keys = Add<LotteryButtonNevigation>("LotteryKeys");
        (keys.playBtn, keys.clearBtn, keys.CancelBtn, keys.ReprintBtn, keys.InfoBtn, keys.ResultBtn, keys.AdvBtn) =
            (KeyCode.F7, KeyCode.Escape, KeyCode.F10, KeyCode.F3, KeyCode.F4, KeyCode.F5, KeyCode.F6);
        keys.MainGameSeries = System.Array.ConvertAll(series.LotteryToggles, l => l.Lot_toggle);
        keys.SubgameSeries = System.Array.ConvertAll(sub.LotteryToggles, l => l.Lot_toggle);
        return keys;
    }

    /// <summary>The keyboard driver "Keys" (KeyBoardShortCuts: F12 barcode, F7 buy, F10 cancel, F3 reprint, F4 report,
    /// F5 result, F6 advance draw, Esc clear), which acts in PICKTHREE and DOUBLE_DIGIT only.</summary>
    public static KeyBoardShortCuts ShortcutKeys() => Add<KeyBoardShortCuts>("Keys");

    /// <summary>All shared screens at once; the fields a game scene points at them.</summary>
    public static (Canvas result, Canvas day, Canvas game, GameObject reprint) SharedScreens()
    {
        var scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        if (scene == "PICKTHREE" || scene == "DOUBLE_DIGIT") ShortcutKeys();
        var (day, game) = ReportScreens();
        LotteryReportScreens();
        var reprint = ReprintScreen();
        BarcodeScreen();
        BalanceScreen();
        MarqueeScreen();
        return (ResultScreen(), day, game, reprint);
    }
}
