/*
 * Drives a day, month and year picker. Each plus or minus button first re-reads the three input
 * fields into the integer fields, then steps one value by one and writes it back to its field.
 * UpdateUI also builds a '%'-separated date string and prints it. Submit only runs that refresh,
 * and Cancel hides the picker.
 */
using UnityEngine;
using UnityEngine.UI;

public class DatePickerScript : MonoBehaviour
{
    bool updateFlag;
    public int day, month, year;
    string date;
    public InputField ddInputField, mmInputField, yyyyInputField;
    public Button ddPlusButton, ddMinusButton, mmPlusButton, mmMinusButton, yyyyPlusButton, yyyyMinusButton, submitButton, cancelButton;
    // Use this for initialization
    void Start()
    {
        ddPlusButton.onClick.AddListener(() => DDPlusButton());
        ddMinusButton.onClick.AddListener(() => DDMinusButton());
        mmPlusButton.onClick.AddListener(() => MMPlusButton());
        mmMinusButton.onClick.AddListener(() => MMMinusButton());
        yyyyPlusButton.onClick.AddListener(() => YYYYPlusButton());
        yyyyMinusButton.onClick.AddListener(() => YYYYMinusButton());
        submitButton.onClick.AddListener(() => SubmitButton());
        cancelButton.onClick.AddListener(() => CancelButton());
    }
    /// <summary>
    /// An empty field is skipped, so its integer keeps its last value; e.g. day 0, month 5, year
    /// 2000 with an empty dd field gives the string 0%5%2000.
    /// </summary>
    void UpdateUI()
    {
        if (ddInputField.text != "")
        {
            day = int.Parse(ddInputField.text);
        }
        if (mmInputField.text != "")
        {
            month = int.Parse(mmInputField.text);
        }
        if (yyyyInputField.text != "")
        {
            year = int.Parse(yyyyInputField.text);
        }

        date = day.ToString() + "%" + month.ToString() + "%" + year.ToString();
        print(date);
    }
    public void DDPlusButton()
    {
        UpdateUI();
        ddInputField.text = (++day).ToString();
    }
    public void DDMinusButton()
    {
        UpdateUI();
        // The value is lowered only while it is above zero, so stepping down stops at 0.
        if (day > 0)
            ddInputField.text = (--day).ToString();
    }
    public void MMPlusButton()
    {
        UpdateUI();
        mmInputField.text = (++month).ToString();
    }
    public void MMMinusButton()
    {
        UpdateUI();
        if (month > 0)
            mmInputField.text = (--month).ToString();
    }
    public void YYYYPlusButton()
    {
        UpdateUI();
        yyyyInputField.text = (++year).ToString();
    }
    public void YYYYMinusButton()
    {
        UpdateUI();
        if (year > 0)
            yyyyInputField.text = (--year).ToString();
    }
    public void SubmitButton()
    {
        UpdateUI();
    }
    public void CancelButton()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Empties the fields; because UpdateUI skips empty text, the integer fields keep their
    /// previous values afterwards.
    /// </summary>
    void OnDisabled()
    {
        ddInputField.text = "";
        mmInputField.text = "";
        yyyyInputField.text = "";
    }
}
