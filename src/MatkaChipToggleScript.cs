/*
 * Chip picker for a Matka table: pressing an interactable Toggle stores the chip value tied to
 * that toggle's GameObject name in the static MatkaMainScript.ChipSelected, and hovering plays the
 * chip sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MatkaChipToggleScript : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler
{
    public AudioSource chipAudio;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameObject.GetComponent<Toggle>().interactable == true)
        {
            string name = gameObject.name;
            // Names Toggle0 to Toggle8 map to 1, 2, 5, 10, 20, 30, 40, 50 and 75. Any other name,
            // or a press on a non-interactable toggle, leaves the current chip unchanged.
            switch (name)
            {
                case "Toggle0":
                    MatkaMainScript.ChipSelected = 1; 
                    break;

                case "Toggle1":
                    MatkaMainScript.ChipSelected = 2;
                    break;

                case "Toggle2":
                    MatkaMainScript.ChipSelected = 5;
                    break;

                case "Toggle3":
                    MatkaMainScript.ChipSelected = 10;
                    break;

                case "Toggle4":
                    MatkaMainScript.ChipSelected = 20;
                    break;

                case "Toggle5":
                    MatkaMainScript.ChipSelected = 30;
                    break;

                case "Toggle6":
                    MatkaMainScript.ChipSelected = 40;
                    break;
                case "Toggle7":
                    MatkaMainScript.ChipSelected = 50;
                    break;
                case "Toggle8":
                    MatkaMainScript.ChipSelected = 75; 
                    break;
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Plays on every hover, whether or not the toggle is interactable.
        chipAudio.Play();
    }
}
