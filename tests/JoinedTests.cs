using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs that work once a script the scenes lacked is joined to its scene.</summary>
public class JoinedTests
{
    static void Click(string path) => Assert.True(Host.Click(Host.Find(path)), path);

    [Fact]
    public void DerbyHistoryListsTheTicketOnItsRowDetailScripts()
    {
        Session.Start();
        try { BeforeUndrawnDraw("DF1"); DerbyHistory(); } finally { Session.Server.State.Clock = () => System.DateTime.Now; }
    }

    /// <summary>The server is shared: another test may have drawn the game's next 5-minute draw already (DrawNow), and a
    /// sale for a drawn draw, or one near its close, is refused. This moves the server clock (the terminal takes it at
    /// login) to mid-way before the next draw, on the first day from today where that draw has no result yet. It never
    /// moves past a draw time of today (the server would draw every game's draw of that time); the caller sets the real
    /// clock back.</summary>
    internal static void BeforeUndrawnDraw(string code)
    {
        var now = System.DateTime.Now;
        var slot = now.Date.AddMinutes(System.Math.Floor(now.TimeOfDay.TotalMinutes / 5) * 5 + 5);
        while (Session.Server.State.FindResult(code, slot.Date, slot.ToString("HHmmss")) != null) slot = slot.AddDays(1);
        var shift = slot.AddMinutes(-2.5) - now;
        Session.Server.State.Clock = () => System.DateTime.Now + shift;
    }

    static void DerbyHistory()
    {
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        void OpenDerby()
        {
            SceneManager.LoadScene("Login");
            Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/Derby") != null));
            Click("Lobby/PanelList/Derby");
            Assert.True(Host.Click(Host.Find("Lobby/GamesMain").transform.Cast<Transform>().First(t => t.name.TrimEnd() == "DF1").gameObject));
            Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Derby"));
            Host.Frame();
        }
        OpenDerby();
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/Second/H5");
        Click("Derby/FirstUI/AddToCart");
        Host.Frame();
        int before = Session.Server.State.Tickets.Count;
        DerbyMainScript.mainScript.Play();
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, 10));
        var t = Session.Server.State.Tickets.Last();

        Session.Server.State.DrawNow("DF1");
        Assert.True(Session.Until(() => Globals.listHistory.Any(x => x.trans_id.Trim() == t.SrvTrno.ToString()), 60));
        // the draw of the sold draw starts the race (scene "Level"), which goes back to the game at its end
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Level", 10));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Derby", 30));
        Host.Frame();
        Click("Derby/FirstUI/History");
        var row = "DerbyHistory/Back/Panel/PanelHistoryList/DerbyHistoryElement(Clone)";
        Assert.True(Session.Until(() => Host.Find(row) != null, 3));
        Assert.Equal(t.SrvTrno, Host.Find(row + "/TotalBet").GetComponent<DerbyHistoryDetailScript>().TransactionID);
    }
}
