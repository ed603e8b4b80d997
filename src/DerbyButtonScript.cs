/*
 * Routes pointer events on a UI button to a shared main script. Hovering an interactable button
 * publishes a keyboard-shortcut or label string through DerbyMainScript's static tooltip fields,
 * and leaving clears the tooltip flag. A left click on an interactable button calls the matching
 * action on DerbyMainScript.mainScript. ButtonName, set per button instance, picks the branch in
 * both switches.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DerbyButtonScript : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler, UnityEngine.EventSystems.IEventSystemHandler, UnityEngine.EventSystems.IPointerEnterHandler, UnityEngine.EventSystems.IPointerExitHandler
{
	/// <summary>
	/// Picks the case in both switches. Lobby, History and Main show a tooltip on hover but have no
	/// click case, so clicking them calls nothing here.
	/// </summary>
	public Buttons ButtonName;
	public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
	{
		// Disabled buttons publish no tooltip, and the current showTooltip value is left as it
		// was.
		if (GetComponent<Button>().interactable)
		{
			switch (ButtonName)
			{
				case Buttons.Next:
					DerbyMainScript.tooltipText = "Alt + N";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Box:
					DerbyMainScript.tooltipText = "Alt + B";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Add:
					DerbyMainScript.tooltipText = "Alt + A";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.LP:
					DerbyMainScript.tooltipText = "Alt + P";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Print:
					DerbyMainScript.tooltipText = "F2";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Clear:
					DerbyMainScript.tooltipText = "F5";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.AdvGame:
					DerbyMainScript.tooltipText = "F6";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.CanTran:
					DerbyMainScript.tooltipText = "F7";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Reprint:
					DerbyMainScript.tooltipText = "F9";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Lobby:
					DerbyMainScript.tooltipText = "Alt + L";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.History:
					DerbyMainScript.tooltipText = "Alt + H";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Main:
					DerbyMainScript.tooltipText = "Alt + M";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Scheme:
					DerbyMainScript.tooltipText = "Scheme";
					DerbyMainScript.showTooltip = true;
					break;
				case Buttons.Play:
					DerbyMainScript.tooltipText = "Play";
					DerbyMainScript.showTooltip = true;
					break;
			}
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		// Clears the flag whether or not the button is interactable; tooltipText keeps its last
		// string.
		DerbyMainScript.showTooltip = false;
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		// Only left clicks on interactable buttons act; right or middle clicks return without
		// touching the tooltip flag.
		if (GetComponent<Button>().interactable && eventData.button == PointerEventData.InputButton.Left)
		{
			switch (ButtonName)
			{
				case Buttons.Next:
					DerbyMainScript.mainScript.NextButtonClick();
					break;
				case Buttons.Box:
					DerbyMainScript.mainScript.BoxButtonClick();
					break;
				case Buttons.Add:
					DerbyMainScript.mainScript.AddToCart();
					break;
				case Buttons.LP:
					DerbyMainScript.mainScript.LPButtonClick();
					break;
				case Buttons.Print:
					{
						DerbyMainScript.mainScript.Print();
						break;
					}
				case Buttons.Clear:
					// Clear needs both the button's own interactable state and
					// Globals.boolInteractable, which the countdown sets false once the last five
					// seconds begin.
					if (Globals.boolInteractable)
					{
						DerbyMainScript.mainScript.ClearAll();
					}
					break;
				case Buttons.AdvGame:
					DerbyMainScript.mainScript.AdvanceGameButtonClick();
					break;
				case Buttons.Scheme:
					DerbyMainScript.mainScript.SchemeButtonClick();
					break;
				case Buttons.Play:
					DerbyMainScript.mainScript.Play();
					break;
			}
			// Hides the tooltip after every accepted left click, including for ButtonName values
			// with no click case.
			DerbyMainScript.showTooltip = false;
		}
	}
}
