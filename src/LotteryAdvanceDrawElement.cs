/*
 * Keeps Globals.SelectedAdvanceDraw in step with one advance-draw toggle. A selection is rolled
 * back when the current total times the number of selected draws would exceed the user's money; an
 * equal amount is accepted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LotteryAdvanceDrawElement : MonoBehaviour
{
    public bool isOn;
    public string Time;
    bool isprocess;
    public void OnClikedValueChanged(Toggle _t)
    {
        if (isprocess) return;
        float Total = LOTTERY_GAMEHANDLER.FUNC_GET_TOTAL.Invoke();
        if (_t.isOn)
        {
            if (!Globals.SelectedAdvanceDraw.Contains(Time))
                Globals.SelectedAdvanceDraw.Add(Time);
        }
        else
        {
            if (Globals.SelectedAdvanceDraw.Contains(Time))
                Globals.SelectedAdvanceDraw.Remove(Time);
        }
        if (Total * Globals.SelectedAdvanceDraw.Count > Globals.UserMoney)
        {
            MessageBox.Show("Low Balance");
            if (Globals.SelectedAdvanceDraw.Contains(Time))
                Globals.SelectedAdvanceDraw.Remove(Time);
            // isprocess makes any re-entry raised by setting isOn return at once, so the rollback
            // is not handled as a new click.
            isprocess = true;
            _t.isOn = false;
            isprocess = false;
        }

    }
}
