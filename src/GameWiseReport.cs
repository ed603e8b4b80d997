/*
 * Builds the game-wise sales report screen. ShowList checks the chosen date range, loads per-day,
 * per-game sale records into KRDB.gamewiseSalereport, starts printstringdata and then calls
 * printingMethod. printingMethod fills the scroll view with a date row followed by one row per
 * game and keeps four running totals in the footer texts. printReport hands printstringdata to the
 * client print call, so it has content only after ShowList gets as far as the load.
 * ReportCanvasClose runs while subscribed to Globals.CloseGamewiseCanvas (that is, while the
 * component is enabled) and resets the dates, totals and rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using Drarolia.Utils;
using System;

/// <summary>
/// Gamewisereport. - This class related to Gamewise Report Code.
/// </summary>
public class GameWiseReport : MonoBehaviour
{

    public GameObject m_Calender;
    public Text Fromdate, Todate;
    /// <summary>
    /// Static handle set in Awake; if several instances wake, the last one to wake is the one
    /// referenced.
    /// </summary>
    public static GameWiseReport gameWiseReport;
    /// <summary>
    /// Captured once from Globals.ServerDateTime when the component is created, so
    /// ReportCanvasClose resets the dates to that moment, not to the time of closing.
    /// </summary>
    DateTime CurentDate = Globals.ServerDateTime;
    public Canvas gamewisereportCanvas;
    public GameObject prefab;
    public GameObject ScrolliveiwParent;
    public GameObject Titleheader;
    public GameObject dateprefab;
    public Canvas DatePickerCanvas;
    public Text TotalWin, TotalPlayed, TotalDiffeence, TotalMargintext;
    public Button FromCalenderbtn, ToCalenderbtn, closebtn, Showbtn;
    public Button printButton;
    
    /// <summary>
    /// Print text built as segments ended by "--"; the print path splits on that separator, so each
    /// segment becomes one printed line.
    /// </summary>
    StringBuilder printstringdata;
    /// <summary>
    /// The picker Date values are the range passed to the load, separate from
    /// Globals.Fromdate/Todate, which the earlier order and span checks use.
    /// </summary>
    [SerializeField] DatePicker R_fromDate;
    [SerializeField] DatePicker R_toDate;

    /// <summary>
    /// Style up the Script before capturing of the First Frame. 
    /// </summary>
    void Awake()
    {
        gameWiseReport = this;
    }
    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        DateTime date = Globals.ServerDateTime;
        Fromdate.text = date.ToString("dd-MMM-yyyy");
        Todate.text = date.ToString("dd-MMM-yyyy");
        
        FromCalenderbtn.interactable = true;
        ToCalenderbtn.interactable = true;
        closebtn.interactable = true;
        Titleheader.SetActive(false);
        // Printing stays disabled until printingMethod finds at least one day with a nonzero
        // ndetl.
        printButton.interactable = false;

        R_fromDate.Date = Globals.ServerDateTime;
        R_toDate.Date = Globals.ServerDateTime;
    }

    /// <summary>
    /// Froms the date picker.
    /// </summary>
    public void FromDatePicker()
    {
        // Records which button opened the picker: 1 for from, 2 for to; ReportCanvasClose sets it
        // back to 0.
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
    /// Shows the list. to show data.
    /// </summary>
    public void ShowList()
    {
        /* code Folloing to get on back button and screen on**/
        GameSwtichOnTab.OnOffTabs(false);
        // Totals are blanked before validation, so a rejected range leaves the footer empty rather
        // than showing the previous result.
        TotalDiffeence.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        TotalMargintext.text = "";



        /* Code to off back btn end so we dont misclick*/

        if (Fromdate.text == "From" || Todate.text == "To")
        {
            MessageBox.Show("Please Select date and Try again!");
            printButton.interactable = false;
            return;
        }

        // Both calendar button captions must be longer than four characters; the placeholders
        // "From" and "To" fail, while an eleven-character dd-MMM-yyyy date passes.
        if (FromCalenderbtn.transform.GetChild(0).GetComponent<Text>().text.Length > 4 && ToCalenderbtn.transform.GetChild(0).GetComponent<Text>().text.Length > 4)
        {
            // Starts at index 2, so the first two children of the content parent are kept. Unity's
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // the loop.
            for (int i = 2; i < ScrolliveiwParent.transform.childCount; i++)
            {
                Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
            }

            MonoBehaviour.print(Globals.Fromdate.Date.ToString() + Globals.Todate.Date.ToString());
            // A positive Compare result means the from date is later than the to date.
            if (DateTime.Compare(Globals.Fromdate, Globals.Todate) > 0)
            {
                //Error Message
                MessageBox.Show("Please Correct the dates Order and Try again!");
                printButton.interactable = false;
                return;
            }

            // Whole days between the two dates. From day 1 to day 7 gives 6 and passes; from day 1
            // to day 8 gives 7 and is rejected, so at most seven calendar days are allowed.
            var ts = Globals.Todate.Subtract(Globals.Fromdate.Date);


            if (ts.Days >= 7)
            {
                //Error Message Here
                MessageBox.Show("Please Select Date Range within 7 Days  !");
                printButton.interactable = false;
                return;
            }
            // Second check on the picker dates: it rejects a from date more than 15 days before
            // the to date. These early returns leave the print button as it was.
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
            // Stored statically so that printingMethod reads the result from
            // KRDB.gamewiseSalereport rather than from a parameter.
            KRDB.gamewiseSalereport = KRDB.objKrdb.LoadGamewiseSaleReport(Globals.machine, R_fromDate.Date, R_toDate.Date);
            // Restarted on each successful show, so printing reflects only the latest list.
            printstringdata = new StringBuilder("Agent code :" + Globals.UserName + "--");
            printingMethod();

        }
        else
        {
            MessageBox.Show("Please Select date and Try again!");
            printButton.interactable = false;
        }

    }

    /// <summary>
    /// Printings the method.
    /// </summary>
    public void printingMethod()
    {
        // Totals are locals reset on every call, so the footer shows only this call's data.
        double Playedpoints = 0, winningpoints = 0, totalwining = 0, totaldefference = 0;
        double sale = 0, Claim = 0, MargintotalData, Purchase;
        // A non-empty result must hold a day with nonzero ndetl, or the method stops before
        // drawing anything. An empty result only disables printing, and the loop below then adds
        // nothing.
        if (KRDB.gamewiseSalereport.Length != 0)
        {
            bool isDataExist = false;
            foreach (var item in KRDB.gamewiseSalereport)
            {
                if (item.ndetl != 0)
                {
                    isDataExist = true;
                }
            }

            if (isDataExist)
            {
                Titleheader.SetActive(true);
                printButton.interactable = true;
            }
            else
            {
                MessageBox.Show("Data Not Found  !");
                return;
            }
        }
        else
        {
            printButton.interactable = false;
        }
        for (int i = 0; i < KRDB.gamewiseSalereport.Length; i++)
        {
            if (KRDB.gamewiseSalereport[i].ndetl != 0)
            {
                // One date row per day with nonzero ndetl, followed by that day's game rows.
                GameObject game_opj = Instantiate(dateprefab);
                game_opj.SetActive(true);
                game_opj.transform.SetParent(ScrolliveiwParent.transform, false);
                game_opj.transform.GetChild(0).GetComponent<Text>().enabled = true;
                game_opj.gameObject.GetComponent<Image>().enabled = true;
                // The date parts are cast to int. The DateTime constructor throws if they form an
                // invalid date.
                var tmpdate = new DateTime((int)KRDB.gamewiseSalereport[i].date.year, (int)KRDB.gamewiseSalereport[i].date.month, (int)KRDB.gamewiseSalereport[i].date.day);
                Debug.Log("=======================  " + tmpdate.ToString() + " =====================");
                game_opj.transform.GetChild(0).GetComponent<Text>().text = tmpdate.ToString("dd/MM/yyyy");
                game_opj.transform.GetChild(0).GetComponent<Text>().color = Color.blue;

                foreach (var item in KRDB.gamewiseSalereport[i].lottwisereport)
                {
                    var childorder = item;

                    GameObject game_opj_FIrst = Instantiate(prefab);
                    game_opj_FIrst.SetActive(true);
                    game_opj_FIrst.transform.SetParent(ScrolliveiwParent.transform, false);
                    sale = childorder.sale;
                    Claim = childorder.claim;
                    // Margin is sale minus purches, and the Purchase column is purches minus
                    // claim. For example, sale 100, purches 90 and claim 30 give margin 10 and
                    // Purchase 60.
                    MargintotalData = childorder.sale - childorder.purches;
                    Purchase = childorder.purches - childorder.claim;
                    // The whole lt_name array is converted, so any trailing NUL or space
                    // characters stay in the displayed name; only the print line trims them.
                    game_opj_FIrst.transform.GetChild(0).GetComponent<Text>().text = new string(childorder.lt_name); ;
                    game_opj_FIrst.transform.GetChild(1).GetComponent<Text>().text = sale.ToString("0.00");
                    // The margin is shown with two decimals. For example, 12.345 becomes "12.35"
                    // and 123.5 becomes "123.50".
                    game_opj_FIrst.transform.GetChild(2).GetComponent<Text>().text = MargintotalData.ToString("0.00");
                    game_opj_FIrst.transform.GetChild(3).GetComponent<Text>().text = Claim.ToString("0.00");
                    game_opj_FIrst.transform.GetChild(4).GetComponent<Text>().text = Purchase.ToString("0.00");
                    Playedpoints = Playedpoints + sale;
                    winningpoints = winningpoints + Claim;
                    // TotalDiffeence sums the Purchase column (purches minus claim), while
                    // TotalMargintext sums the margins.
                    totaldefference = totaldefference + Purchase;
                    totalwining = totalwining + MargintotalData;
                    // Adds date, trimmed game name, In Points (sale) and Out Points (claim).
                    // Labels are padded to 11 characters and values right-aligned in 10.
                    printstringdata.Append(tmpdate.ToString("dd/MM/yyyy") + " " + new string(childorder.lt_name).TrimEnd('\0', ' ') + "--" + "In Points.".PadRight(11) + ":" + sale.ToString("0.00").PadLeft(10) + "--" + "Out Points.".PadRight(11) + ":" + Claim.ToString("0.00").PadLeft(10) + "--");
                    Debug.Log("Name = " + new string(childorder.lt_name) + " claim =  " + childorder.claim.ToString() + "  purches =" + childorder.purches.ToString() + " sale = " + childorder.sale.ToString() + " Margine =" + MargintotalData.ToString());
                    // Footer texts are rewritten inside the inner loop, so after the last game
                    // they hold the cumulative totals.
                    TotalPlayed.text = Playedpoints.ToString("0.00");
                    TotalDiffeence.text = totaldefference.ToString("0.00");
                    TotalWin.text = winningpoints.ToString("0.00");
                    TotalMargintext.text = totalwining.ToString("0.00");
                }
            }
        }
    }

    #region OlDPrintMETHOD

    /// <summary>
    /// Writes printstr to a temp file, one line per "--" segment, then runs Printer.exe from the
    /// data folder with "GWINP~1~" plus the file path as its argument.
    /// </summary>
    private void CallPrintExe(String Printdata, StringBuilder printstr)
    {
        string pathprint = System.IO.Path.GetTempPath();
        // The temp name is the server time in Unix seconds followed by the current millisecond.
        var temp_file_name = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        string allpath_tmp = pathprint + temp_file_name;
        System.IO.File.Copy(Application.persistentDataPath.Replace("/", "\\") + "\\Ticket", allpath_tmp);
        Printdata = "GWINP~1~" + allpath_tmp;
        string proceesPath = Application.dataPath + "/Printer.exe";
        Debug.Log(allpath_tmp);
        if (System.IO.File.Exists(allpath_tmp))
        {
            System.IO.File.Delete(allpath_tmp);
        }
        else
        {
            Debug.Log("File Not exits");
        }
        System.IO.StreamWriter W = new System.IO.StreamWriter(allpath_tmp, false);
        string mystr = printstr.ToString();
        string[] newLine =
        {
                "--", "---"
            };
        // RemoveEmptyEntries drops blanks between adjacent separators: "A--B----C" yields A, B and
        // C.
        string[] processlistBodyLine = mystr.Split(newLine, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < processlistBodyLine.Length; i++)
        {
            W.WriteLine(processlistBodyLine[i]);
        }
        W.Close();
        Debug.Log(Printdata);
        try
        {
            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo(proceesPath, Printdata);
            procStartInfo.RedirectStandardOutput = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.CreateNoWindow = true;
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo = procStartInfo;
            proc.Start();
            // Reading all redirected output before WaitForExit keeps the child from blocking on a
            // full output pipe.
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            Debug.Log("Enter");
        }
        catch (Exception ex)
        {
            // Failures to start or run the printer are only logged.
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Prints the report.
    /// </summary>
    public void printReport()
    {
        // Printed as the day-wise report is (ReportSheet.printReport); the local CallPrintExe copies a Ticket file first.
        Client.clientObj.CallPrintExe("1", printstringdata, true);
    }

    private uint GetN_Sec()
    {
        // Seconds since the Unix epoch for the server time, truncated to uint.
        var n_seconds = (uint)(Globals.GetServerTime() - new System.DateTime(1970, 1, 1)).TotalSeconds;

        return n_seconds;
    }
    #endregion






    /// <summary>
    /// Reports the canvas close.
    /// </summary>
    public void ReportCanvasClose()
    {
        // Reset to 0 so the next picker opening does not act on a stale choice.
        Globals.ToorFromdatePress = 0;
        Fromdate.text = CurentDate.ToString("dd-MMM-yyyy");
        Todate.text = CurentDate.ToString("dd-MMM-yyyy");
        Globals.IsScnePresent = false;
        Globals.Fromdate = CurentDate;
        Globals.Todate = CurentDate;
        R_fromDate.Date = CurentDate;
        R_toDate.Date = CurentDate;
        TotalDiffeence.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        TotalMargintext.text = "";
        gamewisereportCanvas.enabled = false;
        Titleheader.SetActive(false);
        // Keeps the first two children, as ShowList does.
        for (int i = 2; i < ScrolliveiwParent.transform.childCount; i++)
        {
            Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
        }
        printButton.interactable = false;
        MonoBehaviour.print("Gamewiese Canvas Close");
        // Turns back on the tabs that ShowList switched off.
        GameSwtichOnTab.OnOffTabs(true);
    }
    
    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled screen is not closed through the
        // event. The date captions are also reset on every enable.
        Globals.CloseGamewiseCanvas += ReportCanvasClose;
        Fromdate.text = Globals.ServerDateTime.Date.ToString("dd-MMM-yyyy");
        Todate.text = Globals.ServerDateTime.Date.ToString("dd-MMM-yyyy");
    }

    void OnDisable()
    {
        Globals.CloseGamewiseCanvas -= ReportCanvasClose;
    }
    public void CalenderClose()
    {
        // Hides the calendar and makes the three buttons usable again.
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
