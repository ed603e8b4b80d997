/*
 * Sets the shared chip value STMainScript.chipSelected from the GameObject name of the pressed
 * chip toggle, and plays a sound when the pointer enters. Only left presses change the value.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class STChipsScript : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler
{
	public AudioClip clip;

	public void OnPointerDown(PointerEventData eventData)
	{
		if (eventData.button != PointerEventData.InputButton.Left)
		{
			return;
		}
		if (!Globals.isMobile)
		{
			// Desktop and mobile map the same toggle names to the same values. For example,
			// "Toggle3" sets 20. A name not listed leaves the current chip unchanged.
			switch (base.gameObject.name)
			{
			case "Toggle00":
				STMainScript.chipSelected = 1;
				break;
			case "Toggle0":
				STMainScript.chipSelected = 2;
				break;
			case "Toggle1":
				STMainScript.chipSelected = 5;
				break;
			case "Toggle2":
				STMainScript.chipSelected = 10;
				break;
			case "Toggle3":
				STMainScript.chipSelected = 20;
				break;
			case "Toggle4":
				STMainScript.chipSelected = 30;
				break;
			case "Toggle5":
				STMainScript.chipSelected = 40;
				break;
			case "Toggle6":
				STMainScript.chipSelected = 50;
				break;
			case "Toggle7":
				STMainScript.chipSelected = 75;
				break;
			}
			return;
		}
		switch (base.gameObject.name)
		{
		case "Toggle00":
			STMainScript.chipSelected = 1;
			break;
		case "Toggle0":
			STMainScript.chipSelected = 2;
			break;
		case "Toggle1":
			STMainScript.chipSelected = 5;
			break;
		case "Toggle2":
			STMainScript.chipSelected = 10;
			break;
		case "Toggle3":
			STMainScript.chipSelected = 20;
			break;
		case "Toggle4":
			STMainScript.chipSelected = 30;
			break;
		case "Toggle5":
			STMainScript.chipSelected = 40;
			break;
		case "Toggle6":
			STMainScript.chipSelected = 50;
			break;
		case "Toggle7":
			STMainScript.chipSelected = 75;
			break;
		}
	}

	/// <summary>
	/// Plays the clip on hover, regardless of whether the chip is selected.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
