/*
 * Drives a month-grid date picker for report screens. OnEnable picks the enabled canvas tagged
 * REPORT, resets the selection to now, collects the Toggle cells of six named rows into one list
 * and draws the month through DateSelect. NextMonth, Previous, YearInputField and MonthScroll move
 * _CurrentDateTime, recompute TotalDayInMonth and FirstDayMonth, then redraw. DateChange reacts to
 * a cell being switched on by writing the date into Globals.SelectedDateCalendare and, depending
 * on Globals.ToorFromdatePress, into Globals.Fromdate or Globals.Todate. Its last step, refreshing
 * open result screens and closing through CalenderClose, runs only when m_tostopFlow and
 * m_tostopFlowNew are both true, which excludes calls made during the first draw or a navigation
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Calendar : MonoBehaviour
{

    /// <summary>
    /// Receives the weekday name of the chosen date.
    /// </summary>
    public InputField m_Day;
    /// <summary>
    /// Receives only the year; the month name goes to m_Month.
    /// </summary>
    public InputField m_MonthYear;

    /// <summary>
    /// Receives the day of the month, written unpadded by OnEnable and with two digits by
    /// DateChange.
    /// </summary>
    public InputField m_Date;
    public InputField m_Month;

    /// <summary>
    /// Month picker panel, shown by OpenMonthScrollView and hidden once MonthScroll applies a
    /// month.
    /// </summary>
    public GameObject m_MonthScrollView;

    /// <summary>
    /// Month on display; every navigation method starts from it, and DateChange overwrites it with
    /// the clicked date.
    /// </summary>
    DateTime _CurrentDateTime;

    /// <summary>
    /// Grid rows located by object name in OnEnable; only their Toggle children are used.
    /// </summary>
    private GameObject m_FirstRow;
    private GameObject m_SecondRow;
    private GameObject m_ThirdRow;
    private GameObject m_FourthRow;
    private GameObject m_FifthRow;
    private GameObject m_sixthRow;

    private GameObject m_UpperPannel;
    private GameObject m_DayPannel;

    private int TotalDayInMonth;
    /// <summary>
    /// Weekday of the displayed month's first day, Sunday 0 to Saturday 6, which is also the number
    /// of leading cells taken by the previous month.
    /// </summary>
    private int FirstDayMonth;

    /// <summary>
    /// Every grid cell in row order, top-left first, so index FirstDayMonth + d - 1 holds day d.
    /// </summary>
    List<Toggle> AllToggleDate;

    /// <summary>
    /// False from OnEnable until the first DateSelect finishes, so DateChange calls raised by that
    /// first draw cannot close the calendar.
    /// </summary>
    bool m_tostopFlow = false;
    /// <summary>
    /// Lowered around navigation redraws so DateChange calls raised while cells change skip the
    /// refresh and close.
    /// </summary>
    bool m_tostopFlowNew = true;
    /// <summary>
    /// reprotsheet calender off for alert message code start
    /// </summary>
    public GameObject Calender;

    GameObject[] OpenCanvaes;
    /// <summary>
    /// Last enabled REPORT canvas found; if none is enabled it keeps its earlier value, and every
    /// date write below requires it to be enabled.
    /// </summary>
    Canvas ActiveCanvas;
    /// <summary>
    /// reprotsheet calender off for alert message code start
    /// </summary>
    void Start()
    {

    }

    void OnEnable()
    {

        OpenCanvaes = null;
        OpenCanvaes = GameObject.FindGameObjectsWithTag("REPORT");
        foreach (GameObject obj in OpenCanvaes)
        {
            // When several canvases are enabled, the last one in search order wins.
            if (obj.transform.GetComponent<Canvas>().enabled)
            {
                ActiveCanvas = obj.transform.GetComponent<Canvas>();
                Debug.Log(ActiveCanvas.name);
            }

        }


        // Each opening starts from the current moment, discarding any earlier selection.
        Globals.SelectedDateCalendare = DateTime.Now;
        m_tostopFlow = false;

        m_FirstRow = GameObject.Find("FirstRow");
        m_SecondRow = GameObject.Find("SecondRow");
        m_ThirdRow = GameObject.Find("ThirdRow");
        m_FourthRow = GameObject.Find("FourthRow");
        m_FifthRow = GameObject.Find("FifthRow");
        m_sixthRow = GameObject.Find("SixthRow");

        m_UpperPannel = GameObject.Find("CurrentDate");
        m_DayPannel = GameObject.Find("DayCalendar");

        _CurrentDateTime = Globals.SelectedDateCalendare;
        // ToorFromdatePress 1 targets Fromdate and 2 targets Todate; any other value writes
        // neither, and every method below repeats this rule.
        if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 1)
        {
            Globals.Fromdate = Globals.SelectedDateCalendare;
        }
        else if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 2)
        {
            Globals.Todate = Globals.SelectedDateCalendare;
        }

        // Example: a 30-day month whose first day is a Wednesday gives TotalDayInMonth 30 and
        // FirstDayMonth 3, so day 1 lands in cell 3.
        TotalDayInMonth = DateTime.DaysInMonth(_CurrentDateTime.Year, _CurrentDateTime.Month);
        FirstDayMonth = (int)(new DateTime(_CurrentDateTime.Year, _CurrentDateTime.Month, 1).DayOfWeek);

        // Union joins the rows top to bottom in first-seen order, dropping any Toggle met twice.
        AllToggleDate = m_FirstRow.transform.GetComponentsInChildren<Toggle>().Union(
                        m_SecondRow.transform.GetComponentsInChildren<Toggle>()).Union(
                        m_ThirdRow.transform.GetComponentsInChildren<Toggle>()).Union(
                        m_FourthRow.transform.GetComponentsInChildren<Toggle>()).Union(
                        m_FifthRow.transform.GetComponentsInChildren<Toggle>()).Union(
                        m_sixthRow.transform.GetComponentsInChildren<Toggle>()).ToList<Toggle>();

        m_Day.text = _CurrentDateTime.DayOfWeek.ToString();
        m_Month.text = _CurrentDateTime.ToString("MMM");
        m_Date.text = _CurrentDateTime.Day.ToString();
        m_MonthYear.text = _CurrentDateTime.Year.ToString();

        DateSelect(_CurrentDateTime);
    }

    public void NextMonth(Text DateText)
    {
        m_tostopFlowNew = false;
        // AddMonths clamps the day, so the 31st moved into a 30-day month becomes the 30th.
        _CurrentDateTime = _CurrentDateTime.AddMonths(1);

        TotalDayInMonth = DateTime.DaysInMonth(_CurrentDateTime.Year, _CurrentDateTime.Month);
        FirstDayMonth = (int)(new DateTime(_CurrentDateTime.Year, _CurrentDateTime.Month, 1).DayOfWeek);

        // A month that lands after now leaves SelectedDateCalendare unchanged, while the Fromdate
        // or Todate write below happens either way.
        if (DateTime.Compare(_CurrentDateTime, DateTime.Now) <= 0)
        {
            Globals.SelectedDateCalendare = _CurrentDateTime;
        }
        if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 1)
        {
            Globals.Fromdate = _CurrentDateTime;
        }
        else if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 2)
        {
            Globals.Todate = _CurrentDateTime;
        }

        DateSelect(_CurrentDateTime);
        m_tostopFlowNew = true;
    }

    public void Previous(Text DateText)
    {
        m_tostopFlowNew = false;
        // Same steps as NextMonth, one month back, with the same clamping of the day.
        _CurrentDateTime = _CurrentDateTime.AddMonths(-1);

        TotalDayInMonth = DateTime.DaysInMonth(_CurrentDateTime.Year, _CurrentDateTime.Month);
        FirstDayMonth = (int)(new DateTime(_CurrentDateTime.Year, _CurrentDateTime.Month, 1).DayOfWeek);

        if (DateTime.Compare(_CurrentDateTime, DateTime.Now) <= 0)
        {
            Globals.SelectedDateCalendare = _CurrentDateTime;
        }
        if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 1)
        {
            Globals.Fromdate = _CurrentDateTime;
        }
        else if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 2)
        {
            Globals.Todate = _CurrentDateTime;
        }

        DateSelect(_CurrentDateTime);
        m_tostopFlowNew = true;
    }

    /// <summary>
    /// Reads FirstDayMonth and TotalDayInMonth, so callers recompute them first; each day's date is
    /// built from _CurrentDateTime's month and year.
    /// </summary>
    void DateSelect(DateTime _Parametercurrentdatetime)
    {
        int j = 1;
        // Clears every cell and leaves it disabled; only days not after now are enabled again
        // below.
        foreach (var t in AllToggleDate)
        {
            t.enabled = true;
            t.isOn = false;
            t.enabled = false;
        }

        // Length of the month before the displayed one, using the displayed year; for January that
        // is December, 31 days either way.
        var day = DateTime.DaysInMonth(_Parametercurrentdatetime.Year, _Parametercurrentdatetime.AddMonths(-1).Month);

        // Fills leading cells backwards: with FirstDayMonth 3 and a 31-day previous month, cells
        // 2, 1 and 0 show 31, 30 and 29.
        for (int i = FirstDayMonth - 1; i >= 0; i--)
        {

            AllToggleDate[i].isOn = false;
            AllToggleDate[i].enabled = false;
            AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().color = Color.gray;

            AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().text = day.ToString();
            day--;
        }
        for (int i = FirstDayMonth; i < TotalDayInMonth + FirstDayMonth; i++)
        {
            // Parses day j, abbreviated month and four-digit year with the current culture; the
            // result is midnight, so today's cell counts as not after now.
            var t = DateTime.Parse(j + "-" + (_CurrentDateTime.ToString("MMM") == "" ? DateTime.Now.ToString("MMM") : _CurrentDateTime.ToString("MMM")) +
                                    "-" + (_CurrentDateTime.ToString("yyyy") == "" ? DateTime.Now.ToString("yyyy") : _CurrentDateTime.ToString("yyyy")));
            if (DateTime.Compare(t, DateTime.Now) <= 0)
            {
                AllToggleDate[i].enabled = true;
            }


            AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().text = j.ToString();

            // Matches on day of month alone, so after navigation the same day number stays lit
            // unless it is in the future, and the selection moves to that day of the shown month.
            if (string.Compare(t.ToString("dd"), Globals.SelectedDateCalendare.ToString("dd")) == 0 && DateTime.Compare(t, DateTime.Now) <= 0)
            {
                Globals.SelectedDateCalendare = t;
                if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 1)
                {
                    Globals.Fromdate = _CurrentDateTime;
                }
                else if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 2)
                {
                    Globals.Todate = _CurrentDateTime;
                }
                // Setting isOn raises the Toggle's onValueChanged event, which is why callers
                // lower the flags before drawing.
                AllToggleDate[i].isOn = true;
            }
            else
            {
                AllToggleDate[i].isOn = false;
            }

            if (DateTime.Compare(t, DateTime.Now) > 0)
            {
                AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().color = Color.gray;
            }
            else
                AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().color = Color.black;

            j++;
        }

        // Trailing cells restart at 1: with FirstDayMonth 3 and 30 days, cell 33 shows 1 and cell
        // 34 shows 2.
        j = 1;
        for (int i = TotalDayInMonth + FirstDayMonth; i < AllToggleDate.Count; i++)
        {
            AllToggleDate[i].enabled = false;
            AllToggleDate[i].isOn = false;
            AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().color = Color.gray;


            AllToggleDate[i].transform.GetChild(1).GetComponent<Text>().text = j.ToString();
            j++;
        }

        m_tostopFlow = true;
    }

    public void DateChange(Text DateText)
    {
        var _Toggle = DateText.transform.GetComponentInParent<Toggle>();

        // A label that fails to parse is logged and the change ignored, leaving _CurrentDateTime
        // as it was.
        try
        {
            if (_Toggle.isOn)
            {
                // An empty label falls back to today's day number.
                string dateText = (DateText.text == "" ? DateTime.Now.Day.ToString() : DateText.text) + "-" + (_CurrentDateTime.ToString("MMM") == "" ? DateTime.Now.ToString("MMM") : _CurrentDateTime.ToString("MMM")) +
                                        "-" + (_CurrentDateTime.ToString("yyyy") == "" ? DateTime.Now.ToString("yyyy") : _CurrentDateTime.ToString("yyyy"));
                _CurrentDateTime = DateTime.Parse(dateText);

                // A future date still replaces _CurrentDateTime but updates neither the header nor
                // any global.
                if (DateTime.Compare(_CurrentDateTime, DateTime.Now) <= 0)
                {
                    m_Day.text = _CurrentDateTime.DayOfWeek.ToString();
                    m_Month.text = _CurrentDateTime.ToString("MMM");
                    m_Date.text = _CurrentDateTime.ToString("dd");
                    m_MonthYear.text = _CurrentDateTime.Year.ToString();

                    Globals.SelectedDateCalendare = _CurrentDateTime;
                    if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 1)
                    {
                        Globals.Fromdate = _CurrentDateTime;
                    }
                    else if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 2)
                    {
                        Globals.Todate = _CurrentDateTime;
                    }

                    if (m_tostopFlow && m_tostopFlowNew)
                    {
                        // Each result screen is refreshed only if its instance exists and its
                        // canvas is shown.
                        if (FourDigitResultCanvas.M_Obj != null && FourDigitResultCanvas.M_Obj.M_ResultCanvas.enabled)
                        {
                            FourDigitResultCanvas.M_Obj.SelectedDate();
                        }
                        if (ResultSheet.M_Obj != null && ResultSheet.M_Obj.M_ResultCanvas.enabled)
                        {
                            ResultSheet.M_Obj.SelectedDate();
                        }

                        // Closes only when a From or To date was being picked.
                        if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 1)
                        {
                            Globals.Fromdate = _CurrentDateTime;
                            CalenderClose();
                        }
                        else if (ActiveCanvas.enabled && Globals.ToorFromdatePress == 2)
                        {
                            Globals.Todate = _CurrentDateTime;
                            CalenderClose();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }

    }

    public void YearInputField(InputField M_Year)
    {
        // Acts only on exactly four characters; non-digit text makes int.Parse throw, uncaught
        // here.
        if (M_Year.text.Length == 4)
        {
            int year = int.Parse(M_Year.text);
            // Clamps the day, so the 29th of February moved to a non-leap year becomes the 28th.
            _CurrentDateTime = new DateTime(year, _CurrentDateTime.Month,
                                             Math.Min(_CurrentDateTime.Day, DateTime.DaysInMonth(year, _CurrentDateTime.Month)));

            TotalDayInMonth = DateTime.DaysInMonth(_CurrentDateTime.Year, _CurrentDateTime.Month);
            FirstDayMonth = (int)(new DateTime(_CurrentDateTime.Year, _CurrentDateTime.Month, 1).DayOfWeek);

            m_tostopFlowNew = false;
            DateSelect(_CurrentDateTime);
            m_tostopFlowNew = true;
        }
    }

    /// <summary>
    /// Expects a month from 1 to 12; anything else makes the DateTime constructor throw.
    /// </summary>
    public void MonthScroll(int M_Monthpar)
    {
        _CurrentDateTime = new DateTime(_CurrentDateTime.Year, M_Monthpar,
                                         Math.Min(_CurrentDateTime.Day, DateTime.DaysInMonth(_CurrentDateTime.Year, M_Monthpar)));

        TotalDayInMonth = DateTime.DaysInMonth(_CurrentDateTime.Year, _CurrentDateTime.Month);
        FirstDayMonth = (int)(new DateTime(_CurrentDateTime.Year, _CurrentDateTime.Month, 1).DayOfWeek);

        m_tostopFlowNew = false;
        DateSelect(_CurrentDateTime);
        m_tostopFlowNew = true;
        // Only the month header is refreshed before the picker closes.
        m_Month.text = _CurrentDateTime.ToString("MMM");
        m_MonthScrollView.SetActive(false);

    }

    public void OpenMonthScrollView()
    {
        m_MonthScrollView.SetActive(true);
    }

    /// <summary>
    /// Routes the close to the report screen that owns the active canvas, looking at the canvas or
    /// its first child.
    /// </summary>
    public void CalenderClose()   //reprotsheet calender off for alert message code start
    {
        if (SceneManager.GetActiveScene().name == "FOUR_DIGIT")
        {
            if (ActiveCanvas.GetComponent<FourDigitResultCanvas>() != null)
            {
                FourDigitResultCanvas.M_Obj.DateCalenderClose();
            }

            else if (ActiveCanvas.transform.GetChild(0).GetComponent<ReportSheet>() != null)
            {
                ReportSheet.reportSheet.CalenderClose();
            }
            else if (ActiveCanvas.transform.GetChild(0).GetComponent<GameWiseReport>() != null)
            {
                GameWiseReport.gameWiseReport.CalenderClose();
            }

        }
        else
        {
            // Outside FOUR_DIGIT, nothing happens when the first child holds a ResultSheet or the
            // canvas is disabled.
            if (!ActiveCanvas.transform.GetChild(0).GetComponent<ResultSheet>() && ActiveCanvas.enabled)
            {
                if (ActiveCanvas.transform.GetChild(0).GetComponent<ReportSheet>() != null)
                {
                    ReportSheet.reportSheet.CalenderClose();

                }
                else if (ActiveCanvas.transform.GetChild(0).GetComponent<GameWiseReport>() != null)
                {
                    GameWiseReport.gameWiseReport.CalenderClose();
                }
            }

        }


    }

}
