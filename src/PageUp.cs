/*
 * Keeps a row of page toggles in step with the current series' row of
 * GAMEHOLDER_4DIGIT.PageUpToggles. PageUpToggleCheck copies the toggles into the table, counts the
 * set cells of all series into PageCount, and switches the single-series toggle from that count.
 * Isprocess is raised around every isOn write from code, so a PageUpToggleCheck reached from a
 * change event during that write returns at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PageUp : MonoBehaviour
{

    public Toggle[] PageUpToggle;
    public bool Isprocess;
    private byte TempSeriesToggle;
    public void PageUpToggleCheck(GameObject Name)
    {
        if (Isprocess)
            return;
        AssingValueToToggle();

        // PageCount still holds the previous count here, since CheckToggleValue has not yet
        // recounted.
        if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount == 0)
        {
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.ARRAY_RESET();
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.GameobjectResetValue();
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.OnSingleToogle();
            
        }
        CheckToggleValue();

        // Example: one set cell gives PageCount 1 and turns the single toggle off; none gives 0
        // and the table is reset with it back on.
        if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount == 1 || GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount == 10)
        {
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.OffSingleToogle();
        }
        if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount == 0)
        {
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.ARRAY_RESET();
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.OnSingleToogle();
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.GameobjectResetValue();
        }
    }

    /// <summary>
    /// Counts set cells across the whole table, not just the current series, then writes the
    /// current series' row back to the toggles. PageUpToggle must be at least as long as the
    /// table's second dimension. Returns true when any cell is set.
    /// </summary>
    public bool CheckToggleValue()
    {
        bool b = false;
        GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount = 0;
        for (int i = 0; i < GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles.GetLength(0); i++)
        {
            for (int j = 0; j < GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles.GetLength(1); j++)
            {
                if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles[i, j] != 0)
                {
                    GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount++;
                    b = true;
                }
                if (GAMEHOLDER_4DIGIT.SeriesStartIndex == i)
                {
                    if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles[i, j] != 0)
                    {

                        Isprocess = true;
                        PageUpToggle[j].isOn = true;
                        Isprocess = false;
                    }
                    else
                    {
                        Isprocess = true;
                        PageUpToggle[j].isOn = false;
                        Isprocess = false;
                    }
                }
            }
        }

        Debug.Log("PageCount " + GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageCount);
        GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PagedownTableAddValue(111);
        return b;
    }

    public void ResetToggle()
    {
        Isprocess = true;
        for (int i = 0; i < PageUpToggle.Length; i++)
        {
            PageUpToggle[i].isOn = false;
        }
        Isprocess = false;
    }

    public void AssingValueToToggle()
    {

        byte i = 0;
        // PageUpToggle[10] acts as a select-all switch: when on, every toggle before the last is
        // turned on and marked 1; otherwise each is copied as 1 or 0. The last toggle never gets a
        // table cell.
        if (PageUpToggle[10].isOn)
        {
            i = 0;
            while (i < PageUpToggle.Length - 1)
            {
                Isprocess = true;
                PageUpToggle[i].isOn = true;
                GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles[GAMEHOLDER_4DIGIT.SeriesStartIndex, i] = 1;
                Isprocess = false;
                i++;
            }
        }
        else
        {
            i = 0;
            while (i < PageUpToggle.Length - 1)
            {
                if (PageUpToggle[i].isOn)
                {
                    GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles[GAMEHOLDER_4DIGIT.SeriesStartIndex, i] = 1;
                }
                else
                {
                    GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PageUpToggles[GAMEHOLDER_4DIGIT.SeriesStartIndex, i] = 0;
                }
                i++;
            }
        }
    }
}
