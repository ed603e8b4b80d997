/*
 * Shows a day-by-day sale report for a chosen range and prints it. ShowList checks the From and To
 * labels and fetches KRDB.saleReport. It then adds one row per day with play, win, difference and
 * cancel values, keeps running totals and appends the same figures to printstringdata as "--"
 * separated segments. printReport hands that buffer to CallPrintExe, which writes one line per
 * segment to a temp file, runs Printer.exe on it and saves the RAWDATA trace to a log file. The
 * print button is enabled only after a range that returned rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using Drarolia.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class FB_RepoertInistate : MonoBehaviour
{
    public TMP_Text TotalWin;
    public TMP_Text TotalPlayed;
    public TMP_Text TotalDiffeence;
    public TMP_Text Fromdate;
    public TMP_Text Todate;
    public TMP_Text DateLabel;
    /// <summary>
    /// Set in Awake so other scripts can reach the active report.
    /// </summary>
    public static FB_RepoertInistate obj_FBReportinistate;


    public Canvas reportCanvas;
    public GameObject prefab;
    public GameObject ScrolliveiwParent;
    public GameObject ItemsSeen;
    public Button FromCalenderbtn;

    public Button ToCalenderbtn;
    public Button Showbtn;
    public Button printButton;

    /// <summary>
    /// ShowList clears this list and gives it a single "A" entry; BarcodePrint writes a list of
    /// this kind to the Ticket file.
    /// </summary>
    private List<string> contents = new List<string>();
    /// <summary>
    /// Text trace of the last report and print run, reset by ShowList and written out by LogWriter
    /// at the end of CallPrintExe. It is static, so every instance shares it.
    /// </summary>
    public static string RAWDATA = "";
    public static string logPath = "";
    private StringBuilder printstringdata;

    /// <summary>
    /// Writer for the log file, which LogWriter opens and closes on each call.
    /// </summary>
    public StreamWriter w;


    void Awake()
    {
        obj_FBReportinistate = this;
    }

    void Start()
    {


    }

    /// <summary>
    /// Opens the panel and builds the list only when ReportSelection_Count is 0.
    /// </summary>
    public void Ok_click()
    {
        if (ReportSheetClosed.ReportSelection_Count == 0)
        {
            ItemsSeen.SetActive(true);
            ShowList();
        }
    }


    DateTime CurentDate = System.DateTime.Today;

    public void ShowList()
    {
        // A new buffer is made on each call, so a print always holds just the latest list.
        printstringdata = new StringBuilder();

        RAWDATA = "";
        if (Fromdate.text == "From" || Todate.text == "To")
        {
            MessageBox.Show("Please Select date and Try again!");
            printButton.interactable = false;
            return;
        }

        // Throws FormatException for text the current culture cannot parse as a date.
        DateTime d1 = Convert.ToDateTime(Fromdate.text);
        DateTime d2 = Convert.ToDateTime(Todate.text);

        // The placeholder labels "From" (4 characters) and "To" (2) fail this length test.
        if (FromCalenderbtn.transform.GetChild(0).GetComponent<TMP_Text>().text.Length > 4 && ToCalenderbtn.transform.GetChild(0).GetComponent<TMP_Text>().text.Length > 4)
        {

            // Index 0 stays as the list's first child. Destroy takes effect at the end of the
            // frame, so childCount holds steady during the loop.
            for (int i = 1; i < ScrolliveiwParent.transform.childCount; i++)
            {
                Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
            }

            print(Globals.Fromdate.Date.ToString() + Globals.Todate.Date.ToString());

            if (d1.Date > Globals.GetServerTime() || d2.Date > Globals.GetServerTime())
            {
                MessageBox.Show("Please Correct the dates and Try again!");
                printButton.interactable = false;
                return;
            }

            // Compares the full values, including the time of day.
            if (d1 > d2)
            {
                MessageBox.Show("Please Correct the dates Order and Try again!");
                printButton.interactable = false;
                return;
            }

            // The seven-day check uses Globals.Fromdate and Globals.Todate rather than the parsed
            // labels. A difference of 7 or more whole days is rejected, so the 1st to the 7th
            // passes and the 1st to the 8th does not.
            TimeSpan diffResult = (Globals.Todate).Subtract(Globals.Fromdate.Date);

            if (diffResult.Days >= 7)
            {
                MessageBox.Show("Please Select Date Range within 7 Days  !");
                printButton.interactable = false;
                return;
            }



            KRDB.saleReport = KRDB.objKrdb.LoadSaleReport(Globals.machine, d1, d2);

            // Totals start at 0 and are shown as "0" before any row is added, so an empty report
            // displays zeros.
            double total = 0, totalClaimed = 0, totalDifference = 0;
            TotalDiffeence.text = ((totalDifference)).ToString();
            TotalPlayed.text = ((total)).ToString();
            TotalWin.text = ((totalClaimed)).ToString();

            // The three header segments are added only when the report has rows, so an empty
            // result leaves printstringdata empty and the print button off.
            if (KRDB.saleReport.Length != 0)
            {
                RAWDATA += "Report  Enter ....";
                printButton.interactable = true;


                contents.Clear();
                printstringdata.Append("         GwinP" + "--");
                RAWDATA += "\nGWIN P....";
                printstringdata.Append(" [For Amusement Only]" + "--");
                RAWDATA += "\n[For Amusement Only]....";
                printstringdata.Append(("        " + Globals.UserName) + "--");
                RAWDATA += "\nUserName...." + Globals.UserName;
            }
            else
            {
                printButton.interactable = false;
            }

            for (int i = 0; i < KRDB.saleReport.Length; i++)
            {

                GameObject obj1 = Instantiate(prefab);

                obj1.SetActive(true);

                obj1.transform.SetParent(ScrolliveiwParent.transform, false);

                // The date is built from the row's year, month and day, then shown as yyyy-MM-dd
                // on screen and dd/MM/yyyy in print.
                DateTime currentdate = new DateTime((int)KRDB.saleReport[i].date.year, (int)KRDB.saleReport[i].date.month, (int)KRDB.saleReport[i].date.day);

                obj1.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = currentdate.ToString("yyyy-MM-dd");
                obj1.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.get2Decimal(KRDB.saleReport[i].Purchase).ToString();
                obj1.transform.GetChild(2).GetChild(0).GetComponent<TMP_Text>().text = Globals.get2Decimal(KRDB.saleReport[i].claim).ToString();
                // The difference uses the rounded values, e.g. Purchase 500 and claim 120 show
                // 380. The totals below add the same rounded figures, so they match the rows.
                obj1.transform.GetChild(3).GetChild(0).GetComponent<TMP_Text>().text = (Globals.get2Decimal(KRDB.saleReport[i].Purchase) - Globals.get2Decimal((KRDB.saleReport[i].claim))).ToString();
                obj1.transform.GetChild(4).GetChild(0).GetComponent<TMP_Text>().text = KRDB.saleReport[i].Cancel.ToString();

                total += (Globals.get2Decimal(KRDB.saleReport[i].Purchase));
                totalClaimed += (Globals.get2Decimal(KRDB.saleReport[i].claim));
                totalDifference += (Globals.get2Decimal(KRDB.saleReport[i].Purchase)) - (Globals.get2Decimal(KRDB.saleReport[i].claim));
                TotalDiffeence.text = ((totalDifference)).ToString();
                TotalPlayed.text = ((total)).ToString();
                TotalWin.text = ((totalClaimed)).ToString();
                string datetime = currentdate.ToString("dd/MM/yyyy");





                RAWDATA += "\ndaata count" + i.ToString();

                // Reads back the cell texts just written, so the printed figures match the screen.
                // Each day gives five segments, with each label padded to 11 characters and each
                // value right-aligned in 10.
                printstringdata.Append(("       " + (datetime).ToString().PadLeft(10)) + "--" + "Play Pts.".PadRight(11) + ":" + ((obj1.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text).ToString()).PadLeft(10) + "--" + "Win Pts.".PadRight(11) + ":" + (obj1.transform.GetChild(2).GetChild(0).GetComponent<TMP_Text>().text).PadLeft(10) + "--" + "Pts Diff".PadRight(11) + ":" + (obj1.transform.GetChild(3).GetChild(0).GetComponent<TMP_Text>().text).PadLeft(10) + "--" + "Cancel Pts.".PadRight(11) + ":" + (obj1.transform.GetChild(4).GetChild(0).GetComponent<TMP_Text>().text).PadLeft(10));

                // Closes the day's last segment so the next day starts on a new printed line.
                printstringdata.Append("--");

            }
            RAWDATA += "\ndaata Complete";

            contents.Add("A");
        }
        else
        {
            MessageBox.Show("Please Select date and Try again!");
            printButton.interactable = false;
        }
    }


    /// <summary>
    /// Names the temp file from server seconds and milliseconds and writes one line per non-empty
    /// "--" separated segment. It then starts Printer.exe with "GWINP~1~" and the file path,
    /// reading its output to the end before waiting for exit. A missing Printer.exe only shows a
    /// message; the write and the start still run, and the start failure is caught and recorded.
    /// Each step is appended to RAWDATA, which LogWriter writes out last.
    /// </summary>
    void CallPrintExe(string Printdata, StringBuilder printstr)
    {
        RAWDATA += "\nEnter Printt MEtod";
        var Path = System.IO.Path.GetTempPath();
        RAWDATA = RAWDATA + "\ntemp path  " + Path;
        string PrintWIP_File = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        RAWDATA = RAWDATA + "\ntemp file  " + PrintWIP_File;
        string newFilename = Path + PrintWIP_File;
        RAWDATA = RAWDATA + "\nall path  " + newFilename;
        Printdata = "GWINP~1~" + Path + PrintWIP_File;
        RAWDATA = RAWDATA + "\nprint data " + Printdata;
        var printerPath = Application.dataPath + "/Printer.exe";

        Debug.Log(Path + PrintWIP_File);

        if (File.Exists(newFilename))
        {
            File.Delete(newFilename);
            RAWDATA += "\nSame name File exit so delt frist ..";
        }
        else
        {
            Debug.Log("File Not exits");
            RAWDATA += "\nFile not exit so we can fill data..";
        }

        if (!File.Exists(printerPath))
        {
            MessageBox.Show("Printer Exe Not Found .. ");
            RAWDATA += "\nPrinter exe Not Found.";
        }

        else
        {
            RAWDATA += "\nPrinter exe Found.";
        }


        // Passing false overwrites any file of this name.
        var wr = new StreamWriter(newFilename, false);
        string str1 = printstr.ToString();
        string[] arr1 = str1.Split(new[] { "--", "---" }, StringSplitOptions.RemoveEmptyEntries);
        RAWDATA += "\nOpen writer ";
        for (int i = 0; i < arr1.Length; i++)
        {
            RAWDATA += ("\n" + arr1[i]);
            wr.WriteLine(arr1[i]);
        }

        wr.Close();
        RAWDATA += "\nClose writer ";
        Debug.Log(Printdata);
        try
        {
            ProcessStartInfo procStartInfo = new ProcessStartInfo(printerPath, Printdata);
            RAWDATA += "\nGO TO  procStartInfo";
            procStartInfo.RedirectStandardOutput = true;
            RAWDATA += "\nGO TO  RedirectStandardOutput";
            procStartInfo.UseShellExecute = false;
            RAWDATA += "\nGO TO  UseShellExecute";
            procStartInfo.CreateNoWindow = true;
            RAWDATA += "\nGO TO  CreateNoWindow";
            Process proc = new Process();
            RAWDATA += "\nGO TO  proc";
            proc.StartInfo = procStartInfo;
            RAWDATA += "\nGO TO  procStartInfo";
            proc.Start();
            RAWDATA += "\nGO TO  Start";
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            RAWDATA += "\nGO TO  WaitForExit";
            Debug.Log("Enter");

        }
        catch (Exception e)
        {
            // The full exception text goes into RAWDATA, while the Unity log gets only its
            // message.
            RAWDATA += "\nGO TO Exception" + e;
            Debug.Log(e.Message);
        }

        LogWriter(RAWDATA);
    }

    /// <summary>
    /// On every call, replaces REPROT_LOG.txt in the data folder with the given text.
    /// </summary>
    public void LogWriter(string da)
    {
        logPath = Application.dataPath + "/REPROT_LOG.txt";
        if (File.Exists(logPath))
        {
            File.Delete(logPath);
            logPath = Application.dataPath + "/REPROT_LOG.txt";
        }


        w = new StreamWriter(logPath, false);
        w.WriteLine(da);
        w.Close();
    }
    public void printReport()
    {
        // Printdata is rebuilt inside CallPrintExe, so the empty string passed here is never used.
        CallPrintExe("", printstringdata);
    }

    /// <summary>
    /// Writes contents to the Ticket file through FileUtil.WriteDefaultValues and copies it to a
    /// timestamped temp file. It then runs DOSPrinter.exe with "/RAW" and that path through
    /// PrintUtil.ExecuteCommandSync. The trailing space in Clientpath separates the program from
    /// "/RAW" once the two strings are joined.
    /// </summary>
    void BarcodePrint(List<string> contents)
    {
        string path = Application.persistentDataPath + "/Ticket";
        FileUtil.WriteDefaultValues(contents, path);

        string Clientpath = Application.dataPath + "/DOSPrinter/DOSPrinter.exe ";
        var localpath = Path.GetTempPath();
        string PrintWIP_File = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        File.Copy(Application.persistentDataPath.Replace("/", "\\") + "\\Ticket", localpath + PrintWIP_File);
        var printData = "/RAW " + localpath + PrintWIP_File;
        var clientPath = Clientpath.Replace("/", "\\");

        Debug.Log(clientPath);

        Debug.Log(printData);


        var fileName = clientPath + printData;
        Debug.Log(fileName);
        PrintUtil.ExecuteCommandSync(fileName);
    }

    /// <summary>
    /// Whole seconds from the Unix epoch to the server time, with the fraction dropped by the uint
    /// cast.
    /// </summary>
    private uint GetN_Sec()
    {

        return ((uint)(Globals.GetServerTime() - new DateTime(1970, 1, 1)).TotalSeconds);

    }

    /// <summary>
    /// Blanks the totals, hides the panel, removes every row after the first child and turns the
    /// print button off, while printstringdata and RAWDATA are kept.
    /// </summary>
    public void ReportCanvasClose()
    {
        TotalDiffeence.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        ItemsSeen.SetActive(false);

        for (int i = 1; i < ScrolliveiwParent.transform.childCount; i++)
        {
            Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
        }
        printButton.interactable = false;
    }

}
