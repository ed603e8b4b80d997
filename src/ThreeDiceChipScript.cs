/*
 * Rebuilds the chip bar by destroying the container's current children and then instantiating a
 * copy of each enabled chip toggle. The copies are laid out in a row 80 units apart and joined to
 * the container's ToggleGroup. On the first start, chips worth more than the current level's limit
 * are switched off in the shared on/off table. Start publishes the instance statically so other
 * scripts can run updatePanel as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThreeDiceChipScript : MonoBehaviour
{
    public Transform chipContainer;
    /// <summary>
    /// Static, so the next free slot persists between calls; ResetChipPosition sets it back to x =
    /// 10 before each rebuild.
    /// </summary>
    static Vector2 chipPosition = new Vector2(0f, 0f);
    static readonly int space = 80;

    public Toggle[] chips;
    public static ThreeDiceChipScript objTDChipScript;
    // Start is called before the first frame update
    void Start()
    {
        objTDChipScript = this;
    }

    
    public IEnumerator updatePanel(bool isFirstTimeStarted)
    {
        ResetChipPosition();
        for (int i = 0; i < 10; i++)
        {
            // The chip value comes from the prefab's name and is compared with the first ld1 entry
            // for the level (currentGameLevel is 1-based). A chip disabled here is not
            // instantiated in this pass.
            if (isFirstTimeStarted && int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld1[0]))
            {               
                Globals.m_chipON_OFF[i] = false;                
            }

            else if (Globals.m_chipON_OFF[i])
            {
                Toggle temp = Instantiate(chips[i]);
                temp.transform.SetParent(chipContainer, false);
                temp.group = chipContainer.GetComponent<ToggleGroup>();

                temp.transform.localPosition = chipPosition;
                // Chips land at x = 10, 90, 170 and so on, skipping no gaps for disabled chips.
                chipPosition = new Vector2(chipPosition.x + space, 0f);

                // Marks the previously chosen chip as on and restores its value as the active bet
                // amount.
                if (Globals.m_selectedChipIndex == i)
                {
                    temp.isOn = true;
                    ThreeDiceMainScript.ChipSelected = Globals.m_Chipvalue[Globals.m_selectedChipIndex];
                }

            }

        }
        // All the work is done before this single yield.
        yield return null;
        
    }

    //Reset the position of all chip
    void ResetChipPosition()
    {        
        chipPosition = new Vector2(10f, 0f);
        for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++)
        {
            // Destroy is deferred until the end of the frame, so childCount and the indices stay
            // stable during this loop.
            Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
        }
    }
}
