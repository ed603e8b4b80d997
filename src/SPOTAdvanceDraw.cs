/*
 * Builds and runs the advance-draw picker: a date header plus pages of up to eight toggles for
 * today, then the same for the next day. Three game controllers hand it the page and header
 * objects to clone and open it through static events. OpenCanvas resets state and calls
 * CreateAdvDrawList, which builds today's section and then calls itself once through
 * AdvDrawNextDay, carrying Index across. Toggle changes go to SPOTAdvElement, which edits the
 * shared selection lists, and each header's input field selects a typed number of draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SPOTAdvanceDraw : MonoBehaviour
{

    [SerializeField] private GameObject AdvDrawObject;
    [SerializeField] private GameObject AdvDateObject;
    [SerializeField] private Transform AdvDrawParent;
    [SerializeField] private Canvas SelfCanvas;
    [SerializeField] private Button OK;
    [SerializeField] private Button Close;
    [SerializeField] private TMP_InputField InputText;
    /// <summary>
    /// Raised while saved picks are switched back on, so the SPOTAdvElement handlers return without
    /// checking or editing the lists.
    /// </summary>
    public static bool IsProcess;

    public static Action ACTION_ADVACNCEDRAW_OFF;



    public List<Toggle> ToggleList_Today;
    public List<Toggle> ToggleList_NextDaty;
    [SerializeField] private TMP_InputField InputText1;
    [SerializeField] private TMP_InputField InputText2;

    public static Action ACTION_InputFeildChek;



    /// <summary>
    /// Stops IPValueChanged from reacting to its own write-back of the count into an input field.
    /// </summary>
    private bool isprocess;
    /// <summary>
    /// Position in Globals.LotteryAdvanceDrawList; it carries on across pages and is reset to 0
    /// between today's pass and the next day's.
    /// </summary>
    private int Index;
    /// <summary>
    /// Holds 0 while today's section is built, 1 during the next day's and 2 afterwards; it picks
    /// the handler, the header date and the hiding rule.
    /// </summary>
    private byte NextDayCount;
    /// <summary>
    /// Whether the section being built should switch saved picks back on; it is true only if that
    /// day's list has entries.
    /// </summary>
    private bool IsDayCheck;
    private int ToggleEnableCount;
    private byte FirstAdvStartCount;

    private void Start()
    {
        SelfCanvas = GetComponent<Canvas>();
        string SceneName = SceneManager.GetActiveScene().name;

        // Overrides the serialized parent with the fixed child path 3/0/0, so the canvas hierarchy
        // must keep that shape.
        AdvDrawParent = transform.GetChild(3).GetChild(0).GetChild(0).gameObject.transform;

        OK.onClick.AddListener(OnClikedOK);
        Close.onClick.AddListener(OnClikedCancel);
    }
    private void OnEnable()
    {
        GameController.ACTION_OPEN_ADVANCEDRAW += OpenCanvas;
        GameController.ACTION_ASSIGN_ADVANCE_DRAW_DATA += AssigneData;

        GameManager4D.ACTION_OPEN_ADVANCEDRAW += OpenCanvas;
        GameManager4D.ACTION_ASSIGN_ADVANCE_DRAW_DATA += AssigneData;

        LOTTERY_GAMEHANDLER.ACTION_OPEN_ADVANCEDRAW += OpenCanvas;
        LOTTERY_GAMEHANDLER.ACTION_ASSIGN_ADVANCE_DRAW_DATA += AssigneData;

        ACTION_InputFeildChek += GetInputFeildChek;
    }
    private void OnDisable()
    {
        GameController.ACTION_OPEN_ADVANCEDRAW -= OpenCanvas;
        GameController.ACTION_ASSIGN_ADVANCE_DRAW_DATA -= AssigneData;

        GameManager4D.ACTION_OPEN_ADVANCEDRAW -= OpenCanvas;
        GameManager4D.ACTION_ASSIGN_ADVANCE_DRAW_DATA -= AssigneData;

        LOTTERY_GAMEHANDLER.ACTION_OPEN_ADVANCEDRAW -= OpenCanvas;
        LOTTERY_GAMEHANDLER.ACTION_ASSIGN_ADVANCE_DRAW_DATA -= AssigneData;
        ACTION_InputFeildChek -= GetInputFeildChek;
    }
    private byte PageCount = 8;

    private void IPValueChanged(string text, List<Toggle> ToggleList)
    {


        if (isprocess)
            return;
        // Empty text counts as zero, so clearing the field unticks every interactable toggle.
        int IValues = text == "" ? 0 : int.Parse(text);

        int TrueTime = 0;
        // All interactable toggles are cleared first, then the first IValues of them are ticked in
        // list order; each change fires the SPOTAdvElement handler, which updates the selection
        // lists.
        for (int i = 0; i < ToggleList.Count; i++)
        {
            if (ToggleList[i].interactable)
                ToggleList[i].isOn = false;
        }


        for (int i = 0; i < ToggleList.Count; i++)
        {
            if (ToggleList[i].interactable && TrueTime < IValues)
            {
                ToggleList[i].isOn = true;
                TrueTime += 1;
            }
        }

        isprocess = true;

        // The count actually ticked is written back, so typing 5 with 3 interactable toggles shows
        // 3. Which field receives it depends only on whether today holds picks.
        if (Globals.TodaySelectedAdvanceDraw.Count > 0)
            InputText1.text = TrueTime == 0 ? "" : TrueTime.ToString();
        else
            InputText2.text = TrueTime == 0 ? "" : TrueTime.ToString();



        isprocess = false;
    }

    private void AssigneData(GameObject _AdvDrawObject, GameObject _DateLabel)
    {
        AdvDrawObject = _AdvDrawObject;
        AdvDateObject = _DateLabel;
    }
    private void OpenCanvas()
    {

        if (GameController._objController != null)
            GameController._objController.CanvasPopCloseAndOpen(false);


        SelfCanvas.enabled = true;

        isprocess = true;
        InputText.text = "";
        isprocess = false;

        ACTION_ADVACNCEDRAW_OFF();

      

        NextDayCount = 0;
        ToggleEnableCount = 0;
        FirstAdvStartCount = 0;


        ToggleList_Today = new List<Toggle>();
        ToggleList_NextDaty = new List<Toggle>();
        CreateAdvDrawList();
       
    }

    private void OnClikedOK()
    {
        if (GameController._objController != null)
            GameController._objController.CanvasPopCloseAndOpen(true);
        // OK leaves the selection lists in Globals as they are; only the built rows are removed.
        DeleteChilds();
        ACTION_ADVACNCEDRAW_OFF();
        SelfCanvas.enabled = false;
    }

    public void OnClikedCancel()
    {
        if (GameController._objController != null)
            GameController._objController.CanvasPopCloseAndOpen(true);

        SelfCanvas.enabled = false;
        Globals.SelectedAdvanceDraw.Clear();
        Globals.TodaySelectedAdvanceDraw.Clear();
        Globals.NextDaySelectedAdvanceDraw.Clear();
        ACTION_ADVACNCEDRAW_OFF();
        DeleteChilds();
    }

    private void DeleteChilds()
    {
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // stable through the loop.
        for (int i = 0; i < AdvDrawParent.transform.childCount; i++)
        {
            Destroy(AdvDrawParent.transform.GetChild(i).gameObject);
        }
    }

    private void CreateAdvanceDrawList()
    {
        foreach (var KeyValues in Globals.LotteryAdvanceDrawList)
        {
            GameObject AdvObject = Instantiate(AdvDrawObject);
            AdvObject.transform.SetParent(AdvDrawParent, false);
            string Time = KeyValues.Key.ToString("hh:mm tt");
            string LocalType = "HH:mm:ss ";

            string time = DateTimeExtentions.ConvertFromToTime(Time, "hh:mm tt", LocalType);
            AdvObject.transform.GetChild(1).GetComponent<Text>().text = Time;
            SPOTAdvElement lotAdvElemnt = AdvObject.GetComponent<SPOTAdvElement>();
            lotAdvElemnt.Time = time;
            lotAdvElemnt.isOn = KeyValues.Value;

            Toggle _t = AdvObject.GetComponent<Toggle>();
            _t.onValueChanged.AddListener(delegate { lotAdvElemnt.OnClikedValueChanged(_t); });

            if (!KeyValues.Value)
            {
                AdvObject.GetComponent<Toggle>().interactable = false;

            }
            else
            {

                if (Globals.SelectedAdvanceDraw.Contains(AdvObject.GetComponent<SPOTAdvElement>().Time) == true)
                {
                    IsProcess = true;
                    AdvObject.transform.GetComponent<Toggle>().isOn = true;
                    IsProcess = false;
                }
                else
                    AdvObject.transform.GetComponent<Toggle>().isOn = false;

                
            }

        }
    }
    private void CreateAdvDrawList()
    {

        ToggleEnableCount = Globals.LotteryAdvanceDrawList.Count(kv => kv.Value);

        int TogLen = NextDayCount == 0 ? ToggleEnableCount : Globals.LotteryAdvanceDrawList.Count;

 

        // The number of pages is this integer division plus one; for example 10 entries give 10 /
        // 8 = 1, so 2 pages.
        int Pageitems = NextDayCount == 0 ? ToggleEnableCount / PageCount : Globals.LotteryAdvanceDrawList.Count / PageCount;

        if (NextDayCount == 0)
        {
            // Today's pass starts after as many entries as are unavailable; for example, 10
            // entries with 2 unavailable start at index 2.
            Index = Globals.LotteryAdvanceDrawList.Count(kv => !(kv.Value == true));
            IsDayCheck = Globals.TodaySelectedAdvanceDraw.Count == 0 ? false : true;
        }
           

        GameObject DateOBJ = Instantiate(AdvDateObject);
        DateOBJ.transform.SetParent(AdvDrawParent, false);
        DateOBJ.SetActive(true);

        DateOBJ.transform.GetChild(0).GetComponent<TMP_Text>().text = NextDayCount == 0 ? Globals.ServerDateTime.ToString("dd/MM/yyyy") : Globals.ServerDateTime.AddDays(1).ToString("dd/MM/yyyy");


        for (byte i = 0; i < Pageitems + 1; i++)
        {

            GameObject PageObject = Instantiate(AdvDrawObject);
            PageObject.transform.SetParent(AdvDrawParent, false);
            PageObject.SetActive(true);


         



            for (byte j = 0; j < PageCount; j++)
            {
                // This check stops the filling once every entry is placed; in the next-day pass
                // with 10 entries, the second page fills slots 0 and 1 only.
                if (Globals.LotteryAdvanceDrawList.Count == Index)
                    break;




                PageObject.transform.GetChild(j).transform.GetChild(1).GetComponent<Text>().text = "";

               
                PageObject.transform.GetChild(j).gameObject.SetActive(true);
               KeyValuePair<DateTime, bool> KeyValues = Globals.LotteryAdvanceDrawList.ElementAt(Index);
                Index += 1;
                // The 12-hour text is what gets displayed, while the 24-hour "HH:mm:ss " form
                // stored in Time is the key used in the Globals selection lists.
                string Time = KeyValues.Key.ToString("hh:mm tt");
                string LocalType = "HH:mm:ss ";

                string time = DateTimeExtentions.ConvertFromToTime(Time, "hh:mm tt", LocalType);
                PageObject.transform.GetChild(j).transform.GetChild(1).GetComponent<Text>().text = Time;
                SPOTAdvElement lotAdvElemnt = PageObject.transform.GetChild(j).GetComponent<SPOTAdvElement>();
                lotAdvElemnt.Time = time;
                lotAdvElemnt.isOn = KeyValues.Value;
                lotAdvElemnt.Date = NextDayCount == 0 ? KeyValues.Key.ToString() : KeyValues.Key.AddDays(1).ToString();
               
                Toggle _t = PageObject.transform.GetChild(j).GetComponent<Toggle>();
                if(NextDayCount == 0)
                {
                    ToggleList_Today.Add(_t);

                    _t.onValueChanged.AddListener(delegate { lotAdvElemnt.OnClikedValueChanged(_t); });

                }
                else
                {
                    ToggleList_NextDaty.Add(_t);

                    _t.onValueChanged.AddListener(delegate { lotAdvElemnt.OnClikedValueChangedNextDay(_t); });
                }
               

                // Unavailable draws are hidden only in today's section; the next day lists every
                // draw.
                if (!KeyValues.Value && NextDayCount == 0)
                {
                    PageObject.transform.GetChild(j).GetComponent<Toggle>().gameObject.SetActive(false);
                }
                else
                {
                  

                    // Saved picks are restored only for the day that holds them, and raising
                    // IsProcess keeps the handler from re-running the balance check or re-adding
                    // the key.
                    if (Globals.SelectedAdvanceDraw.Contains(PageObject.transform.GetChild(j).GetComponent<SPOTAdvElement>().Time) && IsDayCheck == true)
                    {
                        IsProcess = true;
                        PageObject.transform.GetChild(j).GetComponent<Toggle>().interactable = true;
                        PageObject.transform.GetChild(j).GetComponent<Toggle>().isOn = true;
                        IsProcess = false;
                    }
                    else
                        PageObject.transform.GetChild(j).GetComponent<Toggle>().isOn = false;
                }

                
             

                if (PageCount * i + j == TogLen)
                    break;



            }

            
        }

        // The header's input field becomes that day's count field and drives IPValueChanged over
        // that day's toggles.
        if (NextDayCount == 0)
        {
            TMP_InputField Ip = DateOBJ.transform.GetChild(1).transform.GetComponent<TMP_InputField>();
            InputText1 = Ip;

            Ip.onValueChanged.AddListener(delegate { IPValueChanged(Ip.text, ToggleList_Today); });

        }
        else
        {
            TMP_InputField Ip = DateOBJ.transform.GetChild(1).transform.GetComponent<TMP_InputField>();
            InputText2 = Ip;

            Ip.onValueChanged.AddListener(delegate { IPValueChanged(Ip.text, ToggleList_NextDaty); });
        }
      

        NextDayCount += 1;

        
        // After today's pass the next-day pass runs once, starting from Index 0, and in that
        // nested call NextDayCount reaches 2, which ends the recursion. InputText1 is set before
        // this call, so the nested field check sees both fields.
        if(NextDayCount == 1)
        {
            Index = 0;
            AdvDrawNextDay();
        }
           
            

        // Runs once at the end of the nested pass and again after it returns, setting which count
        // fields can be edited.
        ACTION_InputFeildChek();
    }

    private void AdvDrawNextDay()
    {
        IsDayCheck = Globals.NextDaySelectedAdvanceDraw.Count == 0 ? false : true;

        CreateAdvDrawList();
    }

    /// <summary>
    /// Keeps the two count fields exclusive: a day with picks locks the other day's field, and with
    /// no picks on either day both fields are unlocked.
    /// </summary>
    private void GetInputFeildChek()
    {
        if (Globals.TodaySelectedAdvanceDraw.Count > 0)
            InputText2.interactable = false;
       else
            InputText1.interactable = true;

        if(Globals.NextDaySelectedAdvanceDraw.Count > 0)
        {
            InputText1.interactable = false;
        }
        else
        {
            if (Globals.TodaySelectedAdvanceDraw.Count == 0)
                InputText2.interactable = true;
        }

    }
}
