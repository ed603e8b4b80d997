/*
 * Drives keyboard control of the lottery screen each frame: arrow keys and Tab move focus between
 * input fields of the bet table, letters A to J switch sub-game toggles, and configurable keys
 * call TableLottery actions. Update runs the three handlers in a fixed order, and each one returns
 * early when its static flag is true, so other code can mute a handler by setting that flag.
 * Navigate reads the EventSystem's current selection, finds the next input field in the chosen
 * direction, wraps around at table edges, and selects it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System;

public class LotteryButtonNevigation : MonoBehaviour
{
    /// <summary>
    /// Working result of Navigate; it is cleared at the start of each call and ends as the field
    /// that gets focus, or null.
    /// </summary>
    public Selectable selectableFound;
    /// <summary>
    /// Last cell visited by Navigate's edge walk; focus wraps to that cell.
    /// </summary>
    public Selectable preSelectable;
    public static bool keybord_isListening = false;
    // Hotkey assignments
    public Toggle[] SubgameSeries;
    public Toggle[] MainGameSeries;
    /// <summary>
    /// When true, SubgameNevigation also returns early, alongside SUB_GAME_NAVGATION.
    /// </summary>
    public static bool BLOCK_BUTTON_NEVIGATION = false;
    /// <summary>
    /// Set true to stop arrow and Tab focus movement; false lets it run.
    /// </summary>
    public static bool KEYBOARD_FOR_NAVAGATON = false;

    public static bool SUB_GAME_NAVGATION=false;

    /// <summary>
    /// Set true to stop the TableLottery hotkeys in ButtonCallNevigation.
    /// </summary>
    public static bool BUTTON_CALL_NVAGATION = false;

    /// <summary>
    /// Keys bound to TableLottery actions, set per instance in the Inspector.
    /// </summary>
    public KeyCode playBtn;
    public KeyCode clearBtn;
    public KeyCode CancelBtn;
    public KeyCode ReprintBtn;
    public KeyCode AdvBtn;
    public KeyCode InfoBtn;
    public KeyCode ResultBtn;
    

    /// <summary>
    /// Per frame, focus movement runs first, then the sub-game letters, then the action hotkeys,
    /// and all three read the same frame's key state.
    /// </summary>
    void Update()
    {
        KeyboradNevigationsForTable();
        SubgameNevigation();
        ButtonCallNevigation();
    }

    /// <summary>
    /// Each key is tested on its own rather than in an else chain, so several actions can fire in
    /// one frame if their keys go down together.
    /// </summary>
    void ButtonCallNevigation()
    {
        if (BUTTON_CALL_NVAGATION)
        {
            return;
        }
        if (Input.GetKeyDown(playBtn))
        {
            TableLottery.instance.Buy();
        }
        if (Input.GetKeyDown(clearBtn))
        {
            TableLottery.instance.clearData();
        }
        if (Input.GetKeyDown(CancelBtn))
        {
            TableLottery.instance.TicketCancle();
        }
        if (Input.GetKeyDown(ReprintBtn))
        {
            TableLottery.instance.OpenReprintPanel();
        }
        if (Input.GetKeyDown(InfoBtn))
        {
            TableLottery.instance.OpenReportPopup();
        }
        if (Input.GetKeyDown(ResultBtn))
        {
            TableLottery.instance.OpenResultCanvas();
        }
    }

    /// <summary>
    /// Only the first matching letter in the chain acts per frame: A turns SubgameSeries[0] on, B
    /// index 1, and so on through J at index 9. Setting isOn on a toggle that was off raises its
    /// onValueChanged, so the toggle's own listeners do the switching.
    /// </summary>
    void SubgameNevigation()
    {
        if (SUB_GAME_NAVGATION)
        {
            return;
        }

        if (BLOCK_BUTTON_NEVIGATION)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            print("AS");
            SubgameSeries[0].isOn = true;
            return;

        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            SubgameSeries[1].isOn = true;
            return;

        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            SubgameSeries[2].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            SubgameSeries[3].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.E))
        {
            SubgameSeries[4].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.F))
        {
            SubgameSeries[5].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            SubgameSeries[6].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.H))
        {
            SubgameSeries[7].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.I))
        {
            SubgameSeries[8].isOn = true;
            return;
        }
        else if (Input.GetKeyDown(KeyCode.J))
        {
            SubgameSeries[9].isOn = true;
            return;
        }
    }
    void KeyboradNevigationsForTable()
    {
        if (KEYBOARD_FOR_NAVAGATON)
        {
            return;
        }
        // Shift+Tab is tested here first, so it moves left; a plain Tab falls through to the next
        // branch and moves right.
        if (Input.GetKeyDown(KeyCode.LeftArrow) || (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Tab)))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Left);
            return;
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) ||  Input.GetKeyDown(KeyCode.Tab))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Right);
            return;
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Up);
            return;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Down);
            return;
        }
    }
    /// <summary>
    /// Finds the next input field from navigateFrom in the given direction and selects it. Each
    /// direction first tries the UI navigation neighbour; when that gives nothing usable, it wraps
    /// by walking along the row or column to its far end. Any NullReferenceException in the chains
    /// of lookups, including one from a null navigateFrom, is caught and ends the step with no
    /// further change.
    /// </summary>
    void Navigate(GameObject navigateFrom, Direction direction)
    {
        selectableFound = null;
        try
        {
            switch (direction)
            {
                case Direction.Up:
                    // Vertical moves from a cell tagged TABLE stay on such cells; any other
                    // neighbour is dropped and the fallback below runs.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                    if (selectableFound != null)
                    {
                        if (selectableFound.gameObject.tag != "TABLE" && navigateFrom.tag == "TABLE")
                        {  
                            selectableFound = null;
                        }
                    
                   }
                    if (selectableFound == null)
                    {
                        preSelectable = null;
                        selectableFound = navigateFrom.GetComponent<TMP_InputField>();
                        // Walks downward through TABLE cells, remembering the last one, so
                        // focus lands on the far edge of the column.
                        while ( selectableFound !=null && selectableFound.gameObject.tag == "TABLE")
                        {
                            preSelectable = selectableFound;
                            selectableFound = selectableFound.FindSelectableOnDown().GetComponent<TMP_InputField>();
                        }
                        // preSelectable is cleared before the walk, so with no find nothing is
                        // reselected.
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                        // Because selectableFound takes preSelectable, the shared selection step
                        // after the switch reselects that same cell.
                        selectableFound = preSelectable;
                    }
                
                    break;
                // Mirror of Up: moving down off the TABLE cells is refused, and the fallback walks
                // upward so focus wraps to the top TABLE cell of the column.
                case Direction.Down:
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                    if (selectableFound != null)
                    {
                        if (selectableFound.gameObject.tag != "TABLE" && navigateFrom.tag == "TABLE")
                        {  
                            selectableFound = null;
                        }
                    
                   }
                    if (selectableFound == null)
                    {
                        preSelectable = null;
                        selectableFound = navigateFrom.GetComponent<TMP_InputField>();
                        while ( selectableFound !=null && selectableFound.gameObject.tag == "TABLE")
                        {
                            preSelectable = selectableFound;
                            selectableFound = selectableFound.FindSelectableOnUp().GetComponent<TMP_InputField>();
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                        selectableFound = preSelectable;
                    }
                    break;

                case Direction.Left:
                {
                        // A left neighbour that is not interactable is skipped and the field
                        // beyond it is used; otherwise the same neighbour is looked up again.
                        var selectableUI = navigateFrom.GetComponent<Selectable>().FindSelectableOnLeft().GetComponent<TMP_InputField>();
                        if (!selectableUI.interactable)
                        {
                            selectableFound = selectableUI.GetComponent<Selectable>().FindSelectableOnLeft().GetComponent<TMP_InputField>();
                        }
                        else
                        {
                            selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnLeft().GetComponent<TMP_InputField>();
                        }

                        if (selectableFound != null)
                        {
                            // Moving left never enters a field tagged brcode; the walk below stops
                            // at such a field as the end of a row.
                            if (selectableFound.gameObject.tag == "brcode")
                            {
                                selectableFound = null;
                            }
                        }

                        // Wrap to the previous row: step to the field above, walk right until a
                        // brcode field or no field, and focus the last field passed. For example,
                        // moving left from the first cell of row 3 lands on the rightmost
                        // non-brcode cell of row 2.
                        if (selectableFound == null)
                        {
                            selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                            preSelectable = null;
                            while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                            {
                                preSelectable = selectableFound;
                                selectableFound = selectableFound.FindSelectableOnRight().GetComponent<TMP_InputField>();
                            }
                            if (preSelectable != null)
                            {
                                EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                            }
                            selectableFound = preSelectable;
                        }
                        break;
                    }
                case Direction.Right:
                    {
                        // Same skip rule as Left: a right neighbour that is not interactable is
                        // passed over once. No brcode check is made on this direct move.
                        var selectableUI = navigateFrom.GetComponent<Selectable>().FindSelectableOnRight().GetComponent<TMP_InputField>();
                        if (!selectableUI.interactable)
                        {
                            selectableFound = selectableUI.GetComponent<Selectable>().FindSelectableOnRight().GetComponent<TMP_InputField>();
                        }
                        else
                        {
                            selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnRight().GetComponent<TMP_InputField>();

                        }

                        // Wrap to the next row: step to the field below, then walk left until a
                        // brcode field or no field, so focus lands on the leftmost cell before the
                        // brcode field.
                        if (selectableFound == null)
                        {
                            selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                            preSelectable = null;
                            while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                            {
                                preSelectable = selectableFound;
                                selectableFound = selectableFound.FindSelectableOnLeft().GetComponent<TMP_InputField>();
                            }
                            if (preSelectable != null)
                            {
                                EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                            }
                            selectableFound = preSelectable;
                        }
                        break;
                    }
            }

            // Focus moves only if the found field is interactable; otherwise the selection stays
            // as it was, apart from any selection the wrap branches already made.
            if (navigateFrom != null)
            {
                if (selectableFound.interactable)
                {
                    EventSystem.current.SetSelectedGameObject(selectableFound.gameObject);
                    print("Selected");
                }
            }

            // The selection is made above, so if a neighbour here is missing, the throw comes only
            // after focus has moved, and the catch just cuts the log short.
            UnityEngine.Debug.Log("Name  =  " + selectableFound.gameObject.name + ", UP =  " + selectableFound.GetComponent<Selectable>().FindSelectableOnUp().gameObject.name + ",  Left  = " + selectableFound.GetComponent<Selectable>().FindSelectableOnLeft().gameObject.name + ",  Right = " + selectableFound.GetComponent<Selectable>().FindSelectableOnRight().gameObject.name + ",  Down  = " + selectableFound.GetComponent<Selectable>().FindSelectableOnDown().gameObject.name);
        }
        catch (NullReferenceException)
        {

        }
    }
}
