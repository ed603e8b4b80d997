/*
 * Updates the GWINPRINT program in the folder above the working directory. Start ends any running
 * GWINPRINT process, sets a process-wide certificate check, and starts three coroutines: one
 * begins an asynchronous zip download on one shared WebClient, and the other two attach its
 * progress and completion handlers. Those handlers only set fields, and Update reads them each
 * frame to drive the slider and messages, starting FileToExtract after the first completed
 * download. Extraction writes each zip entry beside the zip, skipping listed names and paths that
 * resolve outside that folder, then launches the new executable and quits. A cancelled or failed
 * download deletes the zip and quits.
 */
using Ionic.Zip;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.ComponentModel;
using System.Linq;

public class CasinoVersionCheck : MonoBehaviour
{
    WWW www;

    //progress bar slider
    public Slider m_progressb;
    public Text m_progressText;
    public Text m_downloadMsgText;
    
    string clientCertPath = "";
    int i;
    bool isUnzipped = false;
    bool m_connect = false;
    public Button m_okBUtton;
    public Button m_redownload;
    bool m_pathCreated = false;
    public GameObject m_msgBox;
    public Image m_fillImage;
    /// <summary>
    /// One client is shared by filedownload, CancelDownload and both handler subscriptions, so all
    /// of them act on the same transfer.
    /// </summary>
    WebClient webClient = new WebClient();
    int RetryMaxCount = 5;
    /// <summary>
    /// Holds the last extraction error message; a non-empty value makes CancelDownload also raise
    /// the cancel flag.
    /// </summary>
    string exception = "";
    private X509Certificate2 adminClient;
    string s = "";
    string keypath;

