using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>The digit wheels: SingleJP (O), Single Target (B), Triple (C), TrippleJP (P), DoubleJP (E).</summary>
public class WheelsTests
{
    /// <summary>Logs in, opens the menu's tab (MenuScript adds tabs for SJ1/DJ1/TJ1) and picks the level (1 unless given).</summary>
    static void Tab(string menu, string scene, int level = 1)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP" && DoubleMainSCript.FsingleBetbutton != null));
        var tab = GameObject.Find("CanvasServer(Clone)").transform.Find("TabBar/HorizontalLine/" + menu).gameObject;
        if (!tab.activeSelf) GameSwtichOnTab.OnOffTabs(true);
        Assert.True(Host.Click(tab));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == scene));
        Host.Frame();
        Host.Click(Host.Find("LevelSelector/Play" + level));
        Host.Frame();
    }

    /// <summary>Logs in, returns to the lobby scene as a game's exit does, clicks the menu's panel entry and its
    /// button (named by lt_code) and picks the level (1 unless given).</summary>
    static void Lobby(string menu, string button, int level = 1)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/" + menu) != null));
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/" + menu)));
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain/" + button.PadRight(6))));
        Assert.True(Session.Until(() => Host.Find("LevelSelector/Play1") != null));
        Host.Frame();
        Host.Click(Host.Find("LevelSelector/Play" + level));
        Host.Frame();
    }

    /// <summary>Moves the server's clock (which the terminal takes at login) to that many seconds before a draw; RealClock
    /// moves it back once the test's draws are made, before the shifted clock reaches the draw time of every other game.</summary>
    internal static void BeforeDraw(int seconds)
    {
        var now = System.DateTime.Now;
        var shift = now.Date.AddMinutes(System.Math.Floor(now.TimeOfDay.TotalMinutes / 5) * 5 + 5).AddSeconds(-seconds) - now;
        Session.Server.State.Clock = () => System.DateTime.Now + shift;
    }

    internal static void RealClock() => Session.Server.State.Clock = () => System.DateTime.Now;

    /// <summary>Moves the terminal's clock (taken from the server's at login) to 6 s before its draw, as the user's wait
    /// would, and waits for the countdown's lock (and the sale the lock makes, if any): one new ticket since tickets, and
    /// the lock run to its end (shut, one of the buttons it turns off last). Then the server makes that draw; the
    /// terminal takes the result's time as its clock. The server's clock stays, so it makes no draw of its own.</summary>
    static (GameServer.Ticket sale, GameServer.DrawResult result) LockAndDraw(string code, int tickets, Button shut = null)
    {
        var t = Globals.timeLastDraw.ToString("HHmmss");
        Globals.ServerTimeDiff += (int)(Globals.timeLastDraw - Globals.GetServerTime()).TotalSeconds - 6;
        Assert.True(Session.Until(() => !Globals.boolInteractable && Session.Server.State.Tickets.Count == tickets + 1 && (shut == null || !shut.interactable), 5));
        var result = Session.Server.State.DrawNow(code);
        Assert.Equal(t, result.DrTime);
        return (Session.Server.State.Tickets.Last(), result);
    }

    /// <summary>Waits for the round's end once the draw is shown: the wheel's clip and the win display over (4.5 s of
    /// frames), betting open again, the table cleared and the button (one the countdown turns on again) usable.</summary>
    static void Reopened(string button)
    {
        Host.Run(4.5f);
        Assert.True(Session.Until(() => Globals.boolInteractable && Globals.TotalBet == 0 && Host.Find(button).GetComponent<Button>().interactable, 8));
    }

    /// <summary>Picks the first two advance draws on the advance draw screen (the current draw and the next) and plays the
    /// table: the lock's one sale is for both (LockAndDraw); returns it and the current draw's result.</summary>
    static (GameServer.Ticket sale, GameServer.DrawResult result) AdvanceRound(string g, string code, Button shut = null)
    {
        Click(g + "Main/Advance");
        Click("AdvanceCanvas/List/d0");
        Click("AdvanceCanvas/List/d0(Clone)");
        Click("AdvanceCanvas/OK");
        Assert.Equal(2, Globals.SelectedAdvanceDraw.Count);
        var draws = new[] { Globals.timeLastDraw.ToString("HHmmss"), Globals.timeLastDraw.AddMinutes(5).ToString("HHmmss") };
        int tickets = Session.Server.State.Tickets.Count;
        Click(g + "Main/objPlay");
        var (sale, result) = LockAndDraw(code, tickets, shut);
        Assert.Equal(draws, sale.Draws.Select(d => d.DrTime));
        return (sale, result);
    }

    static string Printed => File.Exists(Path.Combine(Application.dataPath, "printed.txt")) ? File.ReadAllText(Path.Combine(Application.dataPath, "printed.txt")) : "";
    static void Click(string path) => Assert.True(Host.Click(Host.Find(path)), path);

    [Fact]
    public void SingleJPSellsEveryDigitAndTheTimerDrawPaysOne()
    {
        BeforeDraw(60);
        try { SingleJP(); } finally { RealClock(); }
    }

    static void SingleJP()
    {
        Tab("Single JP", "SingleTargetJP");
        const string g = "CanvasGame/";
        Click(g + "Chips/Toggle5");
        Click(g + "Bets/5");
        Click(g + "Bets/5");
        Assert.Equal("You Reached to 100", Session.Message());
        Click(g + "Main/undoButton");
        Assert.Equal(0, Globals.TotalBet);
        Click(g + "Chips/Toggle2");
        for (int i = 0; i < 10; i++) Click(g + "Bets/" + i);
        Click(g + "Bets/7");
        Click(g + "Main/undoButton");
        Assert.Equal(100, Globals.TotalBet);
        int tickets = Session.Server.State.Tickets.Count;
        double balance = Globals.UserMoney;
        Click(g + "Main/objPlay");
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > tickets, 5));
        var sale = Session.Server.State.Tickets.Last();
        Assert.Equal("SJ1", sale.Draws[0].LtCode);
        Assert.Equal(Globals.timeLastDraw.ToString("HHmmss"), sale.Draws[0].DrTime);
        Assert.Equal(Enumerable.Range(0, 10).Select(i => (i + "   ", 10)), sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(100, sale.Amount);
        Assert.True(Session.Until(() => Globals.UserMoney == balance - 100, 3));
        Assert.True(Session.Until(() => Printed.Contains("SINGLE JACKPOT TIMER") && Printed.Contains("G.ID: " + sale.SrvTrno), 5));

        var result = LockAndDraw("SJ1", tickets).result;
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/ResultText").GetComponent<Text>().text == result.Numbers[0].Trim(), 8));
        Assert.Equal(int.Parse(result.Numbers[0]), Globals.valST);
        Assert.True(Session.Until(() => Globals.listHistory.Any(h => h.trans_id == sale.SrvTrno.ToString()), 5));
        // the round's end opens betting again; the live draw shows the multiplier the stored ones show
        Reopened(g + "Main/history");
        var list = Host.Describe(Host.Find(g + "ResultList"));
        Assert.Contains("\"1x\"", list);
        Assert.DoesNotContain("\"2x\"", list);
        Click(g + "Main/history");
        Assert.Contains(sale.SrvTrno.ToString(), Host.Describe(Host.Find(g + "HistoryWindow")));
        // the row's TotalBet cell opens the ticket's bets ("stake : win"), the drawn digit paid
        Click(g + "HistoryWindow/Back/Panel/PanelHistoryList/HistoryElement(Clone)/TotalBet");
        var detail = Host.Find("CanvasHistory/SJPHistoryDetail(Clone)/Back/List/Content").GetComponentsInChildren<Text>().Select(t => t.text);
        Assert.Equal(Enumerable.Range(0, 10).SelectMany(i => new[] { i + "   ", i == Globals.valST ? "10 : 90" : "10 : 0" }), detail);
        Click("CanvasHistory/SJPHistoryDetail(Clone)/Back/Close");

        // round 2: one bet for two advance draws
        Click(g + "Bets/6");
        (sale, result) = AdvanceRound(g, "SJ1");
        Assert.All(sale.Draws, d => Assert.Equal(new[] { ("6   ", 10) }, d.Bets.Select(b => (b.Pattern, b.Qty))));
        Assert.Equal(20, sale.Amount);
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/ResultText").GetComponent<Text>().text == result.Numbers[0].Trim(), 8));
    }

    [Fact]
    public void SingleTargetTimerSubmitsAtTheLockAndTheDrawShowsItsDigit()
    {
        BeforeDraw(60);
        try { SingleTarget(); } finally { RealClock(); }
    }

    static void SingleTarget()
    {
        // the lobby opens the menu's first game, ST1 (timer): a real outlet has no play button, Countdown submits at the lock
        Lobby("Single Target", "ST1");
        const string g = "CanvasGame/";
        Click(g + "Chips/Toggle2");
        Click(g + "Bets/4");
        Click(g + "Chips/Toggle7");
        Click(g + "Bets/9");
        Click(g + "Bets/9");
        Assert.Equal("You Reached to 100", Session.Message());
        Click(g + "Main/clearButton");
        Assert.Equal(0, Globals.TotalBet);
        Click(g + "Chips/Toggle2");
        Click(g + "Bets/4");
        Click(g + "Bets/9");
        Click(g + "Bets/9");
        Click(g + "Main/undoButton");
        Assert.Equal(20, Globals.TotalBet);
        int printed = Printed.Length;
        var (sale, result) = LockAndDraw("ST1", Session.Server.State.Tickets.Count);
        Assert.Equal("ST1", sale.Draws[0].LtCode);
        Assert.Equal(new[] { ("4   ", 10), ("9   ", 10) }, sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(20, sale.Amount);
        Assert.True(Session.Until(() => Printed.Substring(printed).Contains("Total Points :  20"), 5));
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/ResultText").GetComponent<Text>().text == result.Numbers[0].Trim(), 8));
        Assert.True(Session.Until(() => Globals.listHistory.Any(h => h.trans_id == sale.SrvTrno.ToString()), 5));

        // round 2: the next lock sells the new bet, not the last table again
        Reopened(g + "Main/history");
        Click(g + "Bets/7");
        (sale, result) = LockAndDraw("ST1", Session.Server.State.Tickets.Count);
        Assert.Equal(new[] { ("7   ", 10) }, sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/ResultText").GetComponent<Text>().text == result.Numbers[0].Trim(), 8));

        // the spin game ST2: Play sells a bet on every digit, the wheel's draw shows in the result text and list, the win blinks
        Lobby("Single Target S", "ST2");
        Click(g + "Chips/Toggle2");
        for (int i = 0; i < 10; i++) Click(g + "Bets/" + i);
        var state = Session.Server.State;
        int tickets = state.Tickets.Count;
        Click(g + "Main/objPlay");
        Assert.True(Session.Until(() => state.Tickets.Count > tickets, 5));
        var d = state.Tickets.Last().Draws[0];
        Assert.True(Session.Until(() => state.FindResult("ST2", d.Date, d.DrTime) != null, 5));
        string digit = state.FindResult("ST2", d.Date, d.DrTime).Numbers[0].Trim();
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/ResultText").GetComponent<Text>().text == digit, 10));
        Assert.Equal(digit, Host.Find(g + "ResultList/STResultElement(Clone)/c0").GetComponent<Text>().text);
        Assert.True(Session.Until(() => !STBetButtons.m_singleBUtScript[int.Parse(digit)].m_win.GetChild(1).gameObject.activeSelf, 5));
    }

    [Fact]
    public void TrippleJPSellsSingleDoubleAndTripleAndTheDrawShowsIt()
    {
        BeforeDraw(60);
        try { TrippleJP(); } finally { RealClock(); }
    }

    static void TrippleJP()
    {
        Tab("Triple JP", "TripleJackpot");
        const string g = "CanvasGame/";
        Click(g + "Chips/Toggle5");
        Click(g + "Single/3");
        Click(g + "Single/3");
        Assert.Equal("You Reached to 100", Session.Message());
        Click(g + "Main/undoButton");
        Click(g + "Chips/Toggle2");
        Click(g + "Single/3");
        Click(g + "Double/45");
        Click(g + "Double/45");
        Click(g + "Main/undoButton");
        Click(g + "LuckyPick/Buton5");
        Assert.Equal(5, TrippleJPMainScript.trippleBet.Count(b => b == 10));
        Assert.Equal(70, Globals.TotalBet);
        Click(g + "Main/undoButton");
        Assert.Equal(20, Globals.TotalBet);
        Click(g + "Triple/67");
        Assert.Equal(30, Globals.TotalBet);
        int tickets = Session.Server.State.Tickets.Count;
        Click(g + "Main/objPlay");
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > tickets, 5));
        var sale = Session.Server.State.Tickets.Last();
        Assert.Equal("TJ1", sale.Draws[0].LtCode);
        var bets = sale.Draws[0].Bets;
        // single "2" + two random digits + digit, double "1" + a random digit + two digits, triple "0" + three digits
        Assert.Equal(3, bets.Count);
        Assert.Matches("^2[1-9][0-9]3$", bets[0].Pattern);
        Assert.Matches("^1[0-9]45$", bets[1].Pattern);
        Assert.Equal("0067", bets[2].Pattern);
        Assert.All(bets, b => Assert.Equal(10, b.Qty));
        Assert.Equal(30, sale.Amount);
        Assert.True(Session.Until(() => Printed.Contains("TRIPLE JACKPOT TIMER") && Printed.Contains("G.ID: " + sale.SrvTrno), 5));

        // the lock runs to its end (the result screen's button off) and the draw is shown
        var result = LockAndDraw("TJ1", tickets, TrippleJPMainScript.mainScript.Resultbtn).result;
        int n = int.Parse(result.Numbers[0]);
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/Result/R2").GetComponent<Text>().text == (n % 10).ToString(), 8));
        Assert.Equal(n / 100 + "" + n / 10 % 10, Host.Find(g + "Wheel/Result/R0").GetComponent<Text>().text + Host.Find(g + "Wheel/Result/R1").GetComponent<Text>().text);
        Assert.True(Session.Until(() => Globals.listHistory.Any(h => h.trans_id == sale.SrvTrno.ToString()), 5));
        Reopened(g + "Main/history");
        Click(g + "Main/history");
        Session.Until(() => false, 0.3);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Host.Describe(Host.Find("InfoWindowNew")), "\"" + sale.SrvTrno + "\""));

        // round 2: last bet brings the sold bets back, double doubles them; a column of doubles, then a lucky pick of 5
        // doubles in their place, sold for two advance draws
        Click(g + "Main/m_lastBetButton");
        Assert.Equal(30, Globals.TotalBet);
        Click(g + "Main/m_doubleUpButton");
        Assert.Equal(60, Globals.TotalBet);
        Assert.Equal(20, TrippleJPMainScript.trippleBet[67]);
        Click(g + "Main/clearButton");
        Click(g + "LeftPanel/DoubleToggle");
        Click(g + "DoubleLines/Horizontal/Buton3");
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i * 10 + 3), Enumerable.Range(0, 100).Where(i => TrippleJPMainScript.doubleBet[i] == 10));
        Click(g + "DoubleLuckyPick/5");
        Assert.Equal(5, TrippleJPMainScript.doubleBet.Count(b => b == 10));
        Assert.Equal(50, Globals.TotalBet);
        (sale, result) = AdvanceRound(g, "TJ1", TrippleJPMainScript.mainScript.Resultbtn);
        Assert.All(sale.Draws, d => Assert.Equal(5, d.Bets.Count));
        Assert.Equal(100, sale.Amount);
        n = int.Parse(result.Numbers[0]);
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/Result/R2").GetComponent<Text>().text == (n % 10).ToString(), 8));
    }

    [Fact]
    public void TrippleJPLevel2TakesATypedSingleFromItsMinimum()
    {
        // 4 typed (a right click opens the digit's field) on the empty 3 is under the minimum, 5 on 4 is not
        Tab("Triple JP", "TripleJackpot", 2);
        foreach (var (digit, typed) in new[] { (3, KeyCode.Alpha4), (4, KeyCode.Alpha5) })
        {
            Host.Find("CanvasGame/Single/" + digit).GetComponent<TrippleJPSingleBetButtonScript>().OnPointerDown(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right });
            foreach (var k in new[] { typed, KeyCode.Return }) { Host.Press(k); Host.Frame(); }
        }
        Assert.Equal("Lower Limit is 5", Session.Message());
        Assert.Equal((0, 5), (TrippleJPMainScript.singleBet[3], TrippleJPMainScript.singleBet[4]));
    }

    [Fact]
    public void DoubleJPSellsDoubleAndBothSinglesAndTheDrawShowsIt()
    {
        BeforeDraw(60);
        try { DoubleJP(); } finally { RealClock(); }
    }

    static void DoubleJP()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP" && DoubleMainSCript.FsingleBetbutton != null));
        var tab = GameObject.Find("CanvasServer(Clone)").transform.Find("TabBar/HorizontalLine/Double JP").gameObject;
        var first = DoubleMainSCript.objDoubleMainSCript;
        Assert.True(Host.Click(tab));
        // the tab reloads the same scene for DJ1
        Assert.True(Session.Until(() => DoubleMainSCript.objDoubleMainSCript != first && DoubleMainSCript.objDoubleMainSCript != null));
        Host.Frame();
        Host.Frame();
        Assert.Equal("DJ1", System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_code).Trim());
        const string g = "CanvasGame/";
        Click(g + "Main/Level1");
        Click(g + "Chips/Chip100");
        Click(g + "Double/45");
        Click(g + "Double/45");
        Assert.Equal("You Reached to 100", Session.Message());
        Click(g + "Main/undobutton");
        Click(g + "Chips/Chip10");
        Click(g + "Double/45");
        Click(g + "Fsingle/3");
        Click(g + "Ssingle/7");
        Assert.Equal(30, Globals.TotalBet);
        int tickets = Session.Server.State.Tickets.Count;
        Click(g + "Main/objPlay");
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > tickets, 5));
        var sale = Session.Server.State.Tickets.Last();
        Assert.Equal("DJ1", sale.Draws[0].LtCode);
        var bets = sale.Draws[0].Bets;
        // double "0" + dd, first single "1" + d + a random digit, second single "2" + a random digit + d
        Assert.Equal("045 ", bets[0].Pattern);
        Assert.Matches("^13[0-9] $", bets[1].Pattern);
        Assert.Matches("^2[0-9]7 $", bets[2].Pattern);
        Assert.All(bets, b => Assert.Equal(10, b.Qty));
        Assert.Equal(30, sale.Amount);
        Assert.True(Session.Until(() => Printed.Contains("DOUBLE JACKPOT TIMER") && Printed.Contains("G.ID: " + sale.SrvTrno), 5));

        // the lock runs to its end (the result screen's button off) and the draw is shown
        var result = LockAndDraw("DJ1", tickets, DoubleMainSCript.objDoubleMainSCript.Resultbtn).result;
        Assert.True(Session.Until(() => DoubleMainSCript.boolAnimover && Host.Describe(Host.Find(g + "ResultList")).Contains("\"" + result.Numbers[0].Substring(1, 2) + "\""), 8));
        Assert.True(Session.Until(() => Globals.listHistory.Any(h => h.trans_id == sale.SrvTrno.ToString()), 5));
        Reopened(g + "Main/hisotryButton");
        Assert.DoesNotContain("\"2x\"", Host.Describe(Host.Find(g + "ResultList"))); // stored draws as the live one: 1x
        Click(g + "Main/hisotryButton");
        Assert.Contains(sale.SrvTrno.ToString(), Host.Describe(Host.Find(g + "Main/Parent")));

        // round 2: family F1: a double bets its family (12: the digits and their partners 5 away); F2 bets the fixed 20
        // at once; "-" takes a chip off, and a second single is sold for two advance draws
        Click(g + "Main/clearButton");
        Click(g + "Chips/Chip10");
        Click(g + "Main/F1Button");
        Click(g + "Double/12");
        Assert.Equal(new[] { 12, 17, 21, 26, 62, 67, 71, 76 }, Enumerable.Range(0, 100).Where(i => DoubleMainSCript.DoubleNumber[i] == 10));
        Click(g + "Main/clearButton");
        Click(g + "Main/F2Button");
        Assert.Equal(200, Globals.TotalBet);
        Click(g + "Main/clearButton");
        Click(g + "Ssingle/7");
        Click(g + "Ssingle/7");
        Click(g + "Zoom/-");
        Click(g + "Ssingle/7");
        Click(g + "Zoom/+");
        Assert.Equal(10, Globals.TotalBet);
        (sale, result) = AdvanceRound(g, "DJ1", DoubleMainSCript.objDoubleMainSCript.Resultbtn);
        Assert.All(sale.Draws, d => Assert.Matches("^2[0-9]7 $", d.Bets.Single().Pattern));
        Assert.Equal(20, sale.Amount);
        Assert.True(Session.Until(() => Host.Describe(Host.Find(g + "ResultList")).Contains("\"" + result.Numbers[0].Substring(1, 2) + "\""), 8));

        // the first tab opened (its scripts awake, not yet started) in a draw's last seconds, with no earlier scene's sound
        // as at the first login: the countdown runs into the lock (the timer turns red) unbroken
        Reopened(g + "Main/hisotryButton");
        first = DoubleMainSCript.objDoubleMainSCript;
        Assert.True(Host.Click(tab.transform.parent.GetChild(0).gameObject));
        Assert.True(Session.Until(() => DoubleMainSCript.objDoubleMainSCript != first && DoubleMainSCript.objDoubleMainSCript != null));
        Globals.ServerTimeDiff += (int)(Globals.timeLastDraw - Globals.GetServerTime()).TotalSeconds - 4;
        DoubleChanceSound.objDoubleChanceSound = null;
        Assert.Empty(Session.Exceptions(() => Assert.True(Session.Until(() => Host.Find(g + "Main/objCountdownTimer/Text").GetComponent<Text>().color.Equals(Color.red), 3))));
    }

    [Fact]
    public void TripleTimerSubmitsSingleDoubleAndTripleAtTheLockAndTheDrawShowsIt()
    {
        BeforeDraw(60);
        try { Triple(); } finally { RealClock(); }
    }

    static void Triple()
    {
        Lobby("Triple", "CF1");
        const string g = "CanvasGame/";
        Click(g + "Chips/Toggle2");
        Click(g + "Single/8");
        Click(g + "Double/12");
        Click(g + "Triple/34");
        Click(g + "Triple/34");
        Click(g + "Main/undoButton");
        Assert.Equal(30, Globals.TotalBet);
        var (sale, result) = LockAndDraw("CF1", Session.Server.State.Tickets.Count);
        Assert.Equal("CF1", sale.Draws[0].LtCode);
        var bets = sale.Draws[0].Bets;
        Assert.Equal(3, bets.Count);
        Assert.Matches("^2[1-9][0-9]8$", bets[0].Pattern);
        Assert.Matches("^1[0-9]12$", bets[1].Pattern);
        Assert.Equal("0034", bets[2].Pattern);
        Assert.Equal(30, sale.Amount);
        int n = int.Parse(result.Numbers[0]);
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/Result/R2").GetComponent<Text>().text == (n % 10).ToString(), 8));
        Assert.True(Session.Until(() => Globals.listHistory.Any(h => h.trans_id == sale.SrvTrno.ToString()), 5));

        // round 2: the next lock sells the new bet, not the last table again
        Reopened(g + "Main/history");
        Click(g + "Single/5");
        (sale, result) = LockAndDraw("CF1", Session.Server.State.Tickets.Count);
        Assert.Matches("^2[1-9][0-9]5$", sale.Draws[0].Bets.Single().Pattern);
        n = int.Parse(result.Numbers[0]);
        Assert.True(Session.Until(() => Host.Find(g + "Wheel/Result/R2").GetComponent<Text>().text == (n % 10).ToString(), 8));
    }

    [Fact]
    public void TripleLevel2StakesEveryNumberBetweenItsLimits()
    {
        // level 2: 5..500; chip 1 is below the minimum, so a number's first stake is 5, later ones add the chip
        Lobby("Triple", "CF1", 2);
        const string g = "CanvasGame/";
        Click(g + "Chips/Toggle00");
        Click(g + "Single/8");
        Click(g + "Single/8");
        Assert.Equal(6, TripleMainScript.singleBet[8]);
        // a line raises only its numbers under the minimum: 3 holds 5, so the column gives it 1 and the others 5
        Click(g + "Triple/3");
        Click(g + "TripleLines/Horizontal/Buton3");
        Assert.Equal(new[] { 6, 5, 5, 5, 5, 5, 5, 5, 5, 5 }, Enumerable.Range(0, 10).Select(i => TripleMainScript.trippleBet[i * 10 + 3]));
        Click(g + "Triple/40"); // the row 40..49 likewise: 40 and 43 hold 5
        Click(g + "TripleLines/Vertical/Buton4");
        Assert.Equal(new[] { 6, 5, 5, 6, 5, 5, 5, 5, 5, 5 }, TripleMainScript.trippleBet.Skip(40).Take(10));
        // 900 typed (a right click opens the number's field) on the empty 34 is over the maximum
        Host.Find(g + "Triple/34").GetComponent<TrippleBetButtonScript>().OnPointerDown(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right });
        foreach (var k in new[] { KeyCode.Alpha9, KeyCode.Alpha0, KeyCode.Alpha0, KeyCode.Return }) { Host.Press(k); Host.Frame(); }
        Assert.Equal(0, TripleMainScript.trippleBet[34]);
        Assert.Equal("You Reached to 500", Session.Message());
        // 3 typed on the empty 35 is under the minimum
        Host.Find(g + "Triple/35").GetComponent<TrippleBetButtonScript>().OnPointerDown(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right });
        foreach (var k in new[] { KeyCode.Alpha3, KeyCode.Return }) { Host.Press(k); Host.Frame(); }
        Assert.Equal(0, TripleMainScript.trippleBet[35]);
        Assert.Equal("Lower Limit is 5", Session.Message());
        // a lucky pick takes the place of the triples, each at the minimum
        Click(g + "LuckyPick/Buton5");
        Assert.Equal(new[] { 5, 5, 5, 5, 5 }, TripleMainScript.trippleBet.Where(b => b != 0));
    }

    [Fact]
    public void TheServerPaysTheKindDigitPatternsTheWheelsSend()
    {
        var s = Session.Server.State;
        GameServer.Bet Bet(string p) => new GameServer.Bet { Pattern = p, Numbers = new[] { p.Trim() }, Qty = 1 };
        var triple = new GameServer.DrawResult { Numbers = new[] { "0472" } };
        Assert.Equal(new double[] { 9, 90, 900, 0 }, new[] { "2312", "1572", "0472", "0471" }.Select(p => s.Rate(s.Game("TJ1"), Bet(p), triple)));
        var dbl = new GameServer.DrawResult { Numbers = new[] { "045 " } };
        Assert.Equal(new double[] { 90, 9, 9, 0 }, new[] { "045 ", "148 ", "215 ", "054 " }.Select(p => s.Rate(s.Game("DJ1"), Bet(p), dbl)));
    }
}
