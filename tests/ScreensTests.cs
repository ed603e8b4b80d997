using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>The shared screens (Scenes.Screens.cs) in the SingleJP scene, on tickets bought there.</summary>
public class ScreensTests
{
    /// <summary>Takes a draw made by a test back out of the server state, so later sales on that draw stay open.</summary>
    static void Undraw(GameServer.DrawResult r)
    {
        // The state keeps a draw in two places: the public Results list and a private resultIndex
        // dictionary. Both must lose it, or the draw would still be found through the index.
        var st = Session.Server.State;
        st.Results.Remove(r);
        // resultIndex is private, so it is reached by reflection and handled as a plain
        // IDictionary.
        var index = (System.Collections.IDictionary)st.GetType().GetField("resultIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(st);
        // The key must be the same tuple the index uses: the game code, the draw's date with its
        // time part cut off by Date.Date, and the draw time string.
        index.Remove((r.LtCode, r.Date.Date, r.DrTime));
    }

    /// <summary>Logs in, opens SingleJP from the lobby at level 1 and buys a ticket on the digits (default 3) at chip Toggle1.</summary>
    /// <summary>A draw another test made early (State.DrawNow) closes that draw for sale: takes the pending ones back out.</summary>
    internal static void ReopenDraws()
    {
        var st = Session.Server.State;
        // A result counts as pending when its date plus the time parsed from DrTime still lies
        // after the server's Now. For example, a draw made early for the 10:05 slot while the
        // server clock reads 10:02 is removed. ToList takes a snapshot, so Undraw can remove
        // entries from Results while the loop runs.
        foreach (var r in st.Results.Where(x => x.Date + GameServer.State.TimeOf(x.DrTime) > st.Now).ToList()) Undraw(r);
    }

    static GameServer.Ticket Buy(params int[] digits)
    {
        // Opens Single JP from the lobby, and Play1 then takes the level selector to level 1.
        CasinoTests.OpenFromLobby("Single JP", "SJ1", "SingleTargetJP");
        Host.Click(Host.Find("LevelSelector/Play1"));
        // Until with a predicate that is never true just waits out the given 0.5 s, letting the
        // game screen settle.
        Session.Until(() => false, 0.5);
        // Reopening happens after the scene is up and before the count is taken, so the sale lands
        // on an open draw.
        ReopenDraws();
        int before = Session.Server.State.Tickets.Count;
        Host.Click(Host.Find("CanvasGame/Chips/Toggle1"));
        // With no digits given, this falls back to the single digit 3.
        foreach (var d in digits.Length > 0 ? digits : new[] { 3 }) Host.Click(Host.Find("CanvasGame/Bets/" + d));
        Host.Click(Host.Find("CanvasGame/Main/objPlay"));
        // The ticket counts as sold only once the server's ticket list grows within 5 s. On
        // failure, the assert shows the client's last message.
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, 5), Session.Message());
        // The new ticket is taken as the last one in the list, which holds because nothing else
        // sells while the wait runs.
        return Session.Server.State.Tickets.Last();
    }

    /// <summary>Opens PICKTHREE from the tab bar (logged in) and buys straight 005 (2) and 017 (3) there.</summary>
    static GameServer.Ticket BuyPickThree()
    {
        // The tab bar is switched on first, so its game tabs can be clicked.
        GameSwtichOnTab.OnOffTabs(true);
        Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 SPOT 3"));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "PICKTHREE"));
        // One frame lets the PICKTHREE scene start before its table cells are typed into.
        Host.Frame();
        ReopenDraws();
        int before = Session.Server.State.Tickets.Count;
        // Typing a quantity into a cell named by its number bets that number: 2 on 005, then 3 on
        // 017.
        Host.Type(Host.Find("Canvas/Table/5"), "2");
        Host.Type(Host.Find("Canvas/Table/17"), "3");
        Host.Click(Host.Find("Canvas/Game/Buy"));
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, 5), Session.Message());
        return Session.Server.State.Tickets.Last();
    }

    /// <summary>What the printer stand-in wrote after `from` characters of its file, once that holds the text (else what
    /// it holds after a short wait).</summary>
    static string Printed(string text, int from)
    {
        // p is assigned inside the predicate, so even when the 3 s run out, the last text read
        // after `from` is returned. If the file never appears, the result is "".
        string p = "";
        // Substring(from) drops everything printed before the offset the caller took.
        Session.Until(() => File.Exists("Data/printed.txt") && (p = File.ReadAllText("Data/printed.txt").Substring(from)).Contains(text), 3);
        return p;
    }
    /// <summary>
    /// A missing file counts as length 0, so a later Substring(0) reads the whole file.
    /// </summary>
    static int PrintedLength => File.Exists("Data/printed.txt") ? File.ReadAllText("Data/printed.txt").Length : 0;

    /// <summary>
    /// Reads the label under column i of a row, from a legacy Text when there is one and otherwise
    /// from a TextMeshPro text.
    /// </summary>
    static string Cell(string row, int i) => Host.Find(row).transform.GetChild(i).GetChild(0).GetComponent<Text>()?.text
        ?? Host.Find(row).transform.GetChild(i).GetChild(0).GetComponent<TMPro.TMP_Text>().text;

    [Fact]
    public void ReportsShow()
    {
        // The ticket bought here makes sure the day's report has a sale to show.
        var t = Buy();
        Host.Click(Host.Find("CanvasGame/Main/Reportbtn"));
        Assert.True(Host.Find("CanvasGame/Main/m_reportPopup").activeSelf);
        Assert.True(Host.Click(Host.Find("CanvasGame/Main/m_reportPopup/Daywise")));
        // The day-wise report canvas counts as open when its Canvas is enabled.
        Assert.True(Host.Find("ReportCanvas").GetComponent<Canvas>().enabled);
        Host.Click(Host.Find("ReportCanvas/Showbtn"));
        // Child 1 is the first data row, below the list's first child.
        var row = Host.Find("ReportCanvas/List").transform.GetChild(1);
        var sale = Session.Server.State.SaleReport(t.Outlet, t.SaleTime.Date, t.SaleTime.Date)[0].Sale;
        // The row's second column must equal the server's sale total for the ticket's outlet on
        // its sale date, formatted with two decimals.
        Assert.Equal(sale.ToString("0.00"), row.GetChild(1).GetComponent<Text>().text);

        Host.Click(Host.Find("FBReport/Pick/Gamewise"));
        Host.Frame(); // the date popup's DatePicker.Start puts today in From/To
        Host.Click(Host.Find("FBReport/Dates/OK"));
        // The game-wise item at index 3 is looked up by its name, which is then used in the paths
        // passed to Cell.
        var game = Host.Find("FBReport/Gamewise/Items/List").transform.GetChild(3).name;
        var g = Session.Server.State.GameReport(t.Outlet, t.SaleTime.Date, t.SaleTime.Date)[0].Games[0];
        // Column 1 is compared with the plain ToString of the sale, not the two-decimal form the
        // day-wise row used.
        Assert.Equal(g.Sale.ToString(), Cell("FBReport/Gamewise/Items/List/" + game, 1)); // sale under Played
        Assert.Equal(g.Claim.ToString(), Cell("FBReport/Gamewise/Items/List/" + game, 2));
    }

    [Fact]
    public void DatePickerSetsFromLabel()
    {
        Buy();
        Host.Click(Host.Find("ReportCanvas/FromCalenderbtn"));
        Assert.True(Host.Find("DatePickerCanvas").GetComponent<Canvas>().enabled);
        // back, back, forward: the month before this one (each arrow counts from the month shown, at first this one)
        foreach (var a in new[] { "m_backMOnthBUtt", "m_backMOnthBUtt", "m_frontMonthBUtt" }) Host.Click(Host.Find("DatePickerCanvas/" + a));
        // Three arrow clicks, counted from the month shown, land one month back.
        var prev = DateTime.Now.AddMonths(-1);
        Assert.Equal(prev.ToString("MMMM"), Host.Find("DatePickerCanvas/m_monthText").GetComponent<Text>().text);
        // Takes the first day-1 toggle that can be picked, out of all toggles under Dates.
        var day1 = Host.Find("DatePickerCanvas/Dates").GetComponentsInChildren<Toggle>().First(x => x.GetComponent<Text>().text == "1" && x.interactable);
        Host.Click(day1.gameObject);
        Host.Click(Host.Find("DatePickerCanvas/OK"));
        var first = new DateTime(prev.Year, prev.Month, 1);
        // The From button's label shows the picked day in dd-MMM-yyyy form.
        Assert.Equal(first.ToString("dd-MMM-yyyy"), Host.Find("ReportCanvas/FromCalenderbtn/Date").GetComponent<TMPro.TMP_Text>().text);
        // The picked day is also stored in Globals.Fromdate, which the reports read.
        Assert.Equal(first.Date, Globals.Fromdate.Date);
    }

    [Fact]
    public void ResultSheetListsDraw()
    {
        var t = Buy();
        // Draws the ticket's game at once, so the result sheet has a row for it. The finally block
        // removes the draw again.
        var r = Session.Server.State.DrawNow(t.Draws[0].LtCode);
        try
        {
            // Gives the client half a second to receive the new result.
            Session.Until(() => false, 0.5);
            Host.Click(Host.Find("CanvasGame/Main/Resultbtn"));
            var rows = Host.Find("ResultCanvas/M_ResultSheet").transform;
            Assert.True(rows.childCount > 0, Session.Message());
            // Some row's second column must match the drawn number with spaces trimmed.
            Assert.Contains(rows.Cast<Transform>(), x => x.GetChild(1).GetComponent<Text>().text == r.Numbers[0].Trim());
        }
        finally { Undraw(r); }
    }

    [Fact]
    public void CancelLastTicket()
    {
        var t = Buy();
        // The balance is read from the server's user record for the ticket's outlet.
        var user = Session.Server.State.Users.First(u => u.Outlet == t.Outlet);
        double before = user.Balance;
        // Cancelling is called on the game script directly, not through a button.
        SingleJPMainScript.mainScript.SingleJpCancelTicket();
        Assert.True(Session.Until(() => t.Cancelled, 5));
        // A cancel refunds the whole ticket amount to the outlet's balance.
        Assert.Equal(before + t.Amount, user.Balance);
    }

    [Fact]
    public void ReprintTickedTicket()
    {
        // The offset is taken before the sale, so the sale's own print is found.
        int from = PrintedLength;
        var t = Buy();
        // Waits for the sale slip, then takes a new offset so only the reprint can match below.
        Printed("G.ID: " + t.SrvTrno + "\n", from);
        from = PrintedLength;
        // The panel is shown directly, as the game's Reprint button would show it.
        Host.Find("ReprintPanel").SetActive(true); // the game's Reprint button (ReprintPanel) opens it
        // Child 1 is the first ticket row. Column 2 holds the server transaction number and column
        // 4 the amount.
        var row = Host.Find("ReprintPanel/Container").transform.GetChild(1);
        Assert.Equal(t.SrvTrno.ToString(), row.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(t.Amount.ToString(), row.GetChild(4).GetChild(0).GetComponent<Text>().text);
        row.GetChild(0).GetComponent<Toggle>().isOn = true;
        Host.Click(Host.Find("ReprintPanel/Printbtn"));
        Assert.Contains("G.ID: " + t.SrvTrno + "\n", Printed("G.ID: " + t.SrvTrno + "\n", from));
        // A print count of 2 means the sale print plus this reprint.
        Assert.Equal(2, t.PrintCount);
        // Printing closes the reprint panel.
        Assert.False(Host.Find("ReprintPanel").activeSelf);
    }

    [Fact]
    public void ClaimByBarcodeOnce()
    {
        int from = PrintedLength;
        // Betting all ten digits makes the ticket win whatever digit is drawn, which the win > 0
        // check below relies on.
        var t = Buy(0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
        var user = Session.Server.State.Users.First(u => u.Outlet == t.Outlet);
        // the barcode printed on the ticket ("NN" + 11 characters), as a scanner types it into the field
        var printed = Printed("G.ID: " + t.SrvTrno + "\n", from);
        // Takes the last ^NN…^ match in the text printed after the offset, which is the barcode of
        // this ticket's slip.
        var barcode = System.Text.RegularExpressions.Regex.Matches(printed, @"\^(NN\w+)\^").Last().Groups[1].Value;
        var field = Host.Find("BarcodeField").GetComponent<TMPro.TMP_InputField>();
        // Types the code one character at a time, each time appending to the field's current text,
        // as a scanner would.
        void Scan(string code) { foreach (var ch in code) Host.Type(field.gameObject, field.text + ch); }
        var r = Session.Server.State.DrawNow(t.Draws[0].LtCode);
        try
        {
            // The expected win comes from the server's own reckoning for the ticket against the
            // draw just made.
            double before = user.Balance, win = Session.Server.State.Winning(t);
            Assert.True(win > 0);
            Scan(barcode);
            Assert.True(Session.Until(() => Session.Message() == "Winning Amount Is " + win, 5), Session.Message());
            Assert.Equal(before + win, user.Balance);
            // A handled scan leaves the barcode field empty, ready for the next code.
            Assert.Equal("", field.text);
            // A second scan of the same code is refused as already redeemed and leaves the balance
            // unchanged.
            Scan(barcode);
            Assert.True(Session.Until(() => Session.Message()?.StartsWith("Ticket Already Redeem Amount  " + win) == true, 5), Session.Message());
            Assert.Equal(before + win, user.Balance);
            // Builds a well-formed barcode for a ticket number the server never sold, which must
            // come back as invalid.
            BarcodeGenerator.GenerateBarcodeString(out var wrong, "999999999");
            Scan(wrong);
            Assert.True(Session.Until(() => Session.Message() == "Invalid Ticket !!", 5), Session.Message());
        }
        finally { Undraw(r); }
    }

    [Fact]
    public void OpeningClosingListsTicketAndBets()
    {
        // Finds the balance list row whose first column holds the ticket's transaction number,
        // skipping the list's first child.
        Transform Row(GameServer.Ticket x) => Host.Find("BalanceCanvas/List").transform.Cast<Transform>().Skip(1)
            .First(r => r.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text == x.SrvTrno.ToString());
        // Joins the first two columns of each detail row, the bet kind and the quantity, with "|",
        // and joins all rows the same way.
        string KindBets() => string.Join("|", Host.Find("BalanceCanvas/Detail/List").transform.Cast<Transform>().Skip(1)
            .Select(x => string.Join("|", x.Cast<Transform>().Take(2).Select(c => c.GetChild(0).GetComponent<TMPro.TMP_Text>().text.Trim()))));
        var t = Buy(2, 5);
        Host.Click(Host.Find("BalanceOpen"));
        Assert.True(Host.Find("BalanceCanvas").GetComponent<Canvas>().enabled, Session.Message());
        var row = Row(t);
        // The in/out column shows the stake as a negative amount, since nothing has been won yet.
        Assert.Equal("-" + t.Amount, row.GetChild(5).GetChild(0).GetComponent<TMPro.TMP_Text>().text); // in/out: no win yet
        Host.Click(row.GetChild(0).gameObject);
        var bets = Host.Find("BalanceCanvas/Detail/List").transform.Cast<Transform>().Skip(1)
            .Select(x => x.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text.Trim()).ToList();
        // For a Single JP ticket, the detail lists only the digits bet, one per row.
        Assert.Equal(new[] { "2", "5" }, bets);

        t = BuyPickThree(); // each bet with its kind, numbered from 1 as the sale reply has it
        Host.Click(Host.Find("BalanceOpen"));
        Host.Click(Row(t).GetChild(0).gameObject);
        // A PICKTHREE ticket shows each bet's kind with its quantity, in the order the numbers
        // were bet.
        Assert.Equal("STRIGHT-005|2|STRIGHT-017|3", KindBets());

        // the next ticket's row shows its own bets only: the rows of the one shown before go
        Host.Click(Host.Find("BalanceCanvas/Close"));
        // This sells again in the still open PICKTHREE scene, with 1 on number 9.
        int before = Session.Server.State.Tickets.Count;
        Host.Type(Host.Find("Canvas/Table/9"), "1");
        Host.Click(Host.Find("Canvas/Game/Buy"));
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, 5), Session.Message());
        Host.Click(Host.Find("BalanceOpen"));
        Host.Click(Row(Session.Server.State.Tickets.Last()).GetChild(0).gameObject);
        // One frame lets the detail list rebuild before it is read.
        Host.Frame();
        Assert.Equal("STRIGHT-009|1", KindBets());
    }

    [Fact]
    public void ReportsPrint()
    {
        // Starts a fresh session, so the reports are printed from the PICKTHREE game's own report
        // popup.
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        var t = BuyPickThree();
        // One offset serves all three prints below. Each expected line only has to appear
        // somewhere after it.
        int from = PrintedLength;
        Host.Click(Host.Find("Canvas/Game/Reports"));
        Host.Click(Host.Find("Canvas/Game/Reportpopup/Gamewise"));
        Assert.True(Host.Find("GamewiseCanvas").GetComponent<Canvas>().enabled);
        Host.Click(Host.Find("GamewiseCanvas/Showbtn"));
        Host.Click(Host.Find("GamewiseCanvas/printButton"));
        var g = Session.Server.State.GameReport(t.Outlet, t.SaleTime.Date, t.SaleTime.Date)[0].Games[0];
        // Each value is right-aligned in a 10-character field after its label.
        var line = "In Points. :" + g.Sale.ToString("0.00").PadLeft(10);
        Assert.Contains(line, Printed(line, from));

        Host.Click(Host.Find("FBReport/Pick/Daywise"));
        Host.Frame();
        Host.Click(Host.Find("FBReport/Dates/OK"));
        Host.Click(Host.Find("FBReport/Daywise/printButton"));
        var d = Session.Server.State.SaleReport(t.Outlet, t.SaleTime.Date, t.SaleTime.Date)[0];
        // Play points pass through Globals.get2Decimal, while the win points use the claim's plain
        // ToString.
        line = "Play Pts.  :" + Globals.get2Decimal(d.Purchase).ToString().PadLeft(10) + "\nWin Pts.   :" + d.Claim.ToString().PadLeft(10);
        Assert.Contains(line, Printed(line, from));

        // the day-wise report of the same popup: its Print shows once Show lists the days
        Host.Click(Host.Find("Canvas/Game/Reports"));
        Host.Click(Host.Find("Canvas/Game/Reportpopup/Daywise"));
        Assert.True(Host.Find("ReportCanvas").GetComponent<Canvas>().enabled);
        Host.Click(Host.Find("ReportCanvas/Showbtn"));
        // Host.Click reports whether the click reached a button, so this checks that Print is
        // shown once Show has listed the days.
        Assert.True(Host.Click(Host.Find("ReportCanvas/printButton")));
        line = "Total In Points.:" + d.Sale.ToString("0.00").PadLeft(10);
        Assert.Contains(line, Printed(line, from));
    }

    [Fact]
    public void MarqueeShowsServerMessage()
    {
        // The marquee is filled from the server message asked for at login, so any logged-in game
        // scene will do.
        Buy();
        var text = Host.Find("Marquee").GetComponent<TMPro.TMP_Text>();
        Assert.StartsWith("Welcome to the stand-in game server", text.text); // the 186 reply asked at login
        float x = ((RectTransform)text.transform).anchoredPosition.x;
        Host.Frame();
        // After one frame, the text has moved left, showing that the marquee scrolls.
        Assert.True(((RectTransform)text.transform).anchoredPosition.x < x);
    }
}

