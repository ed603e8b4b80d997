/*
 * Drives the five game-mode tabs, whose toggles are named "0" to "4". BoolOn writes each tab's
 * state into one FB_GameManager flag (straight table, box table, FP, BP, SP) and keeps the tab's
 * index in SwtichSeriesOnIndex. While the CustomizeGameHolder canvas is shown, tab changes only
 * pass that index to its SetData and StoreData events. Otherwise a tab switch resets
 * FB_SeriesToggleSelect and reloads series 0: the straight and box modes hide the mask, and the
 * other modes clear every multi toggle and show the mask. Page Up and Page Down cycle the tabs.
 */
using UnityEngine;
using UnityEngine.UI;

public class FB_SwtichGameToggle : MonoBehaviour
{
    public Sprite BetInsertImage;
    public Sprite NormalImage;
    public Sprite ToggleOnImage;
    public Image[] ToggleImages;
    public static FB_SwtichGameToggle obj_fB_swtichGametoggle;


    public int SwtichSeriesOnIndex;


    /// <summary>
    /// When 1, a tab that turns off keeps its current sprite instead of going back to NormalImage.
    /// </summary>
    public byte IsDataPresnt;

    public Image SingleSeriesMaskImg;
    public Toggle[] defoultToggle;
    int temp = -100;

    private void Awake()
    {
        obj_fB_swtichGametoggle = this;
    }

    private void Start()
    {
        transform.GetChild(0).GetComponent<Toggle>().isOn = true;
    }

    public void ResetTab()
    {


        for (int i = 0; i < defoultToggle.Length; i++)
        {
            defoultToggle[i].GetComponent<Image>().sprite = NormalImage;
        }

        // Flipping twice leaves the tab as it was, but each flip raises a change event, so its
        // listeners see it go off and then on again.
        defoultToggle[SwtichSeriesOnIndex].isOn = !defoultToggle[SwtichSeriesOnIndex].isOn;
        defoultToggle[SwtichSeriesOnIndex].isOn = !defoultToggle[SwtichSeriesOnIndex].isOn;
    }


    public void ClickToggle(Toggle T)
    {
        // While the customize canvas is shown and reports an error, tab clicks do nothing.
        if (CustomizeGameHolder.customizeGameHolder.canvas.enabled)
        {
            if (CustomizeGameHolder.customizeGameHolder.Iserror)
            {
                return;
            }
        }
        if (T.isOn)
        {
            T.GetComponent<Image>().sprite = ToggleOnImage;
            BoolOn(T);

            if (CustomizeGameHolder.customizeGameHolder.canvas.enabled)
            {
                CustomizeGameHolder.SetData.Invoke(SwtichSeriesOnIndex);
                return;
            }
            else
            {
                // Resetting to 200 makes the SingleToggleClick call below reload series 0 even if
                // 0 was the last series loaded.
                FB_SeriesToggleSelect.obj_fb_seriesToggleselect.PriviousClickIndex = 200;
                // Straight and box modes allow multi series, and any chosen ones are cleared back
                // to series 0.
                if (FB_GameManager.obj_fb_gamemanager.IsStraightTableOn || FB_GameManager.obj_fb_gamemanager.IsBoxTableOn)
                {
                    if (SingleSeriesMaskImg.enabled)
                    {
                        SingleSeriesMaskImg.enabled = false;
                    }

                    if (FB_GameManager.obj_fb_gamemanager.IsAll)
                    {
                        FB_GameManager.obj_fb_gamemanager.IsAll = false;
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.OnOnOffAllToggles(false);
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.FristToggleOn();
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.CheckIsAllBoolIsActive();
                    }
                }
                else
                {
                    // The other modes allow no multi series: every multi toggle and image is
                    // cleared under the guard so no multi handler fires, and AllToggle is cleared
                    // once, on the first pass.
                    for (byte i = 0; i < FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleImages.Length; i++)
                    {
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.IsProcessing = true;
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.ToggleOnOffColor(i, false);
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.MultiToggle[i].isOn = false;

                        if (i == 0)
                        {
                            FB_SeriesToggleSelect.obj_fb_seriesToggleselect.AllToggle.isOn = false;
                        }
                        FB_SeriesToggleSelect.obj_fb_seriesToggleselect.IsProcessing = false;
                    }

                    SingleSeriesMaskImg.enabled = true;

                }

                FB_SeriesToggleSelect.obj_fb_seriesToggleselect.SeriesToggle[0].isOn = true;
                // Called directly because setting a toggle that is already on raises no change
                // event.
                FB_SeriesToggleSelect.obj_fb_seriesToggleselect.SingleToggleClick(FB_SeriesToggleSelect.obj_fb_seriesToggleselect.SeriesToggle[0]);

            }
        }
        else
        {


            if (IsDataPresnt != 1)
            {
                T.GetComponent<Image>().sprite = NormalImage;
            }

            Debug.Log(T.gameObject.name + " IS OFF");

            BoolOn(T);

            if (CustomizeGameHolder.customizeGameHolder.canvas.enabled)
            {
                // With the canvas shown, only the index is stored and the blink below is skipped.
                CustomizeGameHolder.StoreData.Invoke(SwtichSeriesOnIndex);
                return;
            }
        }
        FB_Table.obj_fb_table.FristIPBlink();
    }



    private void LateUpdate()
    {
        // PageDown moves to the next tab; % 5 wraps 4 to 0.
        if (Input.GetKeyDown(KeyCode.PageDown))
        {
            temp = SwtichSeriesOnIndex;


            temp++;

            defoultToggle[temp % 5].isOn = true;
        }

        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            temp = SwtichSeriesOnIndex;

            // PageUp moves back; 0 is lifted to 5 first so that it wraps to 4.
            if (temp == 0)
            {
                temp = 5;
            }
            temp--;

            defoultToggle[temp % 5].isOn = true;
        }
    }

    /// <summary>
    /// Names outside "0" to "4" change no flag or index, but SetCharLimit is still invoked with the
    /// current index.
    /// </summary>
    public void BoolOn(Toggle T)
    {
        switch (T.gameObject.name)
        {
            case "0":
                FB_GameManager.obj_fb_gamemanager.IsStraightTableOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 0;
                break;
            case "1":
                FB_GameManager.obj_fb_gamemanager.IsBoxTableOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 1;
                break;
            case "2":
                FB_GameManager.obj_fb_gamemanager.IsFPOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 2;
                break;
            case "3":
                FB_GameManager.obj_fb_gamemanager.IsBPOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 3;
                break;
            case "4":
                FB_GameManager.obj_fb_gamemanager.IsSPOn = CheckBoolValue(T);
                SwtichSeriesOnIndex = 4;
                break;
        }

        CustIP.SetCharLimit.Invoke(SwtichSeriesOnIndex);
    }

    public bool CheckBoolValue(Toggle t)
    {
        if (t.isOn)
        {
            return true;
        }
        else
        {
            return false;
        }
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
