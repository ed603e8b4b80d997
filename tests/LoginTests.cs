/*
 * Runs the login scene end to end against the shared game server. Session.Start starts the client,
 * Session.Login fills the form, and Session.Until runs frames until a condition holds or its time
 * runs out. Tests compare the terminal's Globals and screens with what Session.Server.State
 * reports. A test that changes server data, such as a password, must put it back or use a user no
 * other test logs in with.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The start's jobs: log in, the lobby's tabs, change password, keep-alive and the server message.</summary>
public class LoginTests
{
    [Fact]
    public void LoginOpensTheLobbyWithTheBalanceAndTheFirstTab()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Assert.True(Globals.isLoggedIn);
        // The server's Login gives the user's record, and here only its balance and outlet are
        // read. machine is compared as a ushort.
        Assert.Equal(Session.Server.State.Login("outlet1", "1234").Balance, Globals.UserMoney);
        Assert.Equal(Session.Server.State.Login("outlet1", "1234").Outlet, (ushort)Globals.machine);
        // The tab bar lives in a clone of CanvasServer, so it is found by the clone name. Each
        // child of HorizontalLine is one tab, named by its menu.
        var line = GameObject.Find("CanvasServer(Clone)").transform.Find("TabBar/HorizontalLine");
        var tabs = new System.Collections.Generic.List<string>();
        foreach (Transform t in line) tabs.Add(t.name);
        foreach (var menu in new[] { "Skill11 G", "Skill11 4D", "Skill11 SPOT 3", "Skill11 H", "SKILL CARD", "SKILL DOT", "Single JP", "Double JP", "Triple JP", "Matka" })
            Assert.Contains(menu, tabs);
    }

    [Fact]
    public void WrongPasswordAndEmptyFieldAreRefused()
    {
        Session.Start();
        // An empty password is refused at once with a message box. The wrong password needs the
        // server's reply, hence the one-second wait before checking that nothing changed.
        Session.Login("outlet1", "");
        Assert.Equal("Enter a UserName and Password", Session.Message());
        Session.Login("outlet1", "9999");
        // With a condition that never holds, Until simply lets one second of frames run.
        Session.Until(() => false, 1);
        Assert.False(Globals.isLoggedIn);
        Assert.Equal("Login", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TabsSwitchByShortcutAndReopeningTheOpenTabIsRefused()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        // A tab is picked with Space, a digit and Space again. Digit 1 names the tab that is
        // already open and is refused, while digit 3 opens PICKTHREE.
        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.Alpha1);
        Host.Frame();
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.Equal(" PAGE ALREADY OPEN ", Session.Message());
        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.Alpha3);
        Host.Frame();
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "PICKTHREE"));
    }

    [Fact]
    public void LeavingATabsGameReachesTheLobbyWithTheSameTabs()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        var line = GameObject.Find("CanvasServer(Clone)").transform.Find("TabBar/HorizontalLine");
        // The tab count is taken first so that the return to Login can be checked for added or
        // lost tabs.
        int tabs = line.childCount;
        Assert.True(Host.Click(line.Find("Single JP").gameObject));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "SingleTargetJP"));
        Host.Frame();
        Host.Click(Host.Find("LevelSelector/Play1"));
        Assert.True(Host.Click(Host.Find("CanvasGame/Main/homeButton")));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "Login"));
        // This second wait confirms the client stays on Login and does not move on into a game.
        Session.Until(() => false, 1);
        Assert.Equal("Login", SceneManager.GetActiveScene().name);
        Assert.Equal(tabs, line.childCount);
    }

    [Fact]
    public void ChangedPasswordIsTheOneTheNextLoginTakes()
    {
        Session.Start();
        Session.Login("newuser", "0000");
        // Logging in as newuser with 0000 brings up the set-password canvas before anything else.
        Assert.True(Session.Until(() => Host.Find("CanvasSetPassword").activeSelf));
        var change = Host.Find("CanvasSetPassword").GetComponent<ChangePasswordScript>();
        Host.Type(change.inputFieldOld.gameObject, "0000");
        Host.Type(change.inputFieldNew.gameObject, "4321");
        Host.Click(change.changepass.gameObject);
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name != "Login"));
        Assert.NotNull(Session.Server.State.Login("newuser", "4321"));

        // Fresh sessions show that the old password now fails and the new one logs in. newuser is
        // not set back, so this flow works only while its password is still 0000.
        Session.Start();
        Session.Login("newuser", "0000");
        Session.Until(() => false, 1);
        Assert.False(Globals.isLoggedIn);
        Session.Start();
        Session.Login("newuser", "4321");
        Assert.True(Session.Until(() => Globals.isLoggedIn));
    }

    [Fact]
    public void TabBarResetPasswordRefusesAWrongOldPasswordThenChangesIt()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        void Reset(string oldPw, string newPw)
        {
            Assert.True(Host.Click(Host.Find("CanvasServer(Clone)/TabBar/resetButton")));
            Host.Type(Host.Find("CanvasServer(Clone)/ResetPasswordCanvas/oldPassword"), oldPw);
            Host.Type(Host.Find("CanvasServer(Clone)/ResetPasswordCanvas/NewPassword"), newPw);
            Assert.True(Host.Click(Host.Find("CanvasServer(Clone)/ResetPasswordCanvas/ButtonOk")));
            // Waits up to 3 seconds for a message box, which both the refusal and the success
            // raise.
            Session.Until(() => Session.Message() != null, 3);
        }
        try
        {
            Reset("1111", "6666");
            Assert.Equal("Invalid User Id Or Password !!", Session.Message());
            // The refusal's box is destroyed so that the next Session.Message reads the new box
            // and not the old one.
            Object.Destroy(GameObject.Find("MsgBox(Clone)"));
            Host.Frame();
            Reset("1234", "6666");
            Assert.Equal("Password  Reset Sucessfuly", Session.Message());
            Assert.NotNull(Session.Server.State.Login("outlet1", "6666"));
        }
        finally { Session.Server.State.ChangePassword(Session.Server.State.Users.First(u => u.Name == "outlet1"), "6666", "1234"); }
    }

    [Fact]
    public void KeepAliveRunsEvery55SecondsAndTheServerMessageArrives()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        // _msgInfo is filled when the server message arrives some time after login.
        Assert.True(Session.Until(() => Globals._msgInfo.Length > 0));
        // Runs 56 seconds. Once the 55-second keep-alive has fired, both counters have restarted
        // and read under 55.
        Host.Run(56);
        Assert.True(NullRequest.counterTime < 55 && NullRequest.krdbTimeOut < 55);
        Assert.True(Client.clientObj.Send_Null_Request());
    }
}
