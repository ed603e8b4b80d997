/*
 * Manages a row of lottery series toggles under three selection modes: individual, multi and all.
 * Init clears the mode and wires the three mode toggles, then switches on the individual toggle,
 * whose listener sets the mode and resets the series toggles. OnClickedLotteryChange handles a
 * series toggle change: it recolors the toggle background, stores ActiveGameIndex as the range
 * start divided by 1000, and passes the chosen series to the virtual ChildDataModify. While the
 * code sets toggles itself, it raises lottoggleIsprocessing so that the re-entrant listener calls
 * return early.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

/// <summary>
/// Per-series settings: the number range it covers, its labels, the background image recolored on
/// selection, and the sub-game count and index multiplier passed to ChildDataModify.
/// </summary>
[System.Serializable]
public class LottryData
{
    public Toggle Lot_toggle;
    public int Lot_rangeStart;
    public int Lot_rangeEnd;
    public string Lot_name;
    public TMP_Text Lot_displayText;
    public Image BG;
    public int TotalSubGames;
    public int IndexMultiplier;
    public string Serv_Lot_Name;
}
[RequireComponent(typeof(ToggleGroup))]
public class GAME_LOTTERY_HANDLER : MonoBehaviour
{
    public LottryData[] LotteryToggles;
    public ToggleGroup toggleGroup;
    public Toggle IndivitualToggle, MultiToggle, AllToggle;
    public LotteryState lotteryState;

    public Color BetPlaceColor, BetSelectColor, BetRemoveColor;

    public Sprite BetPlaceImage, BetSelectImage, BetRemoveImage;

    /// <summary>
    /// While lottoggleIsprocessing is true, OnClickedLotteryChange returns at once.
    /// </summary>
    private bool lottoggleIsprocessing, lottStateIsprocessing;
    public bool LockLott;
    private bool SkipUpdate;
    /// <summary>
    /// Set to the last toggle that got past the checks in OnClickedLotteryChange; a repeat change
    /// on that same toggle returns before the individual-mode send.
    /// </summary>
    private Toggle priviousSelectedToggle;
    /// <summary>
    /// Thousands block of the selected series; for example, a range start of 3000 gives 3.
    /// </summary>
    public int ActiveGameIndex;
    internal bool DataSuccessfullAssign = false;
    public void Init()
    {
        lotteryState = LotteryState.none;

        StateToggleAssign();
    }
  
    /// <summary>
    /// Sets the background color: 0 gives BetSelectColor, 1 gives BetRemoveColor and 2 gives
    /// BetPlaceColor; any other index leaves the color as it is.
    /// </summary>
    private void ChangeToggleImage(LottryData ltData, int ColorIndex)
    {
        switch (ColorIndex)
        {
            case 0:
                ltData.BG.color = BetSelectColor;
                break;
            case 1:
                ltData.BG.color = BetRemoveColor;
                break;
            case 2:
                ltData.BG.color = BetPlaceColor;
                break;
        }
    }

    public virtual void AssignLotName()
    {

    }

    private void StateToggleAssign()
    {
        // Each listener fires on both on and off changes; OnClikedLotteryStateChange ignores the
        // off event and any repeat of the current mode.
        IndivitualToggle.onValueChanged.AddListener((a) => { OnClikedLotteryStateChange(LotteryState.Indivitual, IndivitualToggle); });
        MultiToggle.onValueChanged.AddListener((a) => { OnClikedLotteryStateChange(LotteryState.Multi, MultiToggle); });
        AllToggle.onValueChanged.AddListener((a) => { OnClikedLotteryStateChange(LotteryState.All, AllToggle); });
        // If the toggle was off, this fires its listener, and because Init set the state to none
        // first, the mode switches to individual.
        IndivitualToggle.isOn = true;
    }
    internal void OnClikedLotteryStateChange(LotteryState _lotteryState, Toggle _t)
    {
        if (lotteryState == _lotteryState)
            return;

        if (_t.isOn)
        {
            lotteryState = _lotteryState;
            if (lotteryState == LotteryState.Indivitual)
            {
                // Only individual mode keeps the ToggleGroup enabled, so that one series at a time
                // is on; multi and all modes let several be on.
                toggleGroup.enabled = true;
            }
            else
            {
                toggleGroup.enabled = false;
            }
            ApplyChangesAsperStateChanges();
        }
    }
    private void ApplyChangesAsperStateChanges()
    {
        lottoggleIsprocessing = true;

        switch (lotteryState)
        {
            case LotteryState.Indivitual:
                AllOnOffToggle(false);

                // AllOnOffToggle has already lowered the processing flag, so this isOn change
                // reaches OnClickedLotteryChange for the first series.
                LotteryToggles[0].Lot_toggle.isOn = true;
                // Example: a first series starting at 2000 gives ActiveGameIndex 2.
                ActiveGameIndex = (LotteryToggles[0].Lot_rangeStart / 1000);
                break;
            case LotteryState.Multi:
                AllOnOffToggle(false);

                LotteryToggles[0].Lot_toggle.isOn = true;
                ActiveGameIndex = (LotteryToggles[0].Lot_rangeStart / 1000);
                break;
            case LotteryState.All:

                AllOnOffToggle(true);

                ActiveGameIndex = (LotteryToggles[0].Lot_rangeStart / 1000);
                break;
        }
        lottoggleIsprocessing = false;
    }
    /// <summary>
    /// Chooses multi mode if any series toggle is off and all mode otherwise, then sets the two
    /// mode toggles to match.
    /// </summary>
    private void CheckLotteryState()
    {
        byte i = 0;
        bool off = false;
        for (i = 0; i < LotteryToggles.Length; i++)
        {
            if (!LotteryToggles[i].Lot_toggle.isOn)
            {
                off = true;
                break;
            }
        }
        if (off)
        {
            lotteryState = LotteryState.Multi;
            MultiToggle.isOn = true;
            AllToggle.isOn = false;
        }
        else
        {
            lotteryState = LotteryState.All;
            AllToggle.isOn = true;
            MultiToggle.isOn = false;
        }

    }
    /// <summary>
    /// Turns every series toggle on or off and gives it the select color when on and the remove
    /// color when off, raising the flag around each change.
    /// </summary>
    private void AllOnOffToggle(bool b)
    {
        byte i = 0;
        for (i = 0; i < LotteryToggles.Length; i++)
        {
            lottoggleIsprocessing = true;
            LotteryToggles[i].Lot_toggle.isOn = b;
            ChangeToggleImage(LotteryToggles[i], b ? 0 : 1);
            lottoggleIsprocessing = false;
        }
    }
    /// <summary>
    /// Returns true as soon as any series toggle is found on.
    /// </summary>
    private bool AtLeastOnToggleIsOn(Toggle _t)
    {
        byte i = 0;
        int incre = 0;
        for (i = 0; i < LotteryToggles.Length; i++)
        {
            if (LotteryToggles[i].Lot_toggle.isOn)
            {
                incre++;
                break;
            }
        }
        return incre > 0;
    }


    internal void OnClickedLotteryChange(Toggle _t, LottryData _ls, bool _fromToggleCliked = false, int _activeGameIndex = 0)
    {
        if (lottoggleIsprocessing)
            return;
        ChangeToggleImage(_ls, _t.isOn ? 0 : 1);
        ActiveGameIndex = (_ls.Lot_rangeStart / 1000);
        if (lotteryState == LotteryState.All || lotteryState == LotteryState.Multi)
        {


            // In multi or all mode the last toggle can't be turned off: it is switched back on
            // with the flag raised, so this method is not re-entered.
            if (!AtLeastOnToggleIsOn(_t))
            {
                lottoggleIsprocessing = true;
                _t.isOn = true;
                lottoggleIsprocessing = false;
                ChangeToggleImage(_ls, 0);
            }
            // Sends the first series that is on, in array order, to ChildDataModify, then clears
            // _fromToggleCliked so the same change is not sent again below.
            for (int i = 0; i < LotteryToggles.Length; i++)
            {
                if (LotteryToggles[i].Lot_toggle.isOn)
                {
                    ChildDataModify(LotteryToggles[i].TotalSubGames, LotteryToggles[i].Lot_rangeStart, LotteryToggles[i].IndexMultiplier);
                    _fromToggleCliked = false;
                    break;
                }
            }
        }
        // In individual mode the clicked series is sent only if it differs from the previous one,
        // is now on, and came from a caller passing true.
        if ((priviousSelectedToggle != null) && (priviousSelectedToggle == _t))
            return;
        if (!_t.isOn)
            return;
        if (_fromToggleCliked)
        {
            ChildDataModify(_ls.TotalSubGames, _ls.Lot_rangeStart, _ls.IndexMultiplier);
        }
        priviousSelectedToggle = _t;
    }

    public virtual void ChildDataModify(int _totalSubgames, int _startRange, int indexmultiplier)
    {

    }

}