/// <summary>KeyBoardShortCuts in the PICKTHREE scene (Scenes.ShortcutKeys), opened from the tab bar.</summary>
public class ShortcutKeysTests
{
    /// <summary>
    /// Two frames after the press give the key handler time to run and the screen it opens time to
    /// update.
    /// </summary>
    static void Key(KeyCode k) { Host.Press(k); Host.Frame(); Host.Frame(); }

    [Fact]
    public void FunctionKeysOpenScreens()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 SPOT 3"));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "PICKTHREE"));
        // Waits 0.3 s so the scene's shortcut script is in place before the keys are pressed.
        Session.Until(() => false, 0.3);
        var gm = FB_GameManager.obj_fb_gamemanager;
        Key(KeyCode.F5);
        // F5 opens the result canvas.
        Assert.True(gm.m_ResultCanvas.enabled);
        Key(KeyCode.F6);
        // F6 opens the advance-draw canvas.
        Assert.True(AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled);
        // F3 and F4 first hide the object the code finds by the name "LuckPickCanvas", which this scene doesn't name so
        Key(KeyCode.F12);
        // F12 moves the input focus to the barcode field.
        Assert.Equal(gm.BarcodeInputFiled.gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        // an arrow key with nothing selected doesn't lose the function key of its frame
        Host.Click(Host.Find("ResultCanvas/closebtn"));
        Host.Click(Host.Find("Canvas/Results/r0/No")); // a click off the buttons and fields clears the selection
        Assert.False(gm.m_ResultCanvas.enabled);
        // The arrow key is pressed without a frame of its own, so it shares a frame with F5.
        Host.Press(KeyCode.LeftArrow);
        // Session.Exceptions collects what was thrown during the action. An empty list means the
        // arrow key caused no error, and F5 still opened results.
        Assert.Empty(Session.Exceptions(() => Key(KeyCode.F5)));
        Assert.True(gm.m_ResultCanvas.enabled);
    }
}

