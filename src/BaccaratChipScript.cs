/*
 * Rebuilds the chip bar by destroying its children and cloning each enabled chip toggle into the
 * container's toggle group at 75-unit steps, switching on the saved selection and setting the
 * selected chip value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BaccaratChipScript : MonoBehaviour {
	public Transform chipContainer;
	public Toggle[] chips;

	private static Vector2 chipPosition = new Vector2 (0, 0);
	public static BaccaratChipScript obj;

	private const int space = 75;
	private int m_numCoins;
	private void OnEnable()
	{
		obj = this;
    }
	/// <summary>
	/// On the first run, chips above the level's first limit are switched off instead of shown;
	/// shown chips are placed at -360, -285, -210 and onward.
	/// </summary>
	public  IEnumerator ChipUpdate(bool isFirstTimeStarted)
	{
		ResetChipPosition ();
		for (int cntr = 0; cntr < 10; cntr++) {
			if (isFirstTimeStarted && int.Parse (chips[cntr].gameObject.name) > int.Parse(Globals.limit[Globals.currentGameLevel-1].ld1[0])){
				Globals.m_chipON_OFF [cntr] = false;
			}else if (Globals.m_chipON_OFF [cntr]) {
				Toggle obj = Object.Instantiate (chips [cntr]) as Toggle;
				obj.transform.SetParent (chipContainer,false);
				obj.group = (this.chipContainer.GetComponent ("ToggleGroup") as ToggleGroup);
				obj.transform.localPosition = chipPosition;
				chipPosition = new Vector2 (chipPosition.x + space, 0);
				if (Globals.m_selectedChipIndex == cntr) {
					obj.isOn = true;
					BaccaratMainScript.chipSelected = Globals.m_Chipvalue[Globals.m_selectedChipIndex];
				}
			}
		}
		// All work happens before this single yield, so it is done by the time StartCoroutine
		// returns.
		yield return null;
	}

	private void ResetChipPosition()
	{
		chipPosition = new Vector2 (-360, 0);
		// Destroy is deferred, so childCount stays fixed while the loop runs.
		for (int cntr = 0; cntr < chipContainer.GetComponent ("Transform").GetComponent<Transform> ().childCount; cntr++) {
			GameObject.Destroy (chipContainer.GetComponent ("Transform").GetComponent<Transform> ().GetChild (cntr).gameObject);
		}
	}
}
