/*
 * At start, turns on the first child toggle and stores that toggle's name, parsed as an integer,
 * as SJokerGameHolder's selected chip.
 */
using UnityEngine;
using UnityEngine.UI;


public class SJokerChipSelect : MonoBehaviour
{
    private void Start()
    {
        transform.GetChild(0).GetComponent<Toggle>().isOn = true;
       ChipTogleSelect(transform.GetChild(0).GetComponent<Toggle>());
    }
    public void ChipTogleSelect(Toggle C)
    {
        // A toggle being switched off leaves the selected chip unchanged.
        if (C.isOn)
        {
            SJokerGameHolder._objSjoker.ChipSelect =  int.Parse(C.gameObject.name);
        }
    }
}
