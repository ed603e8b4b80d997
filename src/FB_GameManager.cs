/*
 * Drives a draw-game betting screen. Stakes come from table fields, row and column helpers and a
 * customize panel, and are kept in five static tables: straight and box grids per series, plus
 * three 100-entry tables. CALCULATION sums these tables into per-tab totals, their labels and
 * Globals.TotalBet, then recolours the series and tab toggles through HeightLightToggles and
 * HeightLightSwtichToggle. Start reads the game's draw type, requests the player level, hands
 * labels to Globals and may start Countdown, which closes report views near the draw and calls
 * ResetData when time runs out. Play submits bets through Client and clears them when the submit
 * succeeds.
 */
using Drarolia;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Awake stores the live instance in obj_fb_gamemanager. The stake tables are static, so they
/// belong to the class rather than to that instance.
/// </summary>
public class FB_GameManager : MonoBehaviour
{
    /// <summary>
    /// Holds one flag per series (10). CALCULATION sets an entry to 1 when that series has any
    /// non-zero straight or box stake, and HeightLightToggles colours the series toggles from it.
    /// </summary>
    public byte[] HeightLightToggleIndex = new byte[10];

    /// <summary>
    /// Marks which series are selected in all-series mode. A non-zero entry means the series
    /// receives stakes in ADD_BET_BY_INPUTFIELD and ADD_VALUE_BY_TOOGLE, while HeightLightToggles
    /// checks for exactly 1.
    /// </summary>
    public byte[] AllToggles = new byte[10];

    public static FB_GameManager obj_fb_gamemanager = null;
    /// <summary>
    /// 0 while the slide-in keypad is down: the first bet field selected raises it (FB_Pos_TableFeild)
    /// and DGmoving.Down sets it back to 0.
    /// </summary>
    public static int keypadcount;

    /// <summary>
    /// Stakes are indexed [series 0-9, cell 0-99]. ResetData walks this array's dimensions to clear
    /// HeightLightToggleIndex, AllToggles and BOX_TABLE as well, so all of them must keep these
    /// sizes.
    /// </summary>
    public static int[,] STRAIGHT_TABLE = new int[10, 100];

    public static int[,] BOX_TABLE = new int[10, 100];

    /// <summary>
    /// A single-row stake table indexed by a number 0-99. It is filled through the Number argument
    /// of ADD_BET_BY_INPUTFIELD and cleared in ResetData.
    /// </summary>
    public static int[] FPTABLE = new int[100];

    public static int[] BPTABLE = new int[100];

    public static int[] SPTABLE = new int[100];

    /// <summary>
    /// IsAll selects all-series mode. The Is...On flags pick which tables an input writes to and
    /// which ones CALCULATION sums; more than one may be true, and each matching table is handled
    /// in turn.
    /// </summary>
    public bool IsAll;

    public bool IsPanelOPen;

    public bool IsCanvasOPen;

    public bool IsStraightTableOn;

    public bool IsBoxTableOn;

    public bool IsFPOn;

    public bool IsBPOn;

    public bool IsSPOn;

    public CustomizeGameHolder customizeGame;

    #region Public Variable

    /* OBJECTS ON MAIN WINDOW WITH UI */
    public TMP_Text TimeToDraw;
    public TMP_Text DrawTime;
    public TMP_Text DrawDate;
    public TMP_Text ServerDateTime;

    public TMP_Text LastTran;
    public TMP_Text LastSaleAmt;
    public TMP_Text ID;

    public TMP_Text Total_Txt;
    [SerializeField] TMP_Text PrizePoolContribution;
    [SerializeField] TMP_Text GameServicePoints;
    [SerializeField] TMP_Text TotalSelectedSpot;

    #region GameNumber Titltes
    [SerializeField] TMP_Text STRTTotal;
    [SerializeField] TMP_Text STRTTotalSelectedSpot;

    [SerializeField] TMP_Text BOXTotal;
    [SerializeField] TMP_Text BOXTotalSelectedSpot;

    [SerializeField] TMP_Text FPTotal;
    [SerializeField] TMP_Text FPTotalSelectedSpot;

    [SerializeField] TMP_Text SPTotal;
    [SerializeField] TMP_Text SPTotalSelectedSpot;

    [SerializeField] TMP_Text BPTotal;
    [SerializeField] TMP_Text BPTotalSelectedSpot;

    #endregion
    public Text balanceText;
    public Text Balance_HideText;
    public Canvas historyCanvas;
    public Canvas m_ResultCanvas;
    public Canvas m_ReportCanvas;
    public Canvas m_gamewisecanvas;
    public Canvas luckyPickCanvas;
    /* USED LOCAL PUBLIC VARIABLES */
    public float TotalBetPlay
    {
        get
        {
            return Globals.TotalBet;
        }
        set
        {
            Globals.TotalBet = value;
        }
    }
    /// <summary>
    /// Running sum reused by each table pass in CALCULATION. It is an int, while the total
    /// properties it feeds are double.
    /// </summary>
    private int Total;
    bool drawoverindicate;
    byte count;
    public GameObject ResultObj, ResultParent;
    public GameObject Reportpopup;
    public GameObject ReprintPanel;
    bool ResultInstantiateFristTime = false;
    public InputField BarcodeInputFiled;
    public GameObject Customized_Parent;
    public GameObject Customized_Prefab;
    public List<GameObject> objlist = new List<GameObject>();
    /// <summary>
    /// Maps a cell index to its stake; Cutomized_OK rebuilds it on each call.
    /// </summary>
    public Dictionary<int, int> objDictionery = new Dictionary<int, int>();
    public GameObject PanelOpen;
    public bool _inputFieldIsProcess;
    public bool R_inputFieldIsProcess;
    [SerializeField] GameObject LuckyPickPanel;
    [SerializeField] Toggle[] FamilyToggles;
    /// <summary>
    /// The series row used whenever all-series mode is off. Single bets, highlighting and the
    /// customize panel's writes all target it.
    /// </summary>
    public static byte ActiveSingleSeriesIndex;
    #endregion
    /// <summary>
    /// Static hook: invoking PanelOff(bool) reaches every enabled instance, which subscribes in
    /// OnEnable and unsubscribes in OnDisable.
    /// </summary>
    public static System.Action<bool> PanelOff;

