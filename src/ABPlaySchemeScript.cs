/*
 * Rebuilds the row of ten chip toggles. Old children are destroyed, then each prefab is placed
 * left to right from x -340 in steps of ABChipScript.space. Each chip takes its saved on/off
 * state, and any chip above the current level's first ld1 limit is forced off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ABPlaySchemeScript : MonoBehaviour {

	public Toggle[] chips;
	public Transform chipContainer;
	/// <summary>
	/// Static, so every instance of this script shares one layout cursor.
	/// </summary>
	static Vector2 chipPosition;

	public void PlaySchemeUpdate()
	{
		ResetChips();
		Toggle tmpChip = null;
		for(int i=0; i<10; i++)
		{
			tmpChip = Instantiate(chips[i]);
			tmpChip.gameObject.transform.SetParent(chipContainer, false);
			tmpChip.transform.localPosition = chipPosition;
			tmpChip.isOn = Globals.m_chipON_OFF[i];
			chipPosition = new Vector2( chipPosition.x + ABChipScript.space, 0f);

			// currentGameLevel is 1-based, hence the minus one.
			if(int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit [Globals.currentGameLevel - 1].ld1[0]))
			{
				tmpChip.isOn = false;
			}
		}
	}
	 
	void ResetChips()
	{
		chipPosition = new Vector2(-340f, 0);
		for(int i = 0;i<chipContainer.GetComponent<Transform>().childCount;i++)
		{
			Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
		}
	}
}
