using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The 4-digit lottery-table screen (TableLottery on LOTTERY_GAMEHANDLER), tab "Skill11 H" = HEATSKILL4D.</summary>
public class LotteryTests
{
    static void OpenHeat()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        GameSwtichOnTab.OnOffTabs(true);
        Assert.True(Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 H")));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "HEATSKILL4D" && TableLottery.instance != null));
        Host.Frame(); Host.Frame();
    }

    /// <summary>LotteryArray (internal): the stake of every number 0000-9999.</summary>
    static int[] Stakes() => (int[])typeof(LOTTERY_GAMEHANDLER).GetField("LotteryArray",
        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(TableLottery.instance);

    static string Printed => File.Exists(Path.Combine(Application.dataPath, "printed.txt")) ? File.ReadAllText(Path.Combine(Application.dataPath, "printed.txt")) : "";

    static GameServer.Ticket Sold(int before) => Session.Until(() => Session.Server.State.Tickets.Count > before, 5)
        ? Session.Server.State.Tickets.Last() : null;

    [Fact]
    public void HeatSkillStakesOfTwoSeriesGoOutAsOneSaleAndTheDrawShows()
    {
        OpenHeat();
        var user = Session.Server.State.Login("outlet1", "1234");
        double balance = user.Balance;
        int sold = Session.Server.State.Tickets.Count;
        Host.Type(Host.Find("Game/Table/5"), "10");
        Host.Click(Host.Find("Game/Series/Lots/2"));
        Host.Click(Host.Find("Game/SubSeries/Lots/3"));
        Host.Type(Host.Find("Game/Table/7"), "4");
        Assert.Equal("2307", Host.Find("Game/Table/7/Number").GetComponent<TMP_Text>().text);
        Assert.Equal(14, TableLottery.instance.TOTALQTY);
        Host.Click(Host.Find("Game/PlayBtn"));
        var t = Sold(sold);
        Assert.NotNull(t);
        Assert.Equal(new[] { ("0009", "005 ", 10), ("2029", "307 ", 4) },
            t.Draws.SelectMany(d => d.Bets.Select(b => (d.LtCode, b.Pattern, b.Qty))));
        Assert.All(t.Draws, d => Assert.Equal(t.Draws[0].DrTime, d.DrTime));
        Assert.Equal(balance - 14 * 10, user.Balance);
        Assert.True(Session.Until(() => Printed.Contains("005  *  10"), 5));
        Assert.Equal(0, Stakes().Sum());

        var r = Session.Server.State.DrawNow("2029");
        Assert.True(Session.Until(() => TableLottery.instance.Results.Any(x => x.activeSelf
            && x.transform.GetChild(0).GetComponent<TMP_Text>().text == r.Numbers[0]), 5));
    }

    [Fact]
    public void RowsFamilyAndLuckyPickFillTheBlockOnScreenAndAStakeOverTheBalanceIsRefused()
    {
        OpenHeat();
        var table = TableLottery.instance;
        Host.Type(Host.Find("Game/Rows/2"), "3");
        Assert.Equal(Enumerable.Range(20, 10), Enumerable.Range(0, 100).Where(i => Stakes()[i] == 3));
        Host.Click(Host.Find("Game/ClearBtn"));
        Assert.Equal(0, Stakes().Sum());

        table.FamilyToggle.isOn = true;
        Host.Type(Host.Find("Game/Table/12"), "1");
        Assert.Equal(new[] { 12, 17, 21, 26, 62, 67, 71, 76 }, Enumerable.Range(0, 100).Where(i => Stakes()[i] == 1));
        table.FamilyToggle.isOn = false;
        Host.Click(Host.Find("Game/ClearBtn"));

        Host.Click(Host.Find("Game/LuckPickBtn"));
        Host.Type(Host.Find("LuckyPick/Panel/Box/Count"), "5");
        Host.Type(Host.Find("LuckyPick/Panel/Box/Amount"), "2");
        Host.Click(Host.Find("LuckyPick/Panel/Box/OK"));
        Assert.Equal(5, Stakes().Count(q => q == 2));

        Host.Type(Host.Find("Game/Cols/0"), "999");
        Host.Click(Host.Find("Game/PlayBtn"));
        Assert.Equal("Low Balance Bet Not Placed ...!", Session.Message());
    }
}
