/*
 * Drives the single-series toggles. A toggle turning on passes its object name, parsed as a
 * number, to the game manager both as the active series and as the table to update. The sprite
 * methods recolour the Image on each toggle's parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spot3SingleSeriesToggle : MonoBehaviour
{
    public Toggle[] SingleToggle;
   
    public GameObject SeriesObject;
    public static Spot3SingleSeriesToggle _objSingleSeries;

    public Sprite BetPlaceImage;//one ,bet
    public Sprite NormalImage;//one ,normal
    public Sprite ClickImage;//Second ,bet

    private void Awake()
    {
        _objSingleSeries = this;
    }
    private void Start()
    {
        SingleToggle[0].isOn = true;
    }
    public void SeriesToggleClick(Toggle t)
    {
      
        if (Globals._inputFieldIsProcess) return;
        
            if (t.isOn)
            {
                Spot3GameManger._objspot3GameManger.ActiveSingleSeries = int.Parse(t.gameObject.name);
                Spot3GameManger.A_TableUpdated(int.Parse(t.gameObject.name));
            }
    }
    public void ToggleBetPlaceColor(int i)
    {
        SingleToggle[i].gameObject.transform.parent.GetComponent<Image>().sprite = BetPlaceImage;
    }
    /// <summary>
    /// Shows ClickImage when b is true and NormalImage otherwise, on the same parent Image that
    /// ToggleBetPlaceColor sets to BetPlaceImage.
    /// </summary>
    public void ToggleOnOffColor(int index, bool b)
    {
        if (b)
        {
            SingleToggle[index].gameObject.transform.parent.GetComponent<Image>().sprite = ClickImage;
        }
        else
        {
            SingleToggle[index].gameObject.transform.parent.GetComponent<Image>().sprite = NormalImage;
        }
    }

}
