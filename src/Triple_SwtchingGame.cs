/*
 * Tab bar that picks the active table. Each tab toggle, named "0" to "4", sets one of five flags
 * on Triple_GameManger, and turning a tab on also reshapes the series toggles in
 * Triple_SeriesToggleSelect and loads series 0 into Triple_Table. The straight and box tabs allow
 * the multi-series toggles; the other three clear them and cover the single-series area with
 * SingleSeriesMaskImg.
 */
using UnityEngine;
using UnityEngine.UI;

public class Triple_SwtchingGame : MonoBehaviour
{
    public  Sprite  BetInsertImage;
    public  Sprite  NormalImage;
    public  Sprite  ToggleOnImage;
    public  Image[] ToggleImages;

    public  static  Triple_SwtchingGame obj_Triple_swtichGametoggle;
    public  byte    SwtichSeriesOnIndex;
    public  byte    IsDataPresnt;
    public  Image SingleSeriesMaskImg;
    public  Toggle[]    defoultToggle;
    void Awake()
    {
        obj_Triple_swtichGametoggle = this;
    }
    void Start()
    {
        transform.GetChild(0).GetComponent<Toggle>().isOn = true;
    }
    /// <summary>
    /// Every tab sprite goes back to normal, then the current tab is flipped twice: isOn ends as it
    /// was, but each change raises onValueChanged, so the tab's listeners run again.
    /// </summary>
    public void ResetTab()
    {
        for(int i=0; i<defoultToggle.Length; i++)
        {
            defoultToggle[i].GetComponent<Image>().sprite = NormalImage;
        }
        defoultToggle[SwtichSeriesOnIndex].isOn = !defoultToggle[SwtichSeriesOnIndex].isOn;
        defoultToggle[SwtichSeriesOnIndex].isOn = !defoultToggle[SwtichSeriesOnIndex].isOn;
    }
    public void ClickToggle(Toggle T)
    {
        if (T.isOn)
        {
            T.GetComponent<Image>().sprite = ToggleOnImage;
            BoolOn(T);
            // Clearing the last index makes the SingleToggleClick call below reload series 0
            // instead of returning early.
            Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.PriviousClickIndex = 200;
            if (Triple_GameManger.obj_Triple_gamemanager.IsStraightTableOn || Triple_GameManger.obj_Triple_gamemanager.IsBoxTableOn)
            {
                if (SingleSeriesMaskImg.enabled)
                {
                    SingleSeriesMaskImg.enabled = false;
                }
                // Entering straight or box while All is on turns all multi-series toggles off and
                // falls back to series 0.
                if (Triple_GameManger.obj_Triple_gamemanager.IsAll)
                {
                    Triple_GameManger.obj_Triple_gamemanager.IsAll = false;
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.OnOnOffAllToggles(false);
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.FristToggleOn();
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.CheckIsAllBoolIsActive();
                }
            }
            else
            {
                // FP, BP and SP use no series. Each series image and multi toggle is turned off,
                // and the All toggle is turned off once, with IsProcessing set around each step so
                // the handlers in Triple_SeriesToggleSelect ignore these changes.
                for (byte i = 0; i < Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleImages.Length; i++)
                {
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.IsProcessing = true;
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleOnOffColor(i, false);
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.MultiToggle[i].isOn = false;
                    if (i == 0)
                    {
                        Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.AllToggle.isOn = false;
                    }
                    Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.IsProcessing = false;
                }
                SingleSeriesMaskImg.enabled = true;
            }
            Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.SeriesToggle[0].isOn = true;
            // Called directly because SeriesToggle[0] may already be on, and setting isOn to its
            // current value raises no change event.
            Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.SingleToggleClick( Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.SeriesToggle[0]);
        }
        else
        {
            // With IsDataPresnt equal to 1 the tab keeps its last sprite when switched off; BoolOn
            // still clears its flag.
            if (IsDataPresnt != 1)
            {
                T.GetComponent<Image>().sprite = NormalImage;
            }
            Debug.Log("T IS OFF");
            BoolOn(T);
        }
    }
    public void BoolOn(Toggle T)
    {
        // Only the names "0" to "4" match; any other name changes no flag and leaves
        // SwtichSeriesOnIndex as it was.
        switch (T.gameObject.name)
        {
            case "0":
                  Triple_GameManger.obj_Triple_gamemanager.IsStraightTableOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 0;
                break;
            case "1":
                Triple_GameManger.obj_Triple_gamemanager.IsBoxTableOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 1;

                break;
            case "2":
                Triple_GameManger.obj_Triple_gamemanager.IsFPOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 2;

                break;
            case "3":
                Triple_GameManger.obj_Triple_gamemanager.IsBPOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 3;

                break;
            case "4":
                Triple_GameManger.obj_Triple_gamemanager.IsSPOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 4;
                break;
        }
    }
    public bool CheckBoolValue(Toggle t)
    {
        if (t.isOn)
            return true;
        else
            return false;
    }



    public void ToggleBetColor(byte index)
    {
        ToggleImages[index].sprite = BetInsertImage;
    }

    public void ToggleOnOffColor(byte index, bool b)
    {
        if (b)
        {
            ToggleImages[index].sprite = ToggleOnImage;
        }
        else
        {
            ToggleImages[index].sprite = NormalImage;
        }
    }
}
