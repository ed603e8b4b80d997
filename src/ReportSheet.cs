/*
 * Builds the day-wise sales report screen. ShowList checks the date range, loads one record per
 * day through KRDB.LoadSaleReport, adds a row per day with sale, margin, claim and net columns,
 * and keeps four running totals. It also composes printstringdata, a "--"-separated print script
 * with header, per-day and total lines, which printReport hands to Client.clientObj.CallPrintExe.
 * RAWDATA is a static trace string appended by ShowList and by the local CallPrintExe, which
 * passes it to LogWriter for REPROT_LOG.txt. ReportCanvasClose runs through
 * Globals.CloseDaywiseCanvas while the component is enabled.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Drarolia.Utils;
using System;

/// <summary>
/// ReportSheet - This Class related to Day wise Report Sheet.
/// </summary>

public class ReportSheet : MonoBehaviour
{
    /// <summary>
    /// The m_ calender to hold Calender Object.
    /// </summary>
    public GameObject m_Calender;

    /// <summary>
    /// The fromdate texts to diaply Fromdate.
    /// </summary>
    public Text Fromdate;

    /// <summary>
    /// The todate text to display Todate.
    /// </summary>
    public Text Todate;

    /// <summary>
    /// Cleared when a load returns data and given a single "A" after each completed list.
    /// </summary>
    List<string> contents = new List<string>();
    public static ReportSheet reportSheet;
    public Canvas reportCanvas;
    /// <summary>
    /// Uses local System.DateTime.Today, while Start and OnEnable use Globals.ServerDateTime.
    /// </summary>
    DateTime CurentDate = System.DateTime.Today;
    public GameObject prefab;
    public GameObject ScrolliveiwParent;
    public GameObject Titleheader;

    /// <summary>
    /// The calender button1 is used for go-to FromCalender.
    /// </summary>
    public Button FromCalenderbtn;

    /// <summary>
    /// The calender button2 to go- to ToCalender.
    /// </summary>
    public Button ToCalenderbtn;

    /// <summary>
    /// The closebtn used for close _ calender.
    /// </summary>
    public Button closebtn;

    /// <summary>
    /// The showbtn. To display Page.
    /// </summary>
    public Button Showbtn;

    /// <summary>
    /// The printtext.
    /// </summary>
    public Button printButton;
    public Text TotalWin, TotalPlayed, TotalMargin, TotalNetPay;

    StringBuilder printstringdata;
    /// <summary>
    /// Static, so the trace is shared by all instances and survives closing the canvas.
    /// </summary>
    public static string RAWDATA = "";
    // For Loged Files
    public System.IO.StreamWriter w;
    /// <summary>
    /// Set by LogWriter to REPROT_LOG.txt under the data folder.
    /// </summary>
    public static string logPath = "";
    // For Loged Files

    public Canvas DatePickerCanvas;
    [SerializeField] DatePicker R_fromDate;
    [SerializeField] DatePicker R_toDate;

    /// <summary>
    /// Style up the Script before capturing of the First Frame.
    /// </summary>
    void Awake()
    {
        reportSheet = this;

    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        Fromdate.text = Globals.ServerDateTime.ToString("dd-MMM-yyyy");
        Todate.text = Globals.ServerDateTime.ToString("dd-MMM-yyyy");
        FromCalenderbtn.interactable = true;
        ToCalenderbtn.interactable = true;
        closebtn.interactable = true;
        Titleheader.SetActive(false);
        // The print button is hidden, not only disabled, until a load returns data.
        printButton.gameObject.SetActive(false);

        R_fromDate.Date = Globals.ServerDateTime;
        R_toDate.Date = Globals.ServerDateTime;
    }

    /// <summary>
    /// Froms the date picker.
    /// </summary>
    public void FromDatePicker()
    {
        Globals.ToorFromdatePress = 1;
        DatePickerCanvas.enabled = true;
    }

    /// <summary>
    /// Tos the date picker.
    /// </summary>
    public void ToDatePicker()
    {
        Globals.ToorFromdatePress = 2;
        DatePickerCanvas.enabled = true;
    }

    /// <summary>
    /// Shows the list of clicked date.
    /// </summary>
    public void ShowList()
    {
        /* code Folloing to get on or off back button and screen on**/
        GameSwtichOnTab.OnOffTabs(false);

        // A fresh builder and trace on every call, so nothing carries over from an earlier list.
        printstringdata = new StringBuilder();
        RAWDATA = "";
        TotalMargin.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        TotalNetPay.text = "";
        /* Code to off back btn end so we dont misclick*/
        if (Fromdate.text == "From" || Todate.text == "To")
        {
            MessageBox.Show("Please Select date and Try again!");
            printButton.interactable = false;
            return;
        }
        // Both captions must be longer than the four-character "From" placeholder.
        if (FromCalenderbtn.transform.GetChild(0).GetComponent<Text>().text.Length > 4 && ToCalenderbtn.transform.GetChild(0).GetComponent<Text>().text.Length > 4)
        {
            // Starts at index 1, keeping only the first child. Destroy is deferred, so childCount
            // stays fixed during the loop.
            for (int i = 1; i < ScrolliveiwParent.transform.childCount; i++)
            {
                Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
            }
            int cm = DateTime.Compare(Globals.Fromdate, Globals.Todate);
            MonoBehaviour.print(Globals.Fromdate.Date.ToString() + Globals.Todate.Date.ToString());
            if (cm > 0)
            {
                //Error Message
                MessageBox.Show("Please Correct the dates Order and Try again!");
                printButton.interactable = false;
                return;
            }
            // From day 1 to day 15 gives 14 and passes; from day 1 to day 16 gives 15 and is
            // rejected.
            var ts = Globals.Todate.Subtract(Globals.Fromdate.Date);
            if (ts.Days >= 15)
            {
                //Error Message Here
                MessageBox.Show("Please Select Date Range within 15 Days  !");
                printButton.interactable = false;
                return;
            }
            // Repeats the span rule on the picker dates, which are the ones sent to the load.
            DateTime tmpToday = R_toDate.Date.AddDays(-15);
            if (tmpToday.Date > R_fromDate.Date)
            {
                MessageBox.Show("Select Date Range Between 15 Days");
                return;
            }
            if (R_fromDate.Date > R_toDate.Date)
            {
                MessageBox.Show("Select Proper Date Range");
                return;
            }
            // Fetches the days for Globals.machine over the picker range into the static
            // KRDB.saleReport.
            KRDB.saleReport = KRDB.objKrdb.LoadSaleReport(Globals.machine, R_fromDate.Date, R_toDate.Date);
            double playedpoints = 0, winningpoints = 0, totaldefference = 0, totalwining = 0;

            // The header lines are added only when data exists. The total block after the loop is
            // appended either way, with empty totals when nothing was loaded.
            if (KRDB.saleReport.Length != 0)
            {
                ReportSheet.RAWDATA += "Report  Enter ....";

                Titleheader.SetActive(true);
                printButton.interactable = true;
                printButton.gameObject.SetActive(true);
                contents.Clear();
                // Each Append ends in "--" so the print side gets a separate line; the Logo and
                // Style entries pass through unchanged.
                printstringdata.Append("Logo.png-50-50-0--");
                printstringdata.Append("Style-Trebuchet MS-10-1--");
                printstringdata.Append("Game Acknowledgement Slip--");
                printstringdata.Append("Fantasy Spot the Ball--");
                printstringdata.Append("Style-Agency FB-9-1-0-1--");
                // Time is printed in 12-hour form with AM/PM. The From and To lines use
                // Globals.Fromdate/Todate, not the picker dates.
                printstringdata.Append("Date & Time :" + Globals.GetServerTime().ToString("MM/dd/yyyy hh:mm:ss tt") + "--");
                printstringdata.Append("Agent code :" + Globals.UserName + "--");
                printstringdata.Append("Date From :" + Globals.Fromdate.ToString("MM/dd/yyyy") + "--");
                printstringdata.Append("Date To :" + Globals.Todate.ToString("MM/dd/yyyy") + "--");

            }
            else
            {
                printButton.interactable = false;
            }
            for (int i = 0; i < KRDB.saleReport.Length; i++)
            {

                GameObject game_opj = Instantiate(prefab);
                game_opj.SetActive(true);
                game_opj.transform.SetParent(ScrolliveiwParent.transform, false);
                // The date parts are cast to int; an invalid combination makes the DateTime
                // constructor throw.
                var tmpdate = new DateTime((int)KRDB.saleReport[i].date.year, (int)KRDB.saleReport[i].date.month, (int)KRDB.saleReport[i].date.day);
                game_opj.transform.GetChild(0).GetComponent<Text>().text = tmpdate.ToString("yyyy-MM-dd");
                game_opj.transform.GetChild(1).GetComponent<Text>().text = Globals.get2Decimal(KRDB.saleReport[i].sale).ToString("0.00");
                // Margin is sale minus Purchase and net is Purchase minus claim. For example, sale
                // 200, Purchase 180 and claim 50 give margin 20 and net 130.
                game_opj.transform.GetChild(2).GetComponent<Text>().text = (Globals.get2Decimal(KRDB.saleReport[i].sale) - Globals.get2Decimal(KRDB.saleReport[i].Purchase)).ToString("0.00");
                game_opj.transform.GetChild(3).GetComponent<Text>().text = (Globals.get2Decimal(KRDB.saleReport[i].claim)).ToString("0.00");
                game_opj.transform.GetChild(4).GetComponent<Text>().text = (Globals.get2Decimal(KRDB.saleReport[i].Purchase) - Globals.get2Decimal(KRDB.saleReport[i].claim)).ToString("0.00");
                playedpoints = playedpoints + Globals.get2Decimal(KRDB.saleReport[i].sale);
                winningpoints = winningpoints + Globals.get2Decimal(KRDB.saleReport[i].claim);
                // Here totaldefference sums the margins into TotalMargin and totalwining sums net
                // into TotalNetPay.
                totaldefference = totaldefference + (Globals.get2Decimal(KRDB.saleReport[i].sale) - Globals.get2Decimal(KRDB.saleReport[i].Purchase));
                 totalwining = totalwining + (Globals.get2Decimal(KRDB.saleReport[i].Purchase)- Globals.get2Decimal(KRDB.saleReport[i].claim));
                // Rewritten each pass, so after the last day these hold the cumulative totals.
                TotalMargin.text = totaldefference.ToString("0.00");
                TotalPlayed.text = playedpoints.ToString("0.00");
                TotalWin.text = winningpoints.ToString("0.00");
                TotalNetPay.text = totalwining.ToString("0.00");
                var tmpdate1 = tmpdate.ToString("dd/MM/yyyy");
                RAWDATA = RAWDATA + "\ndaata count" + i.ToString();
                // Values are read back from the row's own Text children, so the printed figures
                // match the screen. The line carries no trailing "--"; the next Append supplies
                // it.
                printstringdata.Append("       " + ((String)(tmpdate1)).PadLeft(10) + "--" + "In Points.".PadRight(11) + ":" + ((String)(game_opj.transform.GetChild(1).GetComponent<Text>().text)).PadLeft(10) + "--" + "Margin ".PadRight(11) + ":" + game_opj.transform.GetChild(2).GetComponent<Text>().text.PadLeft(10) + "--" + "Out Points." + ":" + game_opj.transform.GetChild(3).GetComponent<Text>().text.PadLeft(10) + "--" + "Net To Pay." + ":" + game_opj.transform.GetChild(4).GetComponent<Text>().text.PadLeft(10));
                printstringdata.Append("--");

            }
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\ndaata Complete";
            printstringdata.Append("Style-Agency FB-9-1-0-1--");
            printstringdata.Append("    ALL TOTAL --");
            // The total lines reuse the footer strings, each value right-aligned in 10 characters.
            printstringdata.Append("Total In Points." + ":" + ((String)(TotalPlayed.text)).ToString().PadLeft(10) + "--" + "Total Margin ".PadRight(11) + ":" + TotalMargin.text.PadLeft(10) + "--" + "Total Out Points." + ":" + TotalWin.text.PadLeft(10) + "--" + "Total Net To Pay." + ":" + TotalNetPay.text.PadLeft(10));
            contents.Add("A");
        }
        else
        {
            MessageBox.Show("Please Select date and Try again!");
            printButton.interactable = false;
        }
    }
    #region OlDPrintMETHOD
    /// <summary>
    /// Writes printstr to a temp file one segment per line and runs Printer.exe with "GWINP~1~"
    /// plus the path. Every step is appended to RAWDATA, and the trace ends in the log.
    /// </summary>
    private void CallPrintExe(String Printdata, StringBuilder printstr)
    {
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nEnter Printt MEtod";
        string pathprint = System.IO.Path.GetTempPath();
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\ntemp path  " + pathprint;
        var temp_file_name = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\ntemp file  " + temp_file_name;

        string allpath_tmp = pathprint + temp_file_name;
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nall path  " + allpath_tmp;
        Printdata = "GWINP~1~" + allpath_tmp;
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nprint data " + Printdata;

        string proceesPath = Application.dataPath + "/Printer.exe";
        Debug.Log(allpath_tmp);

        if (System.IO.File.Exists(allpath_tmp))
        {
            System.IO.File.Delete(allpath_tmp);
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nSame name File exit so delt frist ..";
        }
        else
        {
            Debug.Log("File Not exits");
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nFile not exit so we can fill data..";
        }
        // A missing Printer.exe only shows a message; the method still writes the file and tries
        // to start it, with the failure caught below.
        if (System.IO.File.Exists(proceesPath))
        {
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nPrinter exe Found.";
        }
        else
        {
            MessageBox.Show("Printer Exe Not Found .. ");
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nPrinter exe Not Found.";
        }

        System.IO.StreamWriter W = new System.IO.StreamWriter(allpath_tmp, false);
        string mystr = printstr.ToString();
        string[] newLine =
        {
                "--", "---"
            };
        // RemoveEmptyEntries drops blanks between adjacent separators, so "A----B" yields only A
        // and B.
        string[] processlistBodyLine = mystr.Split(newLine, System.StringSplitOptions.RemoveEmptyEntries);
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nOpen writer ";

        for (int i = 0; i < processlistBodyLine.Length; i++)
        {
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\n" + processlistBodyLine[i];
            W.WriteLine(processlistBodyLine[i]);
        }
        W.Close();
        ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nClose writer ";

        Debug.Log(Printdata);
        try
        {
            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo(proceesPath, Printdata);
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  procStartInfo";
            procStartInfo.RedirectStandardOutput = true;
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  RedirectStandardOutput";
            procStartInfo.UseShellExecute = false;
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  UseShellExecute";
            procStartInfo.CreateNoWindow = true;
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  CreateNoWindow";
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  proc";
            proc.StartInfo = procStartInfo;
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  procStartInfo";
            proc.Start();
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  Start";
            // Output is drained before WaitForExit so the child does not block on a full output
            // pipe.
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO  WaitForExit";
            Debug.Log("Enter");
        }
        catch (Exception ex)
        {
            ReportSheet.RAWDATA = ReportSheet.RAWDATA + "\nGO TO Exception" + ex;
            Debug.Log(ex.Message);
        }

        // Written after the try block, so the log is produced whether or not the printer started.
        LogWriter(ReportSheet.RAWDATA);
    }
    #endregion 

    /// <summary>
    /// Logs the writer.
    /// </summary>
    /// <param name="da">Da.</param>
    public void LogWriter(string da)
    {
        // interpact loged file
        logPath = Application.dataPath + "/REPROT_LOG.txt";
        // Any old log is removed and the file rewritten, so only the latest trace is kept.
        if (System.IO.File.Exists(logPath))
        {
            System.IO.File.Delete(logPath);
            logPath = Application.dataPath + "/REPROT_LOG.txt";
        }

        w = new System.IO.StreamWriter(logPath, false);

        w.WriteLine(da);

        w.Close();
        //interpact loged file Over
    }

    /// <summary>
    /// Prints the report.
    /// </summary>
    public void printReport()
    {
        Client.clientObj.CallPrintExe("1", printstringdata,true);
    }
    /// <summary>
    /// Writes contents to the Ticket file through FileUtil.WriteDefaultValues and copies it to a
    /// temp name. It then runs DOSPrinter.exe with "/RAW" and that path through
    /// PrintUtil.ExecuteCommandSync.
    /// </summary>
    private void BarcodePrint(List<string> contents)
    {
        string path = Application.persistentDataPath + "/Ticket";
        FileUtil.WriteDefaultValues(contents, path);

        // The trailing space separates the executable from the "/RAW" argument when the two are
        // joined below.
        string devicePath = Application.dataPath + "/DOSPrinter/DOSPrinter.exe ";
        string pathprint = System.IO.Path.GetTempPath();
        // Temp name is server Unix seconds followed by the current millisecond.
        var temp_file_name = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        System.IO.File.Copy(Application.persistentDataPath.Replace("/", "\\") + "\\Ticket", pathprint + temp_file_name);



        string printActoin = "/RAW " + pathprint + temp_file_name;
        // Only the executable path has its forward slashes turned into backslashes; the temp path
        // comes from GetTempPath.
        string Printpath = devicePath.Replace("/", "\\");
        Debug.Log(Printpath);
        Debug.Log(printActoin);

        var command = Printpath + printActoin;
        Debug.Log(command);
        PrintUtil.ExecuteCommandSync(command);
    }

    private uint GetN_Sec()
    {
        // Seconds since the Unix epoch for the server time, truncated to uint.
        var n_seconds = (uint)(Globals.GetServerTime() - new DateTime(1970, 1, 1)).TotalSeconds;

        return n_seconds;
    }

    /// <summary>
    /// Reports the canvas close.
    /// </summary>
    public void ReportCanvasClose()
    {

        // Reset so the next picker opening does not reuse the previous choice.
        Globals.ToorFromdatePress = 0;
        Fromdate.text = CurentDate.ToString("dd-MMM-yyyy");
        Todate.text = CurentDate.ToString("dd-MMM-yyyy");
        Globals.Fromdate = CurentDate;
        Globals.Todate = CurentDate;
        R_fromDate.Date = CurentDate;
        R_toDate.Date = CurentDate;
        // TotalNetPay is not cleared here; ShowList blanks it on its next run.
        TotalMargin.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        reportCanvas.enabled = false;
        Titleheader.SetActive(false);
        // Keeps the first child, matching the loop in ShowList.
        for (int i = 1; i < ScrolliveiwParent.transform.childCount; i++)
        {
            Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
        }
        printButton.interactable = false;
        MonoBehaviour.print("reportCanvas Close");
        // Turns the tabs back on after ShowList switched them off.
        Globals.IsScnePresent = false;
        GameSwtichOnTab.OnOffTabs(true);
    }

    void OnEnable()
    {
        // Date captions return to the server date on each enable.
        Fromdate.text = Globals.ServerDateTime.ToString("dd-MMM-yyyy");
        Todate.text = Globals.ServerDateTime.ToString("dd-MMM-yyyy");
        // Removed again in OnDisable, so a disabled component does not run the close.
        Globals.CloseDaywiseCanvas += ReportCanvasClose;
    }

    void OnDisable()
    {
        Globals.CloseDaywiseCanvas -= ReportCanvasClose;
    }

    /// <summary>
    /// Calenders the close.
    /// </summary>
    public void CalenderClose()
    {
        // Hides the calendar and makes the from, to and close buttons usable again.
        if (m_Calender.activeSelf)
        {
            m_Calender.SetActive(false);
        }




        m_Calender.SetActive(false);
        FromCalenderbtn.interactable = true;
        ToCalenderbtn.interactable = true;
        closebtn.interactable = true;
    }
}
