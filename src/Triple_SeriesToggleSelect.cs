/*
 * Keeps the multi-series toggles, the single-series toggles and the All toggle consistent, and
 * pushes the selection into Triple_GameManger and the tables. Setting a Toggle's isOn raises its
 * onValueChanged, so code that sets toggles wraps the change in IsProcessing, and each click
 * handler here returns at once while that flag is set. The static reference set in Awake lets the
 * other Triple scripts drive this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Triple_SeriesToggleSelect : MonoBehaviour
{   public  Toggle[]    MultiToggle;
    public  Toggle[]    SeriesToggle;
    public  Toggle      AllToggle;
    /// <summary>
    /// Start value that differs from the last loaded index, so the first SingleToggleClick loads a
    /// table; Triple_SwtchingGame writes 200 again to force a reload.
    /// </summary>
    public  byte        PriviousClickIndex  = 200;
    public  Image[]     ToggleImages;

    public  static  Triple_SeriesToggleSelect   obj_Triple_seriesToggleselect;


    public bool IsProcessing;
    public Sprite NormalImg;
    public Sprite ToggleOnImg;
    public Sprite BetPlacedImg;

    void Awake()
    {
        obj_Triple_seriesToggleselect = this;
    }
 
    public void AllOnOff(Toggle t)
    {
        if (IsProcessing) return;
        Debug.Log(t.gameObject.name + "   " + t.isOn);

        // Game objects and fields are cleared before the toggles change, so the recount and
        // ADD_VALUE_BY_TOOGLE start from an empty table.
        Triple_GameManger.obj_Triple_gamemanager.GameObectsReset();
        Triple_Table.obj_Triple_table.TableEmpty();
        OnOnOffAllToggles(t.isOn);
        FristToggleOn();
        CheckIsAllBoolIsActive();
       Triple_GameManger.obj_Triple_gamemanager.ADD_VALUE_BY_TOOGLE();
    }

    public void OnOnOffAllToggles(bool t)
    {
        IsProcessing = true;
        for (byte i=0;i<MultiToggle.Length;i++)
        {   MultiToggle[i].isOn =  t;
        }
        SingleSeriesOnOff(!t);
        IsProcessing = false;
    }

    public void SingleSeriesOnOff(bool b)
    {
        IsProcessing = true;
        // The loop runs to MultiToggle.Length but indexes SeriesToggle, so SeriesToggle needs at
        // least as many entries.
        for (byte i = 0; i < MultiToggle.Length; i++)
        {
            SeriesToggle[i].interactable = b;
        }
        IsProcessing = false;
    }

    public  void FristToggleOn()
    {
        Debug.Log("sre");
        SeriesToggle[0].isOn = true;
    }

    private byte MultiToggleCount;

    public  void CheckIsAllBoolIsActive()
    {
        MultiToggleCount = 0;
        Triple_GameManger.obj_Triple_gamemanager.AllToggleArrayReset();
        for (byte i = 0; i < MultiToggle.Length;i++)
        {
            if (MultiToggle[i].isOn)
            {   MultiToggleCount++;
                Triple_GameManger.obj_Triple_gamemanager.AllToggles[i] = 1;
            }
        }

        Debug.Log(MultiToggleCount + "  aa");
        IsProcessing = true;
        // Exactly ten checked turns All on; three checked leaves All off but sets IsAll true, with
        // AllToggles set to 1 at those three indexes.
        AllToggle.isOn = MultiToggleCount == 10 ? true : false;
        if (MultiToggleCount == 1)
        {
            Triple_RowTable.Obj_Triple_row_table.ResetRowTable();
            Triple_ColumTable.Obj_Triple_Colum_table.ResetColumTable();
        }
        IsProcessing = false;
        Triple_GameManger.obj_Triple_gamemanager.IsAll = MultiToggleCount > 0 ? true : false;
    }

    public  void SingleToggleClick(Toggle t)
    {
        if (IsProcessing) return;
        if (t.isOn)
        {          
            // The toggle's name is its series index; clicking the series that is already loaded
            // only re-asserts its toggle and skips the reload.
            if (PriviousClickIndex == byte.Parse(t.gameObject.name))
            {
                IsProcessing = true;
                SeriesToggle[byte.Parse(t.gameObject.name.ToString())].isOn = true;
                IsProcessing = false;
                return;
            }
            PriviousClickIndex = (byte.Parse(t.gameObject.name));
           
            Triple_GameManger.ActiveSingleSeriesIndex = PriviousClickIndex;

            Triple_Table.obj_Triple_table.TableValueChage(byte.Parse(t.gameObject.name));
        }
    }

    public void MultiToggleClick(Toggle t)
    {
        if (IsProcessing) return;
        Debug.Log("11    " + Triple_GameManger.obj_Triple_gamemanager.IsAll + "  " + MultiToggleCount);
        // MultiToggleCount still holds the count from the last check, so zero means this click
        // turned on the first multi toggle, and the board is cleared and set to series 0 before
        // the recount.
        if (MultiToggleCount == 0)
        {
            Triple_RowTable.Obj_Triple_row_table.ResetRowTable();
            Triple_ColumTable.Obj_Triple_Colum_table.ResetColumTable();
            Triple_GameManger.obj_Triple_gamemanager.GameObectsReset();
            Triple_Table.obj_Triple_table.TableEmpty();
            FristToggleOn();
            SingleSeriesOnOff(false);
        }
        CheckIsAllBoolIsActive();
        // If the recount found no multi toggle on, the single-series toggles become usable again.
        if (!Triple_GameManger.obj_Triple_gamemanager.IsAll)
            SingleSeriesOnOff(true);
        Triple_GameManger.obj_Triple_gamemanager.ADD_VALUE_BY_TOOGLE();
    }

    public void ToggleBetColor(byte index)
    {
        ToggleImages[index].sprite = BetPlacedImg;
    }

    public void ToggleOnOffColor(byte index,bool b)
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
