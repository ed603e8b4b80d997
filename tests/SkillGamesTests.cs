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

    static string Printed => System.IO.File.Exists(System.IO.Path.Combine(Application.dataPath, "printed.txt")) ? System.IO.File.ReadAllText(System.IO.Path.Combine(Application.dataPath, "printed.txt")) : "";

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
        Host.Type(Host.Find("Canvas/Table/3"), "x0"); // a letter and a leading 0 are dropped (ValidateInput)
        Assert.Equal("", Host.Find("Canvas/Table/3").GetComponent<TMP_InputField>().text);
        Host.Type(Host.Find("Canvas/Table/3"), "10");
        Host.Type(Host.Find("Canvas/Table/7"), "25");
        Assert.Equal(35, GameController.TotalBetPlay);
        // two advance draws: the stakes go out for each
        LotteryTests.TwoAdvanceDraws("Canvas/Game/B_Advanced");
        Host.Click(Host.Find("Canvas/Game/B_Buy"));
        var t = Sold(sold);
        Assert.NotNull(t);
        Assert.Equal(2, t.Draws.Count);
        var d = t.Draws[0];
        Assert.Equal("A1", d.LtCode);
        Assert.All(t.Draws, x => Assert.Equal(new[] { ("3   ", "    ", 10), ("7   ", "    ", 25) }, x.Bets.Select(b => (b.Pattern, b.Slno, b.Qty))));
        Assert.Equal(balance - 700, user.Balance);
        Assert.True(Session.Until(() => Host.Find("Canvas/Table/3").GetComponent<TMP_InputField>().text == ""));
        // lucky pick stays within the ten cells
        Host.Click(Host.Find("Canvas/Game/B_LuckyPicPanel"));
        Host.Type(Host.Find("LuckyPick/Panel/Box/No"), "3");
        Host.Type(Host.Find("LuckyPick/Panel/Box/Amt"), "5");
        Host.Click(Host.Find("LuckyPick/Panel/Box/OK"));
        Assert.Equal(3, Enumerable.Range(0, 10).Count(i => Host.Find("Canvas/Table/" + i).GetComponent<TMP_InputField>().text == "5"));
        Assert.Equal(15, GameController.TotalBetPlay);

        var r = Session.Server.State.DrawNow("A1");
        string no = r.Numbers[0];
        Assert.True(Session.Until(() => Host.Find("Canvas/Results/r0/No").GetComponent<TMP_Text>().text
            == GameController.Table_IPArrayChar[int.Parse(no)] + no, 5));
        // the info panel's result list: the day's draws of this game (the first tab's results are not kept)
        Host.Click(Host.Find("Canvas/Game/B_InfpPanelOPEN"));
        Host.Click(Host.Find("Canvas/Game/INFOPANEL/Result/Show"));
        var top = SPOTResultCretaed._objResultCreted.Prent.GetChild(0);
        Assert.Equal(GameController.Table_IPArrayChar[int.Parse(no)] + no, top.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text);
    }

    /// <summary>Draws every digit as its lowest value while it runs (a Pick-3 result "0000").</summary>
    class LowDigits : System.Random { public override int Next(int min, int max) => min; }

    static void Cell(int i, string v) => Host.Type(Host.Find("Canvas/Table/" + i), v);

    [Fact]
    public void PickThreeBetsGoOutAsOneRecordOfTheOpenGameAndTheDrawPays()
    {
        ScreensTests.ReopenDraws(); // Spot3 sells and draws these games too
        OpenTab("Skill11 SPOT 3", "PICKTHREE");
        var user = Session.Server.State.Login("outlet1", "1234");
        int sold = Session.Server.State.Tickets.Count;
        // lucky pick: empty fields are refused, then two cells of the page, which Clear empties again
        Host.Click(Host.Find("Canvas/Game/LuckyPick"));
        Host.Click(Host.Find("LuckyPick/Panel/Box/OK"));
        Assert.Equal("Please Fill the InputFields", Session.Message());
        Host.Type(Host.Find("LuckyPick/Panel/Box/No"), "2");
        Host.Type(Host.Find("LuckyPick/Panel/Box/Amt"), "3");
        Host.Click(Host.Find("LuckyPick/Panel/Box/OK"));
        Assert.Equal(6, Globals.TotalBet);
        Host.Click(Host.Find("Canvas/Game/Clear"));
        Assert.Equal(0, Globals.TotalBet);

        // straight 000 and 007 (series 0), 312 (series 3); box 000; front pair 00; the keypad types 4 on 020
        Cell(0, "5"); Cell(7, "1");
        Host.Click(Host.Find("Canvas/Series/Single/3")); Cell(12, "4");
        Host.Click(Host.Find("Canvas/Games/1")); Cell(0, "2");
        Host.Click(Host.Find("Canvas/Games/2")); Cell(0, "3");
        Host.Click(Host.Find("Canvas/Games/0"));
        Host.Click(Host.Find("Canvas/Table/20"));
        Host.Click(Host.Find("Keypad/4"));
        Assert.Equal(19, Globals.TotalBet);
        double balance = user.Balance;
        Host.Click(Host.Find("Canvas/Game/Buy"));
        var t = Sold(sold);
        Assert.NotNull(t);
        var d = Assert.Single(t.Draws);
        Assert.Equal("P31", d.LtCode);
        Assert.Equal(new[] { ("0000", 5), ("0007", 1), ("0020", 4), ("0312", 4), ("1000", 2) }, d.Bets.Take(5).Select(b => (b.Pattern, b.Qty)));
        Assert.StartsWith("200", d.Bets[5].Pattern); // the pair's third digit is a filler
        Assert.Equal(3, d.Bets[5].Qty);
        Assert.Equal(6, d.Bets.Count);
        Assert.Equal(balance - 190, user.Balance);
        var file = System.IO.Path.Combine(Application.dataPath, "printed.txt");
        // the slip lists the kinds in order, a number as the code's series letter ("1" of P31) and three digits
        string Slip() { var p = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : ""; int i = p.LastIndexOf("1312 *   4"); return i < 0 ? "" : p.Substring(i); }
        Assert.True(Session.Until(() => Slip().Contains("Total Points :  190"), 5));
        Assert.Matches(@"^1312 \*   4\s+BOX :-\s+1000 \*   2\s+FP :-\s+100 \*   3", Slip());
        Assert.Equal(0, Globals.TotalBet);

        // the other games of the menu draw first; the row and the Result sheet show the open game's number once
        Session.Server.State.DrawNow("P32"); Session.Server.State.DrawNow("P33");
        var rng = Session.Server.State.Rng;
        Session.Server.State.Rng = new LowDigits();
        try
        {
            var r = Session.Server.State.DrawNow("P31");
            Assert.Equal("0000", r.Numbers[0]);
            Assert.True(Session.Until(() => Host.Find("Canvas/Results/r0/No").GetComponent<TMP_Text>().text == "000", 5));
            string Time(int i) => Host.Find("Canvas/Results/r" + i + "/Time").GetComponent<TMP_Text>().text;
            Assert.NotEqual(Time(0), Time(1));
            Host.Click(Host.Find("Canvas/Game/Result"));
            var row = Host.Find("ResultCanvas").GetComponent<ResultSheet>().M_ResultSheet.GetChild(0);
            Assert.Equal((Time(0), "000"), (row.GetChild(0).GetComponent<UnityEngine.UI.Text>().text, row.GetChild(1).GetComponent<UnityEngine.UI.Text>().text));
            // straight 000 pays 900, box 000 150, the front pair 90 a unit
            if (r.DrTime == d.DrTime) Assert.Equal(5 * 900 + 2 * 150 + 3 * 90, d.Win);
        }
        finally { Session.Server.State.Rng = rng; }
    }

    [Fact]
    public void PickThreeRowFillMultiSeriesAndCustomisedEntryWriteTheTables()
    {
        OpenTab("Skill11 SPOT 3", "PICKTHREE");
        // a row field fills its column of the page: cells 3, 13 ... 93
        Host.Type(Host.Find("Canvas/Rows/Row/3"), "2");
        Assert.All(Enumerable.Range(0, 10), k => Assert.Equal(2, FB_GameManager.STRAIGHT_TABLE[0, 3 + 10 * k]));
        // with multi series 1 and 2 on, a cell is staked in both and no longer in the single series
        Host.Click(Host.Find("Canvas/Series/Multi/1"));
        Host.Click(Host.Find("Canvas/Series/Multi/2"));
        Cell(5, "7");
        Assert.Equal((0, 7, 7), (FB_GameManager.STRAIGHT_TABLE[0, 5], FB_GameManager.STRAIGHT_TABLE[1, 5], FB_GameManager.STRAIGHT_TABLE[2, 5]));
        // the customised entry clears the grid; at Buy its rows go in: number 307 is series 3, cell 7 (a sale after
        // the other test's early draw of this game would be refused, so this stops at what Buy sends)
        Host.Click(Host.Find("LuckPickCanvas/OpenButton"));
        Assert.Equal(0, FB_GameManager.STRAIGHT_TABLE[0, 3]);
        Host.Type(Host.Find("LuckPickCanvas/Rows/r0/No"), "3x07"); // a letter is dropped (ValidateInputPic3)
        Assert.Equal("307", Host.Find("LuckPickCanvas/Rows/r0/No").GetComponent<TMP_InputField>().text);
        Host.Type(Host.Find("LuckPickCanvas/Rows/r0/Amt"), "6");
        Assert.True(Host.Find("LuckPickCanvas").GetComponent<CustomizeGameHolder>().OK());
        Assert.Equal(6, FB_GameManager.STRAIGHT_TABLE[3, 7]);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Spot3StakesOfTwoGamesAndSeriesGoOutAsARecordAGameAndTheThreeGamesDrawsShow(bool lobbyButton)
    {
        ScreensTests.ReopenDraws(); // PICKTHREE sells and draws these games too
        if (lobbyButton) CasinoTests.OpenFromLobby("Pick3", "P33", "Spot3"); // the menu's own game button (MenuScript.PickThreeSelect)
        else OpenTab("Pick3", "Spot3"); // the older lobby's tab for P31 (MenuScript.strLevelPick3)
        var user = Session.Server.State.Login("outlet1", "1234");
        int sold = Session.Server.State.Tickets.Count;
        Host.Click(Host.Find("Canvas/Game/B_Buy"));
        Assert.Equal("Please Bet First", Session.Message());
        Host.Click(Host.Find("Canvas/Game/B_MotorButton")); // from the motor canvas to the grid
        Cell(9, "3");
        Host.Click(Host.Find("Canvas/Game/B_Clear"));
        Assert.Equal(0, GameController.TotalBetPlay);
        // games 1 and 2; straight 005 (series 0) and 312 (series 3)
        Host.Click(Host.Find("Canvas/Lottery/Mode/1"));
        Host.Click(Host.Find("Canvas/Lottery/Games/1"));
        Host.Click(Host.Find("Canvas/Games/0"));
        Cell(5, "2");
        Host.Click(Host.Find("Canvas/Series/Single/s3/3"));
        Cell(12, "4");
        Assert.Equal(12, GameController.TotalBetPlay);
        double balance = user.Balance;
        int printed = Printed.Length;
        Host.Click(Host.Find("Canvas/Game/B_Buy"));
        var t = Sold(sold);
        Assert.NotNull(t);
        Assert.True(Session.Until(() => Printed.Substring(printed).Contains("Prize Pool Contribution :  6.00"), 5)); // a tenth of each game's 60
        Assert.Equal(new[] { "P31", "P32" }, t.Draws.Select(d => d.LtCode));
        Assert.All(t.Draws, d => Assert.Equal(new[] { ("0005", 2), ("0312", 4) }, d.Bets.Select(b => (b.Pattern, b.Qty))));
        Assert.Equal(balance - 120, user.Balance);

        // each game's row shows its draw (the game's letter, the number); the info panel's list has the three
        var r = new[] { "P31", "P32", "P33" }.Select(Session.Server.State.DrawNow).ToArray();
        string No(int g) => (g + 1) + r[g].Numbers[0].Substring(1, 3);
        Assert.True(Session.Until(() => Enumerable.Range(0, 3).All(g =>
            Host.Find("Canvas/GameResults/" + g + "/r0/No").GetComponent<TMP_Text>().text == No(g)), 5));
        Host.Click(Host.Find("Canvas/Game/B_InfpPanelOPEN"));
        Host.Click(Host.Find("Canvas/Game/INFOPANEL/Result/Show"));
        var row = SPOTResultCretaed._objResultCreted.Prent.GetChild(0);
        Assert.All(Enumerable.Range(0, 3), g => Assert.EndsWith(No(g).Insert(1, " "), row.GetChild(g).GetChild(0).GetComponent<TMP_Text>().text));

        // a first place stake shows on every series page (a place kind has only the 100 cells)
        Host.Click(Host.Find("Canvas/Games/2"));
        Cell(5, "7");
        Assert.Empty(Session.Exceptions(() => Host.Click(Host.Find("Canvas/Series/Single/s4/4"))));
        Assert.Equal("7", Host.Find("Canvas/Table/5").GetComponent<TMP_InputField>().text);
    }

    [Fact]
    public void JokerCardsGoOutByTheirSeriesIndexAndTheDrawPays()
    {
        OpenTab("SKILL CARD", "16JOKER");
        var user = Session.Server.State.Login("outlet1", "1234");
        int sold = Session.Server.State.Tickets.Count;
        Host.Type(Host.Find("Canvas/Cards/SA"), "0x10"); // a leading 0 and a letter are dropped (JOKER_CARD_VALIDATIONS)
        Host.Type(Host.Find("Canvas/Suits/H"), "2");
        Host.Type(Host.Find("Canvas/Ranks/J"), "5");
        // a rank or suit field spreads over its four cards: each gets the sum of its rank and suit fields
        Assert.Equal(new[] { "SJ 5", "SA 10", "HJ 7", "HQ 2", "HK 2", "HA 2", "DJ 5", "CJ 5" }, Enumerable.Range(0, 16).Select(i => Host.Find("Canvas/Cards").transform.GetChild(i))
            .Where(c => c.GetComponent<TMP_InputField>().text != "").Select(c => c.name + " " + c.GetComponent<TMP_InputField>().text));
        Assert.Equal(38, Globals.TotalBet);
        double balance = user.Balance;
        Host.Click(Host.Find("Canvas/Game/BuyBtn"));
        var t = Sold(sold);
        Assert.NotNull(t);
        var d = Assert.Single(t.Draws);
        Assert.Equal("J1", d.LtCode);
        // index in the series combinations S,H,D,C x J,Q,K,A: SA = 3, HJ = 4 ... HA = 7
        Assert.Equal(new[] { ("00  ", 5), ("03  ", 10), ("04  ", 7), ("05  ", 2), ("06  ", 2), ("07  ", 2), ("08  ", 5), ("12  ", 5) }, d.Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(balance - 380, user.Balance);

        var r = Session.Server.State.DrawNow("J1");
        Assert.True(Session.Until(() => Host.Find("Canvas/Results/r0/Rank").GetComponent<TMP_Text>().text == r.Numbers[0][1].ToString(), 5));
        Assert.Equal(GameServer.State.Combos(Session.Server.State.Game("J1")).IndexOf(r.Numbers[0].Trim()) is 0 or (>= 3 and <= 8) or 12, t.Draws[0].Win > 0);
        // the Result sheet lists the draw (time, rank, card)
        Host.Click(Host.Find("Canvas/Game/ResultBtn"));
        var row = ResultSheet.M_Obj.M_ResultSheet.GetChild(0);
        Assert.Equal(r.Numbers[0][1].ToString(), row.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
    }
}
