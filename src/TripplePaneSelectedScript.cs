/*
 * Switches the triple-bet board between its ten panes of one hundred numbers. A left click on a
 * pane toggle stores that pane's hundreds offset in TrippleBetButtonScript.paneSelected, and every
 * triple bet button then works out which cell it stands for and redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TripplePaneSelectedScript : MonoBehaviour, IPointerDownHandler
{
    public static bool m_tripplepaneltoggle;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Set before the interactable check, so the flag is raised even while betting is closed.
        m_tripplepaneltoggle = true;
        if (!Globals.boolInteractable)
        {
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Left)
        {
            string val = gameObject.name;
            // The toggle's name picks the offset, for example Toggle3 gives 300; any other name
            // leaves paneSelected unchanged, but the buttons are still refreshed.
            switch (val)
            {
                case "Toggle0":
                    TrippleBetButtonScript.paneSelected = 0;
                    break;
                case "Toggle1":
                    TrippleBetButtonScript.paneSelected = 100;
                    break;
                case "Toggle2":
                    TrippleBetButtonScript.paneSelected = 200;
                    break;
                case "Toggle3":
                    TrippleBetButtonScript.paneSelected = 300;
                    break;
                case "Toggle4":
                    TrippleBetButtonScript.paneSelected = 400;
                    break;
                case "Toggle5":
                    TrippleBetButtonScript.paneSelected = 500;
                    break;
                case "Toggle6":
                    TrippleBetButtonScript.paneSelected = 600;
                    break;
                case "Toggle7":
                    TrippleBetButtonScript.paneSelected = 700;
                    break;
                case "Toggle8":
                    TrippleBetButtonScript.paneSelected = 800;
                    break;
                case "Toggle9":
                    TrippleBetButtonScript.paneSelected = 900;
                    break;
            }

            OnToggleClickScript.togleClick = false;

            // GUIUpdate rebuilds each button's cell number from its name plus the new offset, so
            // this refresh is what moves the board to the chosen pane.
            for (int i = 0; i < TripleMainScript.trippleBetButtons.Length; i++)
            {
                TripleMainScript.trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
            }
        }
    }
}
