/*
 * Keeps a "from" and a "to" date label for a date range. Clicking either label marks it as the
 * target, shows the canvas tagged DATE_PICKER and registers this object with DateTimePicker. Later
 * assignments to Date, such as through SetSelectedDate, then write only the targeted label in
 * dd-MMM-yyyy form.
 */
using UnityEngine;
using TMPro;
using System;
using KIOSK;

public class DatePicker : MonoBehaviour
{
    public TMP_Text From_dateText;
    public TMP_Text TO_dateText;
    /// <summary>
    /// Chooses which label the Date setter writes: 1 for from and 2 for to; any other value,
    /// including the initial 0, writes neither.
    /// </summary>
    int Date_Text_Swipe;
    public GameObject PopUp;
    DateTime date;
    public DateTime Date
    {
        get
        {
            return date;
        }
        set
        {
            date = value;

            if(Date_Text_Swipe==1)
            From_dateText.text = date.ToString("dd-MMM-yyyy");
            else  if(Date_Text_Swipe==2)
                TO_dateText.text = date.ToString("dd-MMM-yyyy");
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Date = Globals.GetServerTime().Date;

        // Date_Text_Swipe is still 0 here, so the setter wrote no label and both are filled
        // directly.
        From_dateText.text = Globals.GetServerTime().Date.ToString("dd-MMM-yyyy");
        TO_dateText.text = Globals.GetServerTime().Date.ToString("dd-MMM-yyyy");
    }
    public void From_OnClick()
    {
        Date_Text_Swipe = 1;
        GameObject.FindGameObjectWithTag("DATE_PICKER").GetComponent<Canvas>().enabled = true;
        DateTimePicker.datePicker = gameObject;
    }
    public void To_OnClick()
    {
        Date_Text_Swipe = 2;
        GameObject.FindGameObjectWithTag("DATE_PICKER").GetComponent<Canvas>().enabled = true;
        DateTimePicker.datePicker = gameObject;

    }
    public void ClosePopup()
    {
        PopUp.SetActive(false);
    }

    public void OpenPopUp()
    {
        PopUp.SetActive(true);
        Date = Globals.GetServerTime().Date;
    }
    public void SetSelectedDate(DateTime date)
    {
        Date = date;
    }

}
