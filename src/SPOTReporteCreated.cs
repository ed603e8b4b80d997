/*
 * Builds a sales summary for a date range and can send it to print. Invoking ReportShowCall, which
 * is hooked up only while the component is enabled, opens the panel and runs ShowReport.
 * ShowReport loads the machine's sale rows from KRDB, shows the totals in the TMP fields and
 * rebuilds the text in printstringdata that printReport hands to the client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class SPOTReporteCreated : MonoBehaviour
{
    public Action<DateTime,DateTime> ReportShowCall;
    public TMP_Text H_DateAndTime; // Time And Date of Created
    public TMP_Text H_agentCode; // Agent ID
    public TMP_Text H_FromDate;
    public TMP_Text H_Todate;
    public TMP_Text INPOINTS,OUTPOINTS,MARGIN,NETTOPLAY;
    public GameObject ReportPanel;
    public Button PrintButton;
    /// <summary>
    /// Static handle set in Start; the last instance to start is kept.
    /// </summary>
    public static SPOTReporteCreated reportSheet;

    /// <summary>
    /// Stays null until ShowReport first runs, so printReport needs a report to have been built.
    /// </summary>
    StringBuilder printstringdata;
    List<string> contents = new List<string>();
    DateTime CurentDate = DateTime.Today;

    void Start()
    {
        reportSheet = this;
        PrintButton.onClick.AddListener(() =>
        {
            printReport();
        });
    }
    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable stops a disabled report from handling
        // calls or being subscribed twice.
        ReportShowCall += GetReportDAta;
    }
    void OnDisable()
    {
        TextClear();
        ReportPanel.SetActive(false);
        ReportShowCall -= GetReportDAta;
    }
    public void GetReportDAta(DateTime FrmDate, DateTime To_Date)
    {
        ReportPanel.SetActive(true);
        ShowReport(FrmDate, To_Date);
    }

    public static string RAWDATA = "";
    public void ShowReport(DateTime FD, DateTime TD)
    {
        // Print text and raw data are reset on each run so that reports never pile up.
        printstringdata = new StringBuilder();
        RAWDATA = "";
        TextClear();

        KRDB.saleReport = KRDB.objKrdb.LoadSaleReport(Globals.machine, FD, TD);
        double IN_Points = 0;
        double Out_Points = 0;
        double Margin = 0;
        double NetToPlay = 0;
        // Headers are written only when rows exist; an empty range shows zero totals under blank
        // headers.
        if (KRDB.saleReport.Length != 0)
        {
            RAWDATA += "Report  Enter ....";
            contents.Clear();
            printstringdata.Append("Logo.png-50-50-0--");
            printstringdata.Append("Style-MYRIADPROBOLD.OTF-10-1-1--");
            printstringdata.Append("Game Acknowledgement Slip--");
            printstringdata.Append("Fantasy Spot the Ball--");
            printstringdata.Append("Style-MYRIADPROCOND.OTF-10-1-1-1--");
            printstringdata.Append("Operator ID: " + Globals.machine.ToString() + "--");
            printstringdata.Append("Agent Code: " + Globals.UserName + "--");
            printstringdata.Append("Date & Time :" + Globals.GetServerTime().ToString("MM/dd/yyyy hh:mm:ss tt") + "--");
            printstringdata.Append("Date From :" + FD.ToString("MM/dd/yyyy") + "--");
            printstringdata.Append("Date To :" + TD.ToString("MM/dd/yyyy") + "--");
            H_DateAndTime.text = Globals.GetServerTime().ToString("MM/dd/yyyy hh:mm:ss tt");
            H_agentCode.text = Globals.UserName;
            H_FromDate.text = FD.ToString("MM/dd/yyyy");
            H_Todate.text = TD.ToString("MM/dd/yyyy");
        }
        // Each value goes through Globals.get2Decimal before summing. A row with sale 100,
        // Purchase 90 and claim 30 adds 100 in, 30 out, margin 10 and net 60.
        for (int i = 0; i < KRDB.saleReport.Length; i++)
        {
            IN_Points += Globals.get2Decimal(KRDB.saleReport[i].sale);
            Out_Points += Globals.get2Decimal(KRDB.saleReport[i].claim);
            Margin += (Globals.get2Decimal(KRDB.saleReport[i].sale) - Globals.get2Decimal(KRDB.saleReport[i].Purchase));
            NetToPlay += (Globals.get2Decimal(KRDB.saleReport[i].Purchase) - Globals.get2Decimal(KRDB.saleReport[i].claim));
        }

        INPOINTS.text = IN_Points.ToString("0.00");
        OUTPOINTS.text = Out_Points.ToString("0.00");
        MARGIN.text = Margin.ToString("0.00");
        NETTOPLAY.text = NetToPlay.ToString("0.00");

        // The summary is appended even for an empty range; entries are separated by "--" and the
        // printout follows their order.
        printstringdata.Append("Style-MYRIADPROCOND.OTF-10-1-1--");
        printstringdata.Append("Total In Points.".PadRight(11) + ":" + INPOINTS.text.ToString().PadLeft(10) + "--" + "Total Out Points.".PadRight(11) + ":" + OUTPOINTS.text.PadLeft(10) + "--" + "Total Margin.".PadRight(11) + ":" + MARGIN.text.PadLeft(10) + "--" + "Total Net To Pay.".PadRight(11) + ":" + NETTOPLAY.text.PadLeft(10));

    }

    public void printReport()
    {
        // Sends whatever the last ShowReport built, so the printout matches what the panel shows.
        Client.clientObj.CallPrintExe("1", printstringdata, true);
    }
    public void TextClear()
    {
        H_DateAndTime.text = "";
        H_agentCode.text = "";
        H_FromDate.text = "";
        H_Todate.text = "";
        INPOINTS.text = OUTPOINTS.text = MARGIN.text = NETTOPLAY.text = "";
    }

}
