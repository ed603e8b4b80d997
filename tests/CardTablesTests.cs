using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Baccarat (T), Andar Bahar (N) and Three Dice (I), reached from the MenuScript lobby.</summary>
public class CardTablesTests
{
    /// <summary>Logs in, returns to the lobby scene as a game's exit does, clicks the menu's panel entry and its spin
    /// button (named by lt_code) and picks level 1 on the game's level selector.</summary>
    static void Open(string menu, string button)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Globals.DrawResultList.Clear(); // as the game's exit does
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/" + menu) != null));
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/" + menu)));
        // the button is named by the game's lt_code, space padded to 6
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain/" + button.PadRight(6))));
        Assert.True(Session.Until(() => Host.Find("LevelSelector/Level1") != null));
        Host.Frame();
        Host.Click(Host.Find("LevelSelector/Level1"));
        Host.Frame();
    }

    static string Printed => System.IO.File.Exists(System.IO.Path.Combine(Application.dataPath, "printed.txt"))
        ? System.IO.File.ReadAllText(System.IO.Path.Combine(Application.dataPath, "printed.txt")) : "";

    /// <summary>A chip of the chip row (built by a coroutine after the level is chosen).</summary>
    static GameObject Chip(string row, string value)
    {
        GameObject Get() => Host.Find(row).transform.Cast<Transform>().FirstOrDefault(t => t.name.StartsWith(value + "("))?.gameObject;
        Assert.True(Session.Until(() => Get() != null, 3));
        return Get();
    }

    /// <summary>Opens a history row's bet detail (field TotalBet or TotalWin): it shows the ticket number, returns its rows
    /// ("bet stake : win") after its close (CloseButtonClick) destroyed it.</summary>
    static string[] Detail(Transform row, string field, string popup, long trno)
    {
        Assert.True(Host.Click(row.Find(field).gameObject));
        var detail = GameObject.Find(popup + "(Clone)");
        Assert.Equal(trno.ToString(), detail.transform.Find("Back/Header/TransactionID").GetComponent<UnityEngine.UI.Text>().text);
        var rows = detail.transform.Find("Back/List/Content").Cast<Transform>().Select(x => x.GetChild(0).GetComponentInChildren<UnityEngine.UI.Text>().text
            + " " + x.GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text).ToArray();
        Assert.True(Host.Click(detail.transform.Find("Back/Close").gameObject));
        Assert.True(Session.Until(() => GameObject.Find(popup + "(Clone)") == null, 1));
        return rows;
    }

    static Globals.history_struct Row(GameServer.Ticket sale) => Globals.listHistory.Single(h => h.trans_id == sale.SrvTrno.ToString());

    /// <summary>Plays the bets on the table: the sale, the debit, the printed ticket, the server's draw of it, and the
    /// table open again for the next round (open; null: not waited for); returns the sale and its result.</summary>
    static (GameServer.Ticket Sale, GameServer.DrawResult Result) Round(GameObject play, string code, double amount, System.Func<bool> open = null)
    {
        var state = Session.Server.State;
        int tickets = state.Tickets.Count;
        double balance = Globals.UserMoney;
        Host.Click(play);
        Assert.True(Session.Until(() => state.Tickets.Count > tickets, 5));
        var sale = state.Tickets.Last();
        Assert.Equal((code, amount), (sale.Draws[0].LtCode, (double)sale.Amount));
        Assert.True(Session.Until(() => Globals.UserMoney == balance - amount, 3));
        Assert.True(Session.Until(() => Printed.Contains(sale.SrvTrno.ToString()), 5));
        Assert.True(Session.Until(() => state.FindResult(code, sale.Draws[0].Date, sale.Draws[0].DrTime) != null, 5));
        Assert.True(open == null || Session.Until(open, 20));
        return (sale, state.FindResult(code, sale.Draws[0].Date, sale.Draws[0].DrTime));
    }

    [Fact]
    public void BaccaratBetsGoOutAsOneSaleAndTheDrawPaysThem()
    {
        Open("Baccarat", "TO1");
        var main = BaccaratMainScript.mainScript;
        var state = Session.Server.State;
        // the info page shows the pay scheme; Play with no bet sells nothing and leaves the table open
        Host.Click(main.infoButton.gameObject);
        Assert.Equal("1 : " + (Globals.B_TiePay - 1), main.objInfo.transform.GetChild(3).GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(main.objInfo.transform.GetChild(3).gameObject.activeInHierarchy);
        Host.Click(main.closeInfoButton.gameObject);
        Assert.False(main.objInfoWindow.activeSelf);
        Host.Click(main.objPlay);
        Assert.True(Globals.boolInteractable && main.homeButton.interactable);
        Host.Click(Chip("Layout/ChipRow/chipContainer", "50"));
        Assert.Equal(50, BaccaratMainScript.chipSelected);
        Host.Click(Host.Find("Layout/BetButtons/Player"));
        Host.Click(Host.Find("Layout/BetButtons/Player"));
        Host.Click(Host.Find("Layout/BetButtons/Player"));
        Assert.Equal("Your Upper Limit is 100", Session.Message());
        Host.Click(Chip("Layout/ChipRow/chipContainer", "10"));
        Host.Click(Host.Find("Layout/BetButtons/BankerDouble5"));
        Host.Click(Host.Find("Layout/BetButtons/Tie"));
        Host.Click(main.undoButton.gameObject);
        Assert.Equal(110, Globals.TotalBet);

        // a player win: the stand-in draws a spin sale 2 s after it, the cards are dealt, the totals and the winner shown,
        // the result bar and the history row get the draw, the server pays by the baccarat rules
        state.Rng = new System.Random(Enumerable.Range(0, 100000).First(x => GameServer.CardGames.Baccarat(new System.Random(x)) is var c && c[0][0] == 'P' && c[1][2] != '5'));
        var (sale, r) = Round(main.objPlay, "TO1", 110);
        Assert.Equal(new[] { ("000 ", 100), ("316 ", 10) }, sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        var (p, b) = GameServer.CardGames.Totals(r.Numbers);
        Assert.True(Session.Until(() => main.objWinner.activeSelf, 10));
        Assert.Equal((p.ToString(), b.ToString(), "P"), (main.playerTotalText.text, main.bankerTotalText.text, Globals.winnerBaccarat));
        Assert.Equal('P', Globals.BaccaratResultList.Last().ResultArray[0][0]);
        Assert.True(Session.Until(() => Globals.boolInteractable && Globals.TotalBet == 0 && main.homeButton.interactable, 20));
        Assert.Equal(200, state.Winning(sale)); // Player 100 pays 2, BankerDouble5 only on a banker pair of fives
        var row = Globals.listHistory.Single(h => h.trans_id == sale.SrvTrno.ToString());
        Assert.Equal(("P", "200"), (row.result, row.total_win));
        Host.Click(main.historyButton.gameObject);
        var list = Host.Find("HistoryBox/Back/Panel/PanelHistoryList").transform;
        var shown = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i))
            .Single(x => x.Find("TransactionID").GetComponentInChildren<UnityEngine.UI.Text>().text == sale.SrvTrno.ToString());
        Assert.Equal("P    " + p, shown.Find("Result/Cards/Player/PLAYERText").GetComponent<UnityEngine.UI.Text>().text);
        // the row's bet detail names the two bets, its win detail the winning one with its win
        Assert.Equal(new[] { "Player 100 : 200", "Particular Double Banker 5 10 : 0" }, Detail(shown, "TotalBet", "BaccaratHistoryDetail", sale.SrvTrno));
        Assert.Equal(new[] { "Player 100 : 200" }, Detail(shown, "TotalWin", "BaccaratHistoryDetail", sale.SrvTrno));
        Host.Click(Host.Find("HistoryBox/Close"));

        // last bet lays the played spots again; doubling them would pass Player's upper limit (100 at level 1)
        Host.Click(main.lastBetButton.gameObject);
        Assert.Equal(110, Globals.TotalBet);
        Assert.Equal(10, Host.Find("Layout/BetButtons/BankerDouble5").GetComponent<BaccaratButtonMouseEvent>().CurrentBet);
        Host.Click(main.m_doubleUp.gameObject);
        Assert.Equal("You reached Your UpperLimit in  Player", Session.Message());
        Assert.Equal(110, Globals.TotalBet);
        // round 2 is dealt and paid as well
        var (sale2, r2) = Round(main.objPlay, "TO1", 110);
        Assert.True(Session.Until(() => Globals.winnerBaccarat == r2.Numbers[0].Substring(0, 1), 10));
        Assert.True(Session.Until(() => Row(sale2).result != "-1" && Globals.boolInteractable && Globals.TotalBet == 0 && main.homeButton.interactable, 20));
        Assert.Equal((r2.Numbers[0].Substring(0, 1), state.Winning(sale2).ToString()), (Row(sale2).result, Row(sale2).total_win));
    }

    [Fact]
    public void TimerBaccaratTakesBetsWithOverAMinuteLeftAndFewSeconds()
    {
        // the server clock (taken at login) 70 s before a 5-minute draw; the spot is clicked at 1:01..1:04 left
        WheelsTests.BeforeDraw(70);
        try
        {
            Open("Baccarat Timer", "TF1");
            Host.Click(Chip("Layout/ChipRow/chipContainer", "10"));
            Assert.True(Session.Until(() => Globals.timeRemaining.Minutes == 1 && Globals.timeRemaining.Seconds is > 0 and < 5, 15));
            Host.Click(Host.Find("Layout/BetButtons/Player"));
            Assert.Equal(10, Globals.TotalBet);
        }
        finally { WheelsTests.RealClock(); }
    }

    [Fact]
    public void ThreeDiceBetsGoOutAsOneSaleAndTheDrawPaysThem()
    {
        Open("Three Dice", "IO1");
        var main = ThreeDiceMainScript.mainScript;
        var state = Session.Server.State;
        void Spot(string name) => Assert.True(Host.Click(Host.Find("Canvas/BetButtons/" + name)));
        Assert.Equal(52, main.betButtonsChilds.Length);
        // the info page shows the pay scheme and closes
        Host.Click(main.infoButton.gameObject);
        Host.Frame();
        Assert.Equal("1 : " + (Globals.TD_ParTrioPay - 1), Host.Find("Canvas/Information/Payout/ParTrio/0").GetComponent<UnityEngine.UI.Text>().text);
        Host.Click(Host.Find("Canvas/Information/Close"));
        Assert.False(main.m_cnsInformation.activeSelf);
        Host.Click(Chip("Canvas/ChipRow/chipContainer", "100"));
        Spot("SMALL"); Spot("SMALL");
        Assert.Equal(" Your upper Limit is 100", Session.Message());
        Host.Click(main.undoButton.gameObject);
        Assert.Equal(0, Globals.TotalBet);
        Host.Click(Chip("Canvas/ChipRow/chipContainer", "10"));
        Spot("SMALL"); Spot("9"); Spot("2-2"); Spot("ONE");
        Host.Click(main.undoButton.gameObject);
        Assert.Equal(30, Globals.TotalBet);

        // the dice come out 2-2-5: small (sum 9) pays 1, the double of twos 10, total 9 pays 6
        state.Rng = new System.Random(Enumerable.Range(0, 100000).First(x => { var r = new System.Random(x); return r.Next(1, 7) == 2 && r.Next(1, 7) == 2 && r.Next(1, 7) == 5; }));
        var bar = main.objResultPanel.transform;
        var (sale, r) = Round(main.objPlay, "IO1", 30, () => bar.childCount > 1 && bar.GetChild(1).GetChild(3).GetComponent<UnityEngine.UI.Text>().text == "9"
            && Globals.boolInteractable && Globals.TotalBet == 0 && main.lastBetButton.interactable);
        Assert.Equal(new[] { ("0648", 10), ("1513", 10), ("1953", 10) }, sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(("0225", 170.0), (r.Numbers[0], state.Winning(sale)));
        var row = Globals.listHistory.Single(h => h.trans_id == sale.SrvTrno.ToString());
        Assert.Equal("225", row.result); // this branch of the broadcast leaves the row's win at 0 (Client.ResultBroadcast.cs)
        Host.Click(main.historyButton.gameObject);
        var list = Host.Find("HistoryWindow/Back/Panel/PanelHistoryList").transform;
        var shown = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i))
            .Single(x => x.gameObject.activeSelf && x.Find("TransactionID").GetComponentInChildren<UnityEngine.UI.Text>().text == sale.SrvTrno.ToString());
        Assert.Equal("9", shown.Find("Result/Result Panel/Text").GetComponent<UnityEngine.UI.Text>().text);
        // the bet detail names the bets; all three won, so the win detail lists them too
        var bets = new[] { "Small 10 : 10", "Two-Two 10 : 100", "Total-9 10 : 60" };
        Assert.Equal(bets, Detail(shown, "TotalBet", "DiceHistoryDetail", sale.SrvTrno));
        Assert.Equal(bets, Detail(shown, "TotalWin", "DiceHistoryDetail", sale.SrvTrno));
        Host.Click(Host.Find("HistoryWindow/Close"));

        // last bet lays the played spots again, double doubles them; round 2 is dealt, then home goes back to the lobby
        Host.Click(main.lastBetButton.gameObject);
        Assert.Equal(30, Globals.TotalBet);
        Host.Click(main.m_doubleUp.gameObject);
        Assert.Equal(60, Globals.TotalBet);
        Assert.Equal(20, Host.Find("Canvas/BetButtons/9").GetComponent<ThreeDiceButtonMouseEvent>().currentBet);
        var (sale2, r2) = Round(main.objPlay, "IO1", 60, () => Row(state.Tickets.Last()).result != "-1" && bar.childCount > 2 && Globals.boolInteractable && Globals.TotalBet == 0 && main.homeButton.interactable);
        Assert.Equal(r2.Numbers[0].Substring(1), Row(sale2).result);
        Assert.True(Host.Click(main.homeButton.gameObject));
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/Three Dice") != null));
    }

    [Fact]
    public void AndarBaharBetsGoOutAsOneSaleAndTheDrawPaysThem()
    {
        Open("Andar Bahar", "NO1");
        var main = ABMainScript.mainScriptObj;
        var state = Session.Server.State;
        void Spot(string name) => Assert.True(Host.Click(Host.Find("Canvas/BetButtons/" + name)));
        Assert.Equal(23, main.betButtonsChilds.Length);
        // the info page shows the pay scheme and closes
        Host.Click(main.infoButton.gameObject);
        Assert.Equal("1 : " + (Globals.AB_ColorPay - 1), main.objInfo.transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(main.objInfo.transform.GetChild(4).gameObject.activeInHierarchy);
        Host.Click(main.infoCloseButton.gameObject);
        Assert.False(main.objInfoWindow.activeSelf);
        Host.Click(Chip("Canvas/ChipRow/chipContainer", "100"));
        Spot("Andar"); Spot("Andar");
        Assert.Equal(" Your Upper Limit is  100", Session.Message());
        Host.Click(main.undoButton.gameObject);
        Assert.Equal(0, Globals.TotalBet);
        Host.Click(Chip("Canvas/ChipRow/chipContainer", "10"));
        Spot("Andar"); Spot("Heart"); Spot("Red"); Spot("7");
        Host.Click(main.undoButton.gameObject);
        Assert.Equal(30, Globals.TotalBet);

        // a deal whose joker is a heart and that Andar wins after its first card: Andar pays 1.9, the suit 4, the colour 2
        state.Rng = new System.Random(Enumerable.Range(0, 100000).First(x => GameServer.CardGames.AndarBahar(new System.Random(x)) is var d && d[0][0] == 'A' && d[0][1] == 'H' && d.Length > 3));
        var (sale, r) = Round(main.objPlay, "NO1", 30);
        Assert.Equal(new[] { ("000 ", 10), ("119 ", 10), ("121 ", 10) }, sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(79, state.Winning(sale), 6);
        Assert.True(Session.Until(() => main.objWinner.activeSelf, 20));
        Assert.Equal("A", Globals.winnerAndarBahar);
        Assert.True(Session.Until(() => Globals.boolInteractable && Globals.TotalBet == 0 && main.lastBetButton.interactable, 20));
        var row = Globals.listHistory.Single(h => h.trans_id == sale.SrvTrno.ToString());
        Assert.Equal((r.Numbers[0], "79"), (row.result, row.total_win));
        Host.Click(main.historyButton.gameObject);
        var list = Host.Find("HistoryWindow/Back/Panel/PanelHistoryList").transform;
        var shown = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i))
            .First(x => x.gameObject.activeSelf && x.Find("TransactionID").GetComponentInChildren<UnityEngine.UI.Text>().text == sale.SrvTrno.ToString());
        // the bet detail names the bets; all three won, so the win detail lists them too
        var bets = new[] { "Andar 10 : 19", "Hearts 10 : 40", "Red 10 : 20" };
        Assert.Equal(bets, Detail(shown, "TotalBet", "ABHistoryDetail", sale.SrvTrno));
        Assert.Equal(bets, Detail(shown, "TotalWin", "ABHistoryDetail", sale.SrvTrno));
        Host.Click(Host.Find("HistoryWindow/Close"));

        // last bet lays the played spots again, double doubles them; round 2 is dealt and paid as well
        Host.Click(main.lastBetButton.gameObject);
        Assert.Equal(30, Globals.TotalBet);
        Host.Click(main.m_doubleUp.gameObject);
        Assert.Equal(60, Globals.TotalBet);
        Assert.Equal(20, Host.Find("Canvas/BetButtons/Heart").GetComponent<ABMouseEventScript>().currentBet);
        // each undo takes back one step: the double (the spots back to 10), then the last bet; both laid again
        Host.Click(main.undoButton.gameObject);
        Assert.Equal((30f, 10), (Globals.TotalBet, Host.Find("Canvas/BetButtons/Heart").GetComponent<ABMouseEventScript>().currentBet));
        Host.Click(main.undoButton.gameObject);
        Assert.Equal(0, Globals.TotalBet);
        Host.Click(main.lastBetButton.gameObject);
        Host.Click(main.m_doubleUp.gameObject);
        var (sale2, r2) = Round(main.objPlay, "NO1", 60, () => Row(state.Tickets.Last()).result != "-1" && Globals.boolInteractable && Globals.TotalBet == 0);
        Assert.Equal((r2.Numbers[0], state.Winning(sale2)), (Row(sale2).result, double.Parse(Row(sale2).total_win)));
    }

    [Fact]
    public void DealsAndCodesFollowTheTableRules()
    {
        var rng = new System.Random(7);
        var state = GameServer.State.Load(System.IO.Path.Combine(System.AppContext.BaseDirectory, "data.txt"));
        var (t, n, i) = (state.Game("TO1"), state.Game("NO1"), state.Game("IO1"));
        GameServer.DrawResult R(GameServer.Game game, params string[] nums) => new GameServer.DrawResult { LtCode = game.Code, LtType = game.LtType, Numbers = nums };
        double Pay(GameServer.Game game, string code, GameServer.DrawResult r) => state.Rate(game, new GameServer.Bet { Pattern = code.PadRight(4) }, r);
        for (int k = 0; k < 200; k++)
        {
            // baccarat: the lead is the higher total (T on equal ones), a natural 8/9 draws no third card
            var c = GameServer.CardGames.Baccarat(rng);
            var (p, b) = GameServer.CardGames.Totals(c);
            Assert.All(c, x => Assert.True(x == "    " || x[0] == (p > b ? 'P' : b > p ? 'B' : 'T')));
            var two = GameServer.CardGames.Totals(new[] { c[0], c[1], c[2], c[3], "    ", "    " });
            if (two.Player >= 8 || two.Banker >= 8) Assert.Equal(new[] { "    ", "    " }, c.Skip(4));
            // andar bahar: the deal stops on the joker's rank; odd slots go to Bahar (lead B), even ones to Andar
            var a = GameServer.CardGames.AndarBahar(rng);
            Assert.Equal(a[0][2], a[^1][2]);
            Assert.Equal(a.Length % 2 == 0 ? 'B' : 'A', a[0][0]);
        }
        // baccarat: player 4 + 5 = 9 against the banker's pair of fives (0): Player 000 pays, banker pair of fives 316 (312 + 4)
        var bac = R(t, "PS4 ", "PH5 ", "PD5 ", "PC5 ", "    ", "    ");
        Assert.Equal((2.0, 0.0, 11.0, 0.0), (Pay(t, "000", bac), Pay(t, "052", bac), Pay(t, "316", bac), Pay(t, "315", bac)));
        // andar bahar: joker H7, Bahar gets S7 on its first card: 052 pays the first-card rate, suit H (119), red (121)
        var ab = R(n, "BH7 ", "BS7 ");
        Assert.Equal((1.0, 0.0, 12.0, 4.0, 2.0, 0.0), (Pay(n, "052", ab), Pay(n, "000", ab), Pay(n, "110", ab), Pay(n, "119", ab), Pay(n, "121", ab), Pay(n, "123", ab)));
        // three dice 2-2-5: total 9 (1944 + 9), double of twos (1512 + 1), faces 2 and 5 (1728 + 1*6 + 4), two on two dice (2160 + 1)
        var dice = R(i, "0225");
        Assert.Equal((6.0, 10.0, 5.0, 2.0, 0.0, 1.0), (Pay(i, "1953", dice), Pay(i, "1513", dice), Pay(i, "1738", dice), Pay(i, "2161", dice), Pay(i, "0432", dice), Pay(i, "0648", dice)));
    }
}