public class KeyboardHookTests
{
    [Fact]
    public void LoginSceneHooksKeyboardTillItCloses()
    {
        Session.Start();
        // One frame of the Login scene is enough for the hook to be installed.
        Host.Frame();
        Assert.True(KeyboardHook.IsHooked);
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        // The hook is released once the login leads on to DOUBLEJP.
        Assert.False(KeyboardHook.IsHooked);
    }
}

/// <summary>The SPOT games' info panel (Scenes.InfoScreen) in SPOTDOT: previous bets and a ticket's slip.</summary>
public class InfoPanelTests
{
    [Fact]
    public void PreviousBetsListTicketAndItsSlip()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        GameSwtichOnTab.OnOffTabs(true);
        Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/SKILL DOT"));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "SPOTDOT"));
        Host.Frame();
        // Reopens pending draws so the SPOTDOT sale below is not refused.
        ScreensTests.ReopenDraws();
        int sold = Session.Server.State.Tickets.Count;
        // Sells 10 on spot 3.
        Host.Type(Host.Find("Canvas/Table/3"), "10");
        Host.Click(Host.Find("Canvas/Game/B_Buy"));
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > sold, 5), Session.Message());
        var t = Session.Server.State.Tickets.Last();

        Host.Click(Host.Find("Canvas/Game/B_InfpPanelOPEN"));
        Host.Click(Host.Find("Canvas/Game/INFOPANEL/Tabs/2"));
        var rows = Host.Find("Canvas/Game/INFOPANEL/Previous/Sheet/View/Content").transform;
        // Each sheet row holds an inner Content object. Its column 6 holds the transaction number,
        // padded, hence the Trim.
        var row = rows.Cast<Transform>().Select(x => x.Find("Content")).First(x => x.GetChild(6).GetComponent<Text>().text.Trim() == t.SrvTrno.ToString());
        Assert.Equal("10", row.GetChild(2).GetComponent<Text>().text); // qty
        // Column 9 of the row opens that ticket's slip.
        Host.Click(row.GetChild(9).gameObject);
        Assert.True(Host.Find("Canvas/Game/INFOPANEL/Tickets/Slip").activeSelf, Session.Message());
        // The first child of Lines is skipped. The single bet line then reads "D 3 -10".
        var lines = Host.Find("Canvas/Game/INFOPANEL/Tickets/Slip/Lines").transform.Cast<Transform>().Skip(1).Select(x => x.GetComponent<TMPro.TMP_Text>().text);
        Assert.Equal(new[] { "D 3 -10" }, lines);
        Assert.Equal("G.ID: " + t.SrvTrno, Host.Find("Canvas/Game/INFOPANEL/Tickets/Slip/Data/h12/Text").GetComponent<TMPro.TMP_Text>().text);
        Assert.Equal("Total Points : " + t.Amount, Host.Find("Canvas/Game/INFOPANEL/Tickets/Slip/Data/h11/Text").GetComponent<TMPro.TMP_Text>().text);
    }

    [Fact]
    public void GameReportTabShowsAndPrintsTheDaysSale()
    {
        // tab 1's Show lists the From..To game report (SPOTReporteCreated), Print prints it
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        GameSwtichOnTab.OnOffTabs(true);
        Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/SKILL DOT"));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "SPOTDOT"));
        Host.Frame();
        Host.Click(Host.Find("Canvas/Game/B_InfpPanelOPEN"));
        Host.Frame();
        Host.Click(Host.Find("Canvas/Game/INFOPANEL/Tabs/1"));
        const string g = "Canvas/Game/INFOPANEL/Game";
        // Waits until the report script has bound its sheet to this tab's Game object, since Show
        // acts through that sheet.
        Assert.True(Session.Until(() => SPOTReporteCreated.reportSheet != null && SPOTReporteCreated.reportSheet.gameObject == Host.Find(g), 2));
        Host.Click(Host.Find(g + "/Show"));
        Assert.True(Host.Find(g + "/ReportPanel").activeSelf, Session.Message());
        // The expected in-points are the server's sales for this machine, summed over the rows for
        // the server's current date.
        var sale = Session.Server.State.SaleReport(Globals.machine, Globals.ServerDateTime.Date, Globals.ServerDateTime.Date).Sum(x => x.Sale);
        Assert.Equal(sale.ToString("0.00"), Host.Find(g + "/INPOINTS").GetComponent<TMPro.TMP_Text>().text);
        // The print offset is taken just before Print, so only that print's text is searched.
        int from = File.Exists("Data/printed.txt") ? File.ReadAllText("Data/printed.txt").Length : 0;
        Host.Click(Host.Find(g + "/PrintButton"));
        // The printed report must contain the "Total In Points." line within 3 s.
        Assert.True(Session.Until(() => File.Exists("Data/printed.txt") && File.ReadAllText("Data/printed.txt").Substring(from).Contains("Total In Points."), 3));
    }
}

