/*
 * Shows a per-game sale report for a chosen date range in a scroll list and keeps the same rows as
 * text for printing. ShowList checks the From and To labels, clears old rows, fetches the report
 * through KRDB into a static field and calls printingMethod. printingMethod adds a date row for
 * each day with data and one row per game under it, while summing four totals. The rows are also
 * appended to printstringdata as "--" separated segments, which a print call later turns into
 * printed lines. ReportCanvasClose blanks the totals and removes the rows again.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using Drarolia.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;


public class FB_GamewiseReportInistate : MonoBehaviour
{
    public TMP_Text TotalWin;
    public TMP_Text TotalPlayed;

    public TMP_Text TotalDiffeence;
    public TMP_Text TotalMargintext;

    public TMP_Text Fromdate;
    public TMP_Text Todate;
    /// <summary>
    /// Set in Awake to the instance that woke last, so other scripts can reach this report through
    /// a static field.
    /// </summary>
    public static FB_GamewiseReportInistate obj_Gamewiseinistate;


    
    public Canvas gamewisereportCanvas;
    public GameObject prefab;
    public GameObject ScrolliveiwParent;
    public GameObject dateprefab;
    public GameObject ItemSeen;

    public Button FromCalenderbtn;

    public Button ToCalenderbtn;
    /// <summary>
    /// Print buffer created in ShowList with a header and filled by printingMethod, so it stays
    /// null until a date range has been accepted.
    /// </summary>
    private StringBuilder printstringdata;


    void Awake()
    {
        obj_Gamewiseinistate = this;
    }

    void Start()
    {
        FromCalenderbtn.interactable = true;
        ToCalenderbtn.interactable = true;
    }

    /// <summary>
    /// Opens the panel and builds the list only when ReportSelection_Count is 1; any other value
    /// leaves the panel as it is.
    /// </summary>
    public void On_click()
    {
        if (ReportSheetClosed.ReportSelection_Count == 1)
        {
            ItemSeen.SetActive(true);
            ShowList();
        }
    }

    DateTime CurentDate = System.DateTime.Today;

    public void ShowList()
    {
        // "From" and "To" are the labels shown before any date is picked, so either one still
        // showing means the range is incomplete.
        if (Fromdate.text == "From" || Todate.text == "To")
        {
            MessageBox.Show("Please Select date and Try again!");
            return;
        }

        // Convert.ToDateTime parses with the current culture and throws FormatException if a label
        // holds text it cannot read as a date.
        DateTime d1 = Convert.ToDateTime(Fromdate.text);
        DateTime d2 = Convert.ToDateTime(Todate.text);

        // The totals are blanked before the range is checked, so a rejected range leaves them
        // empty.
        TotalDiffeence.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        TotalMargintext.text = "";

        // Both calendar button labels must be longer than four characters, which the placeholders
        // "From" (4) and "To" (2) are not.
        if (FromCalenderbtn.transform.GetChild(0).GetComponent<TMP_Text>().text.Length > 4 && ToCalenderbtn.transform.GetChild(0).GetComponent<TMP_Text>().text.Length > 4)
        {

            // Starts at index 2 to keep the first two children of the list. Unity destroys objects
            // at the end of the frame, so childCount does not shrink during this loop and each
            // index stays valid.
            for (int i = 2; i < ScrolliveiwParent.transform.childCount; i++)
            {
                Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
            }

            print(Globals.Fromdate.Date.ToString() + Globals.Todate.Date.ToString());

            // Rejects a range that reaches past the server's current time.
            if (d1.Date > Globals.GetServerTime() || d2 > Globals.GetServerTime())
            {
                MessageBox.Show("Please Correct the dates and Try again!");
                return;
            }

            if (d1.Date > d2.Date)
            {
                MessageBox.Show("Please Correct the dates Order and Try again!");
                return;
            }

            // Days counts whole days between the dates: the 1st to the 7th gives 6 and passes,
            // while the 1st to the 8th gives 7 and is rejected, so at most seven calendar days are
            // shown.
            TimeSpan diffResult = d2.Subtract(d1.Date);

            if (diffResult.Days >= 7)
            {
                MessageBox.Show("Please Select Date Range within 7 Days  !");
                return;
            }

            // The result is kept in a static field on KRDB, which printingMethod reads instead of
            // taking it as an argument.
            KRDB.gamewiseSalereport = KRDB.objKrdb.LoadGamewiseSaleReport(Globals.machine, d1, d2);
            // Header segments for the printout; each later row is appended after the final "--".
            printstringdata = new StringBuilder("         GwinP" + "--" + ("        " + Globals.UserName) + "--");
            printingMethod();
        }
        else
        {
            MessageBox.Show("Please Select date and Try again!");
        }
    }



    /// <summary>
    /// Sales, Claims, Gmargin and Purches hold the current row, while total, totalClaimed,
    /// totalDifference and TMargin add up every row.
    /// </summary>
    public void printingMethod()
    {
        Double total = 0, totalClaimed = 0, totalDifference = 0, Claims = 0, Sales = 0, Gmargin = 0, Purches = 0, TMargin = 0;
        // When the report has entries but every one has ndetl 0, the user gets a message and
        // nothing is drawn. An empty report skips this check, and the loop below then draws
        // nothing, leaving the totals blank.
        if (KRDB.gamewiseSalereport.Length != 0)
        {
            bool isnull_ndetl = false;
            foreach (var i in KRDB.gamewiseSalereport)
            {
                if (i.ndetl != 0) { isnull_ndetl = true; }
            }
            if (!isnull_ndetl)
            {
                MessageBox.Show("Data Not Found  !");
                return;
            }
        }

        for (int i = 0; i < KRDB.gamewiseSalereport.Length; i++)
        {
            // Days whose ndetl is 0 get neither a date row nor game rows.
            if (KRDB.gamewiseSalereport[i].ndetl == 0)
                continue;
            GameObject obj = Instantiate(dateprefab);

            obj.SetActive(true);
            obj.transform.SetParent(ScrolliveiwParent.transform, false);


            obj.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().enabled = true;

            // The date built from the year, month and day fields is used for the header row and
            // for every print line of that day.
            DateTime currentdate_sl_no = new DateTime((int)KRDB.gamewiseSalereport[i].date.year, (int)KRDB.gamewiseSalereport[i].date.month, (int)KRDB.gamewiseSalereport[i].date.day);

            Debug.Log("=======================  " + currentdate_sl_no.ToString() + " =====================");

            obj.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = currentdate_sl_no.ToString("dd/MM/yyyy");



            foreach (var j in KRDB.gamewiseSalereport[i].lottwisereport)
            {
                var ints = j;
                GameObject obj1 = Instantiate(prefab);

                obj1.SetActive(true);
                obj1.transform.SetParent(ScrolliveiwParent.transform, false);

                // lt_name is a char array, and only the text before its first space is displayed
                // and printed, e.g. "ALPHA B" shows as "ALPHA".
                var Name = (new String(ints.lt_name)).Split(' ');

                Sales = ints.sale;
                Claims = ints.claim;
                // Worked example: sale 1000, claim 300 and purches 900 give Gmargin 700 and
                // Purches 100.
                Gmargin = ints.sale - ints.claim;
                Purches = ints.sale - ints.purches;

                obj1.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = (Name[0]).ToString();
                obj1.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Sales.ToString();
                obj1.transform.GetChild(2).GetChild(0).GetComponent<TMP_Text>().text = Claims.ToString();
                obj1.transform.GetChild(3).GetChild(0).GetComponent<TMP_Text>().text = Gmargin.ToString();
                // The margin is rounded to two decimals and shown in full, so 12345 shows as 12345 and -12.5 as -12.5.
                obj1.transform.GetChild(4).GetChild(0).GetComponent<TMP_Text>().text = Globals.get2Decimal(Purches).ToString();

                // These totals run across every day and game in the report, not per day.
                total += Sales;
                totalClaimed += Claims;
                // Each game adds three print segments: the date and game name, then "Play Pts."
                // padded to 11 characters with the sale right-aligned in 10, then "Win Pts." with
                // the claim laid out the same way. For example, a sale of 1000 prints as six
                // spaces followed by 1000.
                printstringdata.Append(currentdate_sl_no.ToString("dd/MM/yyyy") + " " + Name[0] + "--" + "Play Pts.".PadRight(11) + ":" + Sales.ToString().PadLeft(10) + "--" + "Win Pts.".PadRight(11) + ":" + Claims.ToString().PadLeft(10) + "--");
                totalDifference += Gmargin;
                TMargin += Purches;
                Debug.Log("Name = " + new string(ints.lt_name) + " claim =  " + ints.claim + "  purches =" + ints.purches + " sale = " + ints.sale + " Margine =" + Purches);

                // The total labels are rewritten after every row, so once the loops end they hold
                // the sums of all rows.
                TotalPlayed.text = ((total).ToString());
                TotalDiffeence.text = (totalDifference).ToString();
                TotalWin.text = ((totalClaimed).ToString());
                // The total margin is rounded and shown in full, like the row values.
                TotalMargintext.text = Globals.get2Decimal(TMargin).ToString();
            }
        }
    }

    /// <summary>
    /// Writes printstr to a temporary file, one line per "--" separated segment with empty segments
    /// dropped. It then runs Printer.exe from the data folder with "GWINP~1~" plus that file path
    /// as its argument. The incoming Printdata value is replaced before use.
    /// </summary>
    void CallPrintExe(string Printdata, StringBuilder printstr)
    {
        var Path = System.IO.Path.GetTempPath();

        // The name is the server time in whole seconds since the Unix epoch followed by its
        // millisecond part, with a leading backslash so it can be appended to the temp path.
        string PrintWIP_File = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();

        // File.Copy throws if a file of this name already exists, and the copy is deleted again
        // just below, before the fresh write.
        System.IO.File.Copy(Application.persistentDataPath.Replace("/", "\\") + "\\Ticket", Path + PrintWIP_File);
        Printdata = "GWINP~1~" + Path + PrintWIP_File;
        var aa = Application.dataPath + "/Printer.exe";

        Debug.Log(Path + PrintWIP_File);

        if (File.Exists(Path + PrintWIP_File))
        {
            File.Delete(Path + PrintWIP_File);
        }
        else
        {
            Debug.Log("File Not exits");
        }
        

        // Passing false overwrites the file instead of appending to it.
        var wr = new StreamWriter(Path + PrintWIP_File, false);
        string str1 = printstr.ToString();
        string[] arr1 = str1.Split(new[] { "--", "---" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < arr1.Length; i++)
        {
            wr.WriteLine(arr1[i]);
        }

        wr.Close();
        Debug.Log(Printdata);
        try
        {
            ProcessStartInfo procStartInfo = new ProcessStartInfo(aa, Printdata);
            procStartInfo.RedirectStandardOutput = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.CreateNoWindow = true;
            Process proc = new Process();
            proc.StartInfo = procStartInfo;
            proc.Start();
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // stall the child while this waits.
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            Debug.Log("Enter");

        }
        catch (Exception e)
        {
            // A failure to start the printer process is only logged, and the temp file stays on
            // disk.
            Debug.Log(e.Message);
        }
    }
    /// <summary>
    /// Sends the buffer built by ShowList and printingMethod; that buffer is null until ShowList
    /// has accepted a range.
    /// </summary>
    public void printReport()
    {
        // Printed as the day-wise report is (ReportSheet.printReport); the local CallPrintExe copies a Ticket file first.
        Client.clientObj.CallPrintExe("1", printstringdata, true);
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
    /// Counterpart of On_click: blanks the four totals, removes every row after the first two
    /// children and hides the panel, while printstringdata is kept.
    /// </summary>
    public void ReportCanvasClose()
    {
        TotalDiffeence.text = "";
        TotalPlayed.text = "";
        TotalWin.text = "";
        TotalMargintext.text = "";

        for (int i = 2; i < ScrolliveiwParent.transform.childCount; i++)
        {
            Destroy(ScrolliveiwParent.transform.GetChild(i).gameObject);
        }
        ItemSeen.SetActive(false);
    }

}
