/*
 * Records whether a clicked chip toggle is switched on in the shared chip on/off flags, refusing
 * any chip not below the balance, then asks the chip bar to rebuild from those flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BacarratPlaySchemeChipClickScript : MonoBehaviour, IPointerClickHandler
{
	public bool m_click;

	public void OnPointerClick(PointerEventData eventData)
	{

		// TrimEnd strips trailing characters from the listed set, so a clone named "500(Clone)"
		// parses as 500; digits are never stripped.
		int chip = int.Parse (this.gameObject.name.TrimEnd ('(',  'C', 'l', 'o', 'n', 'e', ')'));
		// Strict comparison: with a balance of 500 the 500 chip is refused and its toggle is
		// forced off.
		if (chip < Globals.UserMoney) {
			// Each accepted value maps to its slot 0–9 in ascending order; any other value changes
			// no flag.
			switch (chip) { 
			case 1:
				Globals.m_chipON_OFF [0] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 10:
				Globals.m_chipON_OFF [1] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 50:
				Globals.m_chipON_OFF [2] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 100:
				Globals.m_chipON_OFF [3] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 500:
				Globals.m_chipON_OFF [4] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 1000:
				Globals.m_chipON_OFF [5] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 5000:
				Globals.m_chipON_OFF [6] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 10000:
				Globals.m_chipON_OFF [7] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 25000:
				Globals.m_chipON_OFF [8] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			case 100000:
				Globals.m_chipON_OFF [9] = this.gameObject.GetComponent<Toggle> ().isOn;
				break;
			}
		} else {
			MessageBox.Show ("You Don't have enough balance to use this Chip!");
			this.gameObject.GetComponent<Toggle> ().isOn = false;
		}
		StartCoroutine( BaccaratChipScript.obj.ChipUpdate(false));
	}

}
