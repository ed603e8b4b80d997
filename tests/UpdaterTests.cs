using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The updater's unpack job (CasinoVersionCheck.FileToExtract) on a zip made here; the update server is not
/// reached: the download's end is signalled as WebClient would, and the keystore check in Start stays unmet.</summary>
public class UpdaterTests
{
    [Fact]
    public void UnpackTakesEntriesInsideTheFolderAndRefusesOnesOutsideIt()
    {
        // The updater looks for ../GWINPRINT.zip beside its own working folder.
        string top = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
        string folder = Path.Combine(top, "updates"), app = Path.Combine(folder, "app");
        Directory.CreateDirectory(app);
        using (var zip = ZipFile.Open(Path.Combine(folder, "GWINPRINT.zip"), ZipArchiveMode.Create))
        {
            zip.CreateEntry("GWINPRINT/");
            using (var w = new StreamWriter(zip.CreateEntry("GWINPRINT/version.txt").Open())) w.Write("2.0");
            using (var w = new StreamWriter(zip.CreateEntry("../outside.txt").Open())) w.Write("no");
        }
        string before = Directory.GetCurrentDirectory();
        try
        {
            Directory.SetCurrentDirectory(app);
            Host.Reset();
            var go = Host.NewObject("Updater");
            var check = Host.Add<CasinoVersionCheck>(go);
            check.m_msgBox.SetActive(false); // no update offered: filedownload would not start even past the keystore
            Host.Frame();
            // no percentage set: the server sent no content length, so the download ends short of 100
            typeof(CasinoVersionCheck).GetMethod("client_DownloadFileCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(check, new object[] { null, new AsyncCompletedEventArgs(null, false, null) });
            Host.Frame();

            Assert.Equal("2.0", File.ReadAllText(Path.Combine(folder, "GWINPRINT", "version.txt")));
            Assert.False(File.Exists(Path.Combine(top, "outside.txt")));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(top, true);
        }
    }

    [Fact]
    public void DownloadErrorTakesTheCancelPath()
    {
        Host.Reset();
        var check = Host.Add<CasinoVersionCheck>(Host.NewObject("Updater"));
        check.m_msgBox.SetActive(false);
        Host.Frame();
        Scenes.Set(check, "percentage", 100.0); // all bytes counted, yet the download ends with an error
        typeof(CasinoVersionCheck).GetMethod("client_DownloadFileCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(check, new object[] { null, new AsyncCompletedEventArgs(new IOException("connection reset"), false, null) });
        Host.Frame();

        Assert.Equal("Download Canceled Retry", check.m_downloadMsgText.text);
    }
}
