/*
 * Sets the shared chip value when a chip toggle is left-clicked, choosing it from the toggle's
 * object name, and enlarges the chip on hover in desktop layouts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TrippleJPChipsToggleScript : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerEnterHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			// Desktop and mobile have different chip sets; Toggle3 and Toggle4 give different
			// values on each, and an unknown name leaves the chip unchanged.
			if (!Globals.isMobile)
			{
				string name;
				switch (name = base.gameObject.name)
				{
				case "Toggle0":
					TrippleJPMainScript.chipSelected = 2;
					return;
				case "Toggle1":
					TrippleJPMainScript.chipSelected = 5;
					return;
				case "Toggle2":
					TrippleJPMainScript.chipSelected = 10;
					return;
				case "Toggle3":
					TrippleJPMainScript.chipSelected = 25;
					return;
				// Toggle00 is the smallest chip, and only desktop has it.
				case "Toggle00":
					TrippleJPMainScript.chipSelected = 1;
					return;
				case "Toggle4":
					TrippleJPMainScript.chipSelected = 50;
					return;
				case "Toggle5":
					TrippleJPMainScript.chipSelected = 100;
					return;
				case "Toggle6":
					TrippleJPMainScript.chipSelected = 500;
					return;
				case "Toggle7":
					TrippleJPMainScript.chipSelected = 1000;
					return;
				default:
					return;
				}
			}
			else
			{
				string name;
				switch (name = base.gameObject.name)
				{
				case "Toggle0":
					TrippleJPMainScript.chipSelected = 2;
					return;
				case "Toggle1":
					TrippleJPMainScript.chipSelected = 5;
					return;
				case "Toggle2":
					TrippleJPMainScript.chipSelected = 10;
					return;
				case "Toggle3":
					TrippleJPMainScript.chipSelected = 50;
					return;
				case "Toggle4":
					TrippleJPMainScript.chipSelected = 100;
					return;
				default:
					return;
				}
			}
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// The clip plays on hover on every platform; the 1.1 scale applies to desktop only and is
		// not reset in this class.
		base.GetComponent<AudioSource>().PlayOneShot(this.clip);
		if (!Globals.isMobile)
		{
			base.GetComponent<Transform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}
	}

	public AudioClip clip;
}
