/*
 * Shows four-digit draw results for a chosen date. Start wires the OK and close buttons and labels
 * filter toggle 0 "All". Then, depending on whether the active scene is FOUR_DIGIT, it labels one
 * more toggle per entry of GameManager4D.GameseriesDB_4D or of GameLottery.GameseriesDB.
 * ShowResult clears Globals.FourDigitDrawResultListDayWise, calls KRDB.objKrdb.Get_4digitResults
 * for that date, and builds rows for all series. Switching a filter toggle on rebuilds the rows
 * for its series alone. Each row pairs a draw time with up to ten result numbers; the rows go into
 * the static dyanamicResultList, and their count goes to scrollView.totalItemCount.
 * FourDigitSceneChane, also defined here, copies one scene entry from GameSwtichOnTab and opens
 * that game when its button is clicked.
 */
using Drarolia;
using Velvero;
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LotteryResultPanel : MonoBehaviour
{
    [SerializeField]
    public GameObject DateSelectionPanel;
    [SerializeField]
    GameObject ResultSection;

    [SerializeField]
    DynamicScrollView scrollView;
    [SerializeField]
    TMP_Text DateText, ResultSectionDate;
    [SerializeField]
    Button OKbtn, CalenderOpenBtn;
    [SerializeField]
    DatePicker toDate;
    [SerializeField]
    Button resultSectionCloseBtn;
    [SerializeField]
    Transform ScrollviewContainer;
    [SerializeField]
    UnityEngine.UI.Toggle[] GameSeriesToggle;
    [SerializeField]
    Scrollbar scrollbar;
    /// <summary>
    /// The date of the last request, set in GetReseultFromkrdb.
    /// </summary>
    DateTime PriviousdrawListdate;
    List<Globals.krdb_getResults> resultList = new List<Globals.krdb_getResults>();

   /// <summary>
   /// Static row list, replaced on every CreateDyanamicList call.
   /// </summary>
   public static List<DyanamicList> dyanamicResultList;
     bool samelist = false;
     /// <summary>
     /// Index of the first result in the current ten-result step; it advances by 10 per step and is
     /// reset on each rebuild.
     /// </summary>
     int dyanamicListCount;
    bool isproccessing;
    private void Start()
    {
        resultList = new List<Globals.krdb_getResults>();
        OKbtn.onClick.AddListener(ShowResult);
        resultSectionCloseBtn.onClick.AddListener(CloseResultPanel);
        toDate.Date = Globals.ServerDateTime;
     
            GameSeriesToggle[0].gameObject.SetActive(true);
          // Held in a local so the listener checks this toggle's own state.
          UnityEngine.UI.Toggle alltoggle = GameSeriesToggle[0];
            GameSeriesToggle[0].transform.GetChild(2).GetComponent<TMP_Text>().text = "All";
         
            GameSeriesToggle[0].onValueChanged.AddListener((a) => { CreateDyanamicList(-1, alltoggle ); });
        int i = 1;

        var active_scene = SceneManager.GetActiveScene();

        if (active_scene.name == "FOUR_DIGIT")
        {
          
            // Toggles from index 1 on follow the dictionary's enumeration order; GameSeriesToggle
            // needs one slot per series plus the All toggle.
            foreach (KeyValuePair<int, int> entry in GameManager4D.GameseriesDB_4D)
            {
                // The key is a thousands block, so 3 gets the label "3000" and is also the index
                // used in FourDigitDrawResultListDayWise.
                int seriesIndex = entry.Key;
                GameSeriesToggle[i].gameObject.SetActive(true);
                UnityEngine.UI.Toggle _t = GameSeriesToggle[i];
                GameSeriesToggle[i].transform.GetChild(2).GetComponent<TMP_Text>().text = ((seriesIndex * 1000).ToString("0000"));
                GameSeriesToggle[i].onValueChanged.AddListener((a) => { CreateDyanamicList(seriesIndex,_t); });

                i++;
            }
        }
        else
        {
            foreach (KeyValuePair<int, int> entry in GameLottery.GameseriesDB)
            {
                int seriesIndex = entry.Key;
                GameSeriesToggle[i].gameObject.SetActive(true);
                UnityEngine.UI.Toggle _t = GameSeriesToggle[i];
                GameSeriesToggle[i].transform.GetChild(2).GetComponent<TMP_Text>().text = ((seriesIndex * 1000).ToString("0000"));
                GameSeriesToggle[i].onValueChanged.AddListener((a) => { CreateDyanamicList(seriesIndex, _t); });

                i++;
            }
        }
    }
    public void OpenResultPanel()
    {
        DateSelectionPanel.SetActive(true);
        ResultSection.SetActive(false);
        toDate.Date = Globals.ServerDateTime;
    }
    void GetReseultFromkrdb()
    {
        // Clears every day-wise slot first; AllList reads only slots whose result list is
        // non-null.
        Array.Clear(Globals.FourDigitDrawResultListDayWise, 0, Globals.FourDigitDrawResultListDayWise.Length);
        KRDB.objKrdb.Get_4digitResults(toDate.Date, true, false);
        PriviousdrawListdate = toDate.Date;
    }

    public void ShowResult()
    {
        print("Selected Date is " + toDate.Date);
        int val = DateTime.Compare(toDate.Date, PriviousdrawListdate);

        DateText.text = toDate.Date.ToString();
        print(toDate.Date);
        GetReseultFromkrdb();
        // Setting toggle 0 on fires its listener only if it was off; the explicit call below
        // rebuilds the All list in any case.
        GameSeriesToggle[0].isOn = true;
    
        CreateDyanamicList(-1, GameSeriesToggle[0]);
        ResultSectionDate.text = DateText.text;
        DateSelectionPanel.SetActive(false);
        ResultSection.SetActive(true);
       
    }

    public void CloseResultPanel()
    {
        GameSeriesToggle[0].isOn = true;
        DateSelectionPanel.SetActive(true);
        ResultSection.SetActive(false);
    }
 
    /// <summary>
    /// Off events are ignored, so only the toggle being switched on rebuilds the list; an index of
    /// -1 means all series.
    /// </summary>
    void CreateDyanamicList(int index, UnityEngine.UI.Toggle _t)
    {
        if (!_t.isOn)
            return;
       scrollView.totalItemCount = 0;
       
        dyanamicResultList = new List<DyanamicList>();
       
        dyanamicListCount = 0;
        if (index == -1)
        {
            AllList();
        }
        else
        {
            SingleResultList(index);
        }
    }
    /// <summary>
    /// Gathers the slots that have results, then walks them in steps of ten results, adding one row
    /// per series at each step. The loop ends when the row built last ends at the first series'
    /// total. Example: two series of 25 results each give steps from 0, 10 and 20, and six rows.
    /// </summary>
    void AllList()
    {
        List<int> ints = new List<int> { };
        int count = 0;
        for (int i = 0; i < Globals.FourDigitDrawResultListDayWise.Length; i++)
        {
            if (Globals.FourDigitDrawResultListDayWise[i].FourDigitDrawResultList != null)
                ints.Add(i);
        }
        for (int i = 0; i < Globals.FourDigitDrawResultListDayWise[ints[0]].FourDigitDrawResultList.Count; i++)
        {
            for (int j = 0; j < ints.Count; j++)
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The draw time is read at the step's first index for every series, so each series
                // needs that many entries; its first four ASCII characters get a colon after the
                // second, turning "1430" into "14:30".
                var Dr_time = Encoding.ASCII.GetString(Globals.FourDigitDrawResultListDayWise[ints[j]].FourDigitDrawResultList[dyanamicListCount].draw_time).Substring(0, 4).Insert(2, ":");
              count =  dyanamicListCount;
                for (; count < (10 + dyanamicListCount) && count < Globals.FourDigitDrawResultListDayWise[ints[j]].FourDigitDrawResultList.Count; count++)
                {

                    var res = Encoding.ASCII.GetString(Globals.FourDigitDrawResultListDayWise[ints[j]].FourDigitDrawResultList[count].slno);
                    stringBuilder.Append(res + "   |   ");
                }
                DyanamicList md = new DyanamicList { };
                md.Dr_time = Dr_time;
                md.Res = stringBuilder.ToString();

                dyanamicResultList.Add(md);

            }
            if (Globals.FourDigitDrawResultListDayWise[ints[0]].FourDigitDrawResultList.Count == (count))
            {
                break;
            }
            else
            {
                dyanamicListCount = dyanamicListCount + 10;
            }
        }
        // Reversed so that the rows of the last step come first.
        dyanamicResultList.Reverse();
        print(dyanamicResultList.Count);
        scrollView.totalItemCount = dyanamicResultList.Count;

    }
    /// <summary>
    /// Uses the same ten-result steps for one series slot, one row per step. Example: 25 results
    /// give rows starting at 0, 10 and 20, and the last row holds five numbers.
    /// </summary>
    void SingleResultList(int activeToggleIndex)
    {

        int count = 0;
        for (int i = 0; i < Globals.FourDigitDrawResultListDayWise[activeToggleIndex].FourDigitDrawResultList.Count; i++)
        {
            StringBuilder stringBuilder = new StringBuilder();
            var Dr_time = Encoding.ASCII.GetString(Globals.FourDigitDrawResultListDayWise[activeToggleIndex].FourDigitDrawResultList[dyanamicListCount].draw_time).Substring(0, 4).Insert(2, ":");
             count = dyanamicListCount;
            for (; count < (10 + dyanamicListCount) && count < Globals.FourDigitDrawResultListDayWise[activeToggleIndex].FourDigitDrawResultList.Count; count++)
            {

                var res = Encoding.ASCII.GetString(Globals.FourDigitDrawResultListDayWise[activeToggleIndex].FourDigitDrawResultList[count].slno);
                stringBuilder.Append(res + "  |   ");
            }
            DyanamicList md = new DyanamicList { };
            md.Dr_time = Dr_time;
            md.Res = stringBuilder.ToString();

            dyanamicResultList.Add(md);
            if(Globals.FourDigitDrawResultListDayWise[activeToggleIndex].FourDigitDrawResultList.Count == count)
            {
                break;
            }
            else
            {
                dyanamicListCount = dyanamicListCount + 10;
            }
        }

        dyanamicResultList.Reverse();
        print(dyanamicResultList.Count);
        scrollView.totalItemCount = dyanamicResultList.Count;

        scrollView.refresh();

    }

 

}
 /// <summary>
 /// Scene entry; Scene_Name, lt_code and MenuName are passed to GameOpen on click, while sceneIndex
 /// is copied but not passed.
 /// </summary>
 [System.Serializable]
    public class _sceneData
    {
        public int sceneIndex;
        public string Scene_Name;
        public string lt_code;
        public string MenuName;

    }
    public class FourDigitSceneChane : MonoBehaviour
    {
        public UnityEngine.UI.Button SceneChange;
        public _sceneData data;
        int _index;
        private void Awake()
        {
            // The button's tag must parse as an integer, or Int32.Parse throws in Awake.
            _index = System.Int32.Parse(SceneChange.gameObject.tag);
        }
        // Start is called before the first frame update
        void Start()
        {
            // The tag index picks the entry in GameSwtichOnTab._gameSwtichOnTab._sceneinfo, which
            // is copied field by field into this component's own data.
            data.sceneIndex = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].sceneIndex;
            data.Scene_Name = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].Scene_Name;
            data.lt_code = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].lt_code;
            data.MenuName = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].MenuName;

            SceneChange.onClick.AddListener(() => { ScnenChaneMethod(); });
        }
        void ScnenChaneMethod()
        {
            GameSwtichOnTab._gameSwtichOnTab.GameOpen(data.Scene_Name, data.lt_code, data.MenuName);
        }
    }
