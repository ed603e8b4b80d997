/*
 * Handles one advance-draw toggle, and each change updates the shared selection lists in Globals
 * for today or for the next day. The toggle is reverted when the other day already holds picks or
 * when the balance can't cover one more draw. After that it asks the advance-draw panel to refresh
 * which count fields may be edited.
 */
using DG.Tweening;
using Drarolia;
using Drarolia.Structure;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SPOTAdvElement : MonoBehaviour
{
    public bool isOn;
    public string Time;
    public string Date;

    double _total;
    public void OnClikedValueChanged(Toggle _t)
    {

        // IsProcess is raised while the panel restores saved picks, so those changes made from
        // code skip the checks and the list updates.
        if (SPOTAdvanceDraw.IsProcess)
            return;
        if (Globals.NextDaySelectedAdvanceDraw.Count > 0)
        {
            _t.isOn = false;


            MessageBox.Show("Unselect Tomorrow Date");
            return;
        }
        
        // The check counts the draw being added: with 3 already picked it asks whether 4 draws
        // fit. Turning a toggle off never reaches this test.
        if (_t.isOn && !TOtalBalCheck(Globals.SelectedAdvanceDraw.Count + 1))
        {
            print("A");
            MessageBox.Show("Low Points");
            _t.isOn = false;
            return;
        }
        if (_t.isOn)
        {
            // Time, in its "HH:mm:ss " form, is the key; the Contains guard keeps it from being
            // added twice, and the combined and per-day lists change together.
            if (!Globals.SelectedAdvanceDraw.Contains(Time))
            {
                Globals.SelectedAdvanceDraw.Add(Time);
                Globals.TodaySelectedAdvanceDraw.Add(Time);
                
            }
               
        }
        else
        {
            if (Globals.SelectedAdvanceDraw.Contains(Time))
            {
                Globals.SelectedAdvanceDraw.Remove(Time);
                Globals.TodaySelectedAdvanceDraw.Remove(Time);
            }
        }

        SPOTAdvanceDraw.ACTION_InputFeildChek();
        





    }
    public bool TOtalBalCheck(int count)
    {
        // Cost per draw is ALLTOTAL times GameMrp; e.g. 10 times 2 gives 20, and 4 draws need 80
        // points.
        // The 4D screens have no GameController; their buy checks the balance with every draw counted.
        if (GameController._objController == null)
            return true;
        _total = (GameController._objController.ALLTOTAL) * Globals.GameMrp;
        if (_total * count <= Globals.UserMoney)
            return true;
        else
            return false; ;
    }
    
    /// <summary>
    /// Mirror of OnClikedValueChanged for next-day toggles: today's list is the one that blocks,
    /// and additions go to NextDaySelectedAdvanceDraw.
    /// </summary>
    internal void OnClikedValueChangedNextDay(Toggle _t)
    {

        if (SPOTAdvanceDraw.IsProcess)
            return;
        if (Globals.TodaySelectedAdvanceDraw.Count > 0)
        {
            _t.isOn = false;


            MessageBox.Show("Unselect Today Date");
            return;
        }

        if (_t.isOn && !TOtalBalCheck(Globals.SelectedAdvanceDraw.Count + 1))
        {
            print("A");
            MessageBox.Show("Low Points");
            _t.isOn = false;
            return;
        }
        if (_t.isOn)
        {
            if (!Globals.SelectedAdvanceDraw.Contains(Time))
            {
                Globals.SelectedAdvanceDraw.Add(Time);
                Globals.NextDaySelectedAdvanceDraw.Add(Time);
            }

        }
        else
        {
            if (Globals.SelectedAdvanceDraw.Contains(Time))
            {
                Globals.SelectedAdvanceDraw.Remove(Time);
                Globals.NextDaySelectedAdvanceDraw.Remove(Time);
            }
        }

        SPOTAdvanceDraw.ACTION_InputFeildChek();
    }
}
