/*
 * Shows or hides a sheet of records through two static actions that the panel subscribes to only
 * while enabled. Showing fetches the records from KRDB into a shared global array, reports an
 * empty result with a message box, and otherwise opens the sheet and sizes the scroll view to the
 * array length before refreshing it. Closing sets the scrollbar value to 1, hides the sheet and
 * sets the count back to zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InforamtionPanel : MonoBehaviour
{
    public static InforamtionPanel obj;

    public static Action ShowInfo;
    public static Action TickeinfoClose;
    public GameObject sheetWindow;
    public GameObject Container;
    public Velvero.DynamicScrollView dynamicScrollView;
    public Scrollbar scrollbar;
    private int totalResCount;
    private void Awake()
    {
        obj = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        totalResCount = 0;
    }
    private void OnEnable()
    {
        ShowInfo += ResultShowing;
        TickeinfoClose += ClosedSheetWindow;
    }
    private void OnDisable()
    {
        ShowInfo -= ResultShowing;
        TickeinfoClose -= ClosedSheetWindow;
        // Closing on disable means a re-enabled panel starts with the sheet hidden and a zero
        // count.
        ClosedSheetWindow();
    }
    public int TotalResultCount
    {
        get { return totalResCount; }
        set
        {
            totalResCount = value;
            // Keeps the scroll view's item count in step with the stored count, so setting 0
            // empties the view.
            dynamicScrollView.totalItemCount = value;
        }
    }

    public void ResultShowing()
    {
        // The previous sheet is cleared first, so an empty fetch leaves nothing from an earlier
        // call on screen.
        ClosedSheetWindow();
        Globals.GetOpeingCloseindDATA = KRDB.objKrdb.GetOpeingCloseing();
        if(Globals.GetOpeingCloseindDATA.Length == 0)
        {
            MessageBox.Show("No Result Found.");
            return;
        }
        sheetWindow.SetActive(true);
        // The count is set before refresh so the scroll view builds exactly one item per fetched
        // record.
        TotalResultCount = Globals.GetOpeingCloseindDATA.Length;
        dynamicScrollView.refresh();
    }
    public void ClosedSheetWindow()
    {
        scrollbar.value = 1;
        sheetWindow.SetActive(false);
        TotalResultCount = 0;
    }
}
