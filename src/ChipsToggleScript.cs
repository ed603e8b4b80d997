/*
 * Chip buttons: a left-button press sets TripleMainScript.chipSelected from the pressed object's
 * name, and pointer enter plays a sound and, off mobile, enlarges the button. The name-to-value
 * table depends on Globals.isMobile, so the same object name can give different values on the two
 * platforms.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChipsToggleScript : MonoBehaviour , IPointerDownHandler , IPointerEnterHandler {

    public AudioClip clip;

	public void OnPointerDown(PointerEventData eventData)
    {
        // Right and middle presses are ignored, so they leave the current selection as it was.
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if(!Globals.isMobile)
            {
                // Desktop table of nine names, for example "Toggle4" gives 30; a name not listed
                // leaves chipSelected unchanged.
                switch (gameObject.name)
                {
                    case "Toggle00":
                        TripleMainScript.chipSelected = 1;
                        break;
                    case "Toggle0":
                        TripleMainScript.chipSelected = 2;
                        break;
                    case "Toggle1":
                        TripleMainScript.chipSelected = 5;
                        break;
                    case "Toggle2":
                        TripleMainScript.chipSelected = 10;
                        break;
                    case "Toggle3":
                        TripleMainScript.chipSelected = 20;
                        break;
                    case "Toggle4":
                        TripleMainScript.chipSelected = 30;
                        break;
                    case "Toggle5":
                        TripleMainScript.chipSelected = 40;
                        break;
                    case "Toggle6":
                        TripleMainScript.chipSelected = 50;
                        break;
                    case "Toggle7":
                        TripleMainScript.chipSelected = 75;
                        break;
                }
            }
            else
            {
                // The mobile table has five names and other values for the shared ones: "Toggle3"
                // gives 50 here but 20 on desktop, and "Toggle00" has no case, so it changes
                // nothing.
                switch (gameObject.name)
                {
                    case "Toggle0":
                        TripleMainScript.chipSelected = 2;
                        break;
                    case "Toggle1":
                        TripleMainScript.chipSelected = 5;
                        break;
                    case "Toggle2":
                        TripleMainScript.chipSelected = 10;
                        break;
                    case "Toggle3":
                        TripleMainScript.chipSelected = 50;
                        break;
                    case "Toggle4":
                        TripleMainScript.chipSelected = 100;
                        break;
                }
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Needs an AudioSource on this object, which is looked up again on every enter.
        GetComponent<AudioSource>().PlayOneShot(clip);
        if(!Globals.isMobile)
        {
            // Scale becomes 1.1 on each axis, and nothing in this class sets it back.
            GetComponent<Transform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
    }
}
