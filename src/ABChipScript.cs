/*
 * Rebuilds the chip bar. updatePanel clears the container, instantiates each enabled chip prefab
 * into its ToggleGroup from left to right, and turns on the selected chip. On a first-time call it
 * also disables any chip whose name, read as a value, is above the current level's limit.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ABChipScript : MonoBehaviour
{
	public Transform chipContainer;

	public Toggle[] chips;

	public static readonly int space = 80;

	private static Vector2 chipPosition = new Vector2(0f, 0f);

	public static ABChipScript thisObj;

	private void OnEnable()
	{
		thisObj = this;
	}

	public IEnumerator updatePanel(bool isFirstTimeStarted)
	{
		ResetChipPosition();
		// Expects at least ten chip prefabs. Positions start at -360 and step by 80, so ten
		// enabled chips span -360 to 360.
		for (int i = 0; i < 10; i++)
		{
			if (isFirstTimeStarted && int.Parse(chips[i].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld1[0]))
			{
				Globals.m_chipON_OFF[i] = false;
			}
			else if (Globals.m_chipON_OFF[i])
			{
				Toggle toggle = Object.Instantiate(chips[i]);
				toggle.transform.SetParent(chipContainer, worldPositionStays: false);
				toggle.group = chipContainer.GetComponent<ToggleGroup>();
				toggle.transform.localPosition = chipPosition;
				chipPosition = new Vector2(chipPosition.x + (float)space, 0f);
				if (Globals.m_selectedChipIndex == i)
				{
					toggle.isOn = true;
					ABMainScript.ChipSelected = Globals.m_Chipvalue[Globals.m_selectedChipIndex];
				}
			}
		}
		yield return null;
	}

	private void ResetChipPosition()
	{
		chipPosition = new Vector2(-360f, 0f);
		for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so childCount stays the same while this
			// loop runs.
			Object.Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
		}
	}
}
