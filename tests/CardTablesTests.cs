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
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/" + menu) != null));
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/" + menu)));
        // the button is named by the game's lt_code, space padded to 6
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain/" + button.PadRight(6))));
        Assert.True(Session.Until(() => Host.Find("LevelSelector/Level1") != null));
        Host.Click(Host.Find("LevelSelector/Level1"));
        Host.Frame();
    }

    /// <summary>A chip of the chip row (built by a coroutine after the level is chosen).</summary>
    static GameObject Chip(string row, string value)
    {
        GameObject Get() => Host.Find(row).transform.Cast<Transform>().FirstOrDefault(t => t.name.StartsWith(value + "("))?.gameObject;
        Assert.True(Session.Until(() => Get() != null, 3));
        return Get();
    }

    [Fact]
    public void BaccaratBetsGoOutAsOneSaleAndTheDrawPaysThem()
    {
        Open("Baccarat", "TO1");
        var main = BaccaratMainScript.mainScript;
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
        int tickets = Session.Server.State.Tickets.Count;
        double balance = Globals.UserMoney;
        Host.Click(main.objPlay);
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > tickets, 5));
        var sale = Session.Server.State.Tickets.Last();
        Assert.Equal("TO1", sale.Draws[0].LtCode);
        Assert.Equal(new[] { ("000 ", 100), ("316 ", 10) }, sale.Draws[0].Bets.Select(b => (b.Pattern, b.Qty)));
        Assert.Equal(110, sale.Amount);
        Assert.True(Session.Until(() => Globals.UserMoney == balance - 110, 3));
    }
}
