/*
 * Switches the result and report area between four views chosen by toggle name, and sends checked
 * date choices on to the result and report builders. Start seeds the global dates and the three
 * date pickers with the server time and wires both submit buttons. The Result button passes
 * toDate's date to the result creator, and the Report button checks the from/to range before
 * invoking the report sheet's callback. While enabled, the panel listens for the calendar OK event
 * and copies toDate's date into F_Fromdate.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Drarolia;
using Drarolia.Structure;

public class InfoPanelSwtiching : MonoBehaviour
{
    public Canvas C_ResultAndReport;
    /// <summary>
    /// Static handle set in Awake and again in Start, so other scripts can reach the most recently
    /// started panel.
    /// </summary>
    public static InfoPanelSwtiching _infoPanel;


    public Canvas DatePickerCanvas;

    public Text Fromdate;

    public TMP_Text F_Fromdate;
   

    public GameObject Report;

    [SerializeField] private DatePicker toDate;

    public Text RFromDate;
    public Text RTodate;

    public TMP_Text R_FromDate;
    public TMP_Text R_RTodate;

    public Text StatusText;

    public Toggle ResultToggle;
    public GameObject ResultObject;
    public GameObject ReportObject;

    public Button ResultSubmitButton;
    public Button ReportSubmitButton;

    [SerializeField] private DatePicker R_fromDate;
    [SerializeField] private DatePicker R_toDate;


    private void Awake()
    {
        _infoPanel = this;
    }
    private void Start()
    {
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;

        ResultToggle.isOn = true;
       
        _infoPanel = this;

        ResultSubmitButton.onClick.AddListener(() =>
        {
            resultShow();
        });

        ReportSubmitButton.onClick.AddListener(() => {
            ReportShow();
        });

        toDate.Date = Globals.ServerDateTime;

       
        R_fromDate.Date = Globals.ServerDateTime;
        R_toDate.Date = Globals.ServerDateTime;

    }

    private void OnEnable()
    {
        Globals.CalenderOKCliked += SelectedCalanderDateAttached;
    }

    private void OnDisable()
    {
        Globals.CalenderOKCliked -= SelectedCalanderDateAttached;
    }

    public void ResultCalenderButtonPresed()
    {
        DatePickerCanvas.enabled = true;
    }
    public void SelectedCalanderDateAttached()
    {
        F_Fromdate.text = toDate.Date.ToString();
    }
    public void FromDatePicker()
    {
        // Records 1 for the from field or 2 for the to field in a shared global, then shows the
        // picker canvas.
        Globals.ToorFromdatePress = 1;
        DatePickerCanvas.enabled = true;
    }
    public void ToDatePicker()
    {
        Globals.ToorFromdatePress = 2;
        DatePickerCanvas.enabled = true;
    }
   
    public void InfoToggleClick(Toggle T)
    {
        // Every view is hidden first, so a toggle that turns off leaves the whole area hidden,
        // C_ResultAndReport included.
        ObjectOff();

        if (T.isOn && T.name == "0")
        {
            ResultObject.SetActive(true);
            C_ResultAndReport.gameObject.SetActive(true);
            StatusText.text = "Result";
        }
        else if (T.isOn && T.name == "1")
        {
            ReportObject.SetActive(true);
            C_ResultAndReport.gameObject.SetActive(true);
            StatusText.text = "Game";
        }
        else if (T.isOn && T.name == "2")
        {
            StatusText.text = "View Previous Bet";
            C_ResultAndReport.gameObject.SetActive(true);
            InforamtionPanel.ShowInfo();
            
        }
        else if (T.isOn && T.name == "3")
        {
            StatusText.text = "Reports";
            C_ResultAndReport.gameObject.SetActive(true);
            Report.gameObject.SetActive(true);
          
        }
    }
    public void ObjectOff()
    {
        C_ResultAndReport.gameObject.SetActive(false);
        ResultObject.SetActive(false);
        ReportObject.SetActive(false);
        Report.gameObject.SetActive(false);
    }

    public void resultShow()
    {
        SPOTResultCretaed._objResultCreted.ResultMethodCall(toDate.Date);
    }
    public void ReportShow()
    {
        // Rejects ranges longer than 15 days: with the to date on the 20th, a from date on the 5th
        // passes because 20 - 15 = 5 is not after it, while the 4th fails.
        if (R_toDate.Date.AddDays(-15).Date > R_fromDate.Date)
        {
            MessageBox.Show("Select Date Range Between 15 Days");
            return;
        }

        // A from date later than the to date is refused next; both checks return before the report
        // callback runs.
        if (R_fromDate.Date > R_toDate.Date)
        {
            MessageBox.Show("Select Proper Date Range");
            return;
        }
        
        SPOTReporteCreated.reportSheet.ReportShowCall?.Invoke(this.R_fromDate.Date, this.R_toDate.Date);
        
    }
}
