/*
 * Keeps a strip of page-down toggles in step with GameManager4D.PageDownToggleArray, a grid
 * indexed by game series and toggle column. Toggles 0–9 stand for columns and toggle 10 is ALL.
 * ToggleEntry runs when a toggle is clicked. It first writes the active series' row from the
 * toggles, then recounts set cells across all rows and enables or disables the single-series strip
 * from that count. IsPageDownProcess is raised around each isOn write made in code, so the events
 * those writes fire return early from ToggleEntry.
 */
using Drarolia.Unity.Device;
using Drarolia.Unity.Graphics;
using Drarolia.Unity.Platform;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Net.Sockets;


public class PageDown : MonoBehaviour
{




    /// <summary>
    /// Indices 0–9 map to grid columns of the active row and index 10 is the ALL switch, which
    /// loops bounded by Length - 1 skip.
    /// </summary>
    public Toggle[] PageDownToggles = new Toggle[11];
    /// <summary>
    /// Set when ALL filled the row, so the next single-toggle click first turns the ALL switch off.
    /// </summary>
    private bool AllOn;
    public bool IsPageDownProcess;
    public static PageDown objpageDown;
    public int pagedowncount;



    void Awake()
    {


        objpageDown = this;
    }



    public void ToggleEntry(GameObject objectname)
    {
        // Ignores events fired by this class's own guarded isOn writes.
        if (IsPageDownProcess) return;
        PagedwonArrayFill(objectname);

        // With no cell set anywhere and All Series off, clears arrays and table and hands control
        // back to the single-series strip.
        if (GameManager4D.objgameManager4D.PageDwonCount == 0 && !AllSeries.ObjallSeries.IsAllSeriesOn)
        {
            GameManager4D.objgameManager4D.ARRAY_RESET();
            GameManager4D.objgameManager4D.TABLE_RESET();
            SingleSeriesToggle.objSingleSeriesToggle.SingleSeriesEnable();
        }
        // The checks below read the PageDwonCount this recount produces.
        CheckingAllToggleEntry();

        // The first set cell, or exactly ten with All Series off, locks the single-series strip.
        if (GameManager4D.objgameManager4D.PageDwonCount == 1 || (GameManager4D.objgameManager4D.PageDwonCount == 10 && !AllSeries.ObjallSeries.IsAllSeriesOn)) SingleSeriesToggle.objSingleSeriesToggle.SingleSeriesDesable();
        if (GameManager4D.objgameManager4D.PageDwonCount == 0 && !AllSeries.ObjallSeries.IsAllSeriesOn)
        {   GameManager4D.objgameManager4D.ARRAY_RESET();
            GameManager4D.objgameManager4D.TABLE_RESET();
            SingleSeriesToggle.objSingleSeriesToggle.SingleSeriesEnable();
        }


        Debug.Log(objectname.name + " " + objectname.GetComponent<Toggle>().isOn);
    }



