/*
 * Shows four-digit draw results on a canvas. A series tab, named by its series number, picks a
 * block of 1000 numbers, and the results for the calendar date come from
 * Globals.FourDigitDrawResultListDayWise at that index. ResultInstantiate then fills the scroll
 * view with rows of ten. A date different from the last one clears the day-wise array and requests
 * results from KRDB, while a repeated date reuses what is stored. The calendar OK handler is
 * subscribed only while the component is enabled.
 */
using Drarolia.CalendarPicker;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FourDigitResultCanvas : MonoBehaviour
{
    public GameObject _scrollviewContent;
    public GameObject _rawPrefab;
    public GameObject[] _singleSeriesList;
    public Toggle[] GameSeriesList;
    byte tempindex;
    public GameObject Calendare;
    public GameObject datebtn;
    public GameObject closebtn;
    public GameObject calenderbtn;
    public GameObject m_calendare;
    public Canvas M_ResultCanvas;
    public Text m_DateText;
    public static FourDigitResultCanvas M_Obj;
    /// <summary>
    /// Set by ResultSheet1 before ResultOpen, as on FB_GenerateResultList; nothing reads it.
    /// </summary>
    public float Timer;
    DateTime PriviousdrawListdate;
    bool samelist;
    public Toggle _firstToggle;
    public bool LoadingBool;
    public Canvas DatePickerCanvas;
    string m_Scene;
    public int d;
    List<Globals.krdb_getResults> resultList;
    private void Awake()
    {
        M_Obj = this;
        resultList = new List<Globals.krdb_getResults>();
    }
    private void Start()
    {
        m_Scene = SceneManager.GetActiveScene().name;
        if (m_Scene == "FOUR_DIGIT")
        {
            GameTabOnOff();
        }
    }
    void OnEnable()
    {
        samelist = true;
        Globals.CalenderOKCliked += SelectedDate;
    }
    private void OnDisable()
    {
        Globals.CalenderOKCliked -= SelectedDate;
    }

    /// <summary>
    /// Returns while the canvas is disabled, so calendar OK clicks made elsewhere are ignored. It
    /// needs tempindex to be a valid index into the day-wise array.
    /// </summary>
    public void SelectedDate()
    {
        if (!M_ResultCanvas.enabled)
            return;
        m_DateText.text = Globals.SelectedDateCalendare.ToString("dd-MMM-yyyy");
        if (DateTime.Compare(Globals.SelectedDateCalendare, PriviousdrawListdate) != 0)
        {
            GetReseultFromkrdb();
        }
        resultList = Globals.FourDigitDrawResultListDayWise[tempindex].FourDigitDrawResultList;
        ResultInstantiate();
    }

    /// <summary>
    /// Clears every slot of the day-wise array before the request and records the date, so picking
    /// the same date again skips the fetch.
    /// </summary>
    void GetReseultFromkrdb()
    {
        Array.Clear(Globals.FourDigitDrawResultListDayWise, 0, Globals.FourDigitDrawResultListDayWise.Length);
        KRDB.objKrdb.Get_4digitResults(Globals.SelectedDateCalendare, true, false);
        PriviousdrawListdate = Globals.SelectedDateCalendare;
    }
    public void DateCalendareOpen()
    {
        DatePickerCanvas.enabled = true;
    }
    public void DateCalenderClose()
    {
        if (Calendare.activeSelf)
        {
            Calendare.SetActive(false);
        }
        Calendare.SetActive(false);
        datebtn.SetActive(true);
        closebtn.SetActive(true);
        calenderbtn.SetActive(true);
    }
    /// <summary>
    /// Removes the generated rows, re-enables the game tabs and hides the canvas.
    /// </summary>
    public void ExitRsultCanvs()
    {
        if (m_calendare.gameObject.activeSelf)
        {
            m_calendare.gameObject.SetActive(false);
        }
        DeletChilds();
        GameSwtichOnTab.OnOffTabs(true);
        M_ResultCanvas.enabled = false;


    }
    /// <summary>
    /// Clicking the tab already shown is ignored; otherwise tempindex is taken from the tab's name
    /// and the results are reloaded.
    /// </summary>
    public void ToogleClick(GameObject T)
    {
        if (T.name == tempindex.ToString())
            return;
        tempindex = byte.Parse(T.name);
        SelectedDate();
    }

    public void ResultOpen()
    {
        // The value 100 keeps ToogleClick below from matching the tab's name, unless a tab is
        // named "100", so the chosen series always reloads.
        tempindex = 100;
        if (m_Scene == "FOUR_DIGIT")
        {
            // A default DateTime differs from any picked date, so SelectedDate fetches again.
            PriviousdrawListdate = new DateTime();
            print(PriviousdrawListdate);
            var t = GameSeriesList[GameSeriesToggle.GameseriesDB[GameManager4D.ActiveGameSeriesIndx]];
            t.isOn = true;
            ToogleClick(t.gameObject);
        }
        else
        {
            _firstToggle.isOn = true;
            ToogleClick(_firstToggle.gameObject);
        }
    }
    public void ResultInstantiate()
    {
        GameSwtichOnTab.OnOffTabs(false);
        DeletChilds();
        int i;
        int j = 0;
        GameObject temp = null;
        string renge1 = "";
        string renge2 = "";
        for (i = 0; i < _singleSeriesList.Length; i++)
        {
            // Labels each single-series entry with its 100-number range; for example, tempindex 3
            // and i = 2 give "3200-3299".
            renge1 = ((tempindex * 1000) + (i * 100)).ToString("0000");
            renge2 = ((tempindex * 1000) + (i * 100) + 99).ToString("0000");
            _singleSeriesList[i].transform.GetChild(0).GetComponent<TMP_Text>().text = renge1 + "-" + renge2;
        }
        // A null list shows a message box, while an empty list only logs, leaving just the range
        // labels.
        if (resultList == null)
        {
            Debug.Log("Result not found .....  !!");
            MessageBox.Show("This Game Not Available");
            return;

        }
        else if (resultList.Count <= 0)
        {
            Debug.Log("Result not found .....  !!");
            return;
        }

        int templabelcount = 0;
        // Walks the list from its last entry back to its first. j is the slot in the current row:
        // a new row is made when j is 0, and each result is written to child 9 - j, so a row fills
        // from child 9 down to child 0.
        for (i = resultList.Count - 1; i >= 0; i--)
        {
            if (j == 0)
            {
                temp = Instantiate(_rawPrefab);
                temp.SetActive(true);
                temp.transform.SetAsLastSibling();
                temp.transform.SetParent(_scrollviewContent.transform, false);
                // The first four ASCII bytes of draw_time get a colon, so "1430" becomes "14:30",
                // which is then converted from "HH:mm" to "h:mm tt".
                var timelable = System.Text.Encoding.ASCII.GetString(resultList[i].draw_time).Substring(0, 4).Insert(2, ":");
                temp.transform.GetChild(10).GetChild(0).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(timelable, "HH:mm", "h:mm tt");
            }
            temp.transform.GetChild(9 - j).GetChild(0).GetComponent<TMP_Text>().text = System.Text.Encoding.ASCII.GetString(resultList[i].slno);
            j++;
            if (j % 10 == 0)
            {
                j = 0;
            }
            templabelcount++;
        }
    }
    /// <summary>
    /// Starts at index 1, keeping the first child of the content. Destroy is deferred to the end of
    /// the frame, so childCount does not shrink during the loop.
    /// </summary>
    public void DeletChilds()
    {
        for (int i = 1; i < _scrollviewContent.transform.childCount; i++)
        {
            Destroy(_scrollviewContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// For each GameseriesDB entry in enumeration order, it activates the next tab, names it after
    /// the key and labels it with that key's range, e.g. key 2 gives "2000-2999". GameSeriesList
    /// needs at least as many tabs as there are entries.
    /// </summary>
    public void GameTabOnOff()
    {
        int i = 0;
        foreach (var item in GameSeriesToggle.GameseriesDB)
        {
            var K = item.Key;

            GameSeriesList[i].gameObject.SetActive(true);

            GameSeriesList[i].name = K.ToString();
            GameSeriesList[i].gameObject.transform.GetChild(1).GetComponent<TMP_Text>().text = (K * 1000).ToString("0000") + "-" + ((K * 1000) + 999).ToString("0000");
            i++;

        }
    }
}
