/*
 * Sets up the sub-game lot toggles and keeps their ranges and labels in step with the chosen game.
 * Awake publishes a static instance. Start names each toggle and hooks its change handler, then
 * runs the base Init. While the object is enabled, two LOTTERY_GAMEHANDLER events rewrite the lot
 * ranges and switch interactability, and range changes reach the table only after AssignLotName
 * has set DataSuccessfullAssign.
 */
using UnityEngine;
/// <summary>
/// 101-200,201-300......
/// </summary>
public class SubGameLottery : SUB_GAME_LOTTERY_HANDLER
{
    public  static SubGameLottery instance;

    private void Awake()
    {
        instance =  this;
    }

    void Start()
    {
        //To Override Subgame Toggle
        AssignLotName();
        Init();
        print("Compelete Subgame Setup");
    }

    private void OnEnable()
    {
        // Handlers are added on enable and removed on disable, so a disabled object ignores game
        // switches and leaves no stale subscriptions.
        LOTTERY_GAMEHANDLER.ACTION_CALL_SUBGAME += ChildDataModifyByGameLot;
        LOTTERY_GAMEHANDLER.ACTION_SUBGAMESERIES_ENABLE += SubgameSeriesEnable;
    }
    private void OnDisable()
    {
        LOTTERY_GAMEHANDLER.ACTION_CALL_SUBGAME -= ChildDataModifyByGameLot;
        LOTTERY_GAMEHANDLER.ACTION_SUBGAMESERIES_ENABLE -= SubgameSeriesEnable;
    }

    /// <summary>
    /// Lot toggles change interactability only in the Multi or All state, while the three mode
    /// toggles are enabled or disabled in every state.
    /// </summary>
    private void SubgameSeriesEnable(bool _b)
    {
        if(SubGamelotteryState == LotteryState.Multi || SubGamelotteryState == LotteryState.All)
        {
            for(int i=0; i<LotteryToggles.Length; i++)
            {
                LotteryToggles[i].Lot_toggle.interactable = _b;
            }
        }


        AllToggle.enabled =  _b;
        MultiToggle.enabled = _b;
        IndivitualToggle.enabled = _b;
    }

    public virtual void AssignLotName()
    {
        print("Subgame Data Assigne Complete");
        //We are assigning lottery name here
        for (byte i = 0; i < LotteryToggles.Length; i++)
        {
            LotteryToggles[i].Lot_displayText.text = LotteryToggles[i].Lot_name;
            //Below we adding listener and event
            var assigneToggle = LotteryToggles[i].Lot_toggle;
            var ls =  LotteryToggles[i];
            var toggleIndex = i;
            // Per-iteration copies are captured so each listener gets its own toggle, entry and
            // index rather than the loop's final values.
            LotteryToggles[i].Lot_toggle.onValueChanged.AddListener(delegate { OnClickedLotteryChange(assigneToggle, ls, true, toggleIndex); });
            LotteryToggles[i].IndexMultiplier = 1;
            LotteryToggles[i].TotalSubGames = 100;
        }
        DataSuccessfullAssign = true;
    }

    //101-3200
    private void ChildDataModifyByGameLot(int _totalSubGames ,int _startRange, int _indexMulriplier)
    {
        // Each lot covers _indexMulriplier numbers from its start. With start 101 and multiplier
        // 100, lot 0 is 101 to 200, shown as 0101 - 0200, and lot 1 is 201 to 300. LotteryToggles
        // must hold at least _totalSubGames entries.
        for (int i = 0; i < _totalSubGames; i++)
        {
            LotteryToggles[i].Lot_rangeStart = _startRange+( i * _indexMulriplier);
            LotteryToggles[i].Lot_rangeEnd = _startRange+( i * _indexMulriplier) + (_indexMulriplier-1);
            LotteryToggles[i].Lot_name = LotteryToggles[i].Lot_rangeStart.ToString("0000") + " - " + LotteryToggles[i].Lot_rangeEnd.ToString("0000");
            LotteryToggles[i].Lot_displayText.text = LotteryToggles[i].Lot_name;
        }
        print("Subgame Update From Game Toggle Start Range" + LotteryToggles[ActiveSubLotIndex].Lot_rangeStart + "  Total Sub Games " + LotteryToggles[ActiveSubLotIndex].TotalSubGames);
        // Only the active lot's start and its TotalSubGames, which AssignLotName sets to 100, go
        // to the table.
        Tableupdate(LotteryToggles[ActiveSubLotIndex].TotalSubGames, LotteryToggles[ActiveSubLotIndex].Lot_rangeStart);
     }





    /// <summary>
    /// Function to modify child data to globally(For Table) & specific lottery(Transfer to where specific requirement is list)
    /// </summary>
    public override void ChildDataModify(int _totalSubGames, int _startRange, int _indexMulriplier)
    {
        Tableupdate(_totalSubGames, _startRange);
    }

    
    /// <summary>
    /// Functions to update Table or list or Any where Required
    /// </summary>
    private void Tableupdate(int _totalSubgames,int _startRange)
    {

        if (!DataSuccessfullAssign)
        {
            return;
        }
        print("tab");
        LOTTERY_GAMEHANDLER.ACTION_CALL_TABLE(_totalSubgames ,_startRange);
    }

}
