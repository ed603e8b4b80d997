/*
 * Moves keyboard focus between input fields while DerbyMainScript.eventFlag is set. Update reads
 * the arrow keys and Tab each frame and passes the currently selected object to one of four
 * helpers. Each helper asks that object's InputField for its neighbour in one direction and
 * selects it through DerbyMainScript.eventSystem only when the neighbour exists and is
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DerbyNavigation : MonoBehaviour {

	void Update () {

		if (DerbyMainScript.eventFlag) {

			// && binds tighter than ||, so this reads as Left Arrow, or Shift held with Tab
			// pressed; it is tested before the plain Tab branch so Shift+Tab moves left, not
			// right.
			if (Input.GetKeyDown (KeyCode.LeftArrow)|| Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Tab)) {
				NavigateToLeft (DerbyMainScript.eventSystem.currentSelectedGameObject);
            } else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Tab)) {
				NavigateToRight (DerbyMainScript.eventSystem.currentSelectedGameObject);
			}else if (Input.GetKeyDown(KeyCode.UpArrow)) {
				NavigateToUp (DerbyMainScript.eventSystem.currentSelectedGameObject);
			}else if (Input.GetKeyDown(KeyCode.DownArrow)) {
				NavigateToDown (DerbyMainScript.eventSystem.currentSelectedGameObject);
			}

		}

	}

	private void NavigateToLeft (GameObject navigateFrom) {

		// The selected object must carry an InputField, because GetComponent's result is used
		// without a check; a non-interactable neighbour leaves the selection unchanged.
		if (navigateFrom != null && navigateFrom.GetComponent<InputField>().FindSelectableOnLeft () != null) {
			if (navigateFrom.GetComponent<InputField>().FindSelectableOnLeft ().interactable) {
				DerbyMainScript.eventSystem.SetSelectedGameObject (navigateFrom.GetComponent<InputField>().FindSelectableOnLeft ().gameObject);
			}
		}
    }

	/// <summary>
	/// Same rule as NavigateToLeft, and the Up and Down helpers below follow it too.
	/// </summary>
	private void NavigateToRight (GameObject navigateFrom) {

		if (navigateFrom != null && navigateFrom.GetComponent<InputField>().FindSelectableOnRight () != null) {
			if (navigateFrom.GetComponent<InputField>().FindSelectableOnRight ().interactable) {
				DerbyMainScript.eventSystem.SetSelectedGameObject (navigateFrom.GetComponent<InputField>().FindSelectableOnRight ().gameObject);
			}
		}
    }

    private void NavigateToUp (GameObject navigateFrom) {

		if (navigateFrom != null && navigateFrom.GetComponent<InputField>().FindSelectableOnUp () != null) {
			if (navigateFrom.GetComponent<InputField>().FindSelectableOnUp ().interactable) {
				DerbyMainScript.eventSystem.SetSelectedGameObject (navigateFrom.GetComponent<InputField>().FindSelectableOnUp ().gameObject);
			}
		}
    }

    private void NavigateToDown (GameObject navigateFrom) {

		if (navigateFrom != null && navigateFrom.GetComponent<InputField>().FindSelectableOnDown () != null) {
			if (navigateFrom.GetComponent<InputField>().FindSelectableOnDown ().interactable) {
				DerbyMainScript.eventSystem.SetSelectedGameObject (navigateFrom.GetComponent<InputField>().FindSelectableOnDown ().gameObject);
			}
		}
    }
}
