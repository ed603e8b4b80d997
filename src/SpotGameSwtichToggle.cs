/*
 * Switches the active game type from toggles whose object names "0" to "5" set ISSTRIGHT, IsBOX,
 * IsFP, IsBP, IsSP and IsAP on the game manager. Each change first goes through GameBoolSelection,
 * which updates the matching flag and records the index later written as ActiveGameSeries. When
 * the motor canvas is shown, a newly selected type raises the series-switching event unless
 * Motor2Enable is set. Otherwise, the single-series panel is set up for the chosen type. Helper
 * methods swap sprites, enable or disable the toggle group and reset the selection to the toggle
 * at index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpotGameSwtichToggle : MonoBehaviour
{
    public static SpotGameSwtichToggle _objgameSwchtoggle;
    [SerializeField] private int SwtichSeriesOnIndex;
    [SerializeField] public  Toggle[] GameSwtichToggle;
    

    public Sprite GameOnBetImage;
    public Sprite GameNoramlImage;
    public Sprite GAmeOnclickImage;


    private void Awake()
    {
        _objgameSwchtoggle = this;
    }
    private void Start()
    {
        // Starts with the toggle at index 1 on, the same default that ToggleEnableClear and the
        // off branch fall back to.
        GameSwtichToggle[1].isOn=true;
    }
    public void OnGameSwtichToggle(Toggle t)
    {
        if (t.isOn)
        {
            GameBoolSelection(t);



            // Uses the index just stored by GameBoolSelection; a toggle name outside "0" to "5"
            // leaves the previous index in place.
            Spot3GameManger._objspot3GameManger.ActiveGameSeries= SwtichSeriesOnIndex;
            if (Spot3GameManger._objspot3GameManger.C_MotorCanvas.enabled )
            {
                if (!Spot3GameManger._objspot3GameManger.Motor2Enable)
                {
                    SPOTMotorManager.SereiesSwtiching?.Invoke(true);
                }
            }
            else
            {

                // Only the ISSTRIGHT and IsBOX types show the single-series panel and make the All
                // toggle usable.
                if (Spot3GameManger._objspot3GameManger.ISSTRIGHT || Spot3GameManger._objspot3GameManger.IsBOX)
                {
                    Spot3SingleSeriesToggle._objSingleSeries.SeriesObject.SetActive(true);

                    Spot3AllToggle._objalltoggle.IsAllToggle.interactable = true;
                   
                }
                else
                {
                    Spot3SingleSeriesToggle._objSingleSeries.SeriesObject.SetActive(false);

                    Spot3AllToggle._objalltoggle.IsAllToggle.interactable = false;

                   
                }
                // Setting isOn raises no event when the first series toggle is already on.
                // SeriesToggleClick is therefore also called directly, so the active series and
                // table are reset to that toggle's number in either case.
                Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[0].isOn = true;
                Spot3SingleSeriesToggle._objSingleSeries.SeriesToggleClick(Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[0]);
            }

        }
        else 
        {
            GameBoolSelection(t);
            // When Motor2Enable is set, turning a toggle off counts the toggles still on; if none
            // remain, the toggle at index 1 is turned back on so the selection is not left empty.
            byte n = 0;
            if (Spot3GameManger._objspot3GameManger.Motor2Enable)
            {
                for (byte i = 0; i < GameSwtichToggle.Length; i++)
                {
                    if (GameSwtichToggle[i].isOn) 
                        n++;
                }
                if (n == 0)
                    GameSwtichToggle[1].isOn = true;

            }
            
        }
    }

    void GameBoolSelection(Toggle T)
    {
        switch (T.gameObject.name)
        {
            default:
                break;
            case "0":
                Spot3GameManger._objspot3GameManger.ISSTRIGHT=CheckBoolValue(T);
                SwtichSeriesOnIndex = 0;
                break;
            case "1":
                Spot3GameManger._objspot3GameManger.IsBOX =CheckBoolValue(T);
                SwtichSeriesOnIndex = 1;
                break;
            case "2":
                Spot3GameManger._objspot3GameManger.IsFP = CheckBoolValue(T);
                SwtichSeriesOnIndex = 2;
                break;
            case "3":
                Spot3GameManger._objspot3GameManger.IsBP = CheckBoolValue(T);
                SwtichSeriesOnIndex = 3;
                break;
            case "4":
                Spot3GameManger._objspot3GameManger.IsSP = CheckBoolValue(T);
                SwtichSeriesOnIndex = 4;
                break;
            case "5":
                Spot3GameManger._objspot3GameManger.IsAP = CheckBoolValue(T);
                SwtichSeriesOnIndex = 5;
                break;
        }

    }

    /// <summary>
    /// Returns the toggle's current state, so an on event sets the matching flag and an off event
    /// clears it.
    /// </summary>
    bool CheckBoolValue(Toggle t)
    {
        if (t.isOn)
        {
            return true;
        }
        else
            return false;
    }
    public void BetColor(int _intex)
    {
        GameSwtichToggle[_intex].transform.GetComponent<Image>().sprite = GameOnBetImage;
    }
    public void BetOffColor(int i,bool b)
    {
        if (b)
        {
            GameSwtichToggle[i].transform.GetComponent<Image>().sprite = GAmeOnclickImage;
        }
        else
        {
            GameSwtichToggle[i].transform.GetComponent<Image>().sprite = GameNoramlImage;
        }
    }
    public void ToggleGroupOnAndOff(bool B)
    {
        // With the ToggleGroup disabled, more than one toggle can be on at the same time; enabling
        // it restores single selection.
        transform.GetComponent<ToggleGroup>().enabled = B;
    }

    public void ToggleEnableClear()
    {
        for (int i = 0; i < GameSwtichToggle.Length; i++)
        {
            if (i == 1)
                GameSwtichToggle[i].isOn = true;
            else
                GameSwtichToggle[i].isOn = false;
           
        }
    }
    /// <summary>
    /// Turns the toggle at _index on; with the group enabled, this turns the others off.
    /// </summary>
    public void ToggleOff(int _index)
    {
        GameSwtichToggle[_index].isOn = true;
    }

}
