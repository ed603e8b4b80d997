/*
 * Moves keyboard focus between input fields. Up arrow or Shift+Tab selects the field's upward
 * Selectable, and Down arrow or plain Tab selects its downward one. All of this uses the
 * EventSystem stored in a static field at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NavigationPlus : MonoBehaviour
{
    public static EventSystem eventSystem;

    private void Start()
    {
        eventSystem = EventSystem.current;
    }

    private void Update()
    {
        // Set every frame, so any other script that hides the cursor is overridden on the next
        // frame.
        Cursor.visible = true;

        // The arrow checks use GetKey, so holding an arrow steps focus once per frame, while Tab
        // uses GetKeyDown and steps once per press.
        if (Input.GetKey(KeyCode.UpArrow) || ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) && Input.GetKeyDown(KeyCode.Tab)))
            NavigateToUp(eventSystem.currentSelectedGameObject);
        else if (Input.GetKey(KeyCode.DownArrow) || (Input.GetKeyDown(KeyCode.Tab) && (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))))
            NavigateToDown(eventSystem.currentSelectedGameObject);
    }

    private void NavigateToUp(GameObject navigateTo)
    {
        try
        {
            // The neighbour is looked up from the selected object's InputField, and the null check
            // covers the case where nothing is selected.
            if(navigateTo != null && navigateTo.GetComponent<InputField>().FindSelectableOnUp())
                eventSystem.SetSelectedGameObject(navigateTo.GetComponent<InputField>().FindSelectableOnUp().gameObject);
        }
        catch (System.NullReferenceException)
        {
        }
    }

    private void NavigateToDown(GameObject navigateTo)
    {
        try
        {
            if (navigateTo != null && navigateTo.GetComponent<InputField>().FindSelectableOnDown())
                eventSystem.SetSelectedGameObject(navigateTo.GetComponent<InputField>().FindSelectableOnDown().gameObject);
        }
        catch (System.NullReferenceException)
        {
        }
    }
}
