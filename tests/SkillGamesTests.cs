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
}
