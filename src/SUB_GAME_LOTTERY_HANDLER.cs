/*
 * Drives a row of sub-lot toggles in three modes picked by the Indivitual, Multi and All toggles.
 * Indivitual enables the ToggleGroup and the other two disable it; All turns every sub-lot on.
 * Sub-lot clicks go through OnClickedLotteryChange, which records ActiveSubLotIndex and passes the
 * chosen sub-lot's game count, start range and index multiplier to the ChildDataModify hook that
 * subclasses implement. The lottoggleIsprocessing flag makes that handler ignore toggle changes
 * the class makes itself.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(ToggleGroup))]
public class SUB_GAME_LOTTERY_HANDLER : MonoBehaviour
{
    public LottryData[] LotteryToggles;
    public ToggleGroup toggleGroup;
    public Toggle IndivitualToggle;
    public  Toggle MultiToggle;
    public Toggle AllToggle;

    public LotteryState SubGamelotteryState;
    public Color BetPlaceColor;
    public Color BetSelectColor;
    public Color BetRemoveColor;

    public Sprite BetPlaceImage;
    public Sprite BetSelectImage;
    public Sprite BetRemoveImage;

    bool lottoggleIsprocessing = false;
    bool lottStateIsprocessing = false;
    public bool LockLott = false;
    bool SkipUpdate;
    Toggle priviousSelectedToggle = null;
    public int ActiveSubLotIndex;
    public bool UseImageForBetPlaced;
    internal bool DataSuccessfullAssign;
    /// <summary>
    /// Resetting the state to none first keeps the equality check in OnClikedLotteryStateChange
    /// from skipping the Indivitual switch that StateToggleAssign triggers.
    /// </summary>
    public void Init()
    {
        SubGamelotteryState = LotteryState.none;
        StateToggleAssign();
    }
    /// <summary>
    /// With indices 0 and 1, image mode hides the background; otherwise the select or remove colour
    /// is set. Index 2 shows the background or sets the placed colour, and any other index changes
    /// nothing.
    /// </summary>
    internal void ChangeToggleImage(LottryData ltData, int ColorIndex)
    {
        switch (ColorIndex)
        {
            case 0:
                if (UseImageForBetPlaced)
                    ltData.BG.enabled = false;               
                else
                    ltData.BG.color = BetSelectColor;
                break;
            case 1:
                if (UseImageForBetPlaced)
                { ltData.BG.enabled = false; }
                else
                { ltData.BG.color = BetRemoveColor; }
                break;
            case 2:
                if (UseImageForBetPlaced)
                     ltData.BG.enabled = true;               
                else
                    ltData.BG.color = BetPlaceColor;
                break;
        }
    }
   public virtual void AssignLotName()
    {
    
    }
    void StateToggleAssign()
    {
        IndivitualToggle.onValueChanged.AddListener((a) => OnClikedLotteryStateChange(LotteryState.Indivitual, IndivitualToggle));
        MultiToggle.onValueChanged.AddListener((a) => OnClikedLotteryStateChange(LotteryState.Multi, MultiToggle));
        AllToggle.onValueChanged.AddListener((a) => OnClikedLotteryStateChange(LotteryState.All, AllToggle));
        IndivitualToggle.isOn = true;
    }
    /// <summary>
    /// A mode equal to the current one is ignored, and only the toggle being switched on is acted
    /// on.
    /// </summary>
    internal void OnClikedLotteryStateChange(LotteryState _lotteryState,Toggle _t)
    {
        if (SubGamelotteryState==_lotteryState)
            return;
        if (_t.isOn)
        {
            SubGamelotteryState = _lotteryState;
            if(_lotteryState==LotteryState.Indivitual)
                toggleGroup.enabled = true;
            else
                toggleGroup.enabled = false;
            ApplyChangesAsperStateChanges();
        }
    }
    /// <summary>
    /// Each mode resets the sub-lot toggles and makes the first one active; only All leaves every
    /// one on.
    /// </summary>
    void ApplyChangesAsperStateChanges()
    {
        switch (SubGamelotteryState)
        {
            case LotteryState.Indivitual:
                
                AllOnOffToggle(false);
                LotteryToggles[0].Lot_toggle.isOn = true;
                ActiveSubLotIndex = 0;
                break;
            case LotteryState.Multi:
                AllOnOffToggle(false);
                LotteryToggles[0].Lot_toggle.isOn = true;
                ActiveSubLotIndex = 0;
                break;
            case LotteryState.All:
                AllOnOffToggle(true);
                LotteryToggles[0].Lot_toggle.isOn = true;
                ActiveSubLotIndex = 0;
                break;
        }
    }
    /// <summary>
    /// The state is set before the mode toggles change. Their listeners then see an unchanged mode
    /// and return without resetting the sub-lots.
    /// </summary>
    void CheckLotteryState()
    {
        byte i = 0;
        bool toggleIsNotOn =false;
        for (i = 0; i < LotteryToggles.Length; i++)
        {
            if (!LotteryToggles[i].Lot_toggle.isOn)
            {
                toggleIsNotOn = true;
                break;
            }
        }
        if (toggleIsNotOn)
        {
            SubGamelotteryState = LotteryState.Multi;
            MultiToggle.isOn = true;
            AllToggle.isOn = false;
        }
        else
        {
            SubGamelotteryState = LotteryState.All;
            AllToggle.isOn = true;
            MultiToggle.isOn = false;
        }
    }

    /// <summary>
    /// The method returns true at the first toggle found on. The argument is not read.
    /// </summary>
    bool AtLeastOnToggleIsOn(Toggle _t)
    {
        bool returnvalue;
        byte i = 0;
        int toggleLength = 0;
        for (i = 0; i < LotteryToggles.Length; i++)
        {
             if ( LotteryToggles[i].Lot_toggle.isOn)
            {
               toggleLength++;
               break;
            }
        }
        if (toggleLength > 0) returnvalue = true;
        else returnvalue = false;
        return returnvalue;
    }
    /// <summary>
    /// The processing flag is raised around each change, so OnClickedLotteryChange returns at once
    /// instead of reacting.
    /// </summary>
    void AllOnOffToggle(bool b)
    {
        byte i = 0;
        for (i = 0; i < LotteryToggles.Length; i++)
        {
            lottoggleIsprocessing = true;
            LotteryToggles[i].Lot_toggle.isOn = b;
            lottoggleIsprocessing =false;
        }
    }
    /// <summary>
    /// In Multi or All, at least one sub-lot stays on: if none is, the clicked toggle is switched
    /// back on. Turning one off while others stay on hands the first one still on to
    /// ChildDataModify.
    /// </summary>
    internal void OnClickedLotteryChange(Toggle _t,LottryData _ls, bool _fromToggleCliked = false,int _activetoggleIndex = 0)
    {
        if (lottoggleIsprocessing)
            return;
        if (SubGamelotteryState == LotteryState.All || SubGamelotteryState == LotteryState.Multi)
        {
            if (!AtLeastOnToggleIsOn(_t))
            {
                lottoggleIsprocessing = true;
                _t.isOn = true;
                lottoggleIsprocessing = false;
            }
            if (!_t.isOn)
            {
                for (int i = 0; i < LotteryToggles.Length; i++)
                {
                    if (LotteryToggles[i].Lot_toggle.isOn)
                    {
                        ChildDataModify(LotteryToggles[i].TotalSubGames, LotteryToggles[i].Lot_rangeStart,LotteryToggles[i].IndexMultiplier);
                        break;
                    }
                }
            }
        }
        // ActiveSubLotIndex is updated even when the toggle was turned off, before the method
        // stops. A toggle that is already the last selected one is not loaded again.
        ActiveSubLotIndex = _activetoggleIndex;
        if (!_t.isOn)
            return;
      
        if (priviousSelectedToggle != null)
            if (priviousSelectedToggle == _t)
                return;
       
        // For example, in Multi with sub-lots 0 and 1 on, turning 1 off loads 0's range above and
        // returns before this click-only call.
        if (_fromToggleCliked)
        {
            ChildDataModify(_ls.TotalSubGames, _ls.Lot_rangeStart, _ls.IndexMultiplier);
        }
        priviousSelectedToggle = _t;
    }
    public virtual void ChildDataModify(int _totalSubgames, int _startRange,int  indexmultiplier)
    {
       
    }

}
