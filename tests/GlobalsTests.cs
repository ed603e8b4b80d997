/*
 * Checks Globals' static draw schedule, countdown, limit parsing and money texts directly, with no
 * scene loaded. Draws fills DrawTimeArray with ASCII "HHMMSS" rows and offsets ServerTimeDiff so
 * that the server clock reads the wanted time. GetLastDraw or GetLastDrawForTime then reads both.
 * Because these values are shared statics, each test sets what it reads before calling.
 */
using System;
using System.Text;
using Xunit;

/// <summary>Rules of Globals' own methods that the games' draws, limits and money texts rest on.</summary>
public class GlobalsTests
{
    /// <summary>Sets the day's draws ("HHMMSS" rows) and moves the server clock to the given time today.</summary>
    static void Draws(DateTime now, params string[] times)
    {
        // The array gets one row more than the given times, and that row is left unset.
        Globals.DrawTimeArray = new byte[times.Length + 1, 6];
        for (int i = 0; i < times.Length; i++)
            for (int j = 0; j < 6; j++)
                Globals.DrawTimeArray[i, j] = Encoding.ASCII.GetBytes(times[i])[j];
        // This is the offset in whole seconds from the local clock. For example, asking for 10:02
        // today at 09:00 local time gives 3720.
        Globals.ServerTimeDiff = (int)Math.Round((now - DateTime.Now).TotalSeconds);
    }

    [Fact]
    public void BetsGoToTheNextDrawAndAfterTheLastToTomorrowsFirst()
    {
        var today = DateTime.Today;
        // At 10:02 the next draw is 10:05 and the previous one is 10:00. AdvanceDraw then counts
        // 2.
        Draws(today.AddHours(10).AddMinutes(2), "100000", "100500", "101000");
        Globals.GetLastDraw();
        Assert.Equal(today.AddHours(10).AddMinutes(5), Globals.timeLastDraw);
        Assert.Equal(today.AddHours(10), Globals.PrevDrawtime);
        Assert.Equal(2, Globals.AdvanceDraw.Count);

        // At 11:00 every draw of today is past, so the bet goes to tomorrow's 10:00, which is
        // index 0.
        Draws(today.AddHours(11), "100000", "100500", "101000");
        Globals.GetLastDrawForTime();
        Assert.Equal(today.AddDays(1).AddHours(10), Globals.timeLastDraw);
        Assert.Equal(0, Globals.curDrawIndex);
    }

    [Fact]
    public void RemainingTimeStopsAtZeroUntilTheDrawMovesOn()
    {
        Globals.ServerTimeDiff = 0;
        Globals.timeLastDraw = DateTime.Now.AddSeconds(-5);
        // A draw 5 s in the past shows 00:00, not a negative time. A draw 61 min 2 s ahead shows
        // 61 minutes rather than hours.
        Assert.Equal("00:00", Globals.GetRemainingTime());
        Globals.timeLastDraw = DateTime.Now.AddMinutes(61).AddSeconds(2);
        Assert.StartsWith("61:0", Globals.GetRemainingTime());
    }

    [Fact]
    public void LimitsAndMoneyTexts()
    {
        // The spaces and the NUL around 250.0 are ignored, and a blank text gives 0. 2500 shows as
        // 2.5K, and 7 is padded to width 3.
        Assert.Equal(250, Globals.GetLimit("  250.0\0"));
        Assert.Equal(0, Globals.GetLimit("       "));
        Assert.Equal("1234.50", Globals.ConvertToDisplayMoney(1234.5));
        Assert.Equal("2.5K", Globals.GetCoinAmount(2500));
        Assert.Equal("  7", Globals.ConvertToString(7, 3));
    }

    [Fact]
    public void FamilyOfATwoDigitNumberHoldsBothDigitsAndTheirCuts()
    {
        // Each digit's cut is the digit plus 5 mod 10. 11 gives 1 and 6, hence four numbers. 12
        // gives 1, 6, 2 and 7, and these pair into eight numbers.
        Assert.Equal(new[] { 11, 16, 61, 66 }, Globals.Family1(11));
        Assert.Equal(new[] { 12, 17, 21, 26, 62, 67, 71, 76 }, Globals.Family1(12));
    }
}
