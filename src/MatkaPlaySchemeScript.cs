/*
 * Rebuilds the row of ten chip toggles. Old children are removed, then fresh copies of the chip
 * prefabs are placed 80 units apart from x = -360. Each copy starts in the on/off state stored in
 * Globals.m_chipON_OFF, unless its value is above the current level's limit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MatkaPlaySchemeScript : MonoBehaviour
{
    public Toggle[] chips;
    public Transform chipContainer;

    /// <summary>
    /// Static, so all instances share one layout cursor. ResetChips sets it back before each
    /// rebuild.
    /// </summary>
    private static Vector2 chipPosition;

    public void PlaySchemeUpdate()
    {
        ResetChips();

        // Ten chips are assumed, and chips needs at least ten entries. The cursor moves 80 each
        // time: -360, -280 … 360.
        for (int i = 0; i < 10; i++)
        {
            Toggle chip = Instantiate(chips[i]);
            chip.transform.SetParent(chipContainer, false);
            chip.transform.localPosition = chipPosition;
            chip.isOn = Globals.m_chipON_OFF[i];
            chipPosition = new Vector2(chipPosition.x + 80f, 0f);

            // A prefab's name must be its numeric value. currentGameLevel is 1-based, so level 1
            // reads limit[0].
            if (int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel-1].ld1[0]))
            {
                chip.isOn = false;
            }
        }
    }

    private void ResetChips()
    {
        chipPosition = new Vector2(-360f, 0f);

        for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays the same while this
            // loop runs.
            Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
        }
    }
}
