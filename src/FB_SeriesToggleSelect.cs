/*
 * Keeps two rows of toggles in step: ten multi-series toggles with an all toggle, and
 * single-series toggles. Each change is pushed into FB_GameManager, FB_Table and Fb_Row_Table, and
 * a static instance set in Awake lets other scripts call in. Setting isOn from code raises the
 * toggles' change callbacks, so IsProcessing is raised around such writes and the click handlers
 * return early while it is set. Choosing any multi toggle sets the game manager's IsAll flag and
 * makes the single-series toggles non-interactable. With none chosen they become interactable
 * again and series 0 is selected. Left Alt with a digit picks a single series from the keyboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class FB_SeriesToggleSelect : MonoBehaviour
{
    /// <summary>
    /// Index of the last single series loaded, parsed from the toggle's name. 200 marks none
    /// chosen: it matches no single-digit name, so the next click always loads, and 200 % 10 = 0
    /// keeps the Update lookups in range.
    /// </summary>
    public int PriviousClickIndex = 200;
    public Toggle[] MultiToggle;
    public Toggle[] SeriesToggle;
    public Toggle AllToggle;

    public Image[] ToggleImages;

    public static FB_SeriesToggleSelect obj_fb_seriesToggleselect;

    public bool IsProcessing;

    public Sprite NormalImg;
    public Sprite ToggleOnImg;
    public Sprite BetPlacedImg;

    byte MultiToggleCount;

    private void Awake()
    {
        obj_fb_seriesToggleselect = this;
    }

    #region //----> All to single change

    /// <summary>
    /// Handler for the all toggle. It clears game objects and the table, mirrors t.isOn onto every
    /// multi toggle, selects series 0 and recounts, all before ADD_VALUE_BY_TOOGLE, so the game
    /// manager reads fresh AllToggles marks.
    /// </summary>
    public void AllOnOff(Toggle t)
    {
        if (IsProcessing)
        {
            return;
        }
        Debug.Log(t.gameObject.name + "   " + t.isOn.ToString());
        FB_GameManager.obj_fb_gamemanager.GameObectsReset();
        FB_Table.obj_fb_table.TableEmpty();

        // Turning all on makes every series toggle non-interactable; turning it off makes them
        // interactable again.
        OnOnOffAllToggles(t.isOn);
        FristToggleOn();
        CheckIsAllBoolIsActive();
        FB_GameManager.obj_fb_gamemanager.ADD_VALUE_BY_TOOGLE();
        Fb_Row_Table.Obj_fb_row_table.ResetRowTable();
    }

    /// <summary>
    /// The writes happen under IsProcessing so the multi toggles' own handlers return without
    /// acting.
    /// </summary>
    public void OnOnOffAllToggles(bool t)
    {
        IsProcessing = true;
        for (byte i = 0; i < MultiToggle.Length; i++)
        {
            MultiToggle[i].isOn = t;
        }
        SingleSeriesOnOff(!t);
        IsProcessing = false;
    }

    /// <summary>
    /// Loops over MultiToggle's length but indexes SeriesToggle, so SeriesToggle must have at least
    /// as many elements.
    /// </summary>
    public void SingleSeriesOnOff(bool b)
    {
        IsProcessing = true;
        for (byte i = 0; i < MultiToggle.Length; i++)
        {
            SeriesToggle[i].interactable = b;
        }
        IsProcessing = false;
    }

    int temp;

    /// <summary>
    /// Set outside the guard, so if series 0 was off its click handler runs and loads it; if it was
    /// already on, no change event is raised.
    /// </summary>
    public void FristToggleOn()
    {
        Debug.Log("sre");
        SeriesToggle[0].isOn = true;
    }

    /// <summary>
    /// Rebuilds AllToggles from scratch: after the reset, each multi toggle that is on gets a 1 at
    /// its index. Example: toggles 2, 5 and 7 on give a count of 3, AllToggle off and IsAll true;
    /// all ten on turns AllToggle on; none on resets the row table and sets IsAll false.
    /// </summary>
    public void CheckIsAllBoolIsActive()
    {
        MultiToggleCount = 0;
        FB_GameManager.obj_fb_gamemanager.AllToggleArrayReset();
        for (byte i = 0; i < MultiToggle.Length; i++)
        {
            if (MultiToggle[i].isOn)
            {
                MultiToggleCount++;
                FB_GameManager.obj_fb_gamemanager.AllToggles[i] = 1;
            }
        }

        // Guarded so setting AllToggle does not re-enter AllOnOff.
        IsProcessing = true;
        AllToggle.isOn = (MultiToggleCount == 10) ? true : false;
        if(MultiToggleCount == 0)
        {
            Fb_Row_Table.Obj_fb_row_table.ResetRowTable();
        }
        IsProcessing = false;
        FB_GameManager.obj_fb_gamemanager.IsAll = (MultiToggleCount > 0) ? true : false;
    }

    /// <summary>
    /// Each block below handles Left Alt held while digit key n (top row or keypad) is released,
    /// and selects single series n only while no multi series and none of the FP, BP or SP modes is
    /// on.
    /// </summary>
    private void Update()
    {
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha0) || Input.GetKeyUp(KeyCode.Keypad0))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 0;
                    // The previous series is switched off under the guard so nothing reacts, and
                    // the new one is switched on without it so its click handler runs. Example:
                    // previous 3, Alt+7 turns series 3 off silently and series 7 on, which loads
                    // 7. If the digit equals the previous index, the toggle goes off and back on
                    // and SingleToggleClick returns without reloading.
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;

                }
            }
        }


        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha1) || Input.GetKeyUp(KeyCode.Keypad1))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 1;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;
                }
            }
        }

        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha2) || Input.GetKeyUp(KeyCode.Keypad2))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 2;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;
                }
            }
        }

        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha3) || Input.GetKeyUp(KeyCode.Keypad3))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 3;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;

                }
            }
        }
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha4) || Input.GetKeyUp(KeyCode.Keypad4))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 4;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;

                }
            }
        }
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha5) || Input.GetKeyUp(KeyCode.Keypad5))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 5;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;
                }

            }
        }
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha6) || Input.GetKeyUp(KeyCode.Keypad6))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 6;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;
                }

            }
        }
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha7) || Input.GetKeyUp(KeyCode.Keypad7))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 7;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;

                }
            }
        }
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha8) || Input.GetKeyUp(KeyCode.Keypad8))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 8;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;
                }

            }
        }
        if (Input.GetKey(KeyCode.LeftAlt))
        {
            if (Input.GetKeyUp(KeyCode.Alpha9) || Input.GetKeyUp(KeyCode.Keypad9))
            {
                if (!FB_GameManager.obj_fb_gamemanager.IsAll && !FB_GameManager.obj_fb_gamemanager.IsFPOn && !FB_GameManager.obj_fb_gamemanager.IsBPOn && !FB_GameManager.obj_fb_gamemanager.IsSPOn)
                {
                    temp = 9;
                    IsProcessing = true;
                    SeriesToggle[PriviousClickIndex % 10].isOn = false;
                    IsProcessing = false;
                    SeriesToggle[temp % 10].isOn = true;

                }
            }
        }
    }



    #endregion

    //----> SingleSeriesToggles
    public void SingleToggleClick(Toggle t)
    {
        // Acts only when a toggle switches on outside IsProcessing. The series index comes from
        // the toggle's game object name, which byte.Parse must be able to read.
        if (IsProcessing)
        {
            return;
        }
        if (!t.isOn)
        {
            return;
        }

        if (t.isOn)
        {
            // Picking the series already loaded keeps it on and returns without reloading the
            // table.
            if(PriviousClickIndex == byte.Parse(t.gameObject.name))
            {
                IsProcessing = true;
                SeriesToggle[byte.Parse(t.gameObject.name.ToString())].isOn = true;
                IsProcessing = false;
                return;
            }

            // Records the choice here and in the game manager's static index, then loads that
            // series. Example: name "4" after series 1 sets both to 4 and calls
            // TableValueChage(4).
            PriviousClickIndex = byte.Parse(t.gameObject.name);
            FB_GameManager.ActiveSingleSeriesIndex = (byte)PriviousClickIndex;
            FB_Table.obj_fb_table.TableValueChage(byte.Parse(t.gameObject.name));
        }
    }

    #region // MultiSeriesToggles
    /// <summary>
    /// Handler for a multi toggle. It recounts first, so IsAll and AllToggles reflect this click
    /// before anything else runs.
    /// </summary>
    public void MultiToggleClick(Toggle t)
    {
        if (IsProcessing)
        {
            return;
        }

        Debug.Log("11    " + FB_GameManager.obj_fb_gamemanager.IsAll.ToString() + "  " + MultiToggleCount.ToString());
        CheckIsAllBoolIsActive();

        // The last multi toggle was turned off, so the tables and objects are cleared and
        // selection falls back to series 0. IsAll is now false, so the branch below makes the
        // series toggles interactable again right after.
        if(MultiToggleCount == 0)
        {
            Fb_Row_Table.Obj_fb_row_table.ResetRowTable();
            FB_GameManager.obj_fb_gamemanager.GameObectsReset();
            FB_Table.obj_fb_table.TableEmpty();
            FristToggleOn();
            SingleSeriesOnOff(false);
        }

        print("Multi Toggle " + MultiToggleCount.ToString());
        // Series toggles can be clicked only while no multi series is chosen.
        if (!FB_GameManager.obj_fb_gamemanager.IsAll)
        {
            SingleSeriesOnOff(true);
        }
        else
        {
            SingleSeriesOnOff(false);
        }

        FB_GameManager.obj_fb_gamemanager.ADD_VALUE_BY_TOOGLE();
    }

    #endregion

    /// <summary>
    /// index must lie within ToggleImages.
    /// </summary>
    public void ToggleBetColor(byte index)
    {
        ToggleImages[index].sprite = BetPlacedImg;
    }

    public void ToggleOnOffColor(byte index, bool b)
    {
        if (b)
        {
            ToggleImages[index].sprite = ToggleOnImg;
        }
        else
        {
            ToggleImages[index].sprite = NormalImg;
        }
    }
}
