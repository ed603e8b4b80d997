/*
 * Builds the row of selectable Matka chips. updatePanel runs as a coroutine and first clears the
 * container. It then clones each enabled chip prefab into the container's ToggleGroup, laying them
 * out from x = 10 in steps of 80, and turns on the chip at Globals.matka_selectedChipIndex.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class update Chip image hierarchy and generate list of Chip for bet.
/// </summary>
public class MatkaChipScript : MonoBehaviour
{
    // Position of Chip
    private static Vector2 chipPosition = new Vector2(0, 0);
    // Space between Chips
    static readonly int space = 80;
    public static MatkaChipScript objMatkaChipScript;
    void Awake()
    {
        objMatkaChipScript = this;
    }
    public Transform chipContainer;
    public Toggle[] chips;

    /// <summary>
    /// This method armanges chips in hierarchy.
    /// </summary>
    /// <param name="isFirstTimeStarted"></param>
    /// <returns></returns>
    public IEnumerator updatePanel(bool isFirstTimeStarted)
    {
        ResetChipPosition();

        for (int i = 0; i < Globals.matka_Chipvalue.Length; i++)
        {
            // On the first run, chips valued above the current level's first ld1 limit are
            // switched off in Globals.matka_chipON_OFF. Disabled chips take no slot, so with chips
            // 0, 1 and 3 enabled they sit at x = 10, 90 and 170.
            if (isFirstTimeStarted && int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld1[0]))
                Globals.matka_chipON_OFF[i] = false;
            else if (Globals.matka_chipON_OFF[i])
            {
                Toggle newToggle = Instantiate(chips[i]);
                newToggle.transform.SetParent(chipContainer, false);
                newToggle.group = chipContainer.GetComponent<ToggleGroup>();
                newToggle.transform.localPosition = chipPosition;

                chipPosition = new Vector2(chipPosition.x + space, 0);

                if (Globals.matka_selectedChipIndex == i)
                {
                    newToggle.isOn = true;
                    MatkaMainScript.ChipSelected = Globals.matka_Chipvalue[Globals.matka_selectedChipIndex];
                }
            }
        }
        yield return null;
    }

    void ResetChipPosition()
    {
        chipPosition = new Vector2(10, 0);
        for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++)
        {
            // Unity destroys objects at the end of the frame, so childCount stays fixed while this
            // loop runs.
            Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
        }
    }
}
