/*
 * Fills a panel with recent ticket records and sends a reprint request for the row the user ticks.
 * OnEnable fetches records for Globals.machine into the static KRDB.srvtran_Details_, merging
 * consecutive records that share an index into one row with a summed amount, and adds each row to
 * IsToggleOnGameobjects. Print reprints the first ticked row and closes the panel; closing
 * deactivates the object, so OnDisable unsubscribes from Globals.CloseReprintCanavas and destroys
 * the built rows. While the panel is open, FB_GameManager's panel is switched off, and closing
 * switches it back on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReprintLastFive : MonoBehaviour
{
    /// <summary>
    /// Row template: child 0 is the Toggle, 1 the time, 2 the number sent for reprint, 3 a number
    /// shown, 4 the amount and 5 the status.
    /// </summary>
    [SerializeField] GameObject prefab;
    [SerializeField] GameObject Printbtn;
    [SerializeField] GameObject Closebtn;
    [SerializeField] GameObject Container;
    [SerializeField] List<GameObject> IsToggleOnGameobjects;
    void Start()
    {
        Closebtn.GetComponent<Button>().onClick.AddListener(() => CloseReprintPanel());
        Printbtn.GetComponent<Button>().onClick.AddListener(() => Print());
    }
    Color Dcolor;
    public void OnEnable()
    {
        // Lets other code close this panel through the Globals event; OnDisable removes the
        // handler so repeated enables do not stack it.
        Globals.CloseReprintCanavas += CloseReprintPanel;
        #region  Close Free and Reprint button when coming out of game if clicked on free or reprint button
        if(FB_GameManager.obj_fb_gamemanager!=null)
        {
            FB_GameManager.PanelOff(false);
        }
        #endregion
        Dcolor = new Color(0.7699359f, 0.7735849f, 0.770556f, 1.0f);
        KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);
        int SrvNoIndvl = 0, Time = 0, TmpLastIndex = 0;
        Double BetAmt = 0.0, SaleAmt = 0.0;
        GameObject row = null;
        // With no records no rows are built, and OnDisable returns early to match.
        if (KRDB.srvtran_Details_.Length == 0)
            return;
        // Seeds the grouping key: the first record continues the row made at i == 0 only if its
        // index equals REPRINT_COUNT - 1, otherwise a second row starts.
        TmpLastIndex = Globals.REPRINT_COUNT - 1;
        IsToggleOnGameobjects = new List<GameObject>();
        for (int i = 0; i < KRDB.srvtran_Details_.Length; i++)
        {
            SrvNoIndvl = (int)KRDB.srvtran_Details_[i].srv_no;
            SaleAmt = KRDB.srvtran_Details_[i].saleamt;
            Time = KRDB.srvtran_Details_[i].req_time;
            // req_time is read as Unix seconds and shown in 12-hour format.
            DateTime t = Client.clientObj.FromUnixTime(Time);
            print("SALE " + SaleAmt.ToString());
            if (i == 0)
            {
                row = Instantiate(prefab);
                row.SetActive(true);
                row.transform.SetParent(Container.transform, false);
                row.transform.GetChild(0).GetComponent<Toggle>().isOn = false;
                row.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = t.ToString("hh:mm tt");
                row.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = SrvNoIndvl.ToString();
            }
            // A record whose index matches the key adds to the current row: amounts 10 then 5
            // under one index show 15 and Active.
            if (TmpLastIndex == KRDB.srvtran_Details_[i].index)
            {
                row.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = SrvNoIndvl.ToString();
                if (SaleAmt > 0)
                {
                    BetAmt = BetAmt + SaleAmt;
                    row.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = BetAmt.ToString();
                    row.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "Active";
                }
                else
                {
                    // Subtracting a non-positive amount adds its size; the row is greyed and its
                    // Toggle disabled so it cannot be picked.
                    BetAmt = BetAmt - SaleAmt;
                    row.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = BetAmt.ToString();
                    row.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "Not Active";
                    row.transform.GetChild(0).GetComponent<Toggle>().enabled = false;
                    row.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(1).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(2).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(3).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(4).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(5).GetComponent<Image>().color = Dcolor;

                }
            }
            else
            {
                // A new index starts a fresh row, resets the running total and becomes the key.
                row = Instantiate(prefab);
                row.SetActive(true);
                BetAmt = 0.0;
                row.transform.SetParent(Container.transform, false);
                row.transform.GetChild(0).GetComponent<Toggle>().isOn = false;
                row.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = t.ToString("hh:mm tt");
                row.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = SrvNoIndvl.ToString();
                TmpLastIndex = KRDB.srvtran_Details_[i].index;
                row.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = SrvNoIndvl.ToString();
                if (SaleAmt > 0)
                {
                    BetAmt = BetAmt + SaleAmt;
                    row.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = BetAmt.ToString();
                    row.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "Active";
                }
                else
                {
                    BetAmt = BetAmt - SaleAmt;
                    row.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = BetAmt.ToString();
                    row.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "Not Active";
                    row.transform.GetChild(0).GetComponent<Toggle>().enabled = false;
                    row.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(1).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(2).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(3).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(4).GetComponent<Image>().color = Dcolor;
                    row.transform.GetChild(5).GetComponent<Image>().color = Dcolor;
                }
            }
            // A row is added once per merged record, so it can appear more than once.
            IsToggleOnGameobjects.Add(row);
        }

    }

    /// <summary>
    /// Reprints only the first ticked row, using the number in child 2; the panel closes whether or
    /// not anything was ticked.
    /// </summary>
    void Print()
    {
        Debug.Log(IsToggleOnGameobjects.Count);
        foreach (GameObject Rows in IsToggleOnGameobjects)
        {
            if (Rows.transform.GetChild(0).GetComponent<Toggle>().isOn)
            {
               int SrvNoReprint = int.Parse(Rows.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
               Client.clientObj.ReprintTicketRequest(SrvNoReprint);
                break;
            }
        }
        CloseReprintPanel();
    }

    public void OnDisable()
    {
        Globals.CloseReprintCanavas -= CloseReprintPanel;
        if (KRDB.srvtran_Details_.Length == 0)
            return;
        IsToggleOnGameobjects.Clear();
        // Destroys every Container child from index 1, leaving child 0 in place.
        for (int i = 1; i < Container.transform.childCount; i++)
        {
            Destroy(Container.transform.GetChild(i).gameObject);
        }
    }

    public void CloseReprintPanel()
    {
        #region  Turn On  Free and Reprint button when coming out of game
        if (FB_GameManager.obj_fb_gamemanager != null)
        {
            FB_GameManager.PanelOff(true);
        }
        #endregion
        // Deactivating runs OnDisable, which tears the rows down.
        this.gameObject.SetActive(false);
    }

}
