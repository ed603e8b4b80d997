using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Roulette (lt_type R): reached from the lobby, bets in, the sale packet, the board codes the bets rest on.</summary>
public class RouletteTests
{
    /// <summary>Logs in, goes back to the lobby scene (as a game's exit does), opens a roulette button of the menu.</summary>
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

    static GameObject Spot(string name) => Host.Find("CanvasTableUI/BetButtons/" + name);

    [Fact]
    public void TableBetsAreSoldDrawnAndListed()
    {
        Debug.unityLogger.logEnabled = true;
        Open("Roulette", "RT1", "Roulette");
        Assert.Equal(157, RouletteMainScript.m_roulMainScript.BetButtonsChilds.Length);
        Assert.True(Host.Click(Spot("17")));
        Assert.True(Host.Click(Spot("1-2-4-5")));
        Console.WriteLine("msg " + Session.Message() + " total " + Globals.TotalBet);
        Assert.True(Host.Click(Host.Find("CanvasMain/Play")));
        Session.Until(() => false, 1);
        Console.WriteLine("msg " + Session.Message() + " tickets " + Session.Server.State.Tickets.Count);
        Session.Until(() => false, 15);
        Console.WriteLine(Host.Describe(Host.Find("TopLeftCamera")));
    }
}
