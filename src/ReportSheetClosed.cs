using UnityEngine;
using TMPro;

//singleton class for ReportSheetClosed
public class ReportSheetClosed : MonoBehaviour
{
    #region variabledeclaration
    GameObject Selfobj;
    public GameObject Daywise, Gamewise;    //for reset purpose Daywise , Gamewise.
    /// <summary>
    /// Set by Wich_report_open from a UI string; int.Parse throws if the string is not a number.
    /// </summary>
    public static int ReportSelection_Count;    //for telling which report is Selected.
    public static ReportSheetClosed obj_ReportCanvasClosed;
    #endregion

    #region UnityMethods
    private void Awake()
    {
        //Initializing global object as singleton pattern
        obj_ReportCanvasClosed = this;
        Selfobj = this.gameObject;
    }
    #endregion

    #region ReportClosingMethods
    /// <summary>
    /// DateObj Open After Approve Clicked by date selection
    /// </summary>
    public void DatePopOpen()
    {
        // Child 2 is hidden and child 3 shown; ReportCanvasClosed hides child 3 again.
        Selfobj.transform.GetChild(2).gameObject.SetActive(false);
        Selfobj.transform.GetChild(3).gameObject.SetActive(true);
    }

    /// <summary>
    /// For Closing Report Page as well as reset values.
    /// </summary>
    public void ReportCanvasClosed()
    {
        Selfobj.transform.GetChild(3).gameObject.SetActive(false);      //Daet Close
        Selfobj.transform.GetComponent<Canvas>().enabled = false;
        // Only the report type now on screen is reset.
        if (Daywise.gameObject.activeSelf)
        {
            FB_RepoertInistate.obj_FBReportinistate.ReportCanvasClose();
        }
        if (Gamewise.gameObject.activeSelf)
        {
            FB_GamewiseReportInistate.obj_Gamewiseinistate.ReportCanvasClose();
        }
    }
    /// <summary>
    /// Enaling respective date choose page. 
    /// </summary>
    /// <param name="i">Converting Enum to int value</param>
    public void Wich_report_open(string i)
    {
        ReportSelection_Count = int.Parse(i);
        Debug.Log(i + "   @@@@@@@@@");
    }
    #endregion
}
