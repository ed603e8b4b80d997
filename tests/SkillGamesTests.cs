using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The skill grid games of the tab bar: SPOT DOT, Pick-3 and Joker (bets in, the sale packet, the draw).</summary>
public class SkillGamesTests
{
    /// <summary>Logs in and clicks the menu's tab (the first game, which would show the tabs, has no scene here).</summary>
    static void OpenTab(string menu, string scene)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        GameSwtichOnTab.OnOffTabs(true);
        Assert.True(Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/" + menu)));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == scene));
        Host.Frame();
    }

    static GameServer.Ticket Sold(int before) => Session.Until(() => Session.Server.State.Tickets.Count > before, 5)
        ? Session.Server.State.Tickets.Last() : null;

    [Fact]
    public void SpotDotStakesGoOutAsOneSaleAndTheDrawShows()
    {
        OpenTab("SKILL DOT", "SPOTDOT");
        var user = Session.Server.State.Login("outlet1", "1234");
        double balance = user.Balance;
        int sold = Session.Server.State.Tickets.Count;
        Host.Click(Host.Find("Canvas/Game/B_Buy"));
        Assert.Equal("Please Bet First", Session.Message());
        Host.Type(Host.Find("Canvas/Table/3"), "10");
        Host.Type(Host.Find("Canvas/Table/7"), "25");
        Assert.Equal(35, GameController.TotalBetPlay);
        Host.Click(Host.Find("Canvas/Game/B_Buy"));
        var t = Sold(sold);
        Assert.NotNull(t);
        var d = Assert.Single(t.Draws);
        Assert.Equal("A1", d.LtCode);
        Assert.Equal(new[] { ("3   ", "    ", 10), ("7   ", "    ", 25) }, d.Bets.Select(b => (b.Pattern, b.Slno, b.Qty)));
        Assert.Equal(balance - 350, user.Balance);
        Assert.True(Session.Until(() => Host.Find("Canvas/Table/3").GetComponent<TMP_InputField>().text == ""));

        var r = Session.Server.State.DrawNow("A1");
        string no = r.Numbers[0];
        Assert.True(Session.Until(() => Host.Find("Canvas/Results/r0/No").GetComponent<TMP_Text>().text
            == GameController.Table_IPArrayChar[int.Parse(no)] + no, 5));
    }

    [Fact]
    public void JokerCardsGoOutByTheirSeriesIndexAndTheDrawPays()
    {
        OpenTab("SKILL CARD", "16JOKER");
        var user = Session.Server.State.Login("outlet1", "1234");
        int sold = Session.Server.State.Tickets.Count;
        Host.Type(Host.Find("Canvas/Cards/SA"), "10");
        Host.Type(Host.Find("Canvas/Suits/H"), "2");
        // a suit field spreads over its four cards, adding the suit field at the card's rank position (H is the 2nd)
        Assert.Equal(new[] { "SA 10", "HJ 2", "HQ 4", "HK 2", "HA 2" }, Enumerable.Range(0, 16).Select(i => Host.Find("Canvas/Cards").transform.GetChild(i))
            .Where(c => c.GetComponent<TMP_InputField>().text != "").Select(c => c.name + " " + c.GetComponent<TMP_InputField>().text));
        Assert.Equal(20, Globals.TotalBet);
        double balance = user.Balance;
        Host.Click(Host.Find("Canvas/Game/BuyBtn"));
        var t = Sold(sold);
        Assert.NotNull(t);
        var d = Assert.Single(t.Draws);
        Assert.Equal("J1", d.LtCode);
        // index in the series combinations S,H,D,C x J,Q,K,A: SA = 3, HJ = 4 ... HA = 7
        Assert.Equal(new[] { ("03  ", 10), ("04  ", 2), ("05  ", 4), ("06  ", 2), ("07  ", 2) }, d.Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(balance - 200, user.Balance);

        var r = Session.Server.State.DrawNow("J1");
        Assert.True(Session.Until(() => Host.Find("Canvas/Results/r0/Rank").GetComponent<TMP_Text>().text == r.Numbers[0][1].ToString(), 5));
        Assert.Equal(GameServer.State.Combos(Session.Server.State.Game("J1")).IndexOf(r.Numbers[0].Trim()) is 3 or (>= 4 and <= 7), t.Draws[0].Win > 0);
    }
}
