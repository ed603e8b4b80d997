/*
 * Starts its toggle off and copies each click into DDTable.IsFamilyOn, invoking OnHandVOnOff with
 * the opposite value.
 */
using UnityEngine;
using UnityEngine.UI;
using Drarolia.DutchDerby;

public class FamilyToggleScript : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Toggle>().isOn = false;
    }

    public void ToggleClicked(Toggle t)
    {
        DDTable.IsFamilyOn = t.isOn;

        DDTable.OnHandVOnOff.Invoke(!DDTable.IsFamilyOn);
    }
}
