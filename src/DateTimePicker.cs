/*
 * Draws a month calendar into 42 date cells, Sunday first, with today taken from
 * Globals.ServerDateTime. SetCalender draws today's month on start, enable and disable. Month
 * toggles, arrow buttons and year picks set m_monthCount and m_year, and CurrentMonthAndYear then
 * redraws the grid for m_SelectedMonth. Cells from neighbouring months, days after today and
 * months after the current one are made non-interactable. OK turns the shown day, month and year
 * into a DateTime, hands it to Globals and any waiting DatePicker, and raises CalenderOKCliked.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class DateTimePicker : MonoBehaviour
{
	/// <summary>
	/// The reference day for disabling future dates and choosing the default tick.
	/// </summary>
	public DateTime m_now = DateTime.Now;
	DateTime m_day;
	DateTime m_month;
	DateTime m_year = DateTime.Now;
	public Text m_yearText;
	public Text m_monthText;
	public Text m_dateText;
	public Text m_daytext;
	public Text m_calenderpartYearText;
	public Text m_calenderpartMonthText;
	public Button m_monthButt;
	public Button cancelButton;
	public ScrollRect m_monthsScrollBar;
	/// <summary>
	/// Cells indexed 0 to 41, each with a Text and a Toggle component on the same object.
	/// </summary>
	public GameObject[] m_calenderDates;

	DateTime m_startingDay;
	public DateTime m_lastMonth;
	/// <summary>
	/// m_diff is the next cell to fill and starts at day 1's column, with Sunday as 0; m_nxtDays
	/// counts the next-month days written after the last day.
	/// </summary>
	int m_diff, m_nxtDays;
	/// <summary>
	/// Index of the last leading cell before day 1, one less than m_diff, so -1 when the month
	/// starts on Sunday.
	/// </summary>
	int m_lastDays;
	int m_prevDiff;

	public Toggle[] m_dateToggleArray;
	public Toggle[] m_toggleMnthArray;
	string m_date;

	public static DateTimePicker m_dateTimePicker;
	DateTime m_SelectedMonth;
	public Canvas m_datePickerPanel;
	bool m_currentMonthSelect;
	bool m_reOpenDatePicker;
	/// <summary>
	/// Zero tells CurrentMonthAndYear to take the month from a toggle name or from today; 1 to 12
	/// names the month directly.
	/// </summary>
	int m_monthCount;
	Toggle m_tempToggle;

	string monthstr;
	public Button m_frontMonthBUtt;
	public Button m_backMOnthBUtt;
	int m_mCount;
	bool m_monthSorting;
	bool m_bool;
	public ToggleGroup m_mothToggleGroup;
	int m_oneTimeMnthOpen;
	public Text m_dateTxtinMakePaymentPage;
	public Text m_dateTxtinTranferWithinAccPage;
	public GameObject m_yearElement;
	public GameObject m_yearElementPArent;
	public GameObject m_yearListObj;
	/// <summary>
	/// The DatePicker waiting for a result: OK passes it the date, and both OK and Cancel clear it.
	/// </summary>
	public static GameObject datePicker;
	int tempMOnth;
	Toggle TempSelectedMonthTogg;

	Toggle datetoggle;

	private void OnEnable()
	{
		m_now = Globals.ServerDateTime;
		SetCalender();
	}
	private void OnDisable()
	{
		m_now = Globals.ServerDateTime;
		SetCalender();
	}
	private void Start()
	{
		m_now = Globals.ServerDateTime;
		SetCalender();
	}

	/// <summary>
	/// Draws today's month with days after today disabled and ticks today's cell. For a 30-day
	/// month starting on Wednesday, m_diff is 3 and m_lastDays is 2, so cells 3 to 32 hold days 1
	/// to 30, cells 33 to 41 hold next-month days 1 to 9, and cells 2, 1 and 0 hold the previous
	/// month's last three days.
	/// </summary>
	public void SetCalender()
	{
		foreach (Toggle cb in m_toggleMnthArray)
		{
			cb.isOn = false;
		}
		m_SelectedMonth = m_now;
		m_year = m_now;
		m_dateTimePicker = this;
		cancelButton.onClick.AddListener(() => Cancel());
		int x = 0;

		m_yearText.text = m_calenderpartYearText.text= m_now.Year.ToString ();
		m_monthText.text = m_calenderpartMonthText.text = m_now.ToString("MMMM");

		tempMOnth = m_now.Month;

		m_date =  m_dateText.text = m_now.Day.ToString();
		m_daytext.text = m_now.DayOfWeek.ToString();

		m_startingDay = m_now.AddDays(-((m_now.Day) - 1));

		m_lastMonth = m_now.AddMonths(-1);

		int daysInMonth = DateTime.DaysInMonth(m_now.Year, m_now.Month);
		x = (DateTime.DaysInMonth(m_lastMonth.Year, m_lastMonth.Month));
		int y = 0;

		switch (m_startingDay.DayOfWeek)
		{
			case DayOfWeek.Monday:
				m_diff = 1;
				m_lastDays = 0;
				y = 0;
				break;
			case DayOfWeek.Tuesday:
				m_diff = 2;
				m_lastDays = 1;
				y = 1;
				break;
			case DayOfWeek.Wednesday:
				m_diff = 3;
				m_lastDays = 2;
				y = 2;
				break;
			case DayOfWeek.Thursday:
				m_diff = 4;
				m_lastDays = 3;
				y = 3;
				break;
			case DayOfWeek.Friday:
				m_diff = 5;
				m_lastDays = 4;
				y = 4;
				break;
			case DayOfWeek.Saturday:
				m_diff = 6;
				m_lastDays = 5;
				y = 5;
				break;
			case DayOfWeek.Sunday:
				m_diff = 0;
				m_lastDays = -1;
				y = -1;
				break;

		}
		int h = 0;
		// m_SelectedMonth was just set to m_now, so h starts at 0 and, after h++, equals the day
		// being drawn.
		h = m_now.Day - m_SelectedMonth.Day;
		m_nxtDays = 0;

		for (int i = 1; i <= 42; i++)
		{
			if (i > daysInMonth)
			{

				m_nxtDays++;

				// Caps the trailing days so the last written cell is index 41; the limit works out
				// to 42 minus daysInMonth minus the starting column.
				if (m_nxtDays <= (41 - (daysInMonth + m_lastDays)))
				{
					m_calenderDates[m_diff].GetComponent<Text>().text = m_nxtDays.ToString();
					m_calenderDates[m_diff].GetComponent<Toggle>().interactable = false;
					m_diff++;
				}
			}
			else
			{

				m_calenderDates[m_diff].GetComponent<Text>().text = i.ToString();

				h++;

				m_calenderDates[m_diff].GetComponent<Toggle>().interactable = true;
				// With today the 15th, day 16 gets h = 16 and is disabled.
				if (h > m_now.Day)
				{
					m_calenderDates[m_diff].GetComponent<Toggle>().interactable = false;
				}

				m_diff++;


			}
		}
		// Fills the leading cells backwards from m_lastDays, for example 31, 30, 29 into cells 2,
		// 1, 0; for a Sunday start y is -1 and nothing runs.
		for (int i = y; i >= 0; i--)
		{
			m_calenderDates[m_lastDays].GetComponent<Text>().text = x.ToString();
			if (m_calenderDates[m_lastDays].GetComponent<Toggle>().interactable == true)
			{
				m_calenderDates[m_lastDays].GetComponent<Toggle>().interactable = false;
			}
			m_lastDays--;
			x--;
			if (i == 0)
			{
				break;
			}
		}
		foreach (Toggle obj in m_dateToggleArray)
		{
			// The interactable check keeps the tick off the same number shown in a greyed
			// neighbouring-month cell.
			if (obj.GetComponent<Text>().text == m_date && obj.IsInteractable())
			{
				obj.isOn = true;
			}
		}
	}
	/// <summary>
	/// Rebuilds the year list with one entry for each year from 2001 through nine years after the
	/// current one. Each entry's toggle calls SelectYear with itself when its value changes.
	/// </summary>
	public void ShowYears()
	{
		foreach (Transform child in m_yearElementPArent.transform)
		{
			Destroy(child.gameObject);
		}
		m_yearListObj.SetActive(true);
		int i = 0;
		for (i = 2001; i < m_now.Year+10; i++)
		{
			GameObject year = null;
			year = Instantiate(m_yearElement) as GameObject;

			year.transform.SetParent(m_yearElementPArent.transform, false);

			year.GetComponent<Toggle>().onValueChanged.AddListener(x => SelectYear(year.GetComponent<Toggle>()));

			year.transform.GetChild(0).GetComponent<Text>().text = i.ToString();

		}
	}
	
	public void SelectYear(Toggle tog)
	{
		m_yearListObj.SetActive(false);
		// A nonzero m_monthCount makes CurrentMonthAndYear keep the shown month and change only
		// the year, which is parsed from the entry's first child text.
		m_monthCount = m_SelectedMonth.Month;
		 m_year = new DateTime(int.Parse (tog.transform.GetChild(0).GetComponent<Text>().text),m_SelectedMonth.Month,1);
		m_yearText.text = m_year.Year.ToString();

		CurrentMonthAndYear(TempSelectedMonthTogg);

		UnityEngine.MonoBehaviour.print(tog.transform.GetChild(0).GetComponent<Text>().text);

	}
	public void ShowMonths()
	{
		
		m_monthsScrollBar.gameObject.SetActive(true);
	}
	public void ShowSelectedMonth(Toggle monthtogg)
	{
		m_monthsScrollBar.gameObject.SetActive(false);
		// Zero sends CurrentMonthAndYear down the month-toggle path, so the toggle's object name
		// must be a month number from 1 to 12.
		m_monthCount = 0;
		TempSelectedMonthTogg = monthtogg;
		tempMOnth = int.Parse(monthtogg.name);

		CurrentMonthAndYear(monthtogg);
	}
	public void SelectDate(Toggle datetoggle)
	{
		this.datetoggle = datetoggle;
		m_dateText.text = datetoggle.GetComponent<Text>().text;
		m_date = m_dateText.text;
		DateTime today = m_SelectedMonth;
		// Finds the weekday by offsetting from m_SelectedMonth's own day; from day 1, picking 20
		// adds 19 days.
		int diff = int.Parse(m_date) - today.Day;
		today = today.AddDays(diff);
		m_daytext.text = today.DayOfWeek.ToString();
	}
	public void MonthsMoveFront()
	{

		m_tempToggle = null;
		if (m_monthsScrollBar.gameObject.activeSelf)
		{
			m_monthsScrollBar.gameObject.SetActive(false);
		}
		m_mCount += 1;
		
        // m_mCount is shared with MonthsMoveBack. Every arrow press starts from m_SelectedMonth.
        if (m_mCount == 1)
        {
			monthstr = m_SelectedMonth.ToString("MM");
        }
        else
        {
			monthstr = m_SelectedMonth.ToString("MM");
        }
		// Moves one month forward from the shown month; month 12 wraps to 1 and m_year moves a
		// year later, so the null toggle below is not read.
		m_monthCount = int.Parse(monthstr);
		m_monthCount += 1;

		if(m_monthCount > 12)
        {
			m_monthCount =1;
            m_year=m_year.AddYears(1);
        }
			
		CurrentMonthAndYear(m_tempToggle);
	}
	public void MonthsMoveBack()
	{


		m_tempToggle = null;
		if (m_monthsScrollBar.gameObject.activeSelf)
		{
			m_monthsScrollBar.gameObject.SetActive(false);
		}

        m_mCount += 1;

        if (m_mCount == 1)
        {
			monthstr = m_SelectedMonth.ToString("MM");
        }
        else
        {
			monthstr = m_SelectedMonth.ToString("MM");

		}
		

		m_monthCount = int.Parse(monthstr);
		// Month 1 wraps to 12 of the previous year.
		m_monthCount -= 1;
		if (m_monthCount < 1)
		{
			m_monthCount = 12;
			m_year = m_year.AddYears(-1);
		}
		CurrentMonthAndYear(m_tempToggle);
	}
	public static Toggle GetActive(ToggleGroup aGroup) { return aGroup.ActiveToggles().FirstOrDefault(); }
	/// <summary>
	/// Redraws the grid for the chosen month in m_year's year, with the same cell layout as
	/// SetCalender, then ticks a default day and updates the weekday text.
	/// </summary>
	public void CurrentMonthAndYear(Toggle monthtoggle)
	{
		m_currentMonthSelect = true;
		m_diff = 0;
		m_nxtDays = 0;
		m_lastDays = 0;
		int y = 0;
		int x = 0;
		int c=0;

		// Zero means a month toggle; nonzero means an arrow button or year pick.
		if (m_monthCount == 0)
		{
			if (monthtoggle != null)
			{
				c = int.Parse(monthtoggle.name);
			}
			else
			{
				c = m_now.Month;
			}
			
				UnityEngine.MonoBehaviour.print("iam  awaking");
				m_SelectedMonth = new DateTime(m_year.Year, c, 1);
				m_calenderpartMonthText.text=m_monthText.text = m_SelectedMonth.ToString("MMMM");
				m_calenderpartYearText.text = m_yearText.text = m_year.Year.ToString();
		}
		if (m_monthCount != 0)
		{
			m_SelectedMonth = new DateTime(m_year.Year, m_monthCount, 1);
			m_monthText.text = m_calenderpartMonthText.text = m_SelectedMonth.ToString("MMMM");
			m_yearText.text = m_calenderpartYearText.text = m_year.Year.ToString();
		}

		// Both branches above put m_SelectedMonth on day 1, so the switch reads the month's first
		// weekday.
		m_lastMonth = m_SelectedMonth.AddMonths(-1);
		int daysInMonth = DateTime.DaysInMonth(m_SelectedMonth.Year, m_SelectedMonth.Month);
		x = (DateTime.DaysInMonth(m_lastMonth.Year, m_lastMonth.Month));

		switch (m_SelectedMonth.DayOfWeek)
		{
			case DayOfWeek.Monday:
				m_diff = 1;
				m_lastDays = 0;
				y = 0;
				break;
			case DayOfWeek.Tuesday:
				m_diff = 2;
				m_lastDays = 1;
				y = 1;
				break;
			case DayOfWeek.Wednesday:
				m_diff = 3;
				m_lastDays = 2;
				y = 2;
				break;
			case DayOfWeek.Thursday:
				m_diff = 4;
				m_lastDays = 3;
				y = 3;
				break;
			case DayOfWeek.Friday:
				m_diff = 5;
				m_lastDays = 4;
				y = 4;
				break;
			case DayOfWeek.Saturday:
				m_diff = 6;
				m_lastDays = 5;
				y = 5;
				break;
			case DayOfWeek.Sunday:
				m_diff = 0;
				m_lastDays = -1;
				y = -1;
				break;

		}
		int k = 0;
		// In the current month k starts at 0 and stays one less than the day being drawn.
		if (m_SelectedMonth.Month==m_now.Month && m_SelectedMonth.Year==m_now.Year)
		{
			k = m_SelectedMonth.Day-1;
		}
	
		for (int i = 1; i <= 42; i++)
		{
			if (i > daysInMonth)
			{
				
				m_nxtDays++;

				if (m_nxtDays <= (41 - (daysInMonth + m_lastDays)))
				{
					m_calenderDates[m_diff].GetComponent<Text>().text = m_nxtDays.ToString();
					m_calenderDates[m_diff].GetComponent<Toggle>().interactable = false;
					m_diff++;
				}
			}
			else
			{
				
				m_calenderDates[m_diff].GetComponent<Text>().text = i.ToString();
				m_calenderDates[m_diff].GetComponent<Toggle>().interactable = true;
				if (m_SelectedMonth.Month == m_now.Month && m_SelectedMonth.Year == m_now.Year&&m_year.Year==m_now.Year)
				{
					// Disables days after today: with today the 15th, day 16 has k = 15.
					if (k >=m_now.Day)
					{
						m_calenderDates[m_diff].GetComponent<Toggle>().interactable = false;
					}
				}
				else if((m_SelectedMonth.Month > m_now.Month &&m_year.Year==m_now.Year)|| m_year.Year > m_now.Year)
                {
					// Later months of the current year and all months of later years are fully
					// disabled; earlier months stay open.
					m_calenderDates[m_diff].GetComponent<Toggle>().interactable = false;
				}
				m_diff++;
				k++;
			}
		}
		// Runs y + 1 times, counting down from the previous month's last day, and disables each
		// leading cell.
		for (int i = 0; i <= y; i++)
		{
			m_calenderDates[m_lastDays].GetComponent<Text>().text = x.ToString();
			m_calenderDates[m_lastDays].GetComponent<Toggle>().interactable = false;
			m_lastDays--;
			x--;
		}

		// Chooses the default day. A 31-day month uses today's day number; a shorter month uses
		// its last day when today is the 31st; otherwise today's day number is used. A cell is
		// ticked only if it is interactable, so later months get no tick.
		if (daysInMonth.ToString() == "31")
		{
			DateTime today = m_SelectedMonth;
			int diff = m_now.Day -m_SelectedMonth.Day;
			today = today.AddDays(diff);
			if (today.Day!=m_SelectedMonth.Day)
			{
				m_daytext.text = today.DayOfWeek.ToString();
			}

			foreach (Toggle obj in m_dateToggleArray)
			{
				if (obj.GetComponent<Text>().text == m_now.Day.ToString() && obj.IsInteractable())
				{
					obj.isOn = true;
				}
			}
		}
		else if (m_now.Day == 31)
		{
			DateTime today = m_SelectedMonth;
			int diff = daysInMonth - 1;
			today = today.AddDays(diff);
			m_daytext.text = today.DayOfWeek.ToString();
			foreach (Toggle obj in m_dateToggleArray)
			{
				if (obj.GetComponent<Text>().text == daysInMonth.ToString() && obj.IsInteractable())
				{
					obj.isOn = true;
				}
			}
		}
		else
		{
			DateTime today = m_SelectedMonth;
			int diff = m_now.Day - 1;
			today = today.AddDays(diff);
			m_daytext.text = today.DayOfWeek.ToString();
			foreach (Toggle obj in m_dateToggleArray)
			{
				if (obj.GetComponent<Text>().text == m_now.Day.ToString() && obj.IsInteractable())
				{

					obj.isOn = true;
				}
			}
		}


	}
	/// <summary>
	/// Hides the panel without passing a date on and unticks the last chosen day's cell.
	/// </summary>
	public void Cancel()
	{
		datePicker = null;

		m_monthsScrollBar.gameObject.SetActive(false);
		m_datePickerPanel.enabled = false;

		foreach (Toggle obj in m_dateToggleArray)
        {
            if (obj.GetComponent<Text>().text == m_date && obj.IsInteractable()&&obj.isOn)
            {
				obj.isOn = false;
            }
        }
     

	}
	public void OK()
	{
		m_monthsScrollBar.gameObject.SetActive(false);
        var date = Globals.ServerDateTime;
        // Once CurrentMonthAndYear has run, the date comes from the shown month and year, but only
        // if the last clicked cell is interactable; otherwise it stays the server time.
        if (m_currentMonthSelect)
        {
            if (datetoggle.interactable)
            {
                // DateTime.Parse reads this day/full-month-name/year text under the current
                // culture, the same culture ToString("MMMM") uses.
                date = System.DateTime.Parse(m_dateText.text + '/' + m_SelectedMonth.ToString("MMMM") + '/' + m_year.Year);

            }
        }
        else
        {
            date = System.DateTime.Parse(m_dateText.text + '/' + m_now.ToString("MMMM") + '/' + m_now.Year);
        }
        m_datePickerPanel.enabled = false;
		foreach (Toggle obj in m_dateToggleArray)
		{
			if (obj.IsInteractable())
			{
				if (obj.isOn)
				{
					obj.isOn = false;
				}
			}
		}

		Globals.SelectedDateCalendare = date;
		// A DatePicker that opened the calendar (From_OnClick/To_OnClick) takes the picked date.
		if (datePicker != null) { datePicker.GetComponent<DatePicker>().SetSelectedDate(date); datePicker = null; }
		Globals.CalenderOKCliked.Invoke();

		print("TO FROM PRESS COUNT " + Globals.ToorFromdatePress);
		// A press count of 1 stores the date as Globals.Fromdate and 2 stores it as
		// Globals.Todate; any other value stores neither.
		if (Globals.ToorFromdatePress == 1)
		{
			Globals.Fromdate = date;
			print("Globals.Fromdate  " + Globals.Fromdate);
		}
		if (Globals.ToorFromdatePress == 2)
		{
			Globals.Todate = date;
			print("Globals.Todate " + Globals.Todate);
		}
	}
}
