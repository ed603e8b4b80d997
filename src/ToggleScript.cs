/*
 * Keeps Globals.listTimeSelected in step with a child toggle, adding the child Text's label when
 * the toggle is on and removing the first matching entry when it is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleScript : MonoBehaviour
{
    public void AddTimeToListForBet()
    {
        var toggleComponent = GetComponentInChildren<Toggle>();
        var toggleTxtComponent = GetComponentInChildren<Text>();
        if (toggleComponent.isOn == true)
        {
            Globals.listTimeSelected.Add(toggleTxtComponent.text);
        }
        else
        {
            var idx = Globals.listTimeSelected.IndexOf(toggleTxtComponent.text);
            Globals.listTimeSelected.RemoveAt(idx);
        }
    }
}
