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
        Assert.Equal(Session.Server.State.Login("outlet1", "1234").Balance, Globals.UserMoney);
        Assert.Equal(Session.Server.State.Login("outlet1", "1234").Outlet, (ushort)Globals.machine);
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
        Session.Login("outlet1", "");
        Assert.Equal("Enter a UserName and Password", Session.Message());
        Session.Login("outlet1", "9999");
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
        GameSwtichOnTab.GameSwtichOnKeyboard(1);
        Assert.Equal(" PAGE ALREADY OPEN ", Session.Message());
        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.Alpha3);
        Host.Frame();
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "PICKTHREE"));
    }

    [Fact]
    public void ChangedPasswordIsTheOneTheNextLoginTakes()
    {
        Session.Start();
        Session.Login("newuser", "0000");
        Assert.True(Session.Until(() => Host.Find("CanvasSetPassword").activeSelf));
        var change = Host.Find("CanvasSetPassword").GetComponent<ChangePasswordScript>();
        Host.Type(change.inputFieldOld.gameObject, "0000");
        Host.Type(change.inputFieldNew.gameObject, "4321");
        Host.Click(change.changepass.gameObject);
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name != "Login"));
        Assert.NotNull(Session.Server.State.Login("newuser", "4321"));

        Session.Start();
        Session.Login("newuser", "0000");
        Session.Until(() => false, 1);
        Assert.False(Globals.isLoggedIn);
        Session.Start();
        Session.Login("newuser", "4321");
        Assert.True(Session.Until(() => Globals.isLoggedIn));
    }

    [Fact]
    public void KeepAliveRunsEvery55SecondsAndTheServerMessageArrives()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Assert.True(Session.Until(() => Globals._msgInfo.Length > 0));
        Host.Run(56);
        Assert.True(NullRequest.counterTime < 55 && NullRequest.krdbTimeOut < 55);
        Assert.True(Client.clientObj.Send_Null_Request());
    }
}
