/*
 * Handles one chip toggle in the play-scheme panel. It reads the denomination from the object's
 * name and stores the toggle state in the Globals.m_chipON_OFF slot for that value (1 goes to slot
 * 0, up to 100000 in slot 9). If the balance is too low, the toggle is forced off instead. It then
 * refreshes the chip panel through ABChipScript.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ABPlaySchemeChipClickScript : MonoBehaviour, IPointerClickHandler
{

	public void OnPointerClick(PointerEventData eventData)
	{
		// TrimEnd strips any trailing characters from this set, so "100(Clone)" becomes "100".
		int value = int.Parse(this.gameObject.name.TrimEnd(new char[]{'(','C','l','o','n','e',')'}));

		// The balance must be strictly greater than the chip value; an equal balance is refused.
		// Values not in the switch change nothing but still refresh the panel.
		if(value < Globals.UserMoney)
		{
			switch (value)
			{
			case 1:
				Globals.m_chipON_OFF[0] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 10:
				Globals.m_chipON_OFF[1] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 50:
				Globals.m_chipON_OFF[2] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 100:
				Globals.m_chipON_OFF[3] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 500:
				Globals.m_chipON_OFF[4] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 1000:
				Globals.m_chipON_OFF[5] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 5000:
				Globals.m_chipON_OFF[6] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 10000:
				Globals.m_chipON_OFF[7] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 25000:
				Globals.m_chipON_OFF[8] = gameObject.GetComponent<Toggle>().isOn;
				break;
			case 100000:
				Globals.m_chipON_OFF[9] = gameObject.GetComponent<Toggle>().isOn;
				break;
			}
		}
		else
		{
			MessageBox.Show("You Don't have enough balance to use this Chip!!");
			gameObject.GetComponent<Toggle>().isOn = false;
		}
		
		StartCoroutine(ABChipScript.thisObj.updatePanel(false));
	}


}
