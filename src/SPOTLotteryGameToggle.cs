/*
 * Handles the game-lottery toggles according to the mode set in SpotLotterySlection. In individual
 * mode, a toggle turning on stores its object name, parsed as a number, as the game manager's
 * lottery index and asks for results. In multi mode, Togglecount tracks how many toggles are on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SPOTLotteryGameToggle : MonoBehaviour
{
    public static SPOTLotteryGameToggle objsPOTLotteryGameToggle;
    public bool Isprocess;
    public int Togglecount = 0;
    private void Awake()
    {
        objsPOTLotteryGameToggle=this;
    }
    private void Start()
    {
       
        
    }

    public void GameLotteryToggle(Toggle T)
    {
        // Ignores events raised while the shared flag is set, including the one caused by the
        // re-check below.
        if (Globals._inputFieldIsProcess) return;
        if (T.isOn)
        {
            if (SpotLotterySlection._objlotSellottery.Isindvitutal)
            {
                Spot3GameManger._objspot3GameManger.GameLotteryIndex = int.Parse(T.gameObject.name);
                Globals.ACTION_SHOW_RESULT?.Invoke();
                print("Game Lotteru Index    " + Spot3GameManger._objspot3GameManger.GameLotteryIndex);
            }
            if(SpotLotterySlection._objlotSellottery.IsMulti)
            {
                T.isOn = true;
                Togglecount++;
            }
          

        }
        else
        {
            if (SpotLotterySlection._objlotSellottery.IsMulti)
            {
                // Unchecking the only selected lottery is undone: with a count of 1 the toggle is
                // set back on under the flag, so the count stays 1.
                if (Togglecount==1)
                {
                    Globals._inputFieldIsProcess = true;
                    T.isOn = true;
                    Globals._inputFieldIsProcess = false;
                    return;
                }
                Togglecount--;
               
            }

        }

    }
}
