/*
 * Handles presses on the three bet-type toggles: on a left click it notifies the left panel and,
 * when gameFlag is set, refreshes every bet button of the type named by the pressed object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TrippleJPOnToggleClickScript : MonoBehaviour, IPointerDownHandler {

	public static bool	togleClick;
	public void OnPointerDown (PointerEventData eventData) {
		
		// Set for any pointer button, before the left-button check; nothing here clears it.
		togleClick = true;
		if (eventData.button == PointerEventData.InputButton.Left) {
			TrippleJPLeftPanelScript.leftPanelScript.ButtonClick ();
			// The object's name picks which button set to refresh; each return skips the later
			// name checks.
			if (gameObject.name == "SingleToggle") {
				if(TrippleJPLeftPanelScript.gameFlag)
				{
					for (int i = 0; i < TrippleJPMainScript.mainScript.singleBetButtons.Length; i++) {
						TrippleJPMainScript.mainScript.singleBetButtons [i].GetComponent<TrippleJPSingleBetButtonScript> ().GUIUpdate ();
					}
				}
				return;
			}
			if (gameObject.name == "DoubleToggle") {
				if(TrippleJPLeftPanelScript.gameFlag)
				{
					for (int i = 0; i < TrippleJPMainScript.doubleBetButtons.Length; i++) {
						TrippleJPMainScript.doubleBetButtons [i].GetComponent<TrippleJPDoubleBetButtonsScript> ().GUIUpdate ();
					}
				}
				return;
			}
			if (gameObject.name == "TrippleToggle") {
				if(TrippleJPLeftPanelScript.gameFlag)
				{
					for (int i = 0; i < TrippleJPMainScript.trippleBetButtons.Length; i++) {
						TrippleJPMainScript.trippleBetButtons [i].GetComponent<TrippleJPBetButtonScript> ().GUIUpdate ();
					}
				}
			}
		}
	}
}
