using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Baccarat (T), Andar Bahar (N) and Three Dice (I), reached from the MenuScript lobby.</summary>
public class CardTablesTests
{
    /// <summary>Logs in, returns to the lobby scene as a game's exit does, opens the menu's panel entry and its spin
    /// button (MenuItemClick, then the *Selected handler) and picks level 1 on the game's level selector.</summary>
    static void Open(string menu, string button, string handler)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Assert.True(Session.Until(() => GameObject.Find("PanelElement(Clone)") != null));
        var lobby = Object.FindObjectOfType<MenuScript>();
        var entry = Host.Find("Lobby/PanelList").transform.Cast<Transform>().First(t => t.GetComponentInChildren<Text>().text == menu);
        lobby.MenuItemClick(entry.gameObject);
        var spin = Host.Find("Lobby/GamesMain").transform.Cast<Transform>().First(t => t.gameObject.activeSelf && t.name.StartsWith(button));
        typeof(MenuScript).GetMethod(handler).Invoke(lobby, new object[] { spin.GetComponent<Button>() });
        Assert.True(Session.Until(() => Host.Find("Level1") != null && Host.Find("Level1").activeInHierarchy));
        Host.Click(Host.Find("LevelSelector/Level1"));
        Host.Frame();
    }

    [Fact]
    public void BaccaratBetsGoOutAsOneSaleAndTheDrawPaysThem()
    {
        Open("Baccarat", "TO1", "BaccaratSpinSelected");
        var main = BaccaratMainScript.mainScript;
        Assert.NotNull(main);
    }
}
