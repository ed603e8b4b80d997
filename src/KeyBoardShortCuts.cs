/*
 * Turns keyboard input into actions in two game scenes, told apart by the active scene's name.
 * Arrow keys and Tab move focus between TMP input fields of the bet table, and function keys run
 * buy, cancel, reprint, report, result, advance draw, clear and barcode focus on that scene's game
 * manager. Update polls each frame while the static listening flag is true, and it skips table
 * navigation while the Pick Three lucky-pick canvas is enabled. Navigate keeps its target in
 * fields shared across calls, nested calls included. After the first shortcut, each later one
 * first closes open REPORT-tagged panels through CloseActiveCanvas.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using Drarolia.Unity.Graphics;
using Drarolia.DutchDerby;

public class KeyBoardShortCuts : MonoBehaviour
{
    /// <summary>
    /// selectableFound is the current navigation target, and every Navigate call rewrites it,
    /// nested calls included. preSelectable keeps the last field reached by a fallback walk and is
    /// never cleared, so it carries over from earlier key presses.
    /// </summary>
    public Selectable selectableFound, preSelectable;
    /// <summary>
    /// Starts at 1, so the first function-key shortcut closes nothing. Each shortcut then sets it
    /// to 0, so every later shortcut calls CloseActiveCanvas first; that call resets it to 1 before
    /// the caller sets it back to 0.
    /// </summary>
    int closed_count = 1;
    /// <summary>
    /// Static gate read at the top of Update: while it is false, no key is handled at all.
    /// </summary>
    public static bool keybord_isListening = false;
    static UnityEngine.Events.UnityEvent OnEscapeEvent;

    /// <summary>
    /// Move counters: Up and Left add one and Down and Right subtract one on each Navigate call,
    /// nested calls included.
    /// </summary>
    public Int32 Hcount = 0, Vcount = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Each instance turns listening on when it starts, whatever value the flag held before.
        keybord_isListening = true;
    }

    //Keyboradnavigations Table-Selection
    private void KeyboradNevigationsForTable()
    {
        //navigating Left arrow
        if (Input.GetKeyDown(KeyCode.LeftArrow) || (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Tab)))
        {
            // Shift+Tab is tested here, before the Right branch, so Left Shift with Tab moves left
            // and the Right branch only sees other Tab presses. At most one direction runs per
            // frame, in the order Left, Right, Up, Down.
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Left);
            // Any arrow move takes away the highlight that F12 gives the barcode field. Scenes
            // other than these two only navigate.
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }
        }
        //navigating Right arrow
        else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Tab))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Right);
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }

        }
        //navigating UP arrow 
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Up);
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }

        }
        //navigating Down arrow-
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Down);
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }
        }
    }
    /// <summary>
    /// F12 is tested in its own if, so it can act in the same frame as another key. The remaining
    /// keys form one else-if chain, so at most one of F7, F10, F3, F4, F5, F6 and Escape runs per
    /// frame.
    /// </summary>
    private void KeyboardNevigationForButton()
    {
        //Barcode F12
        if (Input.GetKeyDown(KeyCode.F12))
        {
            // F12 makes the barcode field the EventSystem selection, activates it for typing and
            // gives it the highlight colour, which arrow navigation later clears.
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                EventSystem.current.SetSelectedGameObject(FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.gameObject);
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.Select();
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.ActivateInputField();
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetHighlighted;

            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                EventSystem.current.SetSelectedGameObject(DDGameManager.instance.BarcodeInputFiled.gameObject);
                DDGameManager.instance.BarcodeInputFiled.Select();
                DDGameManager.instance.BarcodeInputFiled.ActivateInputField();
                DDGameManager.instance.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetHighlighted;
            }

        }
        //Buy F7
        if (Input.GetKeyDown(KeyCode.F7))
        {
            // Close-then-act: after the first shortcut closed_count is 0, so open report, result
            // or reprint panels are closed before the new action runs.
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.Play();
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OnClickedDDBuy();
            }

        }
        //Cancle Ticket F10
        else if (Input.GetKeyDown(KeyCode.F10))
        {
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.CancelTicket();
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OnClickedDDCancleTicket();
            }

        }
        //Reprint F3
        else if (Input.GetKeyDown(KeyCode.F3))
        {
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                // In Pick Three, reprint and report first hide the lucky-pick canvas, whose
                // enabled state also gates table navigation in Update.
                CanvasDisable();
                FB_GameManager.obj_fb_gamemanager.ReprintTicket();
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OnClickedDDReprint();
            }

        }
        //Report F4
        else if (Input.GetKeyDown(KeyCode.F4))
        {
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                CanvasDisable();
                FB_GameManager.obj_fb_gamemanager.OpenReportPop();

            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OpenReportPop();
            }

        }
        //Result F5
        else if (Input.GetKeyDown(KeyCode.F5))
        {
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.OpenResultCanvas();
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OnClickedDDResult();
            }

        }
        //AdvanceDraw F6
        else if (Input.GetKeyDown(KeyCode.F6))
        {
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                FB_GameManager.obj_fb_gamemanager.OpenAdvanceDrawCanvas();
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OnClickedDDAdvanceDraw();
            }

        }
        //ESCAPE-Clear
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (closed_count == 0)
            {
                CloseActiveCanvas();
            }
            closed_count = 0;
            if (SceneManager.GetActiveScene().name == "PICKTHREE")
            {
                // Escape clears the current entry through the manager's reset or clear method,
                // after the close step.
                FB_GameManager.obj_fb_gamemanager.ResetData();
            }
            else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
            {
                DDGameManager.instance.OnClickedDDClear();
            }

        }
    }

    //Update
    // Update is called once per frame
    void Update()
    {
        if (keybord_isListening == false)
        {
            return;
        }
        // While the Pick Three manager exists and its lucky-pick canvas is enabled, only function
        // keys work, so arrows do not move table focus. When the static manager reference is null,
        // both handlers run.
        if (FB_GameManager.obj_fb_gamemanager != null)
        {
            if (FB_GameManager.obj_fb_gamemanager.luckyPickCanvas.enabled)
            {
                KeyboardNevigationForButton();
            }
            else
            {
                KeyboradNevigationsForTable();
                KeyboardNevigationForButton();
            }
        }
        else
        {
            KeyboradNevigationsForTable();
            KeyboardNevigationForButton();
        }

    }
    public void CloseActiveCanvas()
    {
        // Callers in this class set closed_count back to 0 right after this call. A call from
        // elsewhere leaves it at 1, so the next shortcut skips its close step.
        closed_count = 1;
        if (SceneManager.GetActiveScene().name == "PICKTHREE")
        {
            {
                FB_GameManager.obj_fb_gamemanager.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
            }

        }
        else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
        {
            DDGameManager.instance.BarcodeInputFiled.GetComponent<Image>().color = Colour.BetOff;
        }

        // Each object tagged REPORT is matched by its exact name and closed through its own
        // script, mostly on its first child. AdvanceDrawCanvas and any name not listed are left
        // open.
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("REPORT"))
        {
            Debug.Log(g.name);
            if (g.name == "GamewiseReportCanva 1")
            {
                g.transform.GetChild(0).GetComponent<GameWiseReport>().ReportCanvasClose();
            }
            else if (g.name == "ReportCanvas")
            {
                g.transform.GetChild(0).GetComponent<ReportSheet>().ReportCanvasClose();
            }
            else if (g.name == "AdvanceDrawCanvas")
            {
            }
            else if (g.name == "ResultCanvas")
            {
                g.transform.GetChild(0).transform.GetComponent<ResultSheet>().ExitRsultCanvs();
            }
            else if (g.name == "ReprintPanel")
            {
                // The panel's OnDisable is called directly, before CloseReprintPanel, so its
                // cleanup runs before the close.
                g.transform.GetComponent<ReprintLastFive>().OnDisable();
                g.transform.GetComponent<ReprintLastFive>().CloseReprintPanel();
            }
            else if (g.name == "Reportpopup")
            {
                // The report pop-up is closed through the scene's game manager rather than through
                // a component on the object.
                if (SceneManager.GetActiveScene().name == "PICKTHREE")
                {
                    FB_GameManager.obj_fb_gamemanager.ColseReportPop();
                }
                else if (SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
                {
                    DDGameManager.instance.ColseReportPop();
                }
            }
        }
    }

    //Select Selectable
    private void Navigate(GameObject navigateFrom, Direction direction)
    {
        // Moves focus one step from navigateFrom, keeping to TMP input fields. A missing neighbour
        // makes a chained call throw NullReferenceException; the catch swallows it, so the rest of
        // that move is skipped.
        selectableFound = null;
        try
        {

            switch (direction)
            {
                // Up
                case Direction.Up:
                    Vcount++;
                    // Up accepts only a TABLE-tagged field directly above. Anything else falls
                    // through to the fallback below.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();

                    if (selectableFound != null)
                    {
                        if ((selectableFound.gameObject.tag != "TABLE"))
                        {
                            selectableFound = null;
                        }
                    }

                    if (selectableFound == null)
                    {
                        selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                        // The walk climbs through consecutive TABLE-tagged fields and stores each
                        // one in preSelectable. Because preSelectable is never cleared, a walk
                        // that stores nothing selects the field kept by an earlier press.
                        while (selectableFound != null && selectableFound.gameObject.tag == "TABLE")
                        {
                            selectableFound = selectableFound.FindSelectableOnUp().GetComponent<TMP_InputField>();
                            if (selectableFound != null)
                            {
                                preSelectable = selectableFound;
                            }
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                    }
                    break;

                //Down
                case Direction.Down:
                    Vcount--;
                    // Down mirrors Up, using FindSelectableOnDown and the same TABLE rule.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();

                    if (selectableFound != null)
                    {
                        if ((selectableFound.gameObject.tag != "TABLE"))
                        {
                            selectableFound = null;
                        }
                    }

                    if (selectableFound == null)
                    {
                        selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                        while (selectableFound != null && selectableFound.gameObject.tag == "TABLE")
                        {
                            selectableFound = selectableFound.FindSelectableOnDown().GetComponent<TMP_InputField>();
                            if (selectableFound != null)
                            {
                                preSelectable = selectableFound;
                            }
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                    }
                    break;

                //left
                case Direction.Left:
                    Hcount++;
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnLeft().GetComponent<TMP_InputField>();
                    // In the Double Digit table's even or odd modes, a disabled cell is skipped by
                    // recursing from it. Because selectableFound is a field, the nested call
                    // overwrites it, and this call goes on with the nested result.
                    if (DDTable.IsEven || DDTable.IsOdd)
                    {
                        if (selectableFound.interactable == false)
                        {
                            Navigate(selectableFound.gameObject, Direction.Left);
                        }
                    }
                    if (selectableFound != null)
                    {
                        // The brcode-tagged barcode field is not a valid left target, so reaching
                        // it triggers the wrap below.
                        if ((selectableFound.gameObject.tag == "brcode"))
                        {
                            selectableFound = null;
                        }
                    }

                    if (selectableFound == null)
                    {
                        // Wrap: from the field above navigateFrom, walk right until a brcode field
                        // or a missing input field, storing each non-brcode field. For example,
                        // Left from a cell whose left neighbour is the barcode field lands on the
                        // last field reached to the right in the row above.
                        selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                        while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                        {
                            selectableFound = selectableFound.FindSelectableOnRight().GetComponent<TMP_InputField>();
                            if (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                            {
                                preSelectable = selectableFound;
                            }
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                        // Copying the wrap target back lets the final check re-select it when it
                        // is interactable.
                        selectableFound = preSelectable;
                    }
                    break;

                //Right
                case Direction.Right:
                    Hcount--;
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnRight().GetComponent<TMP_InputField>();

                    // Right has the same disabled-cell skip as Left but no brcode filter, so a
                    // brcode field to the right is accepted.
                    if (DDTable.IsEven || DDTable.IsOdd)
                    {
                        if (selectableFound.interactable == false)
                        {
                            Navigate(selectableFound.gameObject, Direction.Right);
                        }
                    }


                    if (selectableFound == null)
                    {
                        // Wrap for Right: from the field below navigateFrom, walk left until a
                        // brcode field or a missing input field. Every non-null field is stored,
                        // the brcode one included, so the stored target can be the barcode field
                        // itself.
                        selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                        while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                        {
                            selectableFound = selectableFound.FindSelectableOnLeft().GetComponent<TMP_InputField>();
                            if (selectableFound != null)
                            {
                                preSelectable = selectableFound;
                            }
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                    }

                    break;
            }



            // The final selection needs an interactable target. A null target throws here, and the
            // catch keeps any selection the fallback already made.
            if (navigateFrom != null && selectableFound.interactable == true)
            {
                EventSystem.current.SetSelectedGameObject(selectableFound.gameObject);
                print("Selected");
            }
        }
        catch (System.NullReferenceException)
        {
        }


        // In its own try block: when there is no target, or an edge cell lacks a neighbour in one
        // of the four directions, this log line throws.
        try
        {
        Debug.Log("Name  =  " + selectableFound.gameObject.name + ", UP =  " +
        selectableFound.GetComponent<Selectable>().FindSelectableOnUp().gameObject.name +
          ",  Left  = " +
        selectableFound.GetComponent<Selectable>().FindSelectableOnLeft().gameObject.name +
           ",  Right = " +
        selectableFound.GetComponent<Selectable>().FindSelectableOnRight().gameObject.name +
          ",  Down  = " +
        selectableFound.GetComponent<Selectable>().FindSelectableOnDown().gameObject.name);
        }
        catch (System.NullReferenceException)
        {
        }

    }
    //Hide Lucky Pick canvas
    public void CanvasDisable()
    {
        // Finds the canvas by name on each call and disables only its Canvas component, so the
        // GameObject stays active.
        if (GameObject.Find("LuckPickCanvas").GetComponent<Canvas>().isActiveAndEnabled)
        {
            GameObject.Find("LuckPickCanvas").GetComponent<Canvas>().enabled = false;
        }
    }
}
