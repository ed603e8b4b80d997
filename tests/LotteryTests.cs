/*
 * Drives the 4-digit lottery-table screen and the 4-digit grid screens through their buttons and
 * fields after a real login, then checks the sale as the shared server stored it: its draws,
 * codes, patterns, quantities and the user's balance. OpenHeat and Open4D reach a screen from the
 * tab bar. Stakes and TableArray read the screen's stake grid, and Printed reads printed.txt,
 * whose growth shows a ticket was printed. Tests count the server's tickets before buying, and
 * Sold waits for one more, so the sale is the last ticket.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The 4-digit lottery-table screen (TableLottery on LOTTERY_GAMEHANDLER), tab "Skill11 H" = HEATSKILL4D.</summary>
public class LotteryTests
{
    static void OpenHeat()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Host.Frame(); Host.Frame(); // the first game's Start, which its exit on the tab switch needs
        GameSwtichOnTab.OnOffTabs(true); // as a game's start shows the tab bar again
        Assert.True(Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 H")));
        // Waits for TableLottery.instance as well as the scene, because the tests read the
        // instance right after.
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "HEATSKILL4D" && TableLottery.instance != null));
        Host.Frame(); Host.Frame();
    }

    /// <summary>LotteryArray (internal): the stake of every number 0000-9999.</summary>
    static int[] Stakes() => (int[])typeof(LOTTERY_GAMEHANDLER).GetField("LotteryArray",
        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(TableLottery.instance);

    /// <summary>
    /// Reads as empty before anything has been printed, so lengths taken before a sale start at 0.
    /// </summary>
    static string Printed => File.Exists(Path.Combine(Application.dataPath, "printed.txt")) ? File.ReadAllText(Path.Combine(Application.dataPath, "printed.txt")) : "";

    /// <summary>Opens the advance draw list by its button, picks today's first two draws and confirms; their times.</summary>
    internal static string[] TwoAdvanceDraws(string button)
    {
        // The times are the first two toggles' labels with colons and spaces removed, so that they
        // compare with the ticket's DrTime.
        Host.Click(Host.Find(button));
        var advance = Host.Find("SPOT3Advance").GetComponent<SPOTAdvanceDraw>();
        Host.Click(advance.ToggleList_Today[0].gameObject);
        Host.Click(advance.ToggleList_Today[1].gameObject);
        var times = advance.ToggleList_Today.Take(2).Select(x => x.GetComponent<SPOTAdvElement>().Time.Replace(":", "").Trim()).ToArray();
        Host.Click(Host.Find("SPOT3Advance/OK"));
        return times;
    }

    /// <summary>
    /// Waits up to 5 seconds for the server's ticket count to pass the count taken before the buy.
    /// It gives null if no sale arrived.
    /// </summary>
    static GameServer.Ticket Sold(int before) => Session.Until(() => Session.Server.State.Tickets.Count > before, 5)
        ? Session.Server.State.Tickets.Last() : null;

    [Fact]
    public void HeatSkillStakesOfTwoSeriesGoOutAsOneSaleForTwoAdvanceDrawsAndTheSheetShowsTheDraw()
    {
        OpenHeat();
        var user = Session.Server.State.Login("outlet1", "1234");
        double balance = user.Balance;
        int sold = Session.Server.State.Tickets.Count, printed = Printed.Length;
        // The x is dropped, so cell 5 of series 0 takes 10. It is sold under code 0009 with
        // pattern '005 '.
        Host.Type(Host.Find("Game/Table/5"), "1x0"); // the cell takes digits only
        Host.Click(Host.Find("Game/Series/Lots/2"));
        Host.Click(Host.Find("Game/SubSeries/Lots/3"));
        // Series 2 with sub-series 3 makes cell 7 the number 2307, sold under code 2029 with
        // pattern '307 '.
        Host.Type(Host.Find("Game/Table/7"), "4");
        Assert.Equal("2307", Host.Find("Game/Table/7/Number").GetComponent<TMP_Text>().text);
        // The total is 10 + 4 = 14.
        Assert.Equal(14, TableLottery.instance.TOTALQTY);
        var times = TwoAdvanceDraws("Game/AdvanceBtn");
        // Two draws double the quantity to 28. At a rate of 2 the amount is 56.00.
        Assert.Equal(("28", "56.00"), (Text("Game/TotalQtyText"), Text("Game/TotalAmountText")));
        Host.Click(Host.Find("Game/PlayBtn"));
        var t = Sold(sold);
        Assert.NotNull(t);
        Assert.Equal(times.SelectMany(x => new[] { (x, "0009", "005 ", 10), (x, "2029", "307 ", 4) }),
            t.Draws.SelectMany(d => d.Bets.Select(b => (d.DrTime, d.LtCode, b.Pattern, b.Qty))));
        // The cost is draws × quantity × rate = 2 × 14 × 2 = 56.
        Assert.Equal(balance - 2 * 14 * 2, user.Balance);
        // The print since the test began holds '005  *  10' once per draw. Splitting on it
        // therefore gives 3 parts.
        Assert.True(Session.Until(() => Printed.Length > printed && Printed.Substring(printed).Split("005  *  10").Length == 3, 5));
        // Selling leaves every stake at 0.
        Assert.Equal(0, Stakes().Sum());

        // the result sheet: the day is picked on the calendar; a row is one draw with its ten hundred-block numbers
        var r = Session.Server.State.DrawNow("2029");
        // Waits for a result row showing 2029's first drawn number.
        Assert.True(Session.Until(() => TableLottery.instance.Results.Any(x => x.activeSelf
            && x.transform.GetChild(0).GetComponent<TMP_Text>().text == r.Numbers[0]), 5));
        Host.Click(Host.Find("Game/ResultBtn"));
        Host.Click(Host.Find("ResultCanvas/CalenderOpenBtn"));
        Host.Click(Host.Find("DatePickerCanvas/Dates").GetComponentsInChildren<UnityEngine.UI.Toggle>()
            .First(x => x.GetComponent<UnityEngine.UI.Text>().text == Globals.ServerDateTime.Day.ToString() && x.interactable).gameObject);
        Assert.Empty(Session.Exceptions(() => Host.Click(Host.Find("DatePickerCanvas/OK")))); // no listener here: the event goes unheard
        Host.Click(Host.Find("ResultCanvas/OKbtn"));
        Assert.Equal(Globals.ServerDateTime.Date.ToString(), Text("ResultCanvas/ResultSectionDate")); // the picked day, no time
        Host.Click(Host.Find("ResultCanvas/Result/Series/3")); // 2000
        // A row's time is the draw's first four digits with a colon, so 100500 becomes 10:05. Its
        // result is each number followed by '  |   '.
        Assert.Contains(Host.Find("ResultCanvas/Result/List/Content").GetComponentsInChildren<Velvero.FDDyanamicScrollviewElement>(),
            x => x.Dr_time.text == r.DrTime.Substring(0, 4).Insert(2, ":") && x.Res.text == string.Concat(r.Numbers.Select(n => n + "  |   ")));
    }

    [Fact]
    public void RowsFamilyAndLuckyPickFillTheBlockOnScreenAndAStakeOverTheBalanceIsRefused()
    {
        OpenHeat();
        var table = TableLottery.instance;
        Host.Click(Host.Find("Game/Series/MultiToggle"));
        Host.Click(Host.Find("Game/Series/IndivitualToggle")); // back to one series at a time
        Assert.Equal(LotteryState.Indivitual, GameLottery.instacne.lotteryState);
        // Row 2 with 3 puts 3 on each of 20–29 within the block's 0–99, and nowhere else.
        Host.Type(Host.Find("Game/Rows/2"), "3");
        Assert.Equal(Enumerable.Range(20, 10), Enumerable.Range(0, 100).Where(i => Stakes()[i] == 3));
        Host.Click(Host.Find("Game/ClearBtn"));
        Assert.Equal(0, Stakes().Sum());
        // a negative amount stakes nothing (pasted: typing stops at the lone '-', which int.Parse refuses)
        foreach (var field in new[] { "Game/Cols/1", "Game/Rows/2", "Game/Table/55" })
        {
            Host.Find(field).GetComponent<TMP_InputField>().text = "-5";
            Assert.Equal(0, Stakes().Sum());
        }
        Host.Click(Host.Find("Game/ClearBtn"));

        // With family on, a stake typed on 12 goes to each of the eight numbers of
        // Globals.Family1(12).
        table.FamilyToggle.isOn = true;
        Host.Type(Host.Find("Game/Table/12"), "1");
        Assert.Equal(new[] { 12, 17, 21, 26, 62, 67, 71, 76 }, Enumerable.Range(0, 100).Where(i => Stakes()[i] == 1));
        table.FamilyToggle.isOn = false;
        Host.Click(Host.Find("Game/ClearBtn"));

        // Lucky pick with count 5 and amount 2 puts 2 on five numbers of the block.
        Host.Click(Host.Find("Game/LuckPickBtn"));
        Host.Type(Host.Find("LuckyPick/Panel/Box/Count"), "5");
        Host.Type(Host.Find("LuckyPick/Panel/Box/Amount"), "2");
        Host.Click(Host.Find("LuckyPick/Panel/Box/OK"));
        Assert.Equal(5, Stakes().Count(q => q == 2));

        // 999 on column 0 costs more than the balance, so Play is refused with a message.
        Host.Type(Host.Find("Game/Cols/0"), "999");
        Host.Click(Host.Find("Game/PlayBtn"));
        Assert.Equal("Low Balance Bet Not Placed ...!", Session.Message());
    }

    // ---- the 4-digit grid screens (GameManager4D): "Skill11 4D" opens FOUR_DIGIT_S3, whose screen buttons (tag =
    // GameSwtichOnTab._sceneinfo index) open FOUR_DIGIT (1) and FOUR_DIGIT_Screen3 (2)

    static GameManager4D Open4D(int screen, string scene)
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Host.Frame(); Host.Frame(); // the first game's Start, which its exit on the tab switch needs
        GameSwtichOnTab.OnOffTabs(true); // as a game's start shows the tab bar again
        Assert.True(Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 4D")));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "FOUR_DIGIT_S3" && TableLottery.instance != null));
        Host.Frame();
        Assert.True(Host.Click(Host.Find("Game/Screens/" + screen + "/SceneChange")));
        // Also waits for objgameManager4D, whose TableArray and Result the tests read.
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == scene && GameManager4D.objgameManager4D != null));
        Host.Frame(); Host.Frame();
        return GameManager4D.objgameManager4D;
    }

    static string Text(string path) => Host.Find(path).GetComponent<TMP_Text>().text;

    [Fact]
    public void TheLobbysFourDigitMenuClickedTwiceKeepsOneCopyOfItsCodesAndTheTabOpens()
    {
        Session.Start();
        Session.Login("outlet1", "1234");
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "DOUBLEJP"));
        Assert.True(Host.Click(Host.Find("CanvasGame/Main/Exitbutton"))); // back to the lobby
        Assert.True(Session.Until(() => Host.Find("Lobby/PanelList/Skill11 4D") != null));
        // The second click is the point: it must not append the menu's codes to FOURDIGITLIST a
        // second time.
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/Skill11 4D")));
        Assert.True(Host.Click(Host.Find("Lobby/PanelList/Skill11 4D")));
        Assert.Equal(10, Globals.FOURDIGITLIST.Count); // one copy of the menu's 4D codes, which the lobby's 4D button reads
        GameSwtichOnTab.OnOffTabs(true); // as a game's start shows the tab bar again
        // With the list already filled, clicking the tab raises nothing. The list still holds 10
        // after the scene opens.
        Assert.Empty(Session.Exceptions(() => Host.Click(Host.Find("CanvasServer(Clone)/TabBar/HorizontalLine/Skill11 4D"))));
        Assert.True(Session.Until(() => SceneManager.GetActiveScene().name == "FOUR_DIGIT_S3" && TableLottery.instance != null));
        Assert.Equal(10, Globals.FOURDIGITLIST.Count);
    }

    [Fact]
    public void FourDigitStakesOfTwoSeriesGoOutAsOneSaleAndTheDrawAndHistoryShow()
    {
        var gm = Open4D(1, "FOUR_DIGIT");
        var user = Session.Server.State.Login("outlet1", "1234");
        double balance = user.Balance;
        int sold = Session.Server.State.Tickets.Count;
        // Buying with an empty grid is refused with a message, and no sale is made.
        Host.Click(Host.Find("Game/Buy"));
        Assert.Equal("Place Bet First Then Submit", Session.Message());

        // Cell 5 of block 0 takes 2 (0005), and after picking block 3, cell 7 takes 4 (0307).
        Host.Type(Host.Find("Game/Table/5"), "2");
        Host.Click(Host.Find("Game/Blocks/3"));
        Host.Type(Host.Find("Game/Table/7"), "4");
        Assert.Equal("0307", Text("Game/Table/7/Number"));
        Host.Click(Host.Find("Game/Series/3"));
        Host.Type(Host.Find("Game/Table/1"), "1");
        // After switching to series 3, cell 1 is the number 3001.
        Assert.Equal("3001", Text("Game/Table/1/Number"));
        // 2 + 4 + 1 = 7 units, at 2 each, make 14.
        Assert.Equal(("7", "14"), (Text("Game/TotalQty"), Text("Game/TotalAmount")));
        Host.Click(Host.Find("Game/Buy"));
        var t = Sold(sold);
        Assert.NotNull(t);
        // Series 0 sells under 0009 and series 3 under 3039. Each bet's pattern is the last three
        // digits and a space, and every code goes to the one current draw time.
        Assert.Equal(new[] { ("0009", "005 ", 2), ("0009", "307 ", 4), ("3039", "001 ", 1) },
            t.Draws.SelectMany(d => d.Bets.Select(b => (d.LtCode, b.Pattern, b.Qty))));
        Assert.All(t.Draws, d => Assert.Equal(t.Draws[0].DrTime, d.DrTime));
        // With a single draw the cost is just the 14 shown.
        Assert.Equal(balance - 14, user.Balance);
        Assert.True(Session.Until(() => Printed.Contains("307  *   4"), 5));
        Assert.Equal(0, gm.TableArray.Cast<int>().Sum());

        // every rate toggle (renamed to its rate) prices the grid
        Host.Type(Host.Find("Game/Table/5"), "3");
        foreach (Transform rate in Host.Find("Game/Rates").transform)
        {
            Host.Click(rate.gameObject);
            // The amount is 3 times the rate the toggle is named after, so a toggle named 5 gives
            // 15.
            Assert.Equal((3 * int.Parse(rate.name)).ToString(), Text("Game/TotalAmount"));
        }
        Host.Click(Host.Find("Game/Clear"));

        // 3039 is series 3's code, the active series after the sale.
        var r = Session.Server.State.DrawNow("3039");
        Assert.True(Session.Until(() => gm.Result.Any(x => x.activeSelf && x.transform.GetChild(0).GetComponent<TMP_Text>().text == r.Numbers[0]), 5));
        Host.Click(Host.Find("Game/Result"));
        Assert.True(Host.Find("ResultCanvas").GetComponent<Canvas>().enabled);
        Assert.Contains(Host.Find("ResultCanvas/List/Content").GetComponentsInChildren<TMP_Text>(), x => x.text == r.Numbers[0]);
        // its calendar: the picked day is the sheet's date
        Assert.True(Host.Click(Host.Find("ResultCanvas/calenderbtn")));
        Host.Click(Host.Find("DatePickerCanvas/Dates").GetComponentsInChildren<UnityEngine.UI.Toggle>()
            .First(x => x.GetComponent<UnityEngine.UI.Text>().text == Globals.ServerDateTime.Day.ToString() && x.interactable).gameObject);
        Host.Click(Host.Find("DatePickerCanvas/OK"));
        Assert.Equal(Globals.ServerDateTime.ToString("dd-MMM-yyyy"), Host.Find("ResultCanvas/m_DateText").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void FourDigitAdvanceDrawsSellTheStakeForEachChosenDraw()
    {
        Open4D(1, "FOUR_DIGIT");
        var user = Session.Server.State.Login("outlet1", "1234");
        double balance = user.Balance;
        int sold = Session.Server.State.Tickets.Count;
        Host.Type(Host.Find("Game/Table/5"), "2");
        // One cell of 2 over two chosen draws makes quantity 4 and amount 8, and the notification
        // counts 2 draws.
        var times = TwoAdvanceDraws("Game/Advance");
        Assert.Equal("2", Host.Find("Game/AdvDrawNotification/Count").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(("4", "8"), (Text("Game/TotalQty"), Text("Game/TotalAmount")));
        Host.Click(Host.Find("Game/Buy"));
        var t = Sold(sold);
        Assert.NotNull(t);
        // Each chosen draw gets the same bet: pattern '005 ', quantity 2.
        Assert.Equal(times.Select(x => (x, "005 ", 2)), t.Draws.SelectMany(d => d.Bets.Select(b => (d.DrTime, b.Pattern, b.Qty))));
        Assert.Equal(balance - 8, user.Balance);
    }

    [Fact]
    public void FourDigitScreen3RowsColumnsFamilyAndLuckyPickFillTheGridAndAStakeOverTheBalanceIsRefused()
    {
        var gm = Open4D(2, "FOUR_DIGIT_Screen3");
        // Reads series 0's hundred stakes from TableArray.
        int[] Row0() => Enumerable.Range(0, 100).Select(i => gm.TableArray[0, i]).ToArray();
        Host.Type(Host.Find("Game/Rows/3"), "5");
        Host.Type(Host.Find("Game/Cols/7"), "1");
        // Row and column stakes add up: 37 holds 6, the rest of 30–39 hold 5, the rest of x7 hold
        // 1, and all others hold 0.
        Assert.Equal(Enumerable.Range(0, 100).Select(i => (i / 10 == 3 ? 5 : 0) + (i % 10 == 7 ? 1 : 0)), Row0());
        Host.Click(Host.Find("Game/Clear"));
        Assert.Equal(0, Row0().Sum());

        // With family 0 on, 2 on 27 spreads to 22, 27, 72 and 77: each digit and its cut, 2 and 7.
        Host.Click(Host.Find("Game/Family/0"));
        Host.Type(Host.Find("Game/Table/27"), "2");
        Assert.Equal(new[] { 22, 27, 72, 77 }, Enumerable.Range(0, 100).Where(i => Row0()[i] == 2));
        Host.Click(Host.Find("Game/LuckyPick"));
        // Lucky pick is refused while a family toggle is on, so the toggle is turned off and the
        // grid cleared first.
        Assert.Equal("Please Close Family Toggle First ..! ", Session.Message());
        Host.Click(Host.Find("Game/Family/0"));
        Host.Click(Host.Find("Game/Clear"));
        Host.Click(Host.Find("Game/LuckyPick"));
        Host.Type(Host.Find("LuckyPick/Panel/Box/Count"), "4");
        Host.Type(Host.Find("LuckyPick/Panel/Box/Amount"), "2");
        Host.Click(Host.Find("LuckyPick/Panel/Box/OK"));
        // Count 4 with amount 2 leaves four numbers holding 2.
        Assert.Equal(4, Row0().Count(q => q == 2));

        // 999 on each number of row 0 costs more than the balance.
        Host.Type(Host.Find("Game/Rows/0"), "999");
        Host.Click(Host.Find("Game/Buy"));
        Assert.Equal("Low Balance", Session.Message());

        // the three columns are series 0-2; a draw of the active series refreshes them (the other tests sell on 0009)
        Host.Click(Host.Find("Game/Series/1"));
        // Series 0, 2 and 3 sell as 0009, 2029 and 3039, so series 1 is 1019. Its first number
        // shows in a result row's second child.
        var r = Session.Server.State.DrawNow("1019");
        Assert.True(Session.Until(() => gm.Result.Any(x => x.activeSelf && x.transform.GetChild(1).GetComponent<TMP_Text>().text == r.Numbers[0]), 5));

        // all series (the multi toggle turns on all ten): the grid's stake goes to each, so the cost, though not the
        // quantity, is over the balance
        Host.Click(GameObject.Find("MsgBox(Clone)")); // closes the refusal above
        Host.Frame();
        Host.Click(Host.Find("Game/AllSeries"));
        Host.Click(Host.Find("Game/AllSeries/MultiToggle"));
        // A cell takes a fifteenth of the balance, so its quantity fits. Sent to ten series at 2
        // it does not: at a balance of 1500 the cell takes 100, and ten series cost 2000.
        Host.Type(Host.Find("Game/Table/5"), ((int)Globals.UserMoney / 15).ToString());
        Host.Click(Host.Find("Game/Buy"));
        Assert.Equal("Low Balance", Session.Message());
    }
}
