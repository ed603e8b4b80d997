using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>The shared screens (Scenes.Screens.cs) in the SingleJP scene, on tickets bought there.</summary>
public class ScreensTests
{
    /// <summary>Logs in, opens SingleJP from the lobby at level 1 and buys a ticket on digit 3 (stake of chip 0).</summary>
    /// <summary>Takes a draw made by a test back out of the server state, so later sales on that draw stay open.</summary>
    static void Undraw(GameServer.DrawResult r)
    {
        var st = Session.Server.State;
        st.Results.Remove(r);
        var index = (System.Collections.IDictionary)st.GetType().GetField("resultIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(st);
        index.Remove((r.LtCode, r.Date.Date, r.DrTime));
    }

    static GameServer.Ticket Buy(params int[] digits)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        SceneManager.LoadScene("Login");
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/Single JP") != null));
        Host.Click(Host.Find("Lobby/PanelList/Single JP"));
        foreach (Transform t in Host.Find("Lobby/GamesMain").transform)
            if (t.name.StartsWith("SJ1")) Host.Click(t.gameObject);
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "SingleTargetJP"));
        Host.Click(Host.Find("LevelSelector/Play1"));
        Session.Until(() => false, 0.5);
        // a draw another test made early (State.DrawNow) closes that draw for sale: take the pending ones back out
        var st = Session.Server.State;
        foreach (var r in st.Results.Where(x => x.Date + GameServer.State.TimeOf(x.DrTime) > st.Now).ToList()) Undraw(r);
        int before = Session.Server.State.Tickets.Count;
        Host.Click(Host.Find("CanvasGame/Chips/Toggle1"));
        foreach (var d in digits.Length > 0 ? digits : new[] { 3 }) Host.Click(Host.Find("CanvasGame/Bets/" + d));
        Host.Click(Host.Find("CanvasGame/Main/objPlay"));
        Assert.True(Session.Until(() => Session.Server.State.Tickets.Count > before, 5), Session.Message());
        return Session.Server.State.Tickets.Last();
    }

    static string Cell(string row, int i) => Host.Find(row).transform.GetChild(i).GetChild(0).GetComponent<Text>()?.text
        ?? Host.Find(row).transform.GetChild(i).GetChild(0).GetComponent<TMPro.TMP_Text>().text;

    [Fact]
    public void ReportsShow()
    {
        var t = Buy();
        Host.Find("ReportCanvas").GetComponent<Canvas>().enabled = true;
        Host.Click(Host.Find("ReportCanvas/Showbtn"));
        var row = Host.Find("ReportCanvas/List").transform.GetChild(1);
        var sale = Session.Server.State.SaleReport(t.Outlet, t.SaleTime.Date, t.SaleTime.Date)[0].Sale;
        Assert.Equal(sale.ToString("0.00"), row.GetChild(1).GetComponent<Text>().text);

        Host.Click(Host.Find("FBReport/Pick/Gamewise"));
        Host.Frame(); // the date popup's DatePicker.Start puts today in From/To
        Host.Click(Host.Find("FBReport/Dates/OK"));
        var game = Host.Find("FBReport/Gamewise/Items/List").transform.GetChild(3).name;
        var g = Session.Server.State.GameReport(t.Outlet, t.SaleTime.Date, t.SaleTime.Date)[0].Games[0];
        Assert.Equal(g.Sale.ToString(), Cell("FBReport/Gamewise/Items/List/" + game, 1)); // sale under Played
        Assert.Equal(g.Claim.ToString(), Cell("FBReport/Gamewise/Items/List/" + game, 2));
    }

    [Fact]
    public void DatePickerSetsFromLabel()
    {
        Buy();
        Host.Click(Host.Find("ReportCanvas/FromCalenderbtn"));
        Assert.True(Host.Find("DatePickerCanvas").GetComponent<Canvas>().enabled);
        var day1 = Host.Find("DatePickerCanvas/Dates").GetComponentsInChildren<Toggle>().First(x => x.GetComponent<Text>().text == "1" && x.interactable);
        Host.Click(day1.gameObject);
        Host.Click(Host.Find("DatePickerCanvas/OK"));
        var first = Globals.ServerDateTime.AddDays(1 - Globals.ServerDateTime.Day);
        Assert.Equal(first.ToString("dd-MMM-yyyy"), Host.Find("ReportCanvas/FromCalenderbtn/Date").GetComponent<TMPro.TMP_Text>().text);
        Assert.Equal(first.Date, Globals.Fromdate.Date);
    }

    [Fact]
    public void ResultSheetListsDraw()
    {
        var t = Buy();
        var r = Session.Server.State.DrawNow(t.Draws[0].LtCode);
        try
        {
            Session.Until(() => false, 0.5);
            SingleJPMainScript.mainScript.OpenResultCanvas();
            var rows = Host.Find("ResultCanvas/M_ResultSheet").transform;
            Assert.True(rows.childCount > 0, Session.Message());
            Assert.Contains(rows.Cast<Transform>(), x => x.GetChild(1).GetComponent<Text>().text == r.Numbers[0].Trim());
        }
        finally { Undraw(r); }
    }

    [Fact]
    public void CancelLastTicket()
    {
        var t = Buy();
        var user = Session.Server.State.Users.First(u => u.Outlet == t.Outlet);
        double before = user.Balance;
        SingleJPMainScript.mainScript.SingleJpCancelTicket();
        Assert.True(Session.Until(() => t.Cancelled, 5));
        Assert.Equal(before + t.Amount, user.Balance);
    }

}
