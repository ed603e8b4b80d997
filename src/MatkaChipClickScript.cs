/*
 * Makes a chip button select its value. A click sets MatkaMainScript.ChipSelected from the
 * object's name and records the chip's slot in Globals.matka_selectedChipIndex. Hovering plays a
 * sound and, off mobile, enlarges the chip.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This class implements ClickEvent on ChipButton.
/// </summary>
public class MatkaChipClickScript : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public AudioClip clip;
    /// <summary>
    /// The method overrides the IPointerClicked method to process the toggle changing event.
    /// </summary>
    /// <param name="eventData">Event data of chip click.</param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // TrimEnd removes any trailing characters found in "(Clone)", so a clone named "10(Clone)"
        // parses as 10; any other non-integer name throws.
        MatkaMainScript.ChipSelected = int.Parse(gameObject.name.TrimEnd("(Clone)".ToCharArray()));
        // Maps values 1, 2, 5, 10, 20, 30, 40, 50, 75 and 100 to slots 0-9; any other value leaves
        // the index unchanged.
        switch (MatkaMainScript.ChipSelected)
        {
            case 1:
                Globals.matka_selectedChipIndex = 0;
                break;
            case 2:
                Globals.matka_selectedChipIndex = 1;
                break;
            case 5:
                Globals.matka_selectedChipIndex = 2;
                break;
            case 10:
                Globals.matka_selectedChipIndex = 3;
                break;
            case 20:
                Globals.matka_selectedChipIndex = 4;
                break;
            case 30:
                Globals.matka_selectedChipIndex = 5;
                break;
            case 40:
                Globals.matka_selectedChipIndex = 6;
                break;
            case 50:
                Globals.matka_selectedChipIndex = 7;
                break;
            case 75:
                Globals.matka_selectedChipIndex = 8;
                break;
            case 100:
                Globals.matka_selectedChipIndex = 9;
                break;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
        // Scale goes to 1.1 on enter and back to 1 on exit.
        if (!Globals.isMobile)
            GetComponent<Transform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!Globals.isMobile)
            GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
    }
}