    /// <summary>
    /// Rewrites only the active series' row. For ALL, every column toggle follows toggle 10 and the
    /// row becomes all 1 or all 0; e.g. ALL on with series 3 active sets cells [3,0] to [3,9] to 1.
    /// For a numbered toggle, the GameObject name is parsed as its index and the ALL switch is
    /// cleared if AllOn. The row is then copied from the toggles.
    /// </summary>
    public void PagedwonArrayFill(GameObject objectname)
    {
        byte i = 0;
        pagedowncount = 0;


        if (objectname.name == "ALL")
        {
            if (PageDownToggles[10].isOn)
            {
                i = 0;
                while (i < PageDownToggles.Length - 1)
                {
                    IsPageDownProcess = true;
                    PageDownToggles[i].isOn = true;
                    IsPageDownProcess = false;
                    GameManager4D.objgameManager4D.PageDownToggleArray[GameManager4D.ActiveGameSeriesIndx, i] = 1;
                    i++;
                }
                AllOn = true;

            }
            else
            {
                i = 0;
                while (i < PageDownToggles.Length - 1)
                {
                    IsPageDownProcess = true;
                    PageDownToggles[i].isOn = false;
                    IsPageDownProcess = false;
                    AllOn = false;
                    GameManager4D.objgameManager4D.PageDownToggleArray[GameManager4D.ActiveGameSeriesIndx, i] = 0;



                    i++;
                }
            }
            // ALL has already written the whole row, so the copy loop below is skipped.
            return;

        }
        else
        {

            if (AllOn)
            {
                IsPageDownProcess = true;
                // ALL is turned off under the guard, leaving the column toggles as they were.
                PageDownToggles[10].isOn = false;
                PageDownToggles[byte.Parse(objectname.name)].isOn = PageDownToggles[byte.Parse(objectname.name)].isOn;
                IsPageDownProcess = false;
                AllOn = false;

            }
            else
            {
                IsPageDownProcess = true;
                PageDownToggles[byte.Parse(objectname.name)].isOn = PageDownToggles[byte.Parse(objectname.name)].isOn;
                IsPageDownProcess = false;
            }
        }

        // Stores 1 for each column toggle that is on and 0 otherwise; the ALL state itself is
        // never stored.
        i = 0;
        while (i < PageDownToggles.Length - 1)
        {
            if (PageDownToggles[i].isOn)
            {
                GameManager4D.objgameManager4D.PageDownToggleArray[GameManager4D.ActiveGameSeriesIndx, i] = 1;
                print("AAAA" + GameManager4D.ActiveGameSeriesIndx);
            }
            else GameManager4D.objgameManager4D.PageDownToggleArray[GameManager4D.ActiveGameSeriesIndx, i] = 0;
            i++;
        }
    }
    /// <summary>
    /// Recomputes PageDwonCount and PageDownIsOn from every cell in the grid. With All Series on,
    /// it only counts, resets the table if nothing is set, and hands over to
    /// InsertValeFromAllSeriesOn. Otherwise it also re-ticks the column toggles from the active row
    /// and calls InsertTablevaluefromPagedwon.
    /// </summary>
    public void CheckingAllToggleEntry()
    {

        // Counting restarts at zero on each call, so two set cells in row 1 plus one in row 4 give
        // 3.
        GameManager4D.objgameManager4D.PageDwonCount = 0;
        GameManager4D.objgameManager4D.PageDownIsOn = false;


        if (AllSeries.ObjallSeries.IsAllSeriesOn)
        {

            for (byte i = 0; i < GameManager4D.objgameManager4D.PageDownToggleArray.GetLength(0); i++)
            {
                for (byte j = 0; j < GameManager4D.objgameManager4D.PageDownToggleArray.GetLength(1); j++)
                {
                    if (GameManager4D.objgameManager4D.PageDownToggleArray[i, j] != 0) GameManager4D.objgameManager4D.PageDwonCount++;
                }
            }
            if (GameManager4D.objgameManager4D.PageDwonCount > 0) GameManager4D.objgameManager4D.PageDownIsOn = true;
            if (!GameManager4D.objgameManager4D.PageDownIsOn) GameManager4D.objgameManager4D.TABLE_RESET();
            GameManager4D.objgameManager4D.InsertValeFromAllSeriesOn();
            return;
        }


        for (byte i = 0; i < GameManager4D.objgameManager4D.PageDownToggleArray.GetLength(0); i++)
        {
            for (byte j = 0; j < GameManager4D.objgameManager4D.PageDownToggleArray.GetLength(1); j++)
            {
                if (GameManager4D.objgameManager4D.PageDownToggleArray[i, j] != 0)
                {
                    GameManager4D.objgameManager4D.PageDwonCount++;
                    GameManager4D.objgameManager4D.PageDownIsOn = true;
                }


                // Only the active row drives the visible toggles, and other rows only add to the
                // count; the grid's column count must not exceed the toggle array length.
                if (GameManager4D.ActiveGameSeriesIndx == i)
                {
                    if (GameManager4D.objgameManager4D.PageDownToggleArray[GameManager4D.ActiveGameSeriesIndx, j] != 0)
                    {
                        IsPageDownProcess = true;
                        PageDownToggles[j].isOn = true;
                        IsPageDownProcess = false;
                    }
                    else
                    {
                        IsPageDownProcess = true;
                        PageDownToggles[j].isOn = false;
                        IsPageDownProcess = false;
                    }
                }

            }

        }
        GameManager4D.objgameManager4D.InsertTablevaluefromPagedwon(111);
    }


    /// <summary>
    /// Clears all eleven toggles, ALL included, without firing ToggleEntry; the grid itself is left
    /// as it is.
    /// </summary>
    public void ResetPagedwonToggles()
    {
        for (byte j = 0; j < PageDownToggles.Length; j++)
        {
            IsPageDownProcess = true;
            PageDownToggles[j].isOn = false;
            IsPageDownProcess = false;
        }

    }




    /// <summary>
    /// Same as ResetPagedwonToggles, except that toggle 0 keeps its state.
    /// </summary>
    public void DefoultPagedwonToggles()
    {
        for (byte j = 1; j < PageDownToggles.Length; j++)
        {
            IsPageDownProcess = true;
            PageDownToggles[j].isOn = false;
            IsPageDownProcess = false;
        }
    }


    /// <summary>
    /// Labels the ten column toggles with the current GameManager4D.Rate, e.g. Rate 2 gives " x 2";
    /// the ALL label is left as it is.
    /// </summary>
    public void AssingePageDwonRate()
    {
        byte j = 0;
        for (j = 0; j < PageDownToggles.Length - 1; j++)
        {
            PageDownToggles[j].transform.GetChild(1).GetComponent<TMP_Text>().text = " x " + GameManager4D.Rate.ToString();
        }
    }


}
