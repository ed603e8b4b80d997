/*
 * Rebuilds a row of ten chip toggles under chipContainer. ResetChips destroys the old children and
 * moves the shared static chipPosition back to x = -340. PlaySchemeUpdate then clones each prefab
 * in steps of 75, so the ten chips sit at -340, -265 … 335, and copies each chip's on state from
 * Globals.m_chipON_OFF.
 */
using UnityEngine;
using UnityEngine.UI;
using Drarolia;

public class BaccaratPlaySchemeScript : MonoBehaviour {

    public Transform chipContainer;
    public Toggle[] chips;
    private static Vector2 chipPosition = new Vector2(0, 0);
    private const int space = 75;
    public int m_numCoins;

    public void PlaySchemeUpdate() {
        ResetChips();
        for (int i = 0; i < 10; i++) {
            Toggle newToggle = Instantiate(chips[i]);
            newToggle.transform.SetParent(chipContainer, false);
            newToggle.transform.localPosition = chipPosition;
            newToggle.isOn = Globals.m_chipON_OFF[i];
            chipPosition = new Vector2(chipPosition.x + space, 0);

            // A chip whose prefab name, read as an integer, is above the first ld1 entry of the
            // current level's limit is forced off. currentGameLevel is 1-based.
            if (int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld1[0]))
                newToggle.isOn = false;
        }
    }

    void ResetChips() {
        chipPosition = new Vector2(-340, 0);
        for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++) {
            Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
        }
    }
}
