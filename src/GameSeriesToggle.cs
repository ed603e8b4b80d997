/*
 * Builds the row of thousand-number series toggles when the scene loads and handles a pick from
 * that row. Awake fills the row from Globals.FOURDIGITLIST. It labels each toggle with its range,
 * renames its GameObject to the series number and records series number → slot in the static
 * GameseriesDB. boolvalue is called with a toggle and parses that name back into
 * GameManager4D.ActiveGameSeriesIndx. It then clears the single-series and page-down state and
 * restores one of two things: the page-down toggles saved for that series, or single series 0.
 * Last, it asks GameManager4D for the series result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using Drarolia.Unity.Device;
using Drarolia.Unity.Graphics;
using Drarolia.Unity.Platform;


public class GameSeriesToggle : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake so PageDown and others can reach the live instance; a later Awake
    /// on another instance replaces it.
    /// </summary>
    public static GameSeriesToggle ObjgameSeriesToggle;


    /// <summary>
    /// Display labels indexed by series number 0–9, where entry n reads n000-n999.
    /// </summary>
    string[] gameseries = { "0000-0999", "1000-1999", "2000-2999", "3000-3999", "4000-4999", "5000-5999", "6000-6999", "7000-7999", "8000-8999", "9000-9999" };
    /// <summary>
    /// Slot i shows the i-th entry of Globals.FOURDIGITLIST, so that list must hold at most ten
    /// entries or Awake indexes past the array.
    /// </summary>
    public GameObject[] GameSeriestoogles = new GameObject[10];
    /// <summary>
    /// Parallel set filled in step with GameSeriestoogles; its label is a TMP_Text on child 1
    /// rather than a UI Text.
    /// </summary>
    public GameObject[] AllgameseriesToggle = new GameObject[10];
    public GameObject AllSeriesGameobject;
    /// <summary>
    /// Maps series number to the slot that shows it, rebuilt empty on every Awake; e.g.
    /// FOURDIGITLIST {1019, 5059} gives 1→0 and 5→1.
    /// </summary>
    public static Dictionary<int, int> GameseriesDB;


    private void Awake()
    {
        ObjgameSeriesToggle = this;
        GameseriesDB = new Dictionary<int, int>();
        byte i = 0;
        // 100 lies outside 0–9, so the first boolvalue call can never match its early-return check
        // and always takes the picked series.
        GameManager4D.ActiveGameSeriesIndx = 100;
        // Only these two scenes get one slot per list entry; any other scene handles slot 0 alone.
        if (SceneManager.GetActiveScene().name == "FOUR_DIGIT" || SceneManager.GetActiveScene().name == "FOUR_DIGIT_Screen3")
        {
            i = 0;
            // Slot i is activated for entry i even when the entry matches none of the codes below;
            // that slot then stays visible but unlabelled, keeps its scene name and has no
            // GameseriesDB entry.
            while (i < Globals.FOURDIGITLIST.Count)
            {
                GameSeriestoogles[i].gameObject.SetActive(true);
                AllgameseriesToggle[i].gameObject.SetActive(true);

                // Each recognised code selects a series number n. The slot gets label
                // gameseries[n] and its GameObject is renamed to n, the string boolvalue later
                // parses. GameseriesDB gets n→i. A code that appears twice in the list makes
                // Dictionary.Add throw.
                if (Globals.FOURDIGITLIST[i] == 9)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[0].ToString();
                    GameSeriestoogles[i].name = (0).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[0];
                    GameseriesDB.Add(0, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 1019)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[1].ToString();
                    GameSeriestoogles[i].name = (1).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[1];
                    GameseriesDB.Add(1, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 2029)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[2].ToString();
                    GameSeriestoogles[i].name = (2).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[2];
                    GameseriesDB.Add(2, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 3039)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[3].ToString();
                    GameSeriestoogles[i].name = (3).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[3];
                    GameseriesDB.Add(3, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 4049)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[4].ToString();
                    GameSeriestoogles[i].name = (4).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[4];
                    GameseriesDB.Add(4, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 5059)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[5].ToString();
                    GameSeriestoogles[i].name = (5).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[5];
                    GameseriesDB.Add(5, i);
                }

                else if (Globals.FOURDIGITLIST[i] == 6069)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[6].ToString();
                    GameSeriestoogles[i].name = (6).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[6];
                    GameseriesDB.Add(6, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 7079)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[7].ToString();
                    GameSeriestoogles[i].name = (7).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[7];
                    GameseriesDB.Add(7, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 8089)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[8].ToString();
                    GameSeriestoogles[i].name = (8).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[8];
                    GameseriesDB.Add(8, i);
                }
                else if (Globals.FOURDIGITLIST[i] == 9099)
                {
                    GameSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = gameseries[9].ToString();
                    GameSeriestoogles[i].name = (9).ToString();
                    AllgameseriesToggle[i].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[9];
                    GameseriesDB.Add(9, i);
                }



                i++;
            }
            
        }
        else
        {

            // Slot 0 is always activated here, but it is labelled and registered only when the
            // first list entry is 0; reading entry 0 of an empty list throws.
            GameSeriestoogles[0].gameObject.SetActive(true);
            AllgameseriesToggle[0].gameObject.SetActive(true);
            if (Globals.FOURDIGITLIST[0] == 0)
            {
                GameSeriestoogles[0].transform.GetChild(1).GetComponent<Text>().text = gameseries[0].ToString();
                GameSeriestoogles[0].name = (0).ToString();
                AllgameseriesToggle[0].transform.GetChild(1).GetComponent<TMP_Text>().text = gameseries[0];
                GameseriesDB.Add(0, 0);
            }
        }
    }


    void Start()
    {
        // Runs after Awake has named slot 0, so turning it on selects the first listed series when
        // the scene opens.
        GameSeriestoogles[0].GetComponent<Toggle>().isOn = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The toggle's GameObject name must parse as a byte, as Awake sets it; any other name makes
    /// byte.Parse throw. Picking the already active series returns before anything is reset.
    /// </summary>
    public void boolvalue(GameObject objectname)
    {
        if (objectname.name == GameManager4D.ActiveGameSeriesIndx.ToString()) return;
        GameManager4D.ActiveGameSeriesIndx = byte.Parse(objectname.name);
        print("GAME SERIES " + GameManager4D.ActiveGameSeriesIndx.ToString());
        // A new series always restarts at single series 0, with amount/quantity text and every
        // page-down toggle cleared before either branch rebuilds.
        GameManager4D.ActiveSingleSeriesIndx = 0;
        GameManager4D.objgameManager4D.ClearAmtAndQtyTxt();
        PageDown.objpageDown.ResetPagedwonToggles();
        // Stops here while PageDown is mid-update, so toggle events raised by PageDown do not run
        // the rebuild twice.
        if (PageDown.objpageDown.IsPageDownProcess) return;
        // When any cell of the grid is set for any series, re-ticks the toggles saved in
        // PageDownToggleArray for the new series. Length - 1 leaves out the last toggle, which
        // PageDown uses as ALL. The flag around each write makes PageDown.ToggleEntry ignore the
        // resulting event.
        if (GameManager4D.objgameManager4D.PageDwonCount > 0)
        {
            for (byte i = 0; i < PageDown.objpageDown.PageDownToggles.Length - 1; i++)
            {
                if (GameManager4D.objgameManager4D.PageDownToggleArray[GameManager4D.ActiveGameSeriesIndx, i] > 0)
                {
                    PageDown.objpageDown.IsPageDownProcess = true;
                    PageDown.objpageDown.PageDownToggles[i].isOn = true;
                    PageDown.objpageDown.IsPageDownProcess = false;
                }
            }
            GameManager4D.objgameManager4D.TABLE_RESET();
            SingleSeriesToggle.objSingleSeriesToggle.UpdateSingleSeries();
         

        }
        else
        {
            // With no page-down data, selects single series 0 under IsSingleSeriesProcess so
            // SingleSeriesToggle.boolvalue ignores the event. It then rebuilds labels and table,
            // and highlights the text only if the toggle really ended up on.
            SingleSeriesToggle.objSingleSeriesToggle.IsSingleSeriesProcess = true;
            SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].GetComponent<Toggle>().isOn = true;
            SingleSeriesToggle.objSingleSeriesToggle.IsSingleSeriesProcess = false;
            SingleSeriesToggle.objSingleSeriesToggle.UpdateSingleSeries();
            if (SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].GetComponent<Toggle>().isOn)
                SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(1).GetComponent<Text>().color = Colour.Ip_HiglightTextColor;


        }
 


        // Reached from both branches, once the new series, its toggles and its table are in place.
        GameManager4D.objgameManager4D.SeriesReult();
    }






}
