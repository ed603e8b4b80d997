/*
 * Tracks selections on a grid of number toggles with an "all" toggle, and on a set of panna
 * toggles of which at least one stays on. Number changes keep NumberCount in step and tick the all
 * toggle only at 10, while the all toggle sets or clears every number at once. ISProecess marks
 * changes made from code so that the other handler ignores them. The first number or all-toggle
 * change tells SPOTMotorManager to switch its motor button to the enabled sprite.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpotPannaSelectToggle : MonoBehaviour
{
    [SerializeField] private Toggle ALLNumberToggle;
    public Toggle[] T_NumberBetButton;
    public Toggle[] T_PannaToggle;
    public int NumberCount;
    public int PannaCount;
    public bool ISProecess;
    [SerializeField] private Sprite MotorButtonEnable;



    private void Start()
    {
             
        T_PannaToggle[0].isOn = true;
    }
    public void NumberButtonToggle(Toggle _t)
    {
        if (ISProecess)
            return;

        // ResetCount rises on each number or all-toggle change handled here, so the sprite swap
        // happens only when it reaches exactly 1.
        SPOTMotorManager._motorManager.ResetCount += 1;
        if (SPOTMotorManager._motorManager.ResetCount == 1)
            SPOTMotorManager._motorManager.MotorButtonColorChange(true, MotorButtonEnable);
        
        if (_t.isOn)     NumberCount += 1;
        else             NumberCount -= 1;

     
        
        ISProecess = true;
        

        ALLNumberToggle.isOn = (NumberCount == 10) ? true : false;


        ISProecess = false;
        
        
        if (NumberCount == 10)
            NumberCount = 10;

    }
    public void AllToggleOn(Toggle T)
    {
        if (ISProecess)
            return;
        
        SPOTMotorManager._motorManager.ResetCount += 1;
        if (SPOTMotorManager._motorManager.ResetCount == 1)
            SPOTMotorManager._motorManager.MotorButtonColorChange(true, MotorButtonEnable);

        if (T.isOn)
        {
            for (int i = 0; i < T_NumberBetButton.Length; i++)
            {
             
                ISProecess = true;
                


                // NumberCount is set directly rather than counted, because NumberButtonToggle
                // skips every tick made here.
                NumberCount = 10;
                T_NumberBetButton[i].isOn = true;
                

                ISProecess = false;

              
            }
        }
        else
        {
            // Each number toggle goes off under the flag, so NumberButtonToggle skips counting and
            // NumberCount stays at 0.
            for (int i = 0; i < T_NumberBetButton.Length; i++)
            {
                ISProecess = true;
                NumberCount = 0;
                T_NumberBetButton[i].isOn = false;
                ISProecess = false;
            }
        }
    }
    public void PannaToggleSelection(Toggle T)
    {
        if (T.isOn)
        {
            PannaCount += 1;
            return;
        }
        PannaCount -= 1;
        
        // Unticking the last panna toggle switches it back on, so one panna always stays selected.
        if (PannaCount == 0)
            T.isOn = true;
    }
  
}
