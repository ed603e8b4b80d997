/*
 * Runs a 4-digit number betting board: bets for 0000–9999 live in Table_Array, indexed by the
 * thousands digit (the selected total series) and the last three digits, while a 100-cell grid
 * shows one hundred-number block chosen by a single-series toggle. Awake resets the shared static
 * selection, caches the UI children, then selects series 0 and fills the grid. GateObj and
 * Toggle_table_update change the selection and refill the grid through Table_update or, in
 * page-down mode, PagedownTableSet; user edits are written back into Table_Array. Each refill or
 * edit ends in AmountChanges, which recomputes block totals, overall totals and toggle highlights.
 * A coroutine shows the time left when the draw type contains "F".
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Drarolia.Network.MSSQL;
using Drarolia.Unity.Graphics;
using System;
using EsDbData;
using System.Linq;
using UnityEngine.EventSystems;

/// <summary>
/// One instance is reachable through obj_GAMEHOLDER_4DIGIT; the UI arrays are static, so every
/// method assumes PrepareSeries and PrepareTable have filled them first.
/// </summary>
public class GAMEHOLDER_4DIGIT : MonoBehaviour
{
    [Header("                 GAME OBJECT FIELDS                ")]
    [Space()]
    public GameObject Single_series_obj;
    public GameObject Total_series_obj;
    public GameObject Table_obj;
    public GameObject QTY_obj;
    public GameObject AMT_obj;
    public GameObject Vertical_box;
    public GameObject Horizonatal_box;
    public GameObject Result_obj;
    /// <summary>
    /// Page-up toggle panel: its PageUpToggle array picks which single series a page-down edit is
    /// copied to, and its Isprocess flag makes GateObj return early while toggles are being set.
    /// </summary>
    public PageUp ObjPageup;

    [Header("                 GAME TEXT FIELDS                ")]
    [Space()]
    public UnityEngine.UI.Text balanceText = null;
    public UnityEngine.UI.Text MachinID = null;
    public UnityEngine.UI.Text countDownText = null;
    public UnityEngine.UI.Text TotalAmountt = null;
    public UnityEngine.UI.Text TotalQtyy = null;

    public bool IspageDownSeriesOn = false;
    /// <summary>
    /// When above zero, GateObj restores the page-up toggles saved in PageUpToggles for the newly
    /// chosen series.
    /// </summary>
    public int PageCount = 0;

    bool Show4DigitReultList =true;

    /// <summary>
    /// Labels for the ten total-series toggles, written by PrepareSeries in child order; toggle i
    /// selects row i of Table_Array.
    /// </summary>
    public static string[] Total_Series = new string[] { "0000-9999", "1000-1999", "2000-2999", "3000-3999", "4000-4999", "5000-5999", "6000-6999", "7000-7999", "8000-8999", "9000-9999" };
    public static byte[] Bet_Amount = new byte[] { 1, 2, 4, 8, 10, 12, 15 };
    public UnityEngine.UI.InputField[] VERTICAL_IP = new UnityEngine.UI.InputField[10];
    public UnityEngine.UI.InputField[] HORIZONTAL_IP = new UnityEngine.UI.InputField[10];
    public static UnityEngine.UI.Toggle[] TOTAL_SERIES = new UnityEngine.UI.Toggle[10];
    public static UnityEngine.UI.Toggle[] SINGLE_SERIES = new UnityEngine.UI.Toggle[10];
    /// <summary>
    /// The 100 grid cells: child 0 is the number label and child 1 the bet InputField; cell i shows
    /// the block's first number plus i.
    /// </summary>
    public static Transform[] TABLE = new Transform[100];
    public static GameObject[] QTY_GAMEOBJECT = new GameObject[10];
    public static GameObject[] AMT_GAMEOBJECT = new GameObject[10];

    public static GameObject[] RESULT = new GameObject[10];

    public static byte SeriesStartIndex = 0; //point to current select total series for show which single series need to showed
    /// <summary>
    /// Last series handled by GateObj, used to ignore a repeat click on the same total-series
    /// toggle.
    /// </summary>
    public static byte PriviousSeriesStartIndex = 0;
    public static byte SingleToggleIndex = 0;//point to current select single series 
    /// <summary>
    /// Last block handled by Toggle_table_update, used the same way for single-series toggles.
    /// </summary>
    public static byte PrivousSingleToggleIndex = 0;
    /// <summary>
    /// Multiplier applied to each quantity in AmountChanges to give amounts.
    /// </summary>
    public static byte Rate = 0;

    private string drtype = "";
    private Coroutine countdownRoutine = null;

    /// <summary>
    /// Rebuilt from scratch by each AmountChanges call: GLOBAL_AMOUNT sums all quantities across
    /// every series, GLOBAL_TOTAL sums quantity times Rate.
    /// </summary>
    public static double GLOBAL_TOTAL = 0;
    public static double GLOBAL_AMOUNT = 0;

    /// <summary>
    /// Bet quantity per number as [thousands digit, last three digits], so 3205 is Table_Array[3,
    /// 205]; zero means no bet.
    /// </summary>
    public int[,] Table_Array = new int[10, 1000];
    public double[,] QTY_Array = new double[10, 10];
    public double[,] AMT_Array = new double[10, 10];
    public byte[,] Vertical_Array = new byte[10, 10];
    public byte[,] HOrizontal_Array = new byte[10, 10];
    /// <summary>
    /// Saved page-up toggle state per [series, toggle]; GateObj switches on each toggle whose entry
    /// is above zero.
    /// </summary>
    public byte[,] PageUpToggles = new byte[10, 10];

    /// <summary>
    /// Raised while code writes grid cell text; FillTablevalue returns early while it is true, so
    /// such writes are not stored back into Table_Array.
    /// </summary>
    public bool myvalue=false;
    
    
    public bool family1 = true;
    public bool family2 = false;

    /// <summary>
    /// Holds the result of the last GetFamily1Combinations call.
    /// </summary>
    public List<int> indices;
    public static GAMEHOLDER_4DIGIT obj_GAMEHOLDER_4DIGIT = null;

    /// <summary>
    /// Order matters: ValueAssign resets the static selection (statics outlive a scene reload),
    /// PrepareSeries and PrepareTable fill the static UI arrays, and only then can TOTAL_SERIES and
    /// Single_series_update be used.
    /// </summary>
    private void Awake()
    {
        obj_GAMEHOLDER_4DIGIT = this;

        ValueAssign();


        PrepareSeries();
        PrepareTable();

        TOTAL_SERIES[SeriesStartIndex].isOn = true;
        Single_series_update(SeriesStartIndex);
    }

    /// <summary>
    /// Caches the total-series, single-series, quantity, amount, row/column entry and result
    /// children by child index, so each container needs at least ten children in that order;
    /// quantity and amount box i is coloured with Colour.COLOR[i].
    /// </summary>
    public void PrepareSeries()
    {
        for (byte i = 0; i < 10; i++)
        {
            Total_series_obj.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = Total_Series[i];
            TOTAL_SERIES[i] = Total_series_obj.transform.GetChild(i).gameObject.GetComponent<Toggle>();
            SINGLE_SERIES[i] = Single_series_obj.transform.GetChild(i).gameObject.GetComponent<Toggle>();
            QTY_GAMEOBJECT[i] = QTY_obj.transform.GetChild(i).gameObject;
            AMT_GAMEOBJECT[i] = AMT_obj.transform.GetChild(i).gameObject;

            SINGLE_SERIES[SingleToggleIndex].gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colour.COLOR[SingleToggleIndex];

            AMT_GAMEOBJECT[i].GetComponent<Image>().color = Colour.COLOR[i];
            QTY_GAMEOBJECT[i].GetComponent<Image>().color = Colour.COLOR[i];

            // Child 1 of each entry holds the InputField; VERTICAL_IP[i] is column i for
            // FillAllRow and HORIZONTAL_IP[i] is row i for FillAllColumn.
            VERTICAL_IP[i] = Vertical_box.gameObject.transform.GetChild(i).GetChild(1).GetComponent<InputField>();
            HORIZONTAL_IP[i] = Horizonatal_box.gameObject.transform.GetChild(i).GetChild(1).GetComponent<InputField>();

            RESULT[i] = Result_obj.transform.GetChild(i).gameObject;
        }
    }

    /// <summary>
    /// Caches the 100 grid cells in child order and gives keyboard focus and the highlight colour
    /// to the first cell's input.
    /// </summary>
    public void PrepareTable()
    {
        for (byte i = 0; i < 100; i++)
        {
            TABLE[i] = Table_obj.transform.GetChild(i).gameObject.transform;
        }

        TABLE[0].transform.GetChild(1).GetComponent<InputField>().Select();
        TABLE[0].transform.GetChild(1).GetComponent<InputField>().ActivateInputField();
        TABLE[0].transform.GetChild(1).GetComponent<Image>().color = Colour.BetHighlighted;
    }

 
    /// <summary>
    /// Resets the static selection indices and totals to series 0, block 0, then loads draw data
    /// through Globals before deciding whether to start the countdown.
    /// </summary>
    public void ValueAssign()
    {
        int j=0;
        
        SeriesStartIndex = (byte)j;
        PrivousSingleToggleIndex = (byte)j;
        SingleToggleIndex = (byte)j;
        PriviousSeriesStartIndex = (byte)j;
        GLOBAL_TOTAL = GLOBAL_AMOUNT = j;
        MachinID.text = "ID :" + Globals.machine.ToString();

        Show4DigitReultList = true;
        Globals.ecount = 0;
        // The draw type arrives as bytes in the current game's entry and is decoded as UTF-8; it
        // decides the branch below.
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        
        Globals.balanceText = balanceText;
        Globals.UserMoney = Globals.UserMoney;

        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();


        // Only draw types containing "F" start the countdown and list recent results; the
        // coroutine handle is kept so Show4DigitReult can restart it.
        if (drtype.Contains("F")) 
        {
            countdownRoutine = base.StartCoroutine(Countdown());
            Show4DigitReult(true);
        }

    }

    /// <summary>
    /// Runs after Awake, so SINGLE_SERIES is already filled; switches on the toggle of block 0
    /// selected by ValueAssign.
    /// </summary>
    private void Start()
    {
        obj_GAMEHOLDER_4DIGIT = this;
        SINGLE_SERIES[SingleToggleIndex].isOn = true; //if game start with zero serise;
    }

    /// <summary>
    /// Total-series toggle handler: the toggle's GameObject name must parse as its series digit
    /// 0–9. Switching clears the block totals, resets the block to 0 and records the series before
    /// the Isprocess check, so a call made while page-up toggles are being set still updates the
    /// selection but neither refills the grid nor refreshes results.
    /// </summary>
    public void GateObj(GameObject obj)
    {
        if (byte.Parse(obj.name) == PriviousSeriesStartIndex)
        {
            return;
        }
        SeriesStartIndex = byte.Parse(obj.name);

        ClearAmtAndQtyTxt();
        SingleToggleIndex = 0;
        PrivousSingleToggleIndex = 0;
        PriviousSeriesStartIndex = SeriesStartIndex;
        ObjPageup.ResetToggle();
        if (ObjPageup.Isprocess)
        {
            return;
        }
        // With page-up pages in use, the saved toggles for this series are switched back on, with
        // Isprocess raised around each change (the flag that makes GateObj return early), and the
        // grid is blanked before refilling.
        if (PageCount > 0)
        {
            for (byte i = 0; i < ObjPageup.PageUpToggle.Length - 1; i++)
            {
                if (PageUpToggles[SeriesStartIndex, i] > 0)
                {
                    ObjPageup.Isprocess = true;
                    ObjPageup.PageUpToggle[i].isOn = true;
                    ObjPageup.Isprocess = false;
                }
            }
            GameobjectResetValue();
            Single_series_update(SeriesStartIndex);
        }
        else
        {
            Single_series_update(SeriesStartIndex);
        }
        // Refreshes the result list after every real series change.
        SeriesReult();
    }

    /// <summary>
    /// Enters page-down mode: SINGLE_SERIES[0].interactable being false is what
    /// Single_series_update and AmountChanges test to choose their page-down paths; the toggles'
    /// highlight images are hidden too.
    /// </summary>
    public void OffSingleToogle()
    {
        byte j = 0;
        SINGLE_SERIES[SingleToggleIndex].isOn = false;
        for (j = 0; j < SINGLE_SERIES.Length; j++)
        {
            SINGLE_SERIES[j].interactable = false;
            SINGLE_SERIES[j].gameObject.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Leaves page-down mode by making the single toggles interactable again and selecting block 0;
    /// highlight images come back on the next AmountChanges.
    /// </summary>
    public void OnSingleToogle()
    {
        byte j = 0;
        for (j = 0; j < SINGLE_SERIES.Length; j++)
        {
            SINGLE_SERIES[j].interactable = true;
          
        }
        SingleToggleIndex = 0;
        SINGLE_SERIES[SingleToggleIndex].isOn = true;
    }

    /// <summary>
    /// Sets every bet in all ten series to zero; totals and the grid are not refreshed here.
    /// </summary>
    public void ARRAY_RESET()
    {
        for (int i = 0; i < Table_Array.GetLength(0); i++)
        {
            for (int j = 0; j < Table_Array.GetLength(1); j++)
            {
                if (Table_Array[i, j]!= 0)
                {
                    Table_Array[i, j] = 0;

                }
            }
        }
    }

    /// <summary>
    /// Blanks every grid cell (with myvalue raised so the blanking is not stored) and the row,
    /// column, quantity and amount texts; Table_Array keeps its values.
    /// </summary>
    public void GameobjectResetValue()
    {
        for (int i = 0;i< TABLE.Length;i++)
        {
            myvalue = true;
            TABLE[i].gameObject.transform.GetChild(1).GetComponent<InputField>().text = "";
            TABLE[i].gameObject.transform.GetChild(1).GetComponent<Image>().color = Color.yellow;
            myvalue = false;

        }
        for(int i = 0; i < VERTICAL_IP.Length; i++)
        {
            VERTICAL_IP[i].text = "";
            HORIZONTAL_IP[i].text = "";
            AMT_GAMEOBJECT[i].transform.GetChild(0).GetComponent<Text>().text = "";
            QTY_GAMEOBJECT[i].transform.GetChild(0).GetComponent<Text>().text = "";
        }
    }

    /// <summary>
    /// Relabels the ten block toggles for the series in the static SeriesStartIndex, then refills
    /// the grid for the selected block. Example: series 3 and j = 4 give tname 400 and the label
    /// "3400 - 3499"; with block 4 selected, ot is "3400".
    /// </summary>
    public void Single_series_update(byte SeriesStartNumber)
    {
        UInt16 tname = 0;
        byte length = 100;
        string ot = "";
        for (byte j = 0; j < SINGLE_SERIES.Length; j++)
        {
            tname = (UInt16)(length * j);
            SINGLE_SERIES[j].transform.gameObject.transform.GetChild(1).GetComponent<Text>().text = SeriesStartIndex.ToString() + tname.ToString("000") + " - " + SeriesStartIndex.ToString() + j.ToString() + "99";
        }

        ot = SeriesStartIndex.ToString() + SingleToggleIndex.ToString() + "00";
        // Interactable single toggles mean normal mode; otherwise page-down mode takes its block
        // from the page-up toggles.
        if (SINGLE_SERIES[0].interactable)
        {
            Table_update(ot);
        }
        else
        {
            PagedownTableSet();
        }

    }

    /// <summary>
    /// Numbertext is the block's first number, possibly with trailing spaces from a split label,
    /// which UInt16.Parse accepts. Cell i shows aa + i and the bet at Table_Array[series, (aa + i)
    /// % 1000]; for aa = 3400 and i = 5 that is 3405 and index 405. Series 0 works too: "0400"
    /// parses to 400 and ToString("0000") restores the leading zero.
    /// </summary>
    public void Table_update(string Numbertext)
    {
        UInt16 tname = 0;
        UInt16 aa = UInt16.Parse(Numbertext);

        for (byte i = 0; i < TABLE.Length; i++)
        {
            tname = (UInt16)(aa + i);
            TABLE[i].gameObject.transform.GetChild(0).GetComponent<Text>().text = tname.ToString("0000");
            myvalue = true;
            if (Table_Array[SeriesStartIndex, tname % 1000] > 0)
            {
                TABLE[i].gameObject.transform.GetChild(1).GetComponent<InputField>().text = Table_Array[SeriesStartIndex, tname % 1000].ToString();
                // Cells with a bet get the BetOn colour; the others are blanked with BetOff.
                TABLE[i].gameObject.transform.GetChild(1).GetComponent<Image>().color = Colour.BetOn;
            }
            else
            {
                TABLE[i].gameObject.transform.GetChild(1).GetComponent<InputField>().text = "";
                TABLE[i].gameObject.transform.GetChild(1).GetComponent<Image>().color = Colour.BetOff;
            }
            myvalue = false;
        }

        // Row and column entry boxes are cleared whenever a new block is shown.
        for (byte i = 0; i < VERTICAL_IP.Length; i++)
        {
            VERTICAL_IP[i].text = "";
            HORIZONTAL_IP[i].text = "";
        }

        AmountChanges();
    }

    /// <summary>
    /// Single-series toggle handler: the GameObject name must be the block digit, and a repeat of
    /// the current block is ignored. The grid start comes from the toggle's own label, e.g. "3400 -
    /// 3499" split on '-' gives "3400 ". PrivousSingleToggleIndex is updated only after the refill.
    /// </summary>
    public void Toggle_table_update(GameObject singleObj)
    {
        if (byte.Parse(singleObj.name) == PrivousSingleToggleIndex)
        {
            return;
        }
        SingleToggleIndex = byte.Parse(singleObj.name);
        SINGLE_SERIES[SingleToggleIndex].isOn = true;
        SINGLE_SERIES[SingleToggleIndex].gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colour.COLOR[SingleToggleIndex];
        string[] ot = singleObj.transform.GetChild(1).GetComponent<Text>().text.Split('-');
        Table_update(ot[0]);
        PrivousSingleToggleIndex = SingleToggleIndex;
    }

    /// <summary>
    /// Row entry handler: runs only for the input holding UI focus, so text set by code is ignored.
    /// The input's name is the row number; each cell in that row gets the row value plus that
    /// cell's column entry, blanks counting as 0. Example: row 2 set to 5 with column 3 holding 2
    /// writes 7 into cell 23; if both are blank the cell gets "0".
    /// </summary>
    public void FillAllRow(InputField input)
    {
        if (EventSystem.current.currentSelectedGameObject != input.gameObject)
        {
            return;
        }

        int index = Int32.Parse(input.gameObject.name);

        string verticalValue, horizontalValue;
        string myValue = "";
        verticalValue = input.text;

        for (int i = (index) * 10; i < (index) * 10 + 10; i++)
        {
            myValue = VERTICAL_IP[i % 10].text;
            horizontalValue = (((myValue != "") ? int.Parse(myValue) : 0) + ((verticalValue != "") ? int.Parse(verticalValue) : 0)).ToString();
            TABLE[i].transform.GetChild(1).GetComponent<InputField>().text = horizontalValue;
        }
    }

    /// <summary>
    /// Column counterpart of FillAllRow: cell i*10 + index gets the column value plus row i's
    /// entry. Example: column 4 set to 3 with row 2 holding 1 writes 4 into cell 24.
    /// </summary>
    public void FillAllColumn(InputField input)
    {
        if (EventSystem.current.currentSelectedGameObject != input.gameObject)
        {
            return;
        }

        byte index = byte.Parse(input.gameObject.name);

        string horizontalValue, verticalValue;
        string myValue = "";
        horizontalValue = input.text;

        for (byte i = 0; i < 10; i++)
        {
            myValue = HORIZONTAL_IP[i].text;
            verticalValue = (((myValue != "") ? int.Parse(myValue) : 0) + ((horizontalValue != "") ? int.Parse(horizontalValue) : 0)).ToString();
            TABLE[i * 10 + index].transform.GetChild(1).GetComponent<InputField>().text = verticalValue;
        }
    }

    /// <summary>
    /// Stores one cell's quantity under the current series; tname must be the number's last three
    /// digits (0–999) because it indexes Table_Array directly. Returns early while myvalue is set,
    /// so grid refills are not written back.
    /// </summary>
    public void FillTablevalue(UInt16 tvalue, UInt16 tname)
    {
        string[] name = SINGLE_SERIES[SingleToggleIndex].transform.GetChild(1).GetComponent<Text>().text.Split('-');
        if (myvalue)
        {
            return;
        }
        UInt16 start = UInt16.Parse(name[0].Trim().Substring(1));
        UInt16 end = UInt16.Parse(name[1].Trim().Substring(1));

      Table_Array[SeriesStartIndex, tname] = tvalue;

        // Totals are recomputed after every stored edit.
        AmountChanges();
    }

    /// <summary>
    /// Page-down edit: copies grid values into every block whose page-up toggle is on and zeroes
    /// the same cells in blocks whose toggle is off. The value 111, outside the 0–99 cell range,
    /// means the whole grid; any other value is a single cell index. Toggle j maps to
    /// SINGLE_SERIES[j], and the last PageUpToggle is not treated as a block.
    /// </summary>
    public void PagedownTableAddValue(byte gameobjectname)
    {
        byte i, j;
        int k;

        int copyNumber = 0;
        Debug.Log("gameobject name "+ gameobjectname);
        if (gameobjectname == 111)
        {

            for (i = 0; i < TABLE.Length; i++)
            {
                // In whole-grid mode blank cells are skipped, so their numbers keep their stored
                // bets in every block.
                if (TABLE[i].transform.GetChild(1).GetComponent<InputField>().text != "")
                {
                    for (j = 0; j < ObjPageup.PageUpToggle.Length - 1; j++)
                    {
                        if (ObjPageup.PageUpToggle[j].isOn)
                        {
                            // Toggle j's label start plus the cell index gives the number, and %
                            // 1000 keeps its last three digits: "3200 " plus 5 is 3205, stored at
                            // index 205.
                            k = (int.Parse(SINGLE_SERIES[j].transform.GetChild(1).GetComponent<Text>().text.Split('-')[0]) + i) % 1000;
                            Table_Array[SeriesStartIndex, k] = int.Parse(TABLE[i].transform.GetChild(1).GetComponent<InputField>().text);
                        }
                        else
                        {
                            k = (int.Parse(SINGLE_SERIES[j].transform.GetChild(1).GetComponent<Text>().text.Split('-')[0]) + i) % 1000;
                            Table_Array[SeriesStartIndex, k] = 0;

                        }
                    }
                }
            }

        }
        else
        {
            for (j = 0; j < ObjPageup.PageUpToggle.Length - 1; j++)
            {
                if (ObjPageup.PageUpToggle[j].isOn)
                {
                    k = (int.Parse(SINGLE_SERIES[j].transform.GetChild(1).GetComponent<Text>().text.Split('-')[0]) + gameobjectname) % 1000;
                    string strIPAmt = TABLE[gameobjectname].transform.GetChild(1).GetComponent<InputField>().text;
                    // For a single cell, a blank value stores 0 in the selected blocks.
                    if (strIPAmt == "")
                        copyNumber = 0;
                    else
                        copyNumber = int.Parse(strIPAmt);

                    Table_Array[SeriesStartIndex, k] = copyNumber;
                }
                else
                {
                    k = (int.Parse(SINGLE_SERIES[j].transform.GetChild(1).GetComponent<Text>().text.Split('-')[0]) + gameobjectname) % 1000;

                    Table_Array[SeriesStartIndex, k] = 0;

                }
            }
        }

        // Block totals are cleared first and then rebuilt by AmountChanges.
        ClearAmtAndQtyTxt();
        AmountChanges();

    }

    /// <summary>
    /// Page-down view: labels come from the selected series and block, but values come from the
    /// block of the first page-up toggle that is on (toggle 0 when none is). Example: toggle 2 on
    /// gives start 200, so cell i shows Table_Array[series, 200 + i]. Cell colours are not changed
    /// here.
    /// </summary>
    public void PagedownTableSet()
    {
        int i, j, k;
        int group = 0;
        string ot = SeriesStartIndex.ToString() + SingleToggleIndex.ToString() + "00";
        int start;
        UInt16 tname = 0;
        UInt16 aa = UInt16.Parse(ot);

        for (k = 0; k < ObjPageup.PageUpToggle.Length; k++)
        {
            if (ObjPageup.PageUpToggle[k].isOn)
            {
                group = k;
                break;
            }
        }

        string[] name = SINGLE_SERIES[group].transform.GetChild(1).GetComponent<Text>().text.Split('-');
        start = UInt16.Parse(name[0].Trim().Substring(1));
        UInt16 end = UInt16.Parse(name[1].Trim().Substring(1));

        for (i = 0; i < TABLE.Length; i++)
        {
            tname = (UInt16)(aa + i);
            TABLE[i].gameObject.transform.GetChild(0).GetComponent<Text>().text = tname.ToString("0000");
            myvalue = true;
            TABLE[i].gameObject.transform.GetChild(1).GetComponent<InputField>().text = ((Table_Array[SeriesStartIndex, start + i] > 0) ? Table_Array[SeriesStartIndex, start + i].ToString() : "");
            myvalue = false;
        }

        for (j = 0; j < VERTICAL_IP.Length; j++)
        {
            VERTICAL_IP[j].text = "";
            HORIZONTAL_IP[j].text = "";
        }
        AmountChanges();
    }

    /// <summary>
    /// Walks every bet in all ten series, one hundred-number block m at a time (indices m*100 to
    /// m*100+99), rebuilding GLOBAL_AMOUNT and GLOBAL_TOTAL. Only for the selected series does it
    /// write per-block quantity and amount texts and highlight images. Example: one bet of 4 at
    /// 3205 with series 3 selected shows 4 as block 2's quantity and 4 × Rate as its amount.
    /// </summary>
    public void AmountChanges()
    {

        double totalbetamount = 0;
        double totalqty = 0;
        byte SeriesCount = 0;


        GLOBAL_AMOUNT = 0;
        GLOBAL_TOTAL = 0;
        int l = 0, m = 0, n = 0;
        GLOBAL_AMOUNT = GLOBAL_TOTAL = 0;
        for (l = 0; l < Table_Array.GetLength(0); l++)
        {
            SeriesCount = 0;
            for (m = 0; m < 10; m++)
            {
                totalbetamount = 0;
                totalqty = 0;
                for (n = 0; n < 100; n++)
                {
                    if (Table_Array[l, ((m * 100) + n)] != 0)
                    {
                        GLOBAL_AMOUNT += Table_Array[l, ((m * 100) + n)];
                        GLOBAL_TOTAL += Table_Array[l, ((m * 100) + n)] * Rate;

                        if (SeriesStartIndex == l)
                        {
                            totalqty = totalqty + (Table_Array[l, ((m * 100) + n)]);
                            totalbetamount = totalbetamount + (Table_Array[l, ((m * 100) + n)] * Rate);
                        }
                    }
                }
                if (SeriesStartIndex == l)
                {
                    QTY_GAMEOBJECT[m].transform.GetChild(0).GetComponent<Text>().text = ((totalqty > 0) ? totalqty.ToString() : "");
                    AMT_GAMEOBJECT[m].transform.GetChild(0).GetComponent<Text>().text = ((totalbetamount > 0) ? totalbetamount.ToString() : "");
                    // In normal mode each block toggle's image shows whether that block holds
                    // bets; in page-down mode the images are left alone and only the count is
                    // kept.
                    if (SINGLE_SERIES[0].interactable)
                    {

                        if (QTY_GAMEOBJECT[m].transform.GetChild(0).GetComponent<Text>().text != "")
                        {
                            SINGLE_SERIES[m].gameObject.GetComponent<Image>().enabled = true;
                            SeriesCount++;
                        }

                        else
                        {
                            SINGLE_SERIES[m].gameObject.GetComponent<Image>().enabled = false;
                        }

                    }
                    else
                    {
                        if (QTY_GAMEOBJECT[m].transform.GetChild(0).GetComponent<Text>().text != "")
                        {
                            SeriesCount++;
                        }

                    }
                    // Checked after each block, so after block 9 the total-series image shows
                    // whether any block of the selected series holds bets; other series' images
                    // are not touched here.
                    if (SeriesCount > 0)
                    {
                        TOTAL_SERIES[l].gameObject.GetComponent<Image>().enabled = true;
                    }
                    else
                    {
                        TOTAL_SERIES[l].gameObject.GetComponent<Image>().enabled = false;
                    }
                }
            }
        }

        // TotalAmountt shows the summed quantities and TotalQtyy the Rate-weighted sum.
        TotalAmountt.text = GLOBAL_AMOUNT.ToString();
        TotalQtyy.text = GLOBAL_TOTAL.ToString();
    }

    /// <summary>
    /// Rewrites the grid inputs from Table_Array for the block named by the selected toggle's
    /// label, e.g. "3400 - 3499" gives 400..499 written to cells 0..99, then recomputes totals.
    /// </summary>
    public void DisplayValue()
    {
        string[] name = SINGLE_SERIES[SingleToggleIndex].transform.GetChild(1).GetComponent<Text>().text.Split('-');
        UInt16 start, end;
        start = UInt16.Parse(name[0].Trim().Substring(1));
        end = UInt16.Parse(name[1].Trim().Substring(1));
        UInt16 i = 0;
        for (i = start; i <= end; i++)
        {
            TABLE[i - start].gameObject.transform.GetChild(1).GetComponent<InputField>().text = (Table_Array[SeriesStartIndex, i] > 0) ? Table_Array[SeriesStartIndex, i].ToString() : "";
        }
        AmountChanges();
    }

    /// <summary>
    /// Blanks the ten block quantity and amount texts; AmountChanges refills them only for blocks
    /// holding bets.
    /// </summary>
    public void ClearAmtAndQtyTxt()
    {
        for (byte m = 0; m < AMT_GAMEOBJECT.Length; m++)
        {
            AMT_GAMEOBJECT[m].transform.GetChild(0).GetComponent<Text>().text = "";
            QTY_GAMEOBJECT[m].transform.GetChild(0).GetComponent<Text>().text = "";
        }
    }
    public static double Balance
    {
        get
        { return Globals.UserMoney; }
    }

    /// <summary>
    /// Endless coroutine: asks Globals for the remaining time and shows it as HH:MM:SS at the end
    /// of every frame; it ends only when stopped through countdownRoutine or when its GameObject is
    /// deactivated or destroyed.
    /// </summary>
    public IEnumerator Countdown()
    {
        while (true)
        {

            Globals.GetRemainingTime();

            countDownText.text = "TIME LEFT :" + Globals.timeRemaining.Hours.ToString("00") + ":" +
                                                        Globals.timeRemaining.Minutes.ToString("00") + ":" +
                                                        Globals.timeRemaining.Seconds.ToString("00");


            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Fills up to ten result slots from the end of Globals.DrawResultList; with fewer than ten
    /// entries Skip gets a negative count and yields the whole list, so later slots keep their old
    /// content. Each slot shows the serial number and the first four characters of draw_time with a
    /// colon, e.g. "1430" becomes "14:30".
    /// </summary>
    public void Show4DigitReult(bool latter)
    {
        if(Globals.DrawResultList.Count>0)
        {
            Show4DigitReultList = false;
        }
        var Last10DrawItems = Globals.DrawResultList.Skip(Globals.DrawResultList.Count - 10).Take(10);
        byte i = 0;
        foreach (Globals.krdb_getResults item in Last10DrawItems)
        {
            Result_obj.transform.GetChild(i).GetComponent<Image>().color = Colour.COLOR[i];
            Result_obj.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = Encoding.ASCII.GetString(item.slno);
            Result_obj.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = Encoding.ASCII.GetString(item.draw_time).Substring(0, 4).Insert(2, ":");
            i++;

            // Done once per shown result: refresh the last draw, restart the countdown as a fresh
            // coroutine, and restart the broadcast receiver; with an empty list none of this runs.
            Globals.GetLastDraw();

            if (countdownRoutine != null)
            {
                StopCoroutine(countdownRoutine);
            }
            countdownRoutine = StartCoroutine(Countdown());
            Globals.RestartBroadcastReseiver(false);
        }
    }
    /// <summary>
    /// Result refresh used after a series change.
    /// </summary>
    public void SeriesReult()
    {
        Show4DigitReult(true);
    }
        /// <summary>
        /// Builds the two-digit family of inputId (0–99): each digit is paired with its partner
        /// five apart, (d + 5) % 10, and every cross pair is added both ways, skipping duplicates.
        /// The result is kept in indices and logged.
        /// </summary>
        public void GetFamily1Combinations(int inputId)
    {
        // List for storing all combinations
        int number1, number2, number3, number4;
        string stringOrder = "";
        number1 = inputId / 10;
        number2 = inputId % 10;
        // To get values order vice number1, number2, number3, number4
        if (Math.Abs(number1 - number2) == 5)
        {
            // Digits already five apart are their own partners. Example: 27 yields 22, 77, 27, 72.
            number3 = number1;
            number4 = number2;
        }
        else if (number1 == number2)
        {
            // Equal digits share one partner. Example: 33 gives partner 8 and yields 33, 88, 38,
            // 83.
            number3 = number1;
            number2 = number4 = (number1 + 5) % 10;
        }
        else
        {
            // General case: number3 keeps the units digit while number2 and number4 become the
            // partners. Example: 12 yields 12, 21, 67, 76, 17, 71, 62, 26.
            number3 = number2;
            number2 = (number1 + 5) % 10;
            number4 = (number3 + 5) % 10;
        }
        indices = new List<int>();

        stringOrder = number1.ToString() + number3.ToString();
        // Convert.ToInt32 drops a leading zero, so "05" is stored as 5.
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = new string(stringOrder.ToCharArray().Reverse().ToArray());
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = number2.ToString() + number4.ToString();
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = new string(stringOrder.ToCharArray().Reverse().ToArray());
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = number1.ToString() + number4.ToString();
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = new string(stringOrder.ToCharArray().Reverse().ToArray());
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = number2.ToString() + number3.ToString();
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        stringOrder = new string(stringOrder.ToCharArray().Reverse().ToArray());
        if (!(indices.Contains(Convert.ToInt32(stringOrder))))
        {
            indices.Add(Convert.ToInt32(stringOrder));
        }

        foreach (int i in indices)
        {
            Debug.Log(i);
        }
    }
}