    void Start()
    {
        keypath = Path.Combine(Application.streamingAssetsPath, "keystore.p12");
        print(Application.dataPath);


        new X509Certificate2(keypath, "<keystore-password>");

        // This callback is process-wide, so every HTTPS request in this process is subject to the
        // check in ValidateServerCertificate.
        ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
        // Removes a zip left by an earlier run before a new one is fetched.
        File.Delete(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT.zip");
        // Ends each running GWINPRINT process, waiting up to one second for each. A process that
        // exits meanwhile or can't be queried throws, and the exception is skipped.
        foreach (Process proc in Process.GetProcesses())
        {
            try
            {
                if (!proc.HasExited)
                {
                    if (proc.ProcessName == "GWINPRINT")
                    {
                        proc.Kill();
                       proc.WaitForExit(1000);
                       
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (Win32Exception)
            {
            }
        }
        // Each coroutine runs to its first yield at once, so the download starts before the
        // progress and completion handlers are attached, all within this frame.
        StartCoroutine(filedownload());
        StartCoroutine(Progress());
        StartCoroutine(DownloadComplete());
    }

    /// <summary>
    /// Appending one separator to the trimmed root stops prefix matches on sibling folders. With
    /// base C:\Apps the root is C:\Apps\, so C:\AppsX\a fails, and C:\Apps\..\x resolves to C:\x
    /// and fails too; the comparison ignores case.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string path)
    {
        string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Accepts a server certificate only when the platform reported no chain, name or availability
    /// errors.
    /// </summary>
    public static bool ValidateServerCertificate(
    object sender,
    X509Certificate certificate,
    X509Chain chain,
    SslPolicyErrors sslPolicyErrors)
    {
        print("valid");
        //Certificate verification
        return sslPolicyErrors == SslPolicyErrors.None;
    }


    /// <summary>
    /// Subscribes the completion handler and yields once; calling it again adds another
    /// subscription.
    /// </summary>
    IEnumerator DownloadComplete()
    {
        webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Launches the executable in the GWINPRINT folder beside the zip, then quits.
    /// </summary>
    public void OkToQuit()
    {
        Process.Start(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT/GWINPRINT.exe");
        Application.Quit();
        
    }

    public IEnumerator filedownload()
    {
        try
        {
            // The download begins only while the message box is active; otherwise the coroutine
            // just yields once.
            if (m_msgBox.activeSelf == true)
            {
                //Adding File object
                new ZipFile().AddFile(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT.zip");
            //Starting file download 
                webClient.DownloadFileAsync(new Uri("https://updates.example/downloadzip/"), Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT.zip");
                m_downloadMsgText.text = "New Version Updating.....";
                print(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT.zip"); 
            }
        }
        catch (WebException e)
        {
            print(e.Message);
            print(e.StackTrace);
        }
        yield return new WaitForEndOfFrame();
    }

    bool m_showProgress = false;
    double bytesIn;
    double totalBytes;
    double percentage;
    int m_callOnce;
    bool m_cancel;
    bool m_downloadFailed;
    bool m_noInternet;
    int retryCount;

    //get the progress of the downloading file
    private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        print(e.ProgressPercentage);
        try
        {
            // The byte counts become doubles so the division is not integer division. For example,
            // 512 of 2048 bytes gives 25.
            bytesIn = double.Parse(e.BytesReceived.ToString());
            totalBytes = double.Parse(e.TotalBytesToReceive.ToString());
            percentage = bytesIn / totalBytes * 100;
            
            // Update starts moving the slider only after the first progress event.
            m_showProgress = true;
        }
        catch (WebException ex)
        {
            print(ex.Message);
        }
    }
    //After completing the download
    private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        try
        {
            // Cancellation also disposes the shared client. A cancel or an error sets the cancel
            // flag, which Update turns into delete-and-quit.
            if (e.Cancelled)
            {

                webClient.Dispose();
                m_cancel = true;
                return;
            }
            if (e.Error != null)
            {
                print(e.Error.Message);
                m_cancel = true;
            }
            else
            {
                m_complete = true;
            }
        }
        catch (WebException ex)
        {
            print(ex);
        }
    } 
    public IEnumerator Progress()
    {
        //Handles changes in file download progress.
        webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
        yield return new WaitForEndOfFrame();
    }
    bool m_complete;
    /// <summary>
    /// CancelAsync makes the completion handler run with Cancelled set. A recorded extraction error
    /// raises the cancel flag directly as well.
    /// </summary>
    public void CancelDownload()
    {
        webClient.CancelAsync();
        if (exception != "")
        {
            m_cancel = true;
        }
    }
    /// <summary>
    /// Restarts the same three coroutines on the shared client and disables the retry button until
    /// the next cancel.
    /// </summary>
    public void ReDownload()
    {
        new WebClient();
        StartCoroutine(filedownload());
        StartCoroutine(Progress());
        StartCoroutine(DownloadComplete());
        m_redownload.interactable = false;
    }
    private void Update()
        {
        if (m_showProgress)
            {
            // Math.Truncate drops the fraction, so 25.7 percent becomes slider value 25 and the
            // text "25%".
            m_progressb.value = int.Parse(Math.Truncate(percentage).ToString());
            m_progressText.text = Convert.ToInt32(m_progressb.value)+"%";
        }
            if (m_complete)
            {
            //for file to be downloadable..
                m_downloadMsgText.text = "Download Complete ";
                m_progressText.text = "";
                m_pathCreated = true;
                // The counter reaches 1 here, and the check below starts extraction in the same
                // frame, raising it to 2. Any later completion pushes it past 1, so only the first
                // completion extracts.
                m_callOnce ++;
                m_complete = false;
            }
            if (m_cancel)
            {
                m_downloadMsgText.text = "Download Canceled Retry";
                File.Delete(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT.zip");
                m_redownload.interactable = true;
                m_cancel = false;
                // The message and button change are set just before the application quits.
                Application.Quit();
            }
            if (m_callOnce == 1)
            {
                m_callOnce++;
                StartCoroutine(FileToExtract());
            }


        }
        /// <summary>
        /// Cancels any transfer still running and removes the partial zip on exit.
        /// </summary>
        private void OnApplicationQuit()
        {
        CancelDownload();
        File.Delete(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT.zip");

    }

/// <summary>
/// Ends GWINPRINT processes again, then unpacks the zip from the folder above the working directory
/// into that same folder.
/// </summary>
public IEnumerator FileToExtract()
{
        
        foreach (Process proc in Process.GetProcesses())
        {
            try
            {
                if (!proc.HasExited)
                {
                    if (proc.ProcessName == "GWINPRINT")
                    {
                        proc.Kill();
                        proc.WaitForExit(1000);
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (Win32Exception)
            {
            }
        }
            string zipFileToExtractPath = "";
        zipFileToExtractPath = Directory.GetParent(Directory.GetCurrentDirectory()).ToString();
        zipFileToExtractPath += "/GWINPRINT.zip";

        try
        {
            // The flag is cleared at once, so the extraction body runs once per completed
            // download.
            if (m_pathCreated == true)
            {
         m_pathCreated = false;
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileToExtractPath)))
                {
                    ZipEntry theEntry;
                    // GetNextEntry moves to the next entry and returns null after the last one;
                    // Read below returns only that entry's data.
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        Console.WriteLine(theEntry.FileName);
                        string directoryName = System.IO.Path.GetDirectoryName(theEntry.FileName);
                       
                        // An entry whose file-name part is empty ends in a separator and is
                        // treated as a folder.
                        if (Path.GetFileName(theEntry.FileName) != String.Empty)
                        {
                            //Preserve folder structure
                            string zipPath = System.IO.Path.GetDirectoryName(zipFileToExtractPath);
                            zipPath = zipPath + "/" + theEntry.FileName;
                            
                            UnityEngine.Debug.Log("Unzipping: " + zipPath);
                            m_downloadMsgText.text = zipPath;

                            // The entry is written only when its resolved path stays under the
                            // zip's folder and contains none of the listed names.
                            if (IsInsideFolder(System.IO.Path.GetDirectoryName(zipFileToExtractPath), zipPath) && !zipPath.Contains("Install.exe") && !zipPath.Contains("Install_Data") && !zipPath.Contains("D3D12Core.dll") && !zipPath.Contains("D3D12Core.dll") && !zipPath.Contains("mono-2.0-bdwgc.dll") && !zipPath.Contains("MonoPosixHelper.dll") && !zipPath.Contains("UnityCrashHandler32.exe") && !zipPath.Contains("UnityPlayer.dll"))
                            {
                                byte[] data = new byte[2048];

                                //Create File
                                File.Create(zipPath).Dispose();
                                // The Create above truncates an existing file to zero length, so a
                                // shorter new file leaves no old bytes behind. Create throws if
                                // the entry's folder doesn't exist, and that exception lands in
                                // the catch below.
                                using (FileStream streamWriter = File.Open(zipPath, FileMode.OpenOrCreate))
                                {
                                    int size = 2048;
                                    while (true)
                                    {
                                        // Copies 2048-byte blocks until Read returns 0 at the end
                                        // of the entry.
                                        size = s.Read(data, 0, data.Length);
                                        if (size > 0)
                                        {
                                            streamWriter.Write(data, 0, size);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (directoryName.Length > 0)
                        {
                            // Folder entries are created under the same parent folder, and only
                            // when they resolve inside it.
                            string dirPath = Directory.GetParent(Directory.GetCurrentDirectory()) + "/" + directoryName;
                            if (IsInsideFolder(Directory.GetParent(Directory.GetCurrentDirectory()).ToString(), dirPath))
                            {
                                Directory.CreateDirectory(dirPath);
                            }
                        }
                    }
                    m_downloadMsgText.text = "Download Completed. Update is in progress, Please wait !!!";

                    // Runs only after every entry has been processed without an exception.
                    Process.Start(Directory.GetParent(Directory.GetCurrentDirectory()) + "/GWINPRINT/GWINPRINT.exe");
                    Application.Quit();  
                   
                }
            }
        }
        catch (Exception ex)
        {
            // Appends the error to the current text and records it so that a later CancelDownload
            // also raises the cancel flag. The application stays open in this case.
            m_downloadMsgText.text = m_downloadMsgText.text + ex.Message + "Error in auto-update. Please Install GWINPRINT manually from \nhttps://download.example/";
            exception = ex.Message;
        }
        yield return new WaitForEndOfFrame();
    }
}
