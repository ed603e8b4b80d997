/*
 * Handles a click on a chip toggle in the Matka chip panel. The chip's value is read from its
 * GameObject name. If the balance allows it, the toggle's on/off state is copied into the matching
 * slot of Globals.matka_chipON_OFF; otherwise a message is shown and the toggle is forced off. The
 * chip panel is refreshed after every click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MatkaPlaySchemeChipClickScript : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        // TrimEnd removes any trailing characters from the given set, which strips the "(Clone)"
        // suffix left by Instantiate, so "50(Clone)" becomes "50". A name that still isn't numeric
        // makes int.Parse throw.
        int buttonAmt = int.Parse(gameObject.name.TrimEnd('(', 'C', 'l', 'o', 'n', 'e', ')'));
        
        // The check is strictly less-than, so a chip whose value equals the balance goes to the
        // refusal branch.
        if (buttonAmt < Globals.UserMoney)
        {
            // Chip values 1, 2, 5, 10, 20, 30, 40, 50, 75 and 100 map in order to slots 0–9. Any
            // other value records nothing.
            switch (buttonAmt)
            {
                case 1:
                    Globals.matka_chipON_OFF[0] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 2:
                    Globals.matka_chipON_OFF[1] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 5:
                    Globals.matka_chipON_OFF[2] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 10:
                    Globals.matka_chipON_OFF[3] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 20:
                    Globals.matka_chipON_OFF[4] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 30:
                    Globals.matka_chipON_OFF[5] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 40:
                    Globals.matka_chipON_OFF[6] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 50:
                    Globals.matka_chipON_OFF[7] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 75:
                    Globals.matka_chipON_OFF[8] = gameObject.GetComponent<Toggle>().isOn;
                    break;
                case 100:
                    Globals.matka_chipON_OFF[9] = gameObject.GetComponent<Toggle>().isOn;
                    break;
            }
        }
        else
        {
            MessageBox.Show("You Don't have enough balance to use this Chip!!");
            gameObject.GetComponent<Toggle>().isOn = false;
        }

        // The refresh runs after both branches, so the panel shows a chip that was forced off.
        StartCoroutine(MatkaChipScript.objMatkaChipScript.updatePanel(false));
    }
}
