/*
 * Shows the bet lines of one history transaction in a pop-up and enlarges its first child on
 * hover. OpenHistoryDetails finds the history entry whose trans_id equals TransactionID and builds
 * one row per bet line from its nballs matrix. ResultMethod joins that entry's 20 result numbers
 * into sdt for the hit count. A row turns red and gets a payout when one of its numbers equals the
 * entry's result value or enough of them were drawn; in win mode the other rows are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KenoHistoryDetailScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int TransactionID;
    public bool boolWinTrans;
    string sdt = "";
    /// <summary>
    /// Set in Start, so it holds the most recently started instance.
    /// </summary>
    public static KenoHistoryDetailScript obj;
    public GameObject objHistoryPopUp, objHistoryPopUpElement;
    bool numberExists = false;
    // Use this for initialization
    void Start()
    {
        obj = this;
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        try
        {
            // The catch ignores the UnityException Unity throws when there is no first child.
            this.gameObject.transform.GetChild(0).transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }
        catch (UnityException)
        {

        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        try
        {
            this.gameObject.transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
        }
        catch (UnityException)
        {

        }
    }
    public void ResultMethod(int i)
    {
        sdt = "";
        // Joins the first 20 entries with dashes and no trailing dash, e.g. 3, 17, 40 become
        // 3-17-40.
        for (int j = 0; j < 20; j++)
        {
            sdt = sdt + Globals.listHistory[i].resultArray[j];
            if (j + 1 != 20)
            {
                sdt = sdt + "-";

            }
        }
        
       
    }
    public void OpenHistoryDetails()
    {
        numberExists = false;
        GameObject instance;
        instance = (GameObject)Instantiate(objHistoryPopUp);
        instance.transform.SetParent(GameObject.Find("Main").transform, false);
        if (boolWinTrans)
        {
            instance.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TOTAL WIN";
            instance.transform.GetChild(0).transform.GetChild(3).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();
        }
        else
        {
            instance.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "TOTAL BET";
            instance.transform.GetChild(0).transform.GetChild(3).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();
        }
        for (int i = 0; i < Globals.listHistory.Count; i++)
        {
            if (System.Convert.ToInt32(Globals.listHistory[i].trans_id) == TransactionID)
            {
                for (int j = 0; j < Globals.listHistory[i].nooftupple; j++)
                {
                    GameObject instance2 = (GameObject)Instantiate(objHistoryPopUpElement);
                    instance2.transform.SetParent(instance.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
                    string myStr = "";
                    // Each nballs row is a bet line padded with -1; the loop breaks before a -1,
                    // so row 4, 9, -1 gives 4-9 with no trailing dash.
                    for (int k = 0; k < Globals.listHistory[i].nballs.GetLength(1); k++)
                    {
                        if (Globals.listHistory[i].nballs[j, k] == System.Convert.ToInt32(Globals.listHistory[i].result) && !numberExists)
                        {
                            numberExists = true;
                        }
                        if (Globals.listHistory[i].nballs[j, k] != -1)
                        {
                            myStr += Globals.listHistory[i].nballs[j, k];
                        }
                        if (Globals.listHistory[i].nballs[j, k + 1] == -1)
                        {
                            break;
                        }
                        myStr = myStr + "-";
                    }
                    ResultMethod(i);
                    string resultstr = sdt;
                    string mystr = myStr;
                    string[] betArray = System.Array.ConvertAll(mystr.Split('-'), System.Convert.ToString);
                    string[] resultArray = System.Array.ConvertAll(resultstr.Split('-'), System.Convert.ToString);
                    string[] p = new string[1];
                    List<string> finalarray = new List<string>();

                    // Collects every result number that equals a bet number, so finalarray.Count
                    // is the hit count; e.g. bet 4-9-12 with 4 and 12 drawn gives 2.
                    for (int r = 0; r < betArray.Length; r++)
                    {
                        p = System.Array.FindAll(resultArray, element => element.Equals(betArray[r]));
                        finalarray.AddRange(p);
                    }
                    // The schemeArr entry at the line's size minus one is the hit threshold for a
                    // line of that size.
                    if (finalarray.Count >= KenoMainScript.mainScript.schemeArr[betArray.Length - 1])
                        numberExists = true;
                    instance2.transform.GetChild(0).GetComponentInChildren<Text>().text = (myStr);
                    // Stake shown is the line's nbet times KenoMrp.
                    instance2.transform.GetChild(1).GetComponentInChildren<Text>().text = (Globals.listHistory[i].nbet[j] * Globals.KenoMrp).ToString();
                    float pO = 0f;
                    if (numberExists)
                    {

                        // Cleared here so the next row starts from false.
                        numberExists = false;
                        instance2.transform.GetComponent<Image>().color = Color.red;
                        print(finalarray.Count + ", " + betArray.Length + " = " + Globals.KenoPay[finalarray.Count - 1, betArray.Length - 1]);
                        // Payout is stake times KenoPay[hits−1, size−1] / 10; e.g. stake 20 with a
                        // table value of 50 gives 100.
                        pO = float.Parse((instance2.transform.GetChild(1).GetComponentInChildren<Text>().text)) * (Globals.KenoPay[finalarray.Count - 1, betArray.Length - 1] / 10f);
                    }
                    else
                    {
                        if (boolWinTrans)
                        {
                            Destroy(instance2);
                        }
                    }
                    // Appends the payout, giving text such as "20 : 100", or "20 : 0" when the row
                    // has no payout.
                    instance2.transform.GetChild(1).GetComponentInChildren<Text>().text = (instance2.transform.GetChild(1).GetComponentInChildren<Text>().text) + " : " + pO;

                }

            }
        }
    }
    
}
