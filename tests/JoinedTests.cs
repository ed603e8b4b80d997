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
        // The server is shared: other tests draw DF1 now (DrawNow), and a sale for a drawn draw, or one near its close, is
        // refused. So the clock moves to mid-way before the first 5-minute DF1 draw that has no result yet.
        var now = System.DateTime.Now;
        var slot = now.Date.AddMinutes(System.Math.Floor(now.TimeOfDay.TotalMinutes / 5) * 5 + 5);
        while (slot.Date == now.Date && Session.Server.State.FindResult("DF1", slot.Date, slot.ToString("HHmmss")) != null) slot = slot.AddMinutes(5);
        var shift = slot.AddMinutes(-2.5) - now;
        Session.Server.State.Clock = () => System.DateTime.Now + shift;
        try { DerbyHistory(); } finally { Session.Server.State.Clock = () => System.DateTime.Now; }
    }

    static void DerbyHistory()
    {
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        SceneManager.LoadScene("Login");
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/Derby") != null));
        Click("Lobby/PanelList/Derby");
        Assert.True(Host.Click(Host.Find("Lobby/GamesMain").transform.Cast<Transform>().First(t => t.name.TrimEnd() == "DO1").gameObject));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Derby"));
        Host.Frame();
        Click("Derby/FirstUI/First/H3"); Click("Derby/FirstUI/Second/H5");
        Click("Derby/FirstUI/AddToCart");
        Host.Frame();
        int before = Session.Server.State.Tickets.Count;
        DerbyMainScript.mainScript.Play();
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, 10));
        var t = Session.Server.State.Tickets.Last();

        Session.Server.State.DrawNow("DF1");
        Assert.True(Session.Until(() => Globals.listHistory.Any(x => x.trans_id.Trim() == t.SrvTrno.ToString()), 60));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Derby" && Host.Find("Derby/FirstUI/History") != null, 60));
        Host.Frame();
        Click("Derby/FirstUI/History");
        var row = "DerbyHistory/Back/Panel/PanelHistoryList/DerbyHistoryElement(Clone)";
        Assert.True(Session.Until(() => Host.Find(row) != null, 3));
        Assert.Equal(t.SrvTrno, Host.Find(row + "/TotalBet").GetComponent<DerbyHistoryDetailScript>().TransactionID);
    }
}
