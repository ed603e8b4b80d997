/*
 * Rebuilds the chip row by destroying the old toggles and instantiating ten new ones. They are
 * spaced 80 units apart starting at x = -360. Each takes its saved m_chipON_OFF state, but is
 * forced off when its value exceeds the current level's maximum ld1[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class TDPlaySchemeScript : MonoBehaviour {

	public Toggle[] chips;
	public Transform chipContainer;

	private static Vector2 chipPosition;
	
	//Called from the level selector to update the chips when the game is switched
	public void PlaySchemeUpdate()
	{
		ResetChips ();
		// With the reset start of -360, the ten chips sit at -360, -280, and so on up to 360.
		for (int i = 0; i < 10; i++) {
			Toggle thisChip = Instantiate (chips[i]);
			thisChip.transform.SetParent (chipContainer, false);
			thisChip.transform.localPosition = chipPosition;
			thisChip.isOn = Globals.m_chipON_OFF[i];
			chipPosition = new Vector2 (chipPosition.x + 80, 0);

			// The denomination comes from the prefab name and is compared with the level maximum
			// as integers.
			if(int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel-1].ld1[0]))
			{
				thisChip.isOn = false;

			}

		}
	}
	
	void ResetChips() {
		chipPosition = new Vector2 (-360, 0);
		for (int i = 0; i < chipContainer.GetComponent <Transform>().childCount; ++i)
			Destroy (chipContainer.GetComponent <Transform>().GetChild (i).gameObject);
	}
}
