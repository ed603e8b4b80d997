/*
 * Runs a panel of series toggles and a master multi toggle, and exposes the instance set in Awake
 * through ObjallSeries for other components. Turning the all-series toggle on shows the panel,
 * turns on the first single-series toggle and disables that set, leaves only the active game
 * series selected, and clears all bet state through ResetVAlue. Turning it off hides the panel,
 * clears the same state and re-enables single series. Isprocess and MultiAllIsporcessing are
 * raised around the code's own isOn changes so the toggle handlers return at once instead of
 * reacting to them. ToggleOnCount tracks how many series toggles are on.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllSeries : MonoBehaviour
{
    public Toggle[] AllSeriesToggle;
    public GameObject AllSeriesPanel;
    /// <summary>
    /// Read by BetTable to pick the all-series recalculation over the plain table one.
    /// </summary>
    public bool IsAllSeriesOn;
    bool Isprocess;
    public static AllSeries ObjallSeries;
    public Toggle MultiToggle;
    /// <summary>
    /// Counted once in Start from the series toggles already on when the scene loads.
    /// </summary>
    public int maxToggleOn;
    public byte ToggleOnCount;
    public bool MultiAllIsporcessing;
    private void Awake()
    {
        ObjallSeries = this;
    }

    void Start()
    {
        for (int i = 0; i < AllSeriesToggle.Length; i++)
        {
            if (AllSeriesToggle[i].isOn)
                maxToggleOn++;
        }
    }

    /// <summary>
    /// Handler for the all-series toggle; it does nothing while AllToggleOff is switching series
    /// toggles.
    /// </summary>
    public void AllseriesOnOff(Toggle t)
    {
        if (Isprocess)
            return;
        if (t.isOn)
        {
            AllSeriesPanel.SetActive(true);
            IsAllSeriesOn = true;
            SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[0].GetComponent<Toggle>().isOn = true;
            SingleSeriesToggle.objSingleSeriesToggle.SingleSeriesDesable();
            AllToggleOff();

            ResetVAlue();


            // With MultiAllIsporcessing raised, clearing MultiToggle makes Multi_ToggleOn return
            // at once, so its off branch does not switch the series toggles and reselect toggle 0.
            MultiAllIsporcessing = true;
            MultiToggle.isOn = false;
            MultiAllIsporcessing = false;
            PageDown.objpageDown.PageDownToggles[0].isOn = true;
        }
        else
        {
            AllSeriesPanel.SetActive(false);
            IsAllSeriesOn = false;
            ResetVAlue();
            SingleSeriesToggle.objSingleSeriesToggle.SingleSeriesEnable();

        }
        print("Pagedown From All Serries" + GameManager4D.objgameManager4D.PageDownIsOn);

    }

    /// <summary>
    /// Clears page-down state, the GameManager4D arrays and table, the amount and quantity texts,
    /// both global totals and the selected advance draws, then refreshes the single series.
    /// </summary>
    public void ResetVAlue()
    {
        GameManager4D.objgameManager4D.PageDwonCount = 0;
        GameManager4D.objgameManager4D.PageDownIsOn = false;
        GameManager4D.objgameManager4D.ARRAY_RESET();
        GameManager4D.objgameManager4D.TABLE_RESET();
        SingleSeriesToggle.objSingleSeriesToggle.UpdateSingleSeries();
        GameManager4D.objgameManager4D.PageDownArrayClear();
        PageDown.objpageDown.ResetPagedwonToggles();
        GameManager4D.objgameManager4D.ClearAmtAndQtyTxt();
        GameManager4D.FristIPBlink();
        GameManager4D.objgameManager4D.PageDownArrayClear();
        PageDown.objpageDown.ResetPagedwonToggles();
        Globals.SelectedAdvanceDraw.Clear();
        GameManager4D.objgameManager4D.TotalAmount.text = "";
        GameManager4D.GLOBAL_AMOUNT = 0;
        GameManager4D.objgameManager4D.TotalQty.text = "";
        GameManager4D.GLOBAL_TOTAL = 0;
    }

    /// <summary>
    /// Per-series handler: it counts toggles on and off, and any toggle switched off also clears
    /// MultiToggle under the guard. When the count reaches zero and MultiToggle is off, it turns
    /// off the Toggle on this same GameObject, then recalculates through InsertValeFromAllSeriesOn.
    /// </summary>
    public void WhichSeriesOnOff(Toggle T)
    {
        if (Isprocess)
            return;
        if (T.isOn)
        {
            Debug.Log("On " + T.gameObject.name);
            // ToggleOnCount is a byte, so decrements stop at zero to keep the <= 0 check
            // below working.
            ToggleOnCount++;
        }
        else
        {
            Debug.Log("Off " + T.gameObject.name);
            if (ToggleOnCount > 0)
                ToggleOnCount--;
            MultiAllIsporcessing = true;
            MultiToggle.isOn = false;
            MultiAllIsporcessing = false;
        }
        if (ToggleOnCount <= 0 && !MultiToggle.isOn)
        {
            GetComponent<Toggle>().isOn = false;
        }
        GameManager4D.objgameManager4D.InsertValeFromAllSeriesOn();
    }

    void GameAllToggleOnOff()
    {
        // Clears MultiToggle, under the guard, when it is on but the count differs from the number
        // of GameseriesDB entries.
        if (MultiToggle.isOn && ToggleOnCount != GameSeriesToggle.GameseriesDB.Count)
        {
            MultiAllIsporcessing = true;
            MultiToggle.isOn = false;
            MultiAllIsporcessing = false;

        }
    }
    /// <summary>
    /// Leaves on only the toggle whose index equals GameseriesDB[ActiveGameSeriesIndx]. For
    /// example, with five toggles and a value of 2, toggles 0, 1, 3 and 4 go off, 2 goes on, and
    /// ToggleOnCount ends at 1.
    /// </summary>
    public void AllToggleOff()
    { 
        print("AAAA"+GameManager4D.ActiveGameSeriesIndx);
        ToggleOnCount = 0;
        for (byte i = 0; i < AllSeriesToggle.Length; i++)
        {
            // Isprocess makes WhichSeriesOnOff skip these changes, so the count is set here alone
            // and not counted twice.
            Isprocess = true;
            if (i == GameSeriesToggle.GameseriesDB[GameManager4D.ActiveGameSeriesIndx])
            {
                AllSeriesToggle[i].isOn = true;
                ToggleOnCount++;
            }
            else
                AllSeriesToggle[i].isOn = false;
            Isprocess = false;
        }
    }

    /// <summary>
    /// On: switches on every active series toggle that is off; these changes are not guarded by
    /// Isprocess. Off: switches the active ones off from index 1 upward, then makes sure toggle 0
    /// is on.
    /// </summary>
    public void Multi_ToggleOn(Toggle t)
    {
        if (MultiAllIsporcessing)
        {
            return;
        }
        if (t.isOn)
        {
            for (int i = 0; i < AllSeriesToggle.Length; i++)
            {
        
                if (AllSeriesToggle[i].IsActive() &&!AllSeriesToggle[i].isOn )
                {
                    AllSeriesToggle[i].isOn = true;


                }
            }
        }
        else
        {
            // Starting at 1 keeps toggle 0 as the one series still selected.
            for (int i = 1; i < AllSeriesToggle.Length; i++)
            {
                if (AllSeriesToggle[i].IsActive() && AllSeriesToggle[i].isOn)
                {
                    AllSeriesToggle[i].isOn = false;

                }
            }
            // Toggle 0 is counted here only if it was off, because the Isprocess guard below stops
            // the per-series handler from counting it.
            if (!AllSeriesToggle[0].isOn)
                ToggleOnCount++;
            Isprocess = true;
            AllSeriesToggle[0].isOn = true;
            Isprocess = false;
        }
    }
}
