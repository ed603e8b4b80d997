using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Roulette (lt_type R): reached from the lobby, bets in, the sale packet, the board codes the bets rest on.</summary>
public class RouletteTests
{
    /// <summary>Logs in, goes back to the lobby scene (as a game's exit does) and opens a roulette button of the menu.</summary>
    static void Open(string menu, string button, string scene)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Globals.DrawResultList.Clear();
        SceneManager.LoadScene("Login");
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/" + menu) != null));
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/" + menu)));
        // MenuItemClick renames the game button to the game's lt_code as sent (6 bytes, space padded)
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain/" + button.PadRight(6))));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == scene));
        // the player level comes from the server (GET_PLAYER_LEVEL), so the selector passes on to the table by itself
        Assert.True(Session.Until(() => Host.Find("CanvasTableUI").activeInHierarchy && RouletteMainScript.m_roulMainScript.BetButtonsChilds != null));
        Session.Until(() => false, 0.2);
    }

    static void Click(string path) => Assert.True(Host.Click(Host.Find(path)));
    static void Bet(string spot) => Click("CanvasTableUI/BetButtons/" + spot);
    static void Chip(string value) => Click("CanvasMain/ChipPanel/ChipContainer/" + value + "(Clone)");
    static string Printed => File.Exists(Path.Combine(Application.dataPath, "printed.txt")) ? File.ReadAllText(Path.Combine(Application.dataPath, "printed.txt")) : "";

    [Fact]
    public void TableBetsAreSoldDrawnAndListed()
    {
        Open("Roulette", "RT1", "Roulette");
        var state = Session.Server.State;
        Assert.Equal(157, RouletteMainScript.m_roulMainScript.BetButtonsChilds.Length);
        Assert.Equal(157, Globals.NumberOfButtons);

        Click("CanvasMain/Play");
        Assert.Equal(" Please Place Bet ", Session.Message());
        Chip("100");
        Bet("17"); Bet("17");
        Assert.Equal("Your Upper Limt is 100", Session.Message());
        Click("CanvasMain/Undo");
        Assert.Equal(0, Globals.TotalBet);
        Chip("10");
        Bet("17"); Bet("1-2-4-5"); Bet("1-2-4-5");
        Assert.Equal(30, Globals.TotalBet);
        Click("CanvasMain/Reset");
        Assert.Equal(0, Globals.TotalBet);
        Bet("17"); Chip("5"); Bet("1-2-4-5");
        Assert.Equal(15, Globals.TotalBet);

        double balance = state.Login("outlet1", "1234").Balance;
        int tickets = state.Tickets.Count;
        Click("CanvasMain/Play");
        Assert.True(Session.Until(() => state.Tickets.Count == tickets + 1, 3));
        var t = state.Tickets.Last();
        Assert.Equal("RT1", t.Draws.Single().LtCode);
        Assert.Equal(balance - 15, state.Login("outlet1", "1234").Balance);
        // sale packet: per spot {u8 nballs, i32 qty} and nballs × no1[4] ("07  "), in the order of BetButtons
        Assert.Equal(2, t.Draws[0].Bets.Count);
        Assert.Equal(new byte[] { 1, 10, 0, 0, 0, (byte)'1', (byte)'7', (byte)' ', (byte)' ' }, t.Draws[0].Bets[0].Raw);
        Assert.Equal(new byte[] { 4, 5, 0, 0, 0 }, t.Draws[0].Bets[1].Raw.Take(5));
        Assert.Equal("01  02  04  05  ", System.Text.Encoding.ASCII.GetString(t.Draws[0].Bets[1].Raw, 5, 16));
        Assert.True(Session.Until(() => Printed.Contains(t.SrvTrno.ToString()), 5));

        // the stand-in draws a table sale 2 s after it; the ball stops on the drawn number and the result panel shows it
        Assert.True(Session.Until(() => state.FindResult("RT1", t.Draws[0].Date, t.Draws[0].DrTime) != null, 5));
        int drawn = int.Parse(state.FindResult("RT1", t.Draws[0].Date, t.Draws[0].DrTime).Numbers[0]);
        var result = Host.Find("TopLeftCamera/ResultBG/ResultTextValue").GetComponent<UnityEngine.UI.Text>();
        Assert.True(Session.Until(() => result.text == drawn.ToString(), 20));
        Assert.Equal(drawn, TopLeftCamera.FinalResult);
        Assert.True(Session.Until(() => Host.Find("TopRightCamera/ResultList/ResultRowEuropean(Clone)/Number/Text")?.GetComponent<UnityEngine.UI.Text>().text == drawn.ToString(), 5));
        Assert.True(Session.Until(() => Globals.boolInteractable && Globals.TotalBet == 0, 20));
        // history: the ticket's row has the draw's result; its bet detail shows each spot with stake : payout
        Click("CanvasMain/HistoryButton");
        var list = Host.Find("HistoryBox/Back/Panel/PanelHistoryList").transform;
        var row = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i))
            .Single(r => r.gameObject.activeSelf && r.Find("TransactionID").GetComponentInChildren<UnityEngine.UI.Text>().text == t.SrvTrno.ToString());
        Assert.Equal(drawn.ToString(), Globals.listHistory.Single(h => h.trans_id == t.SrvTrno.ToString()).result);
        Assert.True(Host.Click(row.Find("TotalBet").gameObject));
        var detail = GameObject.Find("HistoryDetail(Clone)").GetComponentsInChildren<UnityEngine.UI.Text>().Select(x => x.text).ToList();
        Assert.Contains("17", detail);
        Assert.Contains("10 : " + (drawn == 17 ? 360 : 0), detail);
        Assert.Equal(drawn == 17 ? 360 : new[] { 1, 2, 4, 5 }.Contains(drawn) ? 45 : 0, state.Winning(t));

        // last bet lays the played spots again, double doubles them
        Click("HistoryBox/Close");
        Click("CanvasMain/LastBet");
        Assert.Equal(15, Globals.TotalBet);
        Click("CanvasMain/DoubleUp");
        Assert.Equal(30, Globals.TotalBet);
        Assert.Equal(20, Host.Find("CanvasTableUI/BetButtons/17").GetComponent<ButtonMouseEvent>().CurrentBet);
    }

    /// <summary>Draws 37 (the American 00) whatever range is asked.</summary>
    class DoubleZero : System.Random { public override int Next(int min, int max) => 37; }

    [Fact]
    public void AmericanTimerSellsAtTheLockAndTheBallStopsOnDoubleZero()
    {
        // the server's clock (which the terminal takes at login) 10 s before a draw of the 5-minute timer games
        var now = DateTime.Now;
        var shift = now.Date.AddMinutes(Math.Floor(now.TimeOfDay.TotalMinutes / 5) * 5 + 5).AddSeconds(-10) - now;
        var state = Session.Server.State;
        state.Clock = () => DateTime.Now + shift;
        try
        {
            // the menu's first game (RA1, timer) whichever of its buttons is clicked; a timer table has no play button
            Open("American Roulette", "RA1", "ARoulette");
            Assert.Equal(164, RouletteMainScript.m_roulMainScript.BetButtonsChilds.Length);
            Assert.Equal(164, Globals.NumberOfButtons);
            Assert.False(RouletteMainScript.m_roulMainScript.objPlay.activeSelf);
            Chip("100");
            Bet("37"); Bet("37");
            Assert.Equal("Your Upper Limt is 100", Session.Message());
            Click("CanvasMain/Undo");
            Chip("10");
            Bet("37"); Bet("0-37-1-2-3");
            Assert.Equal(20, Globals.TotalBet);

            // at 5 s before the draw TopLeftCamera plays the stake
            double balance = state.Login("outlet1", "1234").Balance;
            int tickets = state.Tickets.Count;
            Assert.True(Session.Until(() => state.Tickets.Count == tickets + 1, 10));
            var t = state.Tickets.Last();
            Assert.Equal("RA1", t.Draws.Single().LtCode);
            Assert.Equal(Globals.timeLastDraw.ToString("HHmmss"), t.Draws[0].DrTime);
            Assert.Equal(balance - 20, state.Login("outlet1", "1234").Balance);
            Assert.Equal(new byte[] { 1, 10, 0, 0, 0, (byte)'3', (byte)'7', (byte)' ', (byte)' ' }, t.Draws[0].Bets[0].Raw);
            Assert.Equal(new byte[] { 5, 10, 0, 0, 0 }, t.Draws[0].Bets[1].Raw.Take(5));
            Assert.Equal("00  37  01  02  03  ", System.Text.Encoding.ASCII.GetString(t.Draws[0].Bets[1].Raw, 5, 20));
            Assert.True(Session.Until(() => Printed.Contains(t.SrvTrno.ToString()), 3));

            // the draw: the ball clip runs and stops, the result panels show 37 / "00", the trophy stands on 00
            var rng = state.Rng;
            state.Rng = new DoubleZero();
            try { Assert.NotNull(state.DrawNow("RA1")); } finally { state.Rng = rng; }
            Assert.Equal(360 + 70, state.Winning(t));
            var result = Host.Find("TopLeftCamera/ResultBG/ResultTextValue").GetComponent<UnityEngine.UI.Text>();
            Assert.True(Session.Until(() => result.text == "37", 20));
            Assert.Equal("Trophy37", StopBallPostion.tempObjTrophy.transform.parent.name);
            Assert.Contains(Host.Find("TopRightCamera").GetComponentsInChildren<UnityEngine.UI.Text>(), x => x.text == "00");
            // both spots won: their chips move to the win container
            Assert.True(Session.Until(() => RouletteMainScript.m_roulMainScript.WinCoinInstancesContainer.transform.childCount == 2, 5));
            Assert.True(Session.Until(() => Globals.boolInteractable && Globals.TotalBet == 0, 20));
            Assert.Equal("37", Globals.listHistory.Single(h => h.trans_id == t.SrvTrno.ToString()).result);
        }
        finally { state.Clock = () => DateTime.Now; }
    }

    [Fact]
    public void SpinDrawReachesTheTableAndPlayComesBack()
    {
        var state = Session.Server.State;
        Open("Roulette Spin", "RO1", "Roulette");
        Assert.Equal('O', RouletteMainScript.drtype[0]);
        Chip("10");
        Bet("17"); Bet("19-20-21");
        int tickets = state.Tickets.Count;
        Click("CanvasMain/Play");
        Assert.False(RouletteMainScript.m_roulMainScript.objPlay.activeSelf);
        Assert.True(Session.Until(() => state.Tickets.Count == tickets + 1, 3));
        var t = state.Tickets.Last();
        Assert.Equal("RO1", t.Draws.Single().LtCode);
        Assert.Equal(2, t.Draws[0].Bets.Count);
        // the stand-in draws a spin 2 s after the sale; every pocket is a stop for the ball, the drawn one stops it
        Assert.True(Session.Until(() => state.FindResult("RO1", t.Draws[0].Date, t.Draws[0].DrTime) != null, 5));
        int drawn = int.Parse(state.FindResult("RO1", t.Draws[0].Date, t.Draws[0].DrTime).Numbers[0]);
        var result = Host.Find("TopLeftCamera/ResultBG/ResultTextValue").GetComponent<UnityEngine.UI.Text>();
        Assert.True(Session.Until(() => result.text == drawn.ToString(), 20));
        Assert.True(Session.Until(() => RouletteMainScript.m_roulMainScript.objPlay.activeSelf && Globals.boolInteractable, 20));
    }

    [Fact]
    public void BoardCodesOfClientAndServerAgree()
    {
        // every European spot of the scene and the American extras code the same on both sides, each to its own code
        var spots = Scenes.RouletteSpots().Select(s => s.Name.Split('-').Select(int.Parse).ToArray())
            .Concat(new[] { new[] { 37 }, new[] { 0, 37 }, new[] { 37, 2 }, new[] { 37, 3 }, new[] { 0, 37, 2 }, new[] { 37, 2, 3 }, new[] { 0, 37, 1, 2, 3 } }).ToList();
        var codes = spots.Select(n => RouletteManager.roulette_index(n.Length, n)).ToList();
        Assert.Equal(codes, spots.Select(n => GameServer.State.RouletteCode(n)));
        Assert.Equal(164, codes.Distinct().Count());
        Assert.Equal(-1, RouletteManager.roulette_index(2, new[] { 1, 5 }));
        Assert.Equal(RouletteManager.roulette_index(4, new[] { 5, 4, 2, 1 }), RouletteManager.roulette_index(4, new[] { 1, 2, 4, 5 }));
    }

    [Fact]
    public void SaleListCarriesStakePerBoardCode()
    {
        // GET_SALE: the record server's list reaches RouletteManager.RouletteBets by board code, where ButtonMouseEvent
        // adds it to a spot's stake before the upper limit check
        Open("Roulette", "RT1", "Roulette");
        var state = Session.Server.State;
        var g = state.Game("RT1");
        var u = state.Login("outlet1", "1234");
        var t = new GameServer.Ticket();
        t.Draws.Add(new GameServer.DrawPart { LtCode = "RT1", Bets = {
            new GameServer.Bet { Numbers = new[] { "5", "8" }, Qty = 40 }, new GameServer.Bet { Numbers = new[] { "8", "5" }, Qty = 30 } } });
        state.SpinDelay = TimeSpan.FromMinutes(5);
        try
        {
            Assert.True(state.Sale(u, t) > 0);
            KRDB.objKrdb.Get_Sale();
            int code = RouletteManager.roulette_index(2, new[] { 5, 8 });
            Assert.Equal(70, RouletteManager.RouletteBets[code]);
            Chip("50");
            Bet("5-8");
            Assert.Equal("Your Upper Limt is 100", Session.Message());
        }
        finally { state.SpinDelay = TimeSpan.FromSeconds(2); t.Cancelled = true; u.Balance += t.Amount; }
    }

    [Fact]
    public void InfoWindowShowsPaysAndTierZoomStopsDragSelect()
    {
        // Info opens TopLeftCamera's info window, where SupportScript shows each bet kind's pay on a stake of 10
        Open("Roulette", "RT1", "Roulette");
        Click("CanvasMain/Info");
        Assert.True(Host.Find("TopLeftCamera/infoWindow").activeSelf);
        Assert.True(Globals.RSinglePay > 1);
        Assert.Equal("10 : " + (Globals.RSinglePay - 1) * 10, Host.Find("TopLeftCamera/infoWindow/Single").GetComponent<UnityEngine.UI.Text>().text);
        Click("TopLeftCamera/infoWindow/Close");
        Assert.False(Host.Find("TopLeftCamera/infoWindow").activeSelf);
        // the tier image zooms in: the spots' drag select (LineRendering) is off until zoom-out
        var lines = RouletteMainScript.m_roulMainScript.BetButtons.GetComponentsInChildren<LineRendering>();
        Assert.Equal(157, lines.Length);
        Click("CanvasTableUI/TierImage");
        Assert.True(RouletteMainScript.m_roulMainScript.TierZoomBoolVal);
        Assert.All(lines, l => Assert.False(l.enabled));
        // a tier bet of a 50 chip sells 50 on each of its five numbers, each within the single maximum of 100
        Chip("50");
        Click("CanvasTableUI/TiersButtons/4-21-2-25-17");
        Assert.Equal(250, Globals.TotalBet);
        Click("CanvasTableUI/m_zoomoutbutt");
        Assert.False(RouletteMainScript.m_roulMainScript.TierZoomBoolVal);
        Assert.All(lines, l => Assert.True(l.enabled));
    }
}
