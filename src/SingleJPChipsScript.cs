/*
 * Sets the chip value used by the bet buttons when a chip is left-clicked, choosing it by the
 * chip's GameObject name, and plays a sound on hover.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SingleJPChipsScript : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler
{

    public AudioClip clip;
    #region IPointerDownHandler implementation

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {       
			// A name not listed leaves the previously selected chip unchanged, and the bet buttons
			// treat a value of 0 as no chip chosen.
			switch (gameObject.name) {
			case "Toggle00":
				SingleJPMainScript.chipSelected = 1;
				break;
			case "Toggle0":
				SingleJPMainScript.chipSelected = 2;
				break;
			case "Toggle1":
				SingleJPMainScript.chipSelected = 5;
				break;
			case "Toggle2":
				SingleJPMainScript.chipSelected = 10;
				break;
			case "Toggle3":
				SingleJPMainScript.chipSelected = 25;
				break;
			case "Toggle4":
				SingleJPMainScript.chipSelected = 50;
				break;
			case "Toggle5":
				SingleJPMainScript.chipSelected = 100;
				break;
			case "Toggle6":
				SingleJPMainScript.chipSelected = 500;
				break;
			case "Toggle7":
				SingleJPMainScript.chipSelected = 1000;
				break;
			}
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
    #endregion
}
