/*
 * Sets the lottery selection mode from three toggles named "0", "1" and "2", which set
 * Isindvitutal, IsMulti or IsAll for the game-lottery toggles to read. Each mode resets their
 * Togglecount and sets whether their ToggleGroup forces a single choice. The bet calculations are
 * then re-run.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpotLotterySlection : MonoBehaviour
{
   public Spot3GameManger obj3;

    public GameObject GameLotteryObject;
    public  bool Isindvitutal;
    public bool IsMulti;
    public  bool IsAll;
    public static SpotLotterySlection _objlotSellottery;
    public Image AllMaskImage;

    private void Awake()
    {
        _objlotSellottery = this;
        Isindvitutal = true;
    }
   
    public void ToggleSlectin(Toggle T)
    {
        // All three flags are cleared on every event, so the toggle turning off leaves them false
        // until the toggle turning on sets its own.
        Isindvitutal = IsMulti =IsAll= false;
        if (T.isOn)
        {
            if (T.name=="0")
            {
                Isindvitutal = true;
                GameLotteryObject.GetComponent<ToggleGroup>().enabled = true;
                SPOTLotteryGameToggle.objsPOTLotteryGameToggle.Togglecount = 0;
                CommonData();
            }

            if (T.name == "1")
            {
                IsMulti = true;
                SPOTLotteryGameToggle.objsPOTLotteryGameToggle.Togglecount = 0;
                GameLotteryObject.GetComponent<ToggleGroup>().enabled = false;
                CommonData();

            }
            if (T.name == "2")
            {
                IsAll = true;
                GameLotteryObject.GetComponent<ToggleGroup>().enabled = false;
                SPOTLotteryGameToggle.objsPOTLotteryGameToggle.Togglecount = 0;
               
                Spot3GameManger.AllLotteryOn?.Invoke(IsAll);
                AllMaskImage.enabled = true;
                Globals.CALCULATION?.Invoke();
                SPOTMotorManager.MototCalcualtion?.Invoke();
            }


        }
    }

    /// <summary>
    /// Shared by the individual and multi modes: hides the All mask, cancels the all-lottery state,
    /// selects the first game series and recalculates the motor and global totals.
    /// </summary>
    private void CommonData()
    {
        AllMaskImage.enabled = false;
         Spot3GameManger.AllLotteryOn?.Invoke(false);
         Spot3GameManger._objspot3GameManger.GameSeriesDB[0].isOn = true;
        SPOTMotorManager.MototCalcualtion?.Invoke();
        Globals.CALCULATION?.Invoke();
    }
}
