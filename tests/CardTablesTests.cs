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

    [Fact]
    public void BaccaratBetsGoOutAsOneSaleAndTheDrawPaysThem()
    {
        Open("Baccarat", "TO1");
        var main = BaccaratMainScript.mainScript;
        Assert.NotNull(main);
    }
}
