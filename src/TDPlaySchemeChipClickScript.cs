/*
 * Handles a click on a chip toggle in the play-scheme row. It records the toggle's on/off state in
 * the chip's m_chipON_OFF slot, or forces the toggle off when the balance is too low. Either way
 * it then refreshes the chip panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TDPlaySchemeChipClickScript: MonoBehaviour, IPointerClickHandler {	
	
	public void OnPointerClick(PointerEventData eventData) {
		// Reads the denomination from the object name with trailing "(Clone)" characters trimmed,
		// so "500(Clone)" becomes 500. TrimEnd strips any of those characters, so the name must
		// otherwise be digits.
		int chip = int.Parse (gameObject.name.TrimEnd (new char[]{ '(', 'C', 'l', 'o', 'n', 'e', ')' }));
		// Strictly less than the balance, so a chip equal to the balance is refused.
		if (chip < Globals.UserMoney) {

			// Denominations map in ascending order to slots 0 to 9; any other value leaves the
			// flags unchanged.
			switch (chip) {
			case 1:
				Globals.m_chipON_OFF [0] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 10:
				Globals.m_chipON_OFF [1] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 50:
				Globals.m_chipON_OFF [2] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 100:
				Globals.m_chipON_OFF [3] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 500:
				Globals.m_chipON_OFF [4] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 1000:
				Globals.m_chipON_OFF [5] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 5000:
				Globals.m_chipON_OFF [6] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 10000:
				Globals.m_chipON_OFF [7] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 25000:
				Globals.m_chipON_OFF [8] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 100000:
				Globals.m_chipON_OFF [9] = gameObject.GetComponent<Toggle>().isOn;
				break;
			}
		} else {
			MessageBox.Show ("You Don't have enough balance to use this Chip!!");
			gameObject.GetComponent<Toggle>().isOn = false;

		}

		// Runs in both branches, so the panel always reflects the final toggle state.
		StartCoroutine(ThreeDiceChipScript.objTDChipScript.updatePanel (false));

	}
	

}
