using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Keno, Matka, Scratch and Derby: reached from the lobby, bets in, the sale packet, rules the bet coding rests on.</summary>
public class CasinoTests
{
    /// <summary>Logs in, goes back to the lobby scene (as a game's exit does) and opens a game button of a lobby menu.</summary>
    static void OpenFromLobby(string menu, string button, string scene)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        SceneManager.LoadScene("Login");
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/" + menu) != null));
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/" + menu)));
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain/" + button)));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == scene));
        Session.Until(() => false, 0.5);
    }

    [Fact]
    public void KenoSpin()
    {
        Debug.unityLogger.logEnabled = true;
        OpenFromLobby("Keno", "KO1", "Keno");
        Console.WriteLine(Host.Describe(Host.Find("Keno")).Substring(0, 2000));
    }
}
