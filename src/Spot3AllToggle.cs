/*
 * Coordinates an "all" toggle with a row of multi-select toggles, driving the shared
 * Spot3GameManger instance. Turning all on sets IsALL, shows and checks every multi toggle, and
 * locks the single-series toggles and the game-switch toggles from the third on; turning it off
 * reverses this and selects single toggle 0. Both paths then reset the table and recalculate.
 */
using TextSpace;
using UnityEngine;
using UnityEngine.UI;

public class Spot3AllToggle : MonoBehaviour
{
    public static Spot3AllToggle _objalltoggle;
    public Toggle[] MultiToggle;
    public Toggle IsAllToggle;
    int count;
    private void Awake()
    {
        _objalltoggle = this;
    }
    public void AllToggleClick(Toggle T)
    {
        if (Globals._inputFieldIsProcess) return;

        if (T.isOn)
        {
            Spot3GameManger._objspot3GameManger.IsALL = true;         
            count = 10;// true main all toggle
            GameToggleOFf(Spot3GameManger._objspot3GameManger.IsALL);
            MultiToggleOn(Spot3GameManger._objspot3GameManger.IsALL);
            Spot3GameManger.A_TableUpdated.Invoke(0);
        }
        else
        {
            count = 0;
            Spot3GameManger._objspot3GameManger.IsALL = false; 
            MultiToggleOn(Spot3GameManger._objspot3GameManger.IsALL);
            GameToggleOFf(Spot3GameManger._objspot3GameManger.IsALL);
            Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[0].isOn = true;
            Spot3SingleSeriesToggle._objSingleSeries.SeriesToggleClick(Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[0]);
        }
        Spot3GameManger._objspot3GameManger.TableReset();
        Spot3GameManger._objspot3GameManger.Calaculation();
    }
    public void GameToggleOFf(bool IsOn)
    {
        // Starts at index 2, so the first two game-switch toggles stay interactable.
        for (int i = 2; i < SpotGameSwtichToggle._objgameSwchtoggle.GameSwtichToggle.Length; i++)
        {
            SpotGameSwtichToggle._objgameSwchtoggle.GameSwtichToggle[i].interactable = !IsOn;
        }
    }
    public void MultiToggleOn(bool Ison)
    {
        for (int i = 0; i < MultiToggle.Length; i++)
        {
            // Setting the flag around the isOn change makes both click handlers return early if
            // they run during it.
            Globals._inputFieldIsProcess = true;
            MultiToggle[i].gameObject.SetActive(Ison);
            MultiToggle[i].isOn = Ison;
            Globals._inputFieldIsProcess = false;
            // Assumes SingleToggle has at least as many entries as MultiToggle.
            Spot3SingleSeriesToggle._objSingleSeries.SingleToggle[i].interactable = !Ison;
        }
    }

    public void MultiToggleClick(Toggle t)
    {
        if (Globals._inputFieldIsProcess) return;
        if (t.isOn)
        {
           count++;
        }
        else
        {
            count--;
            // When the last checked multi toggle is unchecked, it is rechecked by parsing its name
            // as its index, so at least one stays on.
            if (count==0)
            {
                MultiToggle[int.Parse(t.name)].isOn =true;
            }
        }
        Spot3GameManger._objspot3GameManger.Calaculation();
        print(count);
    }










}