    private void OnEnable()
    {
        PanelOff += paneloff;
    }
    private void OnDisable()
    {
        PanelOff -= paneloff;
    }
    /// <summary>
    /// Acts only while the customize panel is open; otherwise the lucky pick canvas keeps its
    /// current state.
    /// </summary>
    void paneloff(bool b)
    {
        if(CustomizeGameHolder.customizeGameHolder.PanelIsOpen)
            luckyPickCanvas.enabled = b;
    }
    #region Property of TabWise pool contribution and Selected Spot Count
    /// <summary>
    /// Each total setter stores the summed stakes and rewrites two labels: the cost (sum × Pick3Mrp
    /// × the number of advance draws, at least 1) and the raw sum. For example, a sum of 20 with
    /// Pick3Mrp 2 and 3 advance draws shows "120" and "20"; with no advance draws it shows "40".
    /// Start and ResetData assign 0 to reset the labels.
    /// </summary>
    public double STRTOTAL
    {
        get
        {
            return strttotal;
        }
        set
        {
            strttotal = value;
            STRTTotal.text = (value * Globals.Pick3Mrp * (Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1)).ToString();
            STRTTotalSelectedSpot.text = value.ToString();
        }
    }

    public double BOXTOTAL
    {
        get
        {
            return boxtotal;
        }
        set
        {
            boxtotal = value;
            BOXTotal.text = (value * Globals.Pick3Mrp * (Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1)).ToString();
            BOXTotalSelectedSpot.text = value.ToString();
        }
    }

    public double FTOTAL
    {
        get
        {
            return fptotal;
        }
        set
        {
            fptotal = value;
            FPTotal.text = (value * Globals.Pick3Mrp * (Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1)).ToString();
            FPTotalSelectedSpot.text = value.ToString();
        }
    }

    public double BTOTAL
    {
        get
        {
            return bptotal;
        }
        set
        {
            bptotal = value;
            BPTotal.text = (value * Globals.Pick3Mrp * (Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1)).ToString();
            BPTotalSelectedSpot.text = value.ToString();
        }
    }