/// <summary>LotteryButtonNevigation in HEATSKILL4D (Scenes.LotteryKeys): a letter picks the sub-series, F7 buys, F3
/// reprints the last ticket.</summary>
public class LotteryKeysTests
{
    /// <summary>
    /// Each key gets two frames, one for the handler and one for what it changes.
    /// </summary>
    static void Key(KeyCode k) { Host.Press(k); Host.Frame(); Host.Frame(); }

    [Fact]
    public void LetterPicksSubSeriesF7BuysF3Reprints()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        // Two frames let DOUBLEJP finish starting before the tab bar is switched on.
        Host.Frame(); Host.Frame();
        GameSwtichOnTab.OnOffTabs(true);
        Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 H"));
        // The scene counts as ready only once TableLottery.instance is set, since the keys act
        // through it.
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "HEATSKILL4D" && TableLottery.instance != null));
        Host.Frame(); Host.Frame();
        // The letter C turns on the sub-series toggle named 2.
        Key(KeyCode.C);
        Assert.True(Host.Find("Game/SubSeries/Lots/2").GetComponent<Toggle>().isOn);
        // Bets 3 on cell 5 of the table.
        Host.Type(Host.Find("Game/Table/5"), "3");
        int sold = Session.Server.State.Tickets.Count;
        // F7 buys, with no button clicked.
        Key(KeyCode.F7);
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > sold, 5), Session.Message());
        var t = Session.Server.State.Tickets.Last();
        // The bet pattern "205 " comes from sub-series 2 and cell 5 picked above, padded with a
        // space.
        Assert.Equal("205 ", t.Draws[0].Bets[0].Pattern);
        Key(KeyCode.F3);
        // F3 reprints the last ticket, so its print count goes from 1 to 2.
        Assert.True(Session.Until(() => t.PrintCount == 2, 5));
    }
}
