using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Keno, Scratch, Derby (lobby) and Matka (tab): bets in, the sale as the server stores it, the draw; rules the
/// bet coding rests on.</summary>
public class CasinoTests
{
    static void Click(string path) => Assert.True(Host.Click(Host.Find(path)), path);
    static GameServer.Ticket LastTicket() => Session.Server.State.Tickets.Last();
    static double Balance() => Session.Server.State.Login("outlet1", "1234").Balance;
    static string Printed() { var f = Path.Combine(AppContext.BaseDirectory, "Data", "printed.txt"); return File.Exists(f) ? File.ReadAllText(f) : ""; }

    /// <summary>Logs in, goes back to the lobby scene (as a game's exit does), opens the menu and its game button.</summary>
    internal static void OpenFromLobby(string menu, string button, string scene, bool exitGame = false)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Host.Frame();
        if (exitGame) DoubleMainSCript.objDoubleMainSCript.ExitToMenu(); // clears the draw results, as leaving a game does
        else SceneManager.LoadScene("Login");
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/" + menu) != null));
        Click("Lobby/PanelList/" + menu);
        // the lobby renames each game button to its blank-padded lt_code
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain").transform.Cast<Transform>().First(t => t.name.TrimEnd() == button).gameObject));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == scene));
        Host.Frame();
    }

    /// <summary>Buys now (what the countdown does 5 s before a timer draw) and waits for the stored ticket.</summary>
    static GameServer.Ticket Buy(Action play, double seconds = 3)
    {
        int before = Session.Server.State.Tickets.Count;
        play();
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, seconds));
        return LastTicket();
    }

    /// <summary>Moves the server's clock (which the terminal takes at login) to that many seconds before the game's next
    /// undrawn draw; the server draws it (and every game's draw of that time) at its time. RealClock sets it back.</summary>
    static void BeforeDraw(string code, int seconds)
    {
        var now = DateTime.Now;
        var slot = now.Date.AddMinutes(Math.Floor(now.TimeOfDay.TotalMinutes / 5) * 5 + 5);
        while (Session.Server.State.FindResult(code, slot.Date, slot.ToString("HHmmss")) != null) slot = slot.AddMinutes(5);
        var shift = slot.AddSeconds(-seconds) - now;
        Session.Server.State.Clock = () => DateTime.Now + shift;
    }

    /// <summary>The real clock again, and the draws made ahead of it taken back, so later sales on them stay open.</summary>
    static void RealClock()
    {
        Session.Server.State.Clock = () => DateTime.Now;
        ScreensTests.ReopenDraws();
    }

    [Fact]
    public void KenoPicksLuckyPickAutoPlayDrawHistoryLastBetAndDouble()
    {
        try { BeforeDraw("KF1", 15); Keno(); } finally { RealClock(); }
    }

    static void Keno()
    {
        OpenFromLobby("Keno", "KF1", "Keno");
        Click("Keno/addToCartButton");
        Assert.Equal("Please select a NUMBER!", Session.Message());
        Click("Main/BetButtons/Button5"); Click("Main/BetButtons/Button17");
        Host.Type(Host.Find("Keno/quantityInputield"), "2");
        Click("Keno/addToCartButton");
        Click("Keno/lPButton");
        var lucky = KenoMainScript.Bet.Select(b => (b + 1).ToString("00")).OrderBy(x => x).ToArray();
        Host.Type(Host.Find("Keno/quantityInputield"), "1");
        Click("Keno/addToCartButton");
        Assert.Equal(3, KenoMainScript.PlayCount);

        // auto play, one round: the countdown buys 5 s before the draw, the server draws at its time
        double balance = Balance();
        Click("Keno/autoButton");
        Click("AutoSpin/start");
        Assert.Equal("Please Enter the valid Auto Play Count", Session.Message());
        Host.Type(Host.Find("AutoSpin/count"), "1");
        var t = Buy(() => Click("AutoSpin/start"), 20);
        var d = Assert.Single(t.Draws);
        Assert.Equal("KF1", d.LtCode.Trim()); // the lobby plays GameList[0] of the menu
        Assert.Equal(2, d.Bets[0].Qty); Assert.Equal(new[] { "05", "17" }, d.Bets[0].Numbers);
        Assert.Equal(1, d.Bets[1].Qty); Assert.Equal(lucky, d.Bets[1].Numbers.OrderBy(x => x).ToArray());
        Assert.Equal(balance - 3, Balance());
        Assert.True(Session.Until(() => Printed().Contains("G.ID: " + t.SrvTrno + "\n"), 3));

        Assert.True(Session.Until(() => KenoMainScript.isKenoUIInteractable && KenoMainScript.PlayCount == 0 && AutoSpinControler.thisObj.auto.interactable, 20));
        var r = Session.Server.State.FindResult("KF1", d.Date, d.DrTime);
        Assert.Equal(r.Numbers.Select(int.Parse), KenoMainScript.resulingBallNumbers);
        var h = Globals.listHistory.Single(x => x.trans_id.Trim() == t.SrvTrno.ToString());
        Assert.Equal(r.Numbers.Select(int.Parse), h.resultArray);
        Assert.Equal(Session.Server.State.Winning(t).ToString(), h.total_win);
        Click("Keno/historyButton");
        Assert.NotNull(Host.Find("KenoHistory/Back/Panel/PanelHistoryList/HistoryElement(Clone)"));
        // the row's TotalBet cell opens the ticket's bet detail; its close destroys it
        Assert.True(Host.Click(Host.Find("KenoHistory").GetComponentsInChildren<KenoHistoryDetailScript>().First(x => x.TransactionID == t.SrvTrno).gameObject));
        var detail = GameObject.Find("KenoHistoryDetail(Clone)").transform;
        Assert.Contains("5-17", detail.Find("Back/List/Content").Cast<Transform>().Select(x => x.GetChild(0).GetComponent<Text>().text));
        Assert.True(Host.Click(detail.Find("Back/Close").gameObject));
        Assert.True(Session.Until(() => GameObject.Find("KenoHistoryDetail(Clone)") == null, 1));

        Click("Keno/m_lastBet");
        Click("Keno/m_doubleUp");
        Assert.Equal(new[] { 4, 2 }, KenoMainScript.cartList.Select(c => c.myQuantity));
    }

    [Fact]
    public void MatkaTabLevelChipsUndoTwoTimedRoundsAndTheWinningClaim()
    {
        try { BeforeDraw("M", 15); MatkaRounds(); } finally { RealClock(); }
    }

    /// <summary>Logs in, opens the Matka tab and picks the level.</summary>
    static void MatkaTab(int level)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Session.Until(() => false, 0.5); // the first tab's load settles
        var tab = GameObject.Find("CanvasServer(Clone)").transform.Find("TabBar/HorizontalLine/Matka").gameObject;
        if (!tab.activeInHierarchy) GameSwtichOnTab.OnOffTabs(true); // the first tab's game does this on Start
        Assert.True(Host.Click(tab));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Matka"));
        Host.Frame();
        Click("LevelSelector/Play" + level);
        Host.Frame(); Host.Frame();
    }

    static void MatkaRounds()
    {
        MatkaTab(1);
        Click("MatkaGame/Chips/chipContainer/5(Clone)");
        Host.Find("MatkaGame/deleteToggle").GetComponent<Toggle>().isOn = true;
        Click("MatkaGame/Cells/Cell3");
        Assert.Equal("Nothing to delete", Session.Message());
        Host.Find("MatkaGame/deleteToggle").GetComponent<Toggle>().isOn = false;
        Click("MatkaGame/Cells/Cell3"); Click("MatkaGame/Cells/Cell3");   // Akda "4"
        Click("MatkaGame/Cells/Cell15"); Click("MatkaGame/Cells/Cell15"); // single panna "123"
        Click("MatkaGame/undoButton");
        Click("MatkaGame/BetAll/Akda"); // every Akda digit: one of them wins
        Assert.Equal(65, MatkaMainScript.TotalBet);

        // round 1: sold now, drawn by the server's clock at the draw time, after the countdown's lock-down
        double balance = Balance();
        var t = Buy(() => Click("MatkaGame/spinButton"));
        var d = Assert.Single(t.Draws);
        Assert.Equal("M", d.LtCode.Trim());
        Assert.Equal((15, "3400"), (d.Bets[3].Qty, d.Bets[3].Numbers.Single()));
        Assert.Equal((5, "2123"), (d.Bets[10].Qty, d.Bets[10].Numbers.Single()));
        Assert.Equal(balance - 65, Balance());
        Assert.True(Session.Until(() => Session.Message() == "No more bets please!", 20));
        Assert.True(Session.Until(() => MatkaMainScript.mainScript.lastBetButton.interactable, 20));
        var r = Session.Server.State.FindResult("M", d.Date, d.DrTime);
        int panna = int.Parse(r.Numbers[0].Substring(1, 3));
        Assert.Contains(r.Numbers[0].Substring(1), MatkaMainScript.buttons); // a cell the client shows
        Assert.Equal((MatkaMainScript.GetSumOfDigits(panna) % 10).ToString(), MatkaMainScript.mainScript.resultDigitSumText.text);
        Assert.Contains(Globals.listHistory, x => x.trans_id.Trim() == t.SrvTrno.ToString());
        Assert.StartsWith("04:", MatkaMainScript.mainScript.countdown.countDownText.text); // on to the next draw

        // the winning ticket's claim by its printed barcode pays
        double win = Session.Server.State.Winning(t);
        Assert.True(win >= 45);
        var barcode = System.Text.RegularExpressions.Regex.Matches(Printed(), @"\^(NN\w+)\^").Last().Groups[1].Value;
        var field = Host.Find("BarcodeField").GetComponent<TMPro.TMP_InputField>();
        foreach (var ch in barcode) Host.Type(field.gameObject, field.text + ch);
        Assert.True(Session.Until(() => Session.Message() == "Winning Amount Is " + win, 5), Session.Message());
        Assert.Equal(balance - 65 + win, Balance());

        // round 2: the last bet repeats the whole table, sold to the next draw
        Click("MatkaGame/lastBetButton");
        Assert.Equal(65, MatkaMainScript.TotalBet);
        // a cell's stake taken off, the rest doubled: undoing the double leaves the rest, the second undo the cell
        Host.Find("MatkaGame/deleteToggle").GetComponent<Toggle>().isOn = true;
        Click("MatkaGame/Cells/Cell3");
        Host.Find("MatkaGame/deleteToggle").GetComponent<Toggle>().isOn = false;
        float rest = MatkaMainScript.TotalBet;
        Click("MatkaGame/doubleUpButton");
        Assert.Equal(2 * rest, MatkaMainScript.TotalBet);
        Click("MatkaGame/undoButton");
        Assert.Equal(rest, MatkaMainScript.TotalBet);
        Click("MatkaGame/undoButton");
        Assert.Equal(65, MatkaMainScript.TotalBet);
        var t2 = Buy(() => Click("MatkaGame/spinButton"));
        Assert.Equal(11, Assert.Single(t2.Draws).Bets.Count);
        Assert.NotNull(Session.Server.State.DrawNow("M"));
        Assert.True(Session.Until(() => Globals.listHistory.Any(x => x.trans_id.Trim() == t2.SrvTrno.ToString()) && MatkaMainScript.mainScript.lastBetButton.interactable, 10));
    }

    [Fact]
    public void MatkaLevel2BetAllStaysUnderTheMaximumAndATripleZeroWinsTheTriple()
    {
        var user = Session.Server.State.Login("outlet1", "1234");
        user.TempCh = 'N'; // a terminal that prints no tickets plays the coins of each bet
        try { BeforeDraw("M", 15); MatkaTripleZero(); } finally { user.TempCh = 'R'; RealClock(); }
    }

    static void MatkaTripleZero()
    {
        MatkaTab(2); // 5..500
        foreach (var (chip, clicks) in new[] { (100, 4), (75, 1), (20, 1), (1, 1) })
        {
            Click("MatkaGame/Chips/chipContainer/" + chip + "(Clone)");
            for (int i = 0; i < clicks; i++) Click("MatkaGame/Cells/Cell0");
        }
        // chip 1 is under the minimum, so bet-all stakes 5 a digit: 496 + 5 is over the maximum
        Click("MatkaGame/BetAll/Akda");
        Assert.Equal("Upper limit is : 500", Session.Message());
        Assert.Equal(496, MatkaMainScript.mainScript.betButtons[0].Bet);

        // a draw of 000, at the lock: the table's stake on the triple "000" (not sold) plays the coins of a win
        Click("MatkaGame/Cells/Cell229");
        Assert.True(Session.Until(() => !Globals.boolInteractable, 20));
        DrawTripleZero();
        Assert.True(Session.Until(() => MatkaMainScript.checkWin, 15));

        // a ticket on "000" sold for the next draw, drawn 000 at once: its history lists the triple as won
        Assert.True(Session.Until(() => Globals.boolInteractable && MatkaMainScript.mainScript.betButtons[229].Bet == 0, 15));
        Click("MatkaGame/Cells/Cell229");
        var t = Buy(() => Click("MatkaGame/spinButton"));
        DrawTripleZero();
        Assert.True(Session.Until(() => Globals.listHistory.Any(x => x.trans_id.Trim() == t.SrvTrno.ToString() && x.result == "000") && MatkaMainScript.mainScript.lastBetButton.interactable, 10));
        Click("MatkaGame/historyButton");
        Host.Frame();
        Assert.True(Host.Click(Host.Find("MatkaGame/HistoryCanvas").GetComponentsInChildren<MatkaHistoryDetailScript>().First(x => x.TransactionID == t.SrvTrno && x.m_totalWinOpen).gameObject));
        var detail = GameObject.Find("MatkaHistoryDetail(Clone)").transform;
        Assert.Equal(new[] { "000" }, detail.Find("Back/List/Content").Cast<Transform>().Select(x => x.GetChild(0).GetComponent<Text>().text));
    }

    static void DrawTripleZero()
    {
        var rng = Session.Server.State.Rng;
        Session.Server.State.Rng = new System.Random(Enumerable.Range(0, 100000).First(x => GameServer.MatkaGame.Result(new System.Random(x)) == "0000"));
        try { Assert.NotNull(Session.Server.State.DrawNow("M")); } finally { Session.Server.State.Rng = rng; }
    }

    [Fact]
    public void ScratchBuysOneCardTheServerNumbersAndTheDrawFillsThePrizeTableAndTheHistoryDetail()
    {
        try { Assert.Empty(Session.Exceptions(() => { ScreensTests.ReopenDraws(); JoinedTests.BeforeUndrawnDraw("X1"); ScratchCard(); })); } finally { RealClock(); }
    }

    static void ScratchCard()
    {
        OpenFromLobby("Scratch", "X1", "Scratch");
        double balance = Balance();
        var t = Buy(() => Click("Scratch/buyButton"));
        var b = Assert.Single(Assert.Single(t.Draws).Bets);
        Assert.Equal(1, b.Qty);
        Assert.True(Session.Until(() => ScratchMainScript.scratchNumberText.text != ""));
        const string card = "Scratch/Cards/Card(Clone)/Scratch/";
        Assert.Equal(b.Fno.Trim(), Host.Find(card + "resultText").GetComponent<Text>().text);
        Assert.Equal(("Scratch", "10"), (Host.Find(card + "subSchemeText").GetComponent<Text>().text, Host.Find(card + "mrpText").GetComponent<Text>().text));
        Assert.Equal(balance - 10, Balance());
        Assert.False(ScratchMainScript.mainScript.buyButton.interactable);

        // the draw's tails are the card's own (the server draws them from its Rng), so the card wins the top tier
        var rng = Session.Server.State.Rng;
        Session.Server.State.Rng = new Digits(b.Fno.Trim() + b.Fno.Trim().Substring(2) + b.Fno.Trim().Substring(4));
        GameServer.DrawResult r;
        try { r = Session.Server.State.DrawNow("X1"); } finally { Session.Server.State.Rng = rng; }
        Assert.True(Session.Until(() => Globals.listHistory.Any(x => x.trans_id.Trim() == t.SrvTrno.ToString() && x.play_draw.Replace(":", "") == r.DrTime)));
        Assert.False(Globals.BroadcastReceiverOn); // the result waits until the card is scratched
        // scratching by hand (the mouse stays on the card's centre): past half the card the next stroke reveals it all
        for (int i = 0; i < 3; i++) Scratch.obj.DoScratch();
        Assert.True(ScratchMainScript.ScratchCompleted);
        // the prize table: one row per payout tier of the server, with its win amount and the drawn tail
        var expected = Session.Server.State.Game("X1").Payout.Select((p, i) => p.WinAmt + ":" + r.Numbers[i]).OrderBy(x => x);
        Assert.True(Session.Until(() => expected.SequenceEqual(Host.Find("Scratch/Prizes").transform.Cast<Transform>().Where(x => x.gameObject.activeSelf)
            .Select(x => x.Find("Win/Text").GetComponent<Text>().text + ":" + string.Join(",", x.Find("Reels").Cast<Transform>().Select(c => c.GetComponentInChildren<Text>().text))).OrderBy(x => x)), 10));
        Assert.True(ScratchMainScript.mainScript.buyButton.interactable);
        double win = Session.Server.State.Winning(t);
        Assert.Equal(1000, win);
        Assert.Equal(win.ToString(), Globals.listHistory.Single(x => x.trans_id.Trim() == t.SrvTrno.ToString()).total_win);

        // the history row's detail: the card's number and the prize table, the card's winning tail in red
        Click("Scratch/historyButton");
        var row = Host.Find("Scratch/HistoryWindow/Back/Panel/PanelHistoryList/ScratchHistoryElement(Clone)");
        Assert.True(Host.Click(row));
        Assert.Equal("Scratch Number: " + b.Fno.Trim(), ScratchMainScript.mainScript.history_ScratchNumberText.text);
        var reels = Host.Find("Scratch/HistoryWindow/Detail/Prizes").GetComponentsInChildren<Image>().Where(i => i.name.StartsWith("Reel"));
        Assert.Contains(reels, i => i.color == Color.red && i.GetComponentInChildren<Text>().text == r.Numbers[0]);
        Assert.NotNull(Host.Find("Scratch/buyButton"));
    }

    /// <summary>Hands out the given digits first (for Rng.Next(10)), then plain random numbers.</summary>
    sealed class Digits : System.Random
    {
        readonly System.Collections.Generic.Queue<int> next;
        public Digits(string digits) => next = new System.Collections.Generic.Queue<int>(digits.Select(c => c - '0'));
        public override int Next(int maxValue) => next.Count > 0 ? next.Dequeue() : base.Next(maxValue);
    }

    [Fact]
    public void DerbyOpensWithNoDrawResultLoaded()
    {
        OpenFromLobby("Derby", "DF1", "Derby", true);
        Assert.Equal((int)Globals.DerbyMrp, DerbyMainScript.betToAmountMuliplier);
        Assert.True(Globals.DerbyMrp >= 1);
    }

    [Fact]
    public void DerbyPairAndLuckyPickBuyTheRaceAndBackToTheWinnersAndHistory()
    {
        // today's draw (a later day's would have the server draw that day's earlier draws too, which reach the Derby screen)
        try { ScreensTests.ReopenDraws(); JoinedTests.BeforeUndrawnDraw("DF1"); DerbyPairAndLuckyPick(); } finally { RealClock(); }
    }

    static void DerbyPairAndLuckyPick()
    {
        OpenFromLobby("Derby", "DF1", "Derby");
        Click("Derby/FirstUI/AddToCart");
        Assert.Equal("Place your Bets Please!", Session.Message());
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/Second/H5");
        Click("Derby/FirstUI/AddToCart");
        Host.Frame();
        Click("Derby/FirstUI/LuckyPick");
        Click("Derby/FirstUI/AddToCart");
        Host.Frame();
        Assert.Equal("Front Pair", DerbyMainScript.cartList[0].myplayOption);

        var t = Buy(DerbyMainScript.mainScript.Play);
        var d = Assert.Single(t.Draws);
        Assert.Equal("DF1", d.LtCode.Trim());
        Assert.StartsWith("224", d.Bets[0].Numbers.Single()); // "2" front pair, horses 3 and 5 as 2 and 4, a filler digit
        Assert.Equal(DerbyMainScript.cartList.Count, d.Bets.Count);

        var r = Session.Server.State.DrawNow("DF1");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Level"));
        // the race: the draw's first runner crosses the finish first; the boards show the three (by jersey: digit 9,
        // runner 10, is jersey 0; digits 0..8 are runners and jerseys 1..9), then the Derby screen shows them as winners
        var digits = r.Numbers[0].Substring(1);
        var jerseys = digits.Select(c => "Jerseys_" + (c == '9' ? 0 : c - '0' + 1)).ToArray();
        var horses = Host.Find("Horses").GetComponent<SpeedManager>().horses;
        Assert.True(Session.Until(() => horses.Any(h => h.transform.position.z >= 400), 30));
        Assert.Equal("Horse Jockey " + Globals.DerbyConvertToZ(digits[0]).Replace("Z", "10"), horses.Single(h => h.transform.position.z >= 400).name);
        Assert.True(Session.Until(() => Host.Find("Board/Results/Top3").GetComponent<Image>().sprite?.name == jerseys[2], 30));
        Assert.Equal(jerseys, new[] { "Top1", "Top2", "Top3" }.Select(n => Host.Find("Board/Results/" + n).GetComponent<Image>().sprite.name));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Derby", 30));
        Host.Frame();
        Assert.Equal(jerseys, DerbyMainScript.mainScript.winners.Select(w => w.sprite.name));
        Assert.True(Globals.BroadcastReceiverOn);
        // its history row: the ticket and the three placings
        Click("Derby/FirstUI/History");
        var row = "DerbyHistory/Back/Panel/PanelHistoryList/DerbyHistoryElement(Clone)";
        Assert.True(Session.Until(() => Host.Find(row) != null, 3));
        Assert.Equal(t.SrvTrno.ToString(), Host.Find(row + "/TransactionID/Text").GetComponent<Text>().text);
        Assert.Equal(string.Concat(digits.Select(Globals.DerbyConvertToZ)), Host.Find(row + "/Result/Text").GetComponent<Text>().text);
        Click("DerbyHistory/Back/Close");
        Assert.False(Host.Find("DerbyHistory").activeSelf);
        // the reloaded screen's cart row shows a bet's jerseys; its home button leaves for the lobby
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/Second/H7"); Click("Derby/FirstUI/Third/H1");
        Click("Derby/FirstUI/AddToCart");
        Host.Frame();
        Assert.Equal("Jerseys_7", Host.Find("Derby/Cart/Table/Viewport/Content/DerbyRow(Clone)/J1").GetComponent<Image>().sprite.name);
        // of two rows of horse 3 (first and second position), the second's remove button takes off its own bet only
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/AddToCart"); Host.Frame();
        Click("Derby/FirstUI/Second/H3"); Click("Derby/FirstUI/AddToCart"); Host.Frame();
        Assert.True(Host.Click(DerbyMainScript.rows[2].removeButton.gameObject));
        Assert.Equal(new[] { "Sequence", "First Position" }, DerbyMainScript.cartList.Select(c => c.myplayOption));
        // the same horse and place again raises its row, and the total, by the quantity once; a third place ticked before
        // the second keeps the runners in place order
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/AddToCart"); Host.Frame();
        Assert.Equal((2, 3), (DerbyMainScript.cartList[1].myQuantity, DerbyMainScript.TotalQuantity));
        Click("Derby/FirstUI/Third/H1"); Click("Derby/FirstUI/Second/H7"); Click("Derby/FirstUI/AddToCart"); Host.Frame();
        Assert.Equal("Back Pair", DerbyMainScript.cartList[2].myplayOption);
        Assert.Equal(new[] { 7, 1 }, DerbyMainScript.cartList[2].myBets);
        Click("Derby/m_topButtons/Lobby");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Login"));
    }

    [Fact]
    public void KenoSameNumbersAgainRaiseTheirRowAndMatkaCellsStopAtTheLevelMaximum()
    {
        OpenFromLobby("Keno", "KF1", "Keno");
        for (int i = 0; i < 2; i++)
        {
            Click("Main/BetButtons/Button7"); Click("Main/BetButtons/Button70");
            Click("Keno/addToCartButton");
        }
        var row = Assert.Single(KenoMainScript.cartList);
        Assert.Equal(2, row.myQuantity);
        Assert.Equal(new[] { 6, 69 }, row.myBets);

        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Session.Until(() => false, 0.5);
        GameSwtichOnTab.OnOffTabs(true);
        Assert.True(Host.Click(GameObject.Find("CanvasServer(Clone)").transform.Find("TabBar/HorizontalLine/Matka").gameObject));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Matka"));
        Host.Frame();
        Click("LevelSelector/Play1"); // level 1: 1..100 a cell
        Host.Frame(); Host.Frame();
        Assert.True(Host.Click(Host.Find("MatkaGame/Chips/chipContainer").transform.Cast<Transform>().First(c => c.name == "100(Clone)").gameObject));
        Click("MatkaGame/Cells/Cell0");
        Click("MatkaGame/Cells/Cell0");
        Assert.Equal("Upper limit is : 100 in Metro_Akda", Session.Message());
        Assert.Equal(100, MatkaMainScript.TotalBet);
        Click("MatkaGame/Vertical/1"); // a row bet: cells 10-19, the chip each
        Assert.All(MatkaMainScript.mainScript.betButtons.Skip(10).Take(10), b => Assert.Equal(100, b.Bet));
        Assert.Equal(1100, MatkaMainScript.TotalBet);
    }

    [Fact]
    public void DerbyNextGridSellsEachFilledPairCell()
    {
        try { JoinedTests.BeforeUndrawnDraw("DF1"); DerbyNextGrid(); } finally { Session.Server.State.Clock = () => DateTime.Now; }
    }

    static void DerbyNextGrid()
    {
        OpenFromLobby("Derby", "DF1", "Derby");
        Assert.True(Host.Click(DerbyMainScript.mainScript.NextButton));
        Assert.Equal(BettingScheme._1st2ndPosition, DerbyMainScript.CurrentScheme);
        const string grid = "Derby/PlayModeGroup/Grid1To3/";
        Assert.Equal("13-", Host.Find(grid + "Cells/L001").GetComponent<Text>().text);
        Host.Type(Host.Find(grid + "Cells/C001"), "2");  // 1st horse 1, 2nd horse 3
        Host.Type(Host.Find(grid + "Vertical/9"), "1");  // the row of horse 10 first: Z1- .. Z9-
        Assert.Equal(11, DerbyMainScript.TotalQuantity);

        var t = Buy(DerbyMainScript.mainScript.Play);
        var bets = Assert.Single(t.Draws).Bets;
        Assert.Equal(10, bets.Count);
        Assert.Equal(("202", 2), (bets[0].Numbers[0].Substring(0, 3), bets[0].Qty)); // "2" front pair, runner - 1, a filler
        Assert.Equal(Enumerable.Range(0, 9).Select(i => "29" + i), bets.Skip(1).Select(b => b.Numbers[0].Substring(0, 3)));
        Assert.All(bets.Skip(1), b => Assert.Equal(1, b.Qty));

        // box combinations: a pair left empty before a filled one sells the filled pair alone
        Click("Derby/PlayModeGroup/BoxButton");
        Click("Derby/PlayModeGroup/Box/BoxCombinations");
        Host.Type(Host.Find("Derby/PlayModeGroup/GridBoxCombinations/2"), "345");
        Host.Type(Host.Find("Derby/PlayModeGroup/GridBoxCombinations/3"), "2");
        Assert.Equal(2, DerbyMainScript.TotalQuantity);
        var box = Assert.Single(Assert.Single(Buy(DerbyMainScript.mainScript.Play).Draws).Bets);
        Assert.Equal(("1234", 2), (box.Numbers[0], box.Qty));
    }

    [Fact]
    public void DerbySpinTakesPicksAndItsPlayButtonSells()
    {
        OpenFromLobby("Derby Spin", "DO1", "Derby", true);
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/AddToCart"); Host.Frame();
        var b = Assert.Single(Assert.Single(Buy(() => Click("Derby/objPlay")).Draws).Bets);
        var d = LastTicket().Draws[0];
        Assert.Equal(("DO1", 1), (d.LtCode.Trim(), b.Qty));
        // its draw is made before the next test seeds the server's Rng
        Assert.True(Session.Until(() => Session.Server.State.FindResult("DO1", d.Date, d.DrTime) != null, 5));
    }

    [Fact]
    public void DerbyKindsPayByPlaceAndTheRaceHasThreeRunners()
    {
        var g = Session.Server.State.Game("DF1");
        var r = new GameServer.DrawResult { Numbers = new[] { "0241" } }; // 1st horse 3, 2nd horse 5, 3rd horse 2
        double Pay(string p) => GameServer.DerbyGame.Rule(g, new GameServer.Bet { Pattern = p }, r);
        Assert.Equal(new[] { 600d, 100, 80, 80, 80, 9, 9, 9, 0, 0 },
            new[] { "0241", "1412", "2245", "3541", "4271", "5277", "6345", "7001", "0214", "2425" }.Select(Pay));
        Assert.Equal(3, GameServer.DerbyGame.Result(new System.Random(1)).Substring(1).Distinct().Count());
    }
}