    public double STOTAL
    {
        get
        {
            return sptotal;
        }
        set
        {
            sptotal = value;
            SPTotal.text = (value * Globals.Pick3Mrp * (Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1)).ToString();
            SPTotalSelectedSpot.text = value.ToString();
        }
    }
    #endregion
    /// <summary>
    /// Clears only one grid: straight when it is on, otherwise box. The three single-row tables,
    /// the totals and their labels are left as they are.
    /// </summary>
    public void GameObectsReset()
    {
        if (IsStraightTableOn)
        {
            for (int i = 0; i < STRAIGHT_TABLE.GetLength(0); i++)
            {
                for (int j = 0; j < STRAIGHT_TABLE.GetLength(1); j++)
                {
                    STRAIGHT_TABLE[i, j] = 0;
                }
            }
        }
        else if (IsBoxTableOn)
        {
            for (int i = 0; i < BOX_TABLE.GetLength(0); i++)
            {
                for (int j = 0; j < BOX_TABLE.GetLength(1); j++)
                {
                    BOX_TABLE[i, j] = 0;
                }
            }
        }
    }
    public void AllToggleArrayReset()
    {
        for (byte i = 0; i < AllToggles.Length; i++)
        {
            AllToggles[i] = 0;
        }
    }
    /// <summary>
    /// objname is the cell (0-99) in the series grids, and Number is the index into the single-row
    /// tables. In all-series mode with none of FP, BP or SP on, the bet goes to that cell in every
    /// selected series. Otherwise it goes to ActiveSingleSeriesIndex and to Number in each enabled
    /// single-row table. CALCULATION then rebuilds the totals and toggle colours.
    /// </summary>
    public void ADD_BET_BY_INPUTFIELD(int objname, int Number, int bet)
    {
        if (IsAll && !(IsBPOn || IsSPOn || IsFPOn))
        {
            if (IsStraightTableOn)
            {
                for (byte i = 0; i < AllToggles.Length; i++)
                {
                    if (AllToggles[i] != 0)
                        STRAIGHT_TABLE[i, objname] = bet;
                }
            }
            if (IsBoxTableOn)
            {
                for (byte i = 0; i < AllToggles.Length; i++)
                {
                    if (AllToggles[i] != 0)
                        BOX_TABLE[i, objname] = bet;
                }
            }
        }
        else
        {
            if (IsStraightTableOn)
            {
                STRAIGHT_TABLE[ActiveSingleSeriesIndex, objname] = bet;
            }
            if (IsBoxTableOn)
            {
                Debug.Log("Box");
                BOX_TABLE[ActiveSingleSeriesIndex, objname] = bet;
            }

            if (IsFPOn)
            {
                FPTABLE[Number] = bet;
            }
            if (IsBPOn)
            {
                BPTABLE[Number] = bet;
            }

            if (IsSPOn)
            {
                SPTABLE[Number] = bet;
            }
        }
        CALCULATION();
    }
    public void ADD_VALUE_BY_TOOGLE()
    {
        #region GET_VALUE_FOR_STRT_BOX_BASED_INPUT_FIELD
        // Copies each non-empty table field into every series: selected series get the parsed
        // value and unselected ones get 0, so a deselected series loses its stakes at the filled
        // cells. An empty field leaves that cell untouched in all series, and a non-numeric field
        // makes int.Parse throw.
        if (IsStraightTableOn)
        {
            for (int i = 0; i < FB_Table.obj_fb_table.Table_IPs.Length; i++)
            {
                if (FB_Table.obj_fb_table.Table_IPs[i].GetComponent<TMP_InputField>().text != "")
                {
                    for (int j = 0; j < AllToggles.Length; j++)
                    {
                        if (AllToggles[j] != 0)
                            STRAIGHT_TABLE[j, i] = int.Parse(FB_Table.obj_fb_table.Table_IPs[i].GetComponent<TMP_InputField>().text);
                        else
                            STRAIGHT_TABLE[j, i] = 0;
                    }
                }
            }
        }
        if (IsBoxTableOn)
        {
            for (int i = 0; i < FB_Table.obj_fb_table.Table_IPs.Length; i++)
            {
                if (FB_Table.obj_fb_table.Table_IPs[i].GetComponent<TMP_InputField>().text != "")
                {
                    for (int j = 0; j < AllToggles.Length; j++)
                    {
                        if (AllToggles[j] != 0)
                            BOX_TABLE[j, i] = int.Parse(FB_Table.obj_fb_table.Table_IPs[i].GetComponent<TMP_InputField>().text);
                        else
                            BOX_TABLE[j, i] = 0;
                    }
                }
            }

        }
        #endregion

        CALCULATION();
    }
    /// <summary>
    /// Total is reset before each table's pass and then copied into that table's total property.
    /// Tables whose flag is off keep their last totals, and all five totals are added into
    /// TotalBetPlay at the end.
    /// </summary>
    public void CALCULATION()
    {
        Total = 0;
        if (IsStraightTableOn)
        {
            STRTOTAL = 0;
            // The flags are rebuilt from scratch so that a series whose stakes were cleared loses
            // its highlight. The box pass resets them again, so when both grids are on, the box
            // result decides the highlights.
            ResetToggleHeightLightArray();
            for (ushort i = 0; i < STRAIGHT_TABLE.GetLength(0); i++)
            {
                for (ushort j = 0; j < STRAIGHT_TABLE.GetLength(1); j++)
                {
                    // For example, if series 2 holds 5 at cell 17 and 3 at cell 40 and nothing
                    // else is set, Total becomes 8 and only HeightLightToggleIndex[2] becomes 1.
                    if (STRAIGHT_TABLE[i, j] != 0)
                    {
                        HeightLightToggleIndex[i] = 1;
                        Total += STRAIGHT_TABLE[i, j];

                        Debug.Log("SRT   [ " + i.ToString() + "," + j.ToString() + " ]  = " + STRAIGHT_TABLE[i, j].ToString() + "    Total =" + Total.ToString());
                        continue;
                    }

                }

            }
            STRTOTAL = Total;
            // Set to 1 when any series holds a stake and 0 otherwise; it is passed with tab index
            // 0 to recolour the toggles.
            byte dataPresnntIndex = 0;
            for (ushort i = 0; i < HeightLightToggleIndex.Length; i++)
            {
                if (HeightLightToggleIndex[i] != 0)
                {
                    dataPresnntIndex = 1;
                }
            }
            HeightLightToggles(dataPresnntIndex, 0);
        }

        if (IsBoxTableOn)
        {
            BOXTOTAL = 0;
            Total = 0;
            ResetToggleHeightLightArray();
            for (ushort i = 0; i < BOX_TABLE.GetLength(0); i++)
            {
                for (ushort j = 0; j < BOX_TABLE.GetLength(1); j++)
                {
                    if (BOX_TABLE[i, j] != 0)
                    {
                        HeightLightToggleIndex[i] = 1;
                        Total += BOX_TABLE[i, j];
                        Debug.Log("BOX   [ " + i.ToString() + "," + j.ToString() + " ]  = " + BOX_TABLE[i, j].ToString() + "    Total =" + Total.ToString());
                        continue;
                    }

                }

            }
            byte dataPresnntIndex = 0;
            for (ushort i = 0; i < HeightLightToggleIndex.Length; i++)
            {
                if (HeightLightToggleIndex[i] != 0)
                {
                    dataPresnntIndex = 1;
                }
            }
            BOXTOTAL = Total;
            // The box grid uses tab index 1. The single-row tables below use 2, 3 and 4 and skip
            // series colouring.
            HeightLightToggles(dataPresnntIndex, 1);
        }
        if (IsFPOn)
        {
            FTOTAL = 0;
            Total = 0;
            // Any non-zero entry marks data as present; for example, FPTABLE[7] = 10 and
            // FPTABLE[9] = 5 give FTOTAL 15.
            byte dataPresnntIndex = 0;
            for (ushort i = 0; i < FPTABLE.Length; i++)
            {
                if (FPTABLE[i] != 0)
                {
                    dataPresnntIndex = 1;
                    Total += FPTABLE[i];
                    Debug.Log("FP   [ " + i.ToString() + " ]  = " + FPTABLE[i].ToString() + "    Total =" + Total.ToString());
                }
            }
            FTOTAL = Total;
            HeightLightSwtichToggle(dataPresnntIndex, 2);
        }
        if (IsBPOn)
        {
            BTOTAL = 0;
            Total = 0;
            byte dataPresnntIndex = 0;
            for (ushort i = 0; i < BPTABLE.Length; i++)
            {
                if (BPTABLE[i] != 0)
                {
                    dataPresnntIndex = 1;
                    Total += BPTABLE[i];
                    Debug.Log("BP   [ " + i.ToString() + " ]  = " + BPTABLE[i].ToString() + "    Total =" + Total.ToString());
                }
            }
            BTOTAL = Total;
            HeightLightSwtichToggle(dataPresnntIndex, 3);
        }
        if (IsSPOn)
        {
            STOTAL = 0;
            Total = 0;
            byte dataPresnntIndex = 0;
            for (ushort i = 0; i < SPTABLE.Length; i++)
            {
                if (SPTABLE[i] != 0)
                {
                    dataPresnntIndex = 1;
                    Total += SPTABLE[i];
                    Debug.Log("SP   [ " + i.ToString() + " ]  = " + SPTABLE[i].ToString() + "    Total =" + Total.ToString());
                }
            }
            STOTAL = Total;
            HeightLightSwtichToggle(dataPresnntIndex, 4);
        }
        // Adds all five tab totals, including those kept from earlier calls, and narrows the
        // double sum to float.
        TotalBetPlay = (float)(STRTOTAL + BOXTOTAL + BTOTAL + STOTAL + FTOTAL);
    }
    public void ResetToggleHeightLightArray()
    {
        for (byte i = 0; i < HeightLightToggleIndex.Length; i++)
        {
            HeightLightToggleIndex[i] = 0;
        }

    }
    /// <summary>
    /// Leaves only the toggle at _index on; an index outside the array turns every family toggle
    /// off.
    /// </summary>
    public void familyToggleOnOff(int _index)
    {
        for (int i = 0; i < FamilyToggles.Length; i++)
        {
            if (i == _index) FamilyToggles[i].isOn = true;
            else FamilyToggles[i].isOn = false;
        }
    }
    /// <summary>
    /// temp is the data-present flag from CALCULATION, and gameseiesindex is the tab index. In
    /// all-series mode, selected series show the bet colour when any stake exists, or the plain on
    /// colour when none does; unselected series are turned off. In single-series mode each series'
    /// colour follows its own stakes, and the active series shows as on when it has none. The tab
    /// toggle is updated last.
    /// </summary>
    public void HeightLightToggles(int temp, byte gameseiesindex)
    {
        if (IsAll)
        {
            if (temp == 1)
            {
                for (int i = 0; i < this.AllToggles.Length; i++)
                {
                    if (this.AllToggles[i] == 1)
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleBetColor((byte)i);
                    }
                    else
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleOnOffColor((byte)i, false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.AllToggles.Length; i++)
                {
                    if (this.AllToggles[i] == 1)
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleOnOffColor((byte)i, true);
                    }
                    else
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleOnOffColor((byte)i, false);
                    }
                }
            }


        }
        else
        {
            for (int i = 0; i < HeightLightToggleIndex.Length; i++)
            {
                if (HeightLightToggleIndex[i] != 0)
                {
                    FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleBetColor((byte)i);
                }
                else
                {
                    if (ActiveSingleSeriesIndex == i)
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleOnOffColor((byte)i, true);
                    }
                    else
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleOnOffColor((byte)i, false);
                    }
                }

            }
        }
        HeightLightSwtichToggle(temp, gameseiesindex);

    }
    public void HeightLightSwtichToggle(int temp, byte gameseiesindex)
    {
        // Stores the flag on the tab switcher before colouring. With no data, the tab shows as on
        // only if it is the tab currently switched on.
        FB_SwtichGameToggle.obj_fB_swtichGametoggle.IsDataPresnt = (byte)temp;
        if (temp == 1)
        {
            FB_SwtichGameToggle.obj_fB_swtichGametoggle.ToggleBetColor(gameseiesindex);
        }
        else
        {
            if (FB_SwtichGameToggle.obj_fB_swtichGametoggle.SwtichSeriesOnIndex == gameseiesindex)
                FB_SwtichGameToggle.obj_fB_swtichGametoggle.ToggleOnOffColor(gameseiesindex, true);
            else
                FB_SwtichGameToggle.obj_fB_swtichGametoggle.ToggleOnOffColor(gameseiesindex, false);
        }


    }
    /// <summary>
    /// Fills one column of the 10×10 table, which is laid out row by row: cells Index, Index+10,
    /// ..., Index+90. Each cell gets the matching ColumnInputFileds value plus bet, and a result of
    /// 0 leaves the field empty. For example, Index 3 and bet 5 with ColumnInputFileds[2] holding 4
    /// set cell 23 to 9.
    /// </summary>
    public void ROW_VALUE_CALCULATE(int Index, int bet)
    {
        int index = Index;
        int ip_val = 0;
        for (int i = 0; i < 10; i++)
        {
            ip_val = GetValueFormIP(Fb_Row_Table.Obj_fb_row_table.ColumnInputFileds[i]);
            int _result = (ip_val != 0 ? ip_val : 0) + (bet != 0 ? bet : 0);
            FB_Table.obj_fb_table.Table_IPs[index].GetComponent<TMP_InputField>().text = _result == 0 ? "" : _result.ToString();
            index += 10;
        }
    }
    /// <summary>
    /// Empty text counts as 0; any other text goes through int.Parse, which throws if it is not a
    /// whole number.
    /// </summary>
    int GetValueFormIP(TMP_InputField ip)
    {
        if (ip.text != "")
            return int.Parse(ip.text);
        else
            return 0;
    }
    /// <summary>
    /// Fills row Index: cells Index*10 through Index*10+9, each set to the matching RowInputFileds
    /// value plus bet. For example, Index 2 with bet 0 copies RowInputFileds[0..9] into cells
    /// 20-29, and empty inputs give empty cells.
    /// </summary>
    public void COLOUM_VALUE_CALCULATE(int Index, int bet)
    {
        int index = Index * 10;
        int ip_val = 0;
        for (int i = 0; i < 10; i++)
        {
            ip_val = GetValueFormIP(Fb_Row_Table.Obj_fb_row_table.RowInputFileds[i]);
            int _result = (ip_val != 0 ? ip_val : 0) + (bet != 0 ? bet : 0);
            FB_Table.obj_fb_table.Table_IPs[index].GetComponent<TMP_InputField>().text = _result == 0 ? "" : _result.ToString();
            index++;
        }
    }
    public void CustomizedPanel_Open()
    {
        PanelOpen.SetActive(true);
    }
    public void CustomizedPanelClosed()
    {
        PanelOpen.SetActive(false);
    }
    /// <summary>
    /// Refuses to open while either family flag on FB_Table is set and shows a message instead.
    /// </summary>
    public void OpenLuckyPickPanel()
    {
        if (FB_Table.Isfamily1 || FB_Table.Isfamily2)
        {
            MessageBox.Show("Please Close Family Toggle First ..! ");
            return;
        }
        LuckyPickPanel.SetActive(true);
    }
    /// <summary>
    /// Each customize row gives a cell index (first field) and a stake (second field). A row counts
    /// only when both fields hold text. The dictionary is rebuilt on each call, and a later row with
    /// the same cell index replaces the earlier one.
    /// </summary>
    public void Cutomized_OK()
    {
        int one = 0, two = 0;
        objDictionery.Clear();
        for (int i = 0; i < objlist.Count; i++)
        {
            if (objlist[i].transform.GetChild(0).GetComponent<TMP_InputField>().text != "")
            {
                one = int.Parse(objlist[i].transform.GetChild(0).GetComponent<TMP_InputField>().text);
                if (objlist[i].transform.GetChild(1).GetComponent<TMP_InputField>().text != "")
                {
                    two = int.Parse(objlist[i].transform.GetChild(1).GetComponent<TMP_InputField>().text);
                    objDictionery[one] = two;
                }
            }
        }
        foreach (KeyValuePair<int, int> item in objDictionery)
        {
            Debug.Log(item.Key.ToString() + "----------" + item.Value.ToString());
        }
        // Values are written into the table fields, not the stake tables, and only while the
        // active single-series toggle is on. A key outside Table_IPs throws.
        foreach (KeyValuePair<int, int> item in objDictionery)
        {
            if (SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[ActiveSingleSeriesIndex].GetComponent<Toggle>().isOn)
            {
                FB_Table.obj_fb_table.Table_IPs[item.Key].transform.GetComponent<TMP_InputField>().text = item.Value.ToString();
            }
        }
        CustomizedPanelClosed();
    }
    /// <summary>
    /// Backing fields for the five total properties; they are serialized, so the current sums show
    /// in the Inspector.
    /// </summary>
    [SerializeField] double strttotal = 0;
    [SerializeField] double boxtotal = 0;
    [SerializeField] double fptotal = 0;
    [SerializeField] double bptotal = 0;
    [SerializeField] double sptotal = 0;
    private void Awake()
    {
        obj_fb_gamemanager = this;

    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void GameTabOff()
    {
        GameSwtichOnTab.OnOffTabs(false);
    }
    /// <summary>
    /// Holds the draw-type text of the current game. SwitchToGame tests it for "T" or "O", and
    /// Start starts the countdown only when it contains "F".
    /// </summary>
    string drtype = "";
    private void Start()
    {
        // Must run before PlayLevel1, because SwitchToGame reads drtype when bets are closed.
        drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }
        // The popup buttons and the Space and Escape keys handled in Update lead to the same two
        // handlers.
        CancelTicketOKBtn.onClick.AddListener(() => DDTicketCancleOK());
        CancelTicketEscBtn.onClick.AddListener(() => DDTicketCancleEsc());

        Globals.GlobalPer = Globals.Skill_Pick3_per;

        Total_Txt.text = "";
        ID.text = Globals.UserName;
        LastTran.text = LastSaleAmt.text = " - ";

        Globals.ecount = 0;
        Globals.TMP_totalBettext = Total_Txt;
        Globals.balanceText = balanceText;
        Globals.UserMoney = Globals.UserMoney;

        Globals.PrizePoolContribution = PrizePoolContribution;
        Globals.TotalSelectedSpot = TotalSelectedSpot;
        Globals.GameServicePoints = GameServicePoints;
        Globals.GameMrp = Globals.Pick3Mrp;
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        // Finds the counter object by name, so the scene object must keep exactly this name;
        // ResetData later reads it through AdvanceDraw.Advobj.
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen = GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");
        if (drtype.Contains("F"))
        {
            countdownRoutine = StartCoroutine(Countdown());
            Show3DigitReult();
        }

        print("GAME INDEX : " + Globals.m_gameIndex);
        GetLastTranWithSale();
        DrawDate.text = Globals.GetServerTime().Date.ToString("MM/dd/yyyy");
        // Assigning the totals writes their labels, so each tab starts out showing 0.
        STRTOTAL = BOXTOTAL = FTOTAL = BTOTAL = STOTAL = 0;

    }
    public void PlayLevel1()
    {
        Globals.currentGameLevel = 1;
        SwitchToGame();
    }
    /// <summary>
    /// Acts only when the level request succeeds. For UserType 0 the min and max limits come from
    /// the entry for currentGameLevel - 1, so level 1 reads entry 0. A true bet status enables
    /// betting and returns; otherwise betting is disabled, and the closed-table message appears
    /// only for draw types containing T or O.
    /// </summary>
    void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                Globals.Pick3MinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.Pick3MaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }
            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
                return;
            }
            Globals.boolCanPlaceBets = false;
            if (drtype.Contains("T") || drtype.Contains("O"))
            {
                Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
            }
            return;
        }
    }

    /// <summary>
    /// Refreshes the clock labels every frame. While the cancel popup is visible, Space confirms
    /// and Escape dismisses it. While shortcuts are listening, F1 and F2 simulate clicks on the two
    /// family toggles; CancelTicket turns listening off, so F1 and F2 do nothing while that popup
    /// is up.
    /// </summary>
    void Update()
    {
        ServerDateTime.text = Globals.GetServerTime().ToString("MM/dd/yyyy hh:mm:ss tt");
        DrawTime.text = Globals.timeLastDraw.ToString("hh:mm tt");
        if (CancelTicketPopup.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Space))
                DDTicketCancleOK();
            if (Input.GetKeyDown(KeyCode.Escape))
                DDTicketCancleEsc();
        }
        if (KeyBoardShortCuts.keybord_isListening)
        {
            if (Input.GetKeyDown(KeyCode.F1))
            {
                EventSystem.current.SetSelectedGameObject(FamilyToggles[0].gameObject);
                FamilyToggles[0].OnPointerClick(new PointerEventData(EventSystem.current));
            }
            if (Input.GetKeyDown(KeyCode.F2))
            {
                EventSystem.current.SetSelectedGameObject(FamilyToggles[1].gameObject);
                FamilyToggles[1].OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }


    }

    int counter = 1000;
    Coroutine countdownRoutine;
    /// <summary>
    /// Gates for the warning phases. boolclipUnder5 drops to false when the last-five-seconds phase
    /// starts and returns to true once the remaining time reaches 0.
    /// </summary>
    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;
    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }
    /// <summary>
    /// Loops once per frame until stopped. Show3DigitReult stops and restarts it, so
    /// countdownRoutine tracks a single copy.
    /// </summary>
    public IEnumerator Countdown()
    {
        while (true)
        {
            TimeToDraw.text = Globals.GetRemainingTime();
            // Counts the seconds left and ignores hours; for example, 2 min 10 s gives 130.
            counter = Globals.timeRemaining.Minutes * 60 + Globals.timeRemaining.Seconds;
            // When 6-15 seconds remain and its flag is set, this starts the PlayClipUnder15 timer.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                StartCoroutine("PlayClipUnder15");
            }
            // Fires when 1-5 seconds remain, once per draw because of boolclipUnder5. It blocks
            // interaction, closes the result, report and game-wise canvases, the report popup and
            // the reprint panel, then starts the PlayClipUnder5 timer.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
            {
                Globals.boolInteractable = false;
                if (m_ResultCanvas.enabled == true)
                {
                    ResultSheet.M_Obj.ExitRsultCanvs();
                }
                if (m_ReportCanvas.enabled == true)
                {
                    ReportSheet.reportSheet.ReportCanvasClose();
                }
                if (m_gamewisecanvas.enabled == true)
                {
                    GameWiseReport.gameWiseReport.ReportCanvasClose();
                }
                if (Reportpopup.activeSelf)
                    Reportpopup.SetActive(false);
                if (ReprintPanel.activeSelf)
                    ReprintPanel.SetActive(false);
                PlayNoMoreBets();
                boolclipUnder15 = true;
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");
            }
            // At 0 seconds or below, the 5-second gate is reopened, the next draw is loaded and
            // all bets are cleared through ResetData.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 0)
            {
                boolclipUnder5 = true;
                Globals.GetLastDraw();
                ResetData();
            }
            yield return new WaitForEndOfFrame();
        }
    }
    int countUner15 = 0, countUner5 = 0;
    /// <summary>
    /// Counts ten one-second steps and then resets its counter. The counter is a field, so
    /// overlapping copies advance it together.
    /// </summary>
    IEnumerator PlayClipUnder15()
    {
        while (countUner15 < 10)
        {

            countUner15++;
            yield return new WaitForSeconds(1f);

        }
        countUner15 = 0;
    }
    IEnumerator PlayClipUnder5()
    {
        while (countUner5 < 5)
        {

            countUner5++;
            yield return new WaitForSeconds(1f);

        }

        countUner5 = 0;
    }
    public void PlayNoMoreBets()
    {
    }
    /// <summary>
    /// F12 focuses the barcode field from anywhere. Event.isKey is true for both key-down and
    /// key-up events, so the focus and click run on each.
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;
        if (e.isKey)
        {
            if (e.keyCode == KeyCode.F12)
            {
                EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
                BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }
    }

    /// <summary>
    /// Blocks the bet when the total is at or above the balance; a balance of 100 with a bet of 100
    /// is refused. With the lucky pick canvas enabled, the customize holder validates first and
    /// clears its own inputs after a successful submit. Otherwise a successful submit clears
    /// everything through ResetData. A failed submit leaves all entries in place.
    /// </summary>
    public void Play()
    {
        print("AA");
        if (TotalBetPlay >= Balance)
        {
            MessageBox.Show("Low Balance Bet Not Placed ...!");
            return;
        }
        if (luckyPickCanvas.enabled == true)
        {
            if (customizeGame.OK())
            {
                Globals.BetPlacedTime = Globals.GetServerTime().ToString("hh:mm:ss tt");
                if (Client.clientObj.Submit_Data(gameObject))
                {
                    customizeGame.ClearIP();
                    customizeGame.DictionryClear();
                    customizeGame.ClearTotal();
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            Globals.BetPlacedTime = Globals.GetServerTime().ToString("hh:mm:ss tt");
            if (Client.clientObj.Submit_Data(gameObject))
            {
                ResetData();
            }
        }



    }
    public void AnimationStart()
    {
        Show3DigitReult();
    }
    /// <summary>
    /// Shows up to ten results, newest first: row i takes list element Count-1-i, so with 15
    /// results rows 0-9 show elements 14 down to 5. The serial text is the three characters
    /// starting at the second one. The time's first four characters get a colon inserted, so "1430"
    /// becomes "14:30" and then "2:30 PM".
    /// </summary>
    public void Show3DigitReult()
    {
        if (Globals.DrawResultList.Count > 0)
        {
            for (int i = 0; i < (Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count); i++)
            {
                resultArray[i].SetActive(true);
                string slno = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno).Substring(1, 3);
                string draw_time = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].draw_time);

                resultArray[i].transform.GetChild(0).GetComponent<TMP_Text>().text = slno;

                string hhmm = draw_time.Substring(0, 4).Insert(2, ":");
                resultArray[i].transform.GetChild(1).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(hhmm, "HH:mm", "h:mm tt");
            }
            // Loads the next draw time and restarts the single Countdown coroutine every time
            // results are shown.
            Globals.GetLastDraw();
            if (countdownRoutine != null)
                StopCoroutine(countdownRoutine);
            countdownRoutine = StartCoroutine(Countdown());
            Globals.RestartBroadcastReseiver(false);
            drawoverindicate = true;
        }
       
    }
    [SerializeField] GameObject[] resultArray;
    /// <summary>
    /// Builds one history row for DrawResultList[i] and places it first under ResultParent, so the
    /// row from the latest call sits on top. Its text is formatted as in Show3DigitReult, and
    /// Result holds only the newest row.
    /// </summary>
    public void ResultInstantiate(int i)
    {
        Result = null;
        Result = Instantiate(ResultObj);
        Result.transform.SetParent(ResultParent.transform, false);
        Result.SetActive(true);
        Result.transform.SetSiblingIndex(0);
        Result.transform.GetChild(0).GetComponent<TMP_Text>().text = Encoding.ASCII.GetString(Globals.DrawResultList[i].slno).Substring(1, 3);
        string hhmm = Encoding.ASCII.GetString(Globals.DrawResultList[i].draw_time).Substring(0, 4).Insert(2, ":");
        Result.transform.GetChild(1).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(hhmm, "HH:mm", "h:mm tt");

    }
    GameObject Result;
    /// <summary>
    /// Walks the reprint records from the start while their index is 4 and sums their absolute sale
    /// amounts. The first record's srv_no becomes the end number, and each later one overwrites the
    /// start, so records 105, 104 and 103 show "103-105" and a single record shows "105". An empty
    /// result leaves both labels unchanged; if the first record's index is not 4, the labels become
    /// empty and "0".
    /// </summary>
    public void GetLastTranWithSale()
    {
        int x;
        int srvtransno = 0, index = 0;
        int time_ = 0;
        string str_et = "", str_st = "";
        double saleamt = 0;

        KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);
        if (KRDB.srvtran_Details_.Length == 0)
        {
            Debug.Log("LAst tran not found");
            return;
        }
        for (x = 0; x < KRDB.srvtran_Details_.Length; x++)
        {
            index = KRDB.srvtran_Details_[x].index;
            if (index == 4)
            {
                srvtransno = (int)KRDB.srvtran_Details_[x].srv_no;
                if (x == 0) str_et = srvtransno.ToString();
                else str_st = srvtransno.ToString();

                saleamt += System.Math.Abs(KRDB.srvtran_Details_[x].saleamt);
                time_ = KRDB.srvtran_Details_[x].req_time;
                Client.clientObj.FromUnixTime(time_);
            }
            else break;
        }

        Debug.Log("Start Tran " + str_st + "End Tran " + str_et + "  sale amount = " + saleamt.ToString() + "  index = " + index.ToString());
        if (str_st == "") LastTran.text = str_et;
        else LastTran.text = str_st + "-" + str_et;
        LastSaleAmt.text = saleamt.ToString();
    }
    /// <summary>
    /// Clears the bets, then restarts the broadcast receiver with false, as Show3DigitReult also
    /// does.
    /// </summary>
    public void Exit()
    {
        print("GAME FB START" + System.DateTime.Now.ToString());
        ResetData();
        Globals.RestartBroadcastReseiver(false);
        print("GAME FB END" + System.DateTime.Now.ToString());
    }
    /// <summary>
    /// Resets the totals, the advance-draw selection and its display, the barcode text and all five
    /// stake tables. count is reset too, so the next Balance_Hide call shows the balance again.
    /// </summary>
    public void ResetData()
    {
        Total = 0;
        count = 0;
        TotalBetPlay = 0;
        Globals.SelectedAdvanceDraw.Clear();
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
        AdvanceDraw.Advobj.m_NumberOfAdvanceDraw.text = "0";
        STOTAL = BTOTAL = FTOTAL = BOXTOTAL = STRTOTAL = 0;
        BarcodeInputFiled.text = "";

        // One pass over the 10×100 grid clears the per-series arrays by i and, during the i == 0
        // row, the three 100-entry tables.
        for (int i = 0; i < STRAIGHT_TABLE.GetLength(0); i++)
        {
            HeightLightToggleIndex[i] = 0;
            AllToggles[i] = 0;
            for (int j = 0; j < STRAIGHT_TABLE.GetLength(1); j++)
            {
                STRAIGHT_TABLE[i, j] = 0;
                BOX_TABLE[i, j] = 0;
                if (i == 0)
                {
                    FPTABLE[j] = 0; BPTABLE[j] = 0; SPTABLE[j] = 0;
                }
            }
        }
        // With the customize canvas up, only its inputs are cleared. Otherwise the tabs, the row
        // and column inputs and the series toggles are reset, and all-series mode is turned off.
        if (CustomizeGameHolder.customizeGameHolder.canvas.enabled)
        {
            CustomizeGameHolder.customizeGameHolder.ClearIP();
            CustomizeGameHolder.customizeGameHolder.DictionryClear();
            CustomizeGameHolder.customizeGameHolder.ClearTotal();
        }
        else
        {

            FB_SwtichGameToggle.obj_fB_swtichGametoggle.ResetTab();
            Fb_Row_Table.Obj_fb_row_table.ResetRowTable();
            FB_SeriesToggleSelect.obj_fb_seriesToggleselect.OnOnOffAllToggles(false);
            IsAll = false;
            FB_SeriesToggleSelect.obj_fb_seriesToggleselect.AllToggle.isOn = false;
        }
    }
    /// <summary>
    /// count alternates between 0 and 1. A call with 0 shows balanceText and hides
    /// Balance_HideText; the next call swaps them back.
    /// </summary>
    public void Balance_Hide()
    {

        if (count == 0)
        {
            balanceText.enabled = true;
            Balance_HideText.enabled = false;
            count++;
        }
        else
        {
            balanceText.enabled = false;
            Balance_HideText.enabled = true;
            count = 0;
        }

    }
    /// <summary>
    /// While the popup is up, hides the lucky pick canvas if the customize panel is open.
    /// ColseReportPop shows it again and clears IsCanvasOPen.
    /// </summary>
    public void OpenReportPop()
    {
        paneloff(false);
        Reportpopup.SetActive(true);

    }
    public void ColseReportPop()
    {
        paneloff(true);
        IsCanvasOPen = false;
        Reportpopup.SetActive(false);
    }
    /// <summary>
    /// Enables the canvas, closes the popup, and sets the calendar, from and to dates to the server
    /// date.
    /// </summary>
    public void OpenGamwiseReport()
    {
        m_gamewisecanvas.enabled = true;
        ColseReportPop();
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;

    }

    public void OpenReportCanvas()
    {
        m_ReportCanvas.enabled = true;
        ColseReportPop();
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;

    }
    /// <summary>
    /// Refused when 5 seconds or less remain (including zero or below) with hours and minutes at 0.
    /// This is the same window in which Countdown blocks interaction.
    /// </summary>
    public void OpenAdvanceDrawCanvas()
    {
        if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= (5) && Globals.timeRemaining.Hours == 0)
        {
            return;
        }
        AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
        AdvanceDraw.Advobj.AdvanceDrawCreate();
    }
    [SerializeField] GameObject CancelTicketPopup;
    [SerializeField] Button CancelTicketOKBtn, CancelTicketEscBtn;
    /// <summary>
    /// Disables keyboard shortcuts while the popup is shown. Both exit paths run DDTicketCancleEsc,
    /// which turns them back on.
    /// </summary>
    public void CancelTicket()
    {
        paneloff(false);
        KeyBoardShortCuts.keybord_isListening = false;
        CancelTicketPopup.SetActive(true);
    }
    /// <summary>
    /// Closes the popup and restores shortcuts before sending the cancel request.
    /// </summary>
    void DDTicketCancleOK()
    {

        DDTicketCancleEsc();
        Client.clientObj.CancelTranRequest();
    }

    void DDTicketCancleEsc()
    {
        KeyBoardShortCuts.keybord_isListening = true;
        CancelTicketPopup.SetActive(false);
        paneloff(true);
    }
    /// <summary>
    /// Hides an active lucky pick canvas and clears IsCanvasOPen before opening the reprint panel.
    /// </summary>
    public void ReprintTicket()
    {
        if (luckyPickCanvas.isActiveAndEnabled == true)
        {
            luckyPickCanvas.enabled = false;
            IsCanvasOPen = false;
        }
        ReprintPanel.SetActive(true);

    }

    /// <summary>
    /// The three dates are set to the server date before ResultSheet.SelectedDate is called.
    /// </summary>
    public void OpenResultCanvas()
    {
        m_ResultCanvas.enabled = true;
        Globals.SelectedDateCalendare = Globals.ServerDateTime;
        Globals.Fromdate = Globals.ServerDateTime;
        Globals.Todate = Globals.ServerDateTime;
        ResultSheet.M_Obj.SelectedDate();
    }
}
