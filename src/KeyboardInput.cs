/*
 * Turns key presses into actions on the 4D game screen each frame. Update first lets an open buy
 * or ticket-cancel popup take Escape and Space. It then moves focus between TMP_InputField cells
 * with the arrow keys and Tab, and picks family and series toggles with F1, F2, PageUp and
 * PageDown. Last it handles the function keys and Escape, closing report canvases through
 * CloseActiveCanvas. Navigate follows Unity's Selectable neighbour links and leaves its result in
 * the shared selectableFound and preSelectable fields, which the debug log reads afterwards.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class KeyboardInput : MonoBehaviour
{
    /// <summary>
    /// Candidate of the current Navigate call. It is a field rather than a local, so a nested
    /// Navigate call overwrites it for its caller too.
    /// </summary>
    public Selectable selectableFound = null;
    /// <summary>
    /// Last field reached by a row walk in Navigate; Left and Right clear it before walking, Up and
    /// Down do not.
    /// </summary>
    public Selectable preSelectable = null;
    public static bool keybord_isListening = false;
    private static UnityEvent OnEscapeEvent;

    /// <summary>
    /// Running totals of arrow moves: Left and Up add one, Right and Down subtract one, whether or
    /// not focus actually moves.
    /// </summary>
    public int Hcount = 0, Vcount = 0;
    /// <summary>
    /// 1 means canvases were just closed, or nothing has run yet; the next function key only sets
    /// it to 0, and every later one closes canvases first.
    /// </summary>
    int closed_count = 1;
    // Use this for initialization
    void Start()
    {
        keybord_isListening = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Another navigation handler is in charge, so every key is ignored this frame.
        if (GameManager4D.KEYBOARD_FOR_NAVAGATON)
        {
            return;
        }
        // While the buy popup is open, Escape cancels and Space confirms; the return keeps all
        // other bindings, Escape's Clear included, from firing.
        if (GameManager4D.objgameManager4D.Buypopup.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameManager4D.objgameManager4D.Buy_Cancel();
            }
            if (Input.GetKeyDown(KeyCode.Space))
            {
                GameManager4D.objgameManager4D.Buy_Confrim();
            }
            return;
        }
        else if (GameManager4D.objgameManager4D.CancelTicketPopup.activeSelf)
        {
            // The ticket-cancel popup gets the same Escape and Space pair and also swallows every
            // other key.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameManager4D.objgameManager4D.DDTicketCancleEsc();
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                GameManager4D.objgameManager4D.DDTicketCancleOK();

            }
            return;
        }

        // Shift+Tab is tested before plain Tab, otherwise the Tab branch below would catch it and
        // move right; one direction at most is handled per frame.
        if (Input.GetKeyDown(KeyCode.LeftArrow) || (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Tab)))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Left);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Tab))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Right);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Up);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Navigate(EventSystem.current.currentSelectedGameObject, Direction.Down);
        }

        // Because of the else-if chain, PageUp and PageDown are not read in a frame where F1 or F2
        // was pressed.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            EventSystem.current.SetSelectedGameObject(FamilyToggle.objfamilyToggle.Family[0].gameObject);
            FamilyToggle.objfamilyToggle.Family[0].OnPointerClick(new PointerEventData(EventSystem.current));
        }
        else if (Input.GetKeyDown(KeyCode.F2))
        {
            EventSystem.current.SetSelectedGameObject(FamilyToggle.objfamilyToggle.Family[1].gameObject);
            FamilyToggle.objfamilyToggle.Family[1].OnPointerClick(new PointerEventData(EventSystem.current));
        }
        else if (!GameManager4D.objgameManager4D.PageDownIsOn)
        {
            // Active only while PageDownIsOn is false. Adding Length before the modulo keeps the
            // index non-negative: with 4 toggles and active index 0, PageUp clicks (0 - 1 + 4) % 4
            // = 3.
            if (Input.GetKeyDown(KeyCode.PageUp))
            {
                EventSystem.current.SetSelectedGameObject(SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[(GameManager4D.ActiveSingleSeriesIndx + 1) % SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles.Length].gameObject);
                SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[(GameManager4D.ActiveSingleSeriesIndx - 1 + SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles.Length) % SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles.Length].GetComponent<Toggle>().OnPointerClick(new PointerEventData(EventSystem.current));
            }
            else if (Input.GetKeyDown(KeyCode.PageDown))
            {
                // With 4 toggles and active index 3, PageDown selects and clicks (3 + 1) % 4 = 0,
                // wrapping to the first toggle.
                EventSystem.current.SetSelectedGameObject(SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[(GameManager4D.ActiveSingleSeriesIndx + 1) % SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles.Length].gameObject);
                SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[(GameManager4D.ActiveSingleSeriesIndx + 1 + SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles.Length) % SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles.Length].GetComponent<Toggle>().OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }
        // While the barcode field has focus, the function keys and Escape below are not handled.
        if (GameManager4D.IsBarcodFocused) return;

        // Trace: after start, a first F3 only sets closed_count to 0; a following F4 closes the
        // canvases, then sets it to 0 again. F7 then also opens the buy popup.
        if (Input.GetKeyDown(KeyCode.F7))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            GameManager4D.objgameManager4D.Buy_popup();
        }
        else if (Input.GetKeyDown(KeyCode.F10))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.F3))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.F4))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.F5))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.F6))
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.Escape))//ClEAR
        {
            if (closed_count == 0)
                CloseActiveCanvas();
            closed_count = 0;
            GameManager4D.objgameManager4D.Clear();
        }
    }

    /// <summary>
    /// Closes each active object tagged REPORT by its exact name; other names stay open. Called
    /// from Update, the reset to 1 is at once undone by Update setting closed_count to 0; called
    /// from elsewhere, it makes the next function key skip closing.
    /// </summary>
    public void CloseActiveCanvas()
    {
        closed_count = 1;
        // FindGameObjectsWithTag returns only active objects, so hidden canvases are not visited.
        foreach (var item in GameObject.FindGameObjectsWithTag("REPORT"))
        {
            Debug.Log(item.name);
            if (item.name == "GamewiseReportCanva 1")
            {
                item.transform.GetChild(0).GetComponent<GameWiseReport>().ReportCanvasClose();
            }
            else if (item.name == "ReportCanvas")
            {
                item.transform.GetChild(0).GetComponent<ReportSheet>().ReportCanvasClose();
            }
            else if (item.name == "AdvanceDrawCanvas")
            {
            }
            else if (item.name == "ResultCanvas")
            {
                item.transform.GetComponent<FourDigitResultCanvas>().ExitRsultCanvs();
            }
            else if (item.name == "ReprintPanel")
            {
                item.transform.GetComponent<ReprintLastFive>().OnDisable();
                item.transform.GetComponent<ReprintLastFive>().CloseReprintPanel();
            }
            else if (item.name == "Reportpopup")
            {
                GameManager4D.objgameManager4D.ColseReportPop();
            }
        }
    }

    public static void SetEscapeEvent(UnityEvent ev)
    {
        OnEscapeEvent = ev;
    }

    /// <summary>
    /// Gives null instead of throwing when there is no neighbour, so the Left and Right walks end
    /// at a row edge. Up and Down call GetComponent directly and rely on the catch.
    /// </summary>
    private static TMP_InputField FieldOf(Selectable neighbour)
    {
        return neighbour != null ? neighbour.GetComponent<TMP_InputField>() : null;
    }

    private static string NameOf(Selectable neighbour)
    {
        return neighbour != null ? neighbour.gameObject.name : "none";
    }

    /// <summary>
    /// Moves focus to a TMP_InputField next to navigateFrom. Any null met on the way (nothing
    /// selected, no neighbour above or below) is caught below and the move is dropped.
    /// </summary>
    private void Navigate(GameObject navigateFrom, Direction direction)
    {
        // Cleared first, so a lookup that throws leaves nothing from the previous move to be
        // selected or logged.
        selectableFound=null;
        try
        {
            switch (direction)
            {
                case Direction.Up:
                    Vcount++;
                    // Up keeps only a TMP_InputField tagged TABLE directly above; any other field
                    // is discarded.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
                    if (selectableFound != null)
                    {
                        if (selectableFound.gameObject.tag != "TABLE")
                        {
                            selectableFound = null;
                        }
                    }
                    // This fallback ends in preSelectable, which Up does not clear, so it may
                    // still hold the field from an earlier walk.
                    if (selectableFound == null)
                    {
                        selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnUp().GetComponent<TMP_InputField>();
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
                case Direction.Down:
                    Vcount--;
                    // Down mirrors Up: only a TABLE-tagged field directly below is kept.
                    selectableFound = navigateFrom.GetComponent<Selectable>().FindSelectableOnDown().GetComponent<TMP_InputField>();
                    if (selectableFound != null)
                    {
                        if (selectableFound.gameObject.tag != "TABLE")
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
                case Direction.Left:
                    Hcount++;
                    selectableFound = FieldOf(navigateFrom.GetComponent<Selectable>().FindSelectableOnLeft());

                    // In odd or even mode a disabled field is stepped over by recursing from it.
                    // The nested call's result replaces this call's candidate, so one key press
                    // can skip a run of disabled fields.
                    if (GameManager4D.objgameManager4D.odd || GameManager4D.objgameManager4D.even)
                    {
                        if (selectableFound != null && !selectableFound.interactable)
                        {
                            Navigate(selectableFound.gameObject, Direction.Left);
                        }
                    }
                    // A barcode field is never a Left target; meeting one counts as reaching the
                    // row edge.
                    if (selectableFound != null)
                    {
                        if (selectableFound.gameObject.tag == "brcode")
                        {
                            selectableFound = null;
                        }
                    }
                    // Wraps to the end of the row above: steps up once, then walks right until the
                    // walk runs out or meets a brcode field, keeping the last field passed. The
                    // field directly above is not itself recorded, so if it is alone in its row
                    // nothing is selected.
                    if (selectableFound == null)
                    {
                        preSelectable = null;
                        selectableFound = FieldOf(navigateFrom.GetComponent<Selectable>().FindSelectableOnUp());
                        while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                        {
                            selectableFound = FieldOf(selectableFound.FindSelectableOnRight());
                            if (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                            {
                                preSelectable = selectableFound;
                            }
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                        // A null wrap target skips the final selection, and focus stays put.
                        selectableFound = preSelectable;
                    }
                    break;

                case Direction.Right:
                    Hcount--;
                    selectableFound = FieldOf(navigateFrom.GetComponent<Selectable>().FindSelectableOnRight());

                    if (GameManager4D.objgameManager4D.odd || GameManager4D.objgameManager4D.even)
                    {
                        if (selectableFound != null && !selectableFound.interactable)
                        {
                            Navigate(selectableFound.gameObject, Direction.Right);
                        }
                    }
                    // Wraps to the start of the next row. Example: the step down lands on a row's
                    // fourth field; the walk records the third, second and first, stops at the
                    // brcode field or edge beyond, and selects the first.
                    if (selectableFound == null)
                    {
                        preSelectable = null;
                        selectableFound = FieldOf(navigateFrom.GetComponent<Selectable>().FindSelectableOnDown());
                        while (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                        {
                            selectableFound = FieldOf(selectableFound.FindSelectableOnLeft());
                            if (selectableFound != null && selectableFound.gameObject.tag != "brcode")
                            {
                                preSelectable = selectableFound;
                            }
                        }
                        if (preSelectable != null)
                        {
                            EventSystem.current.SetSelectedGameObject(preSelectable.gameObject);
                        }
                        selectableFound = preSelectable;
                    }
                    break;
            }
            // Common last step for every direction; a non-interactable target is left unselected.
            if (navigateFrom != null && selectableFound != null && selectableFound.interactable)
            {

                EventSystem.current.SetSelectedGameObject(selectableFound.gameObject);


            }
        }
        catch (NullReferenceException) { 
        }

        // Runs outside the try; logs only when a field was found, and a missing neighbour is
        // logged as none.
        if (selectableFound != null)
            Debug.Log("Name  =  " + selectableFound.gameObject.name + ", UP =  " + NameOf(selectableFound.GetComponent<Selectable>().FindSelectableOnUp()) + ",  Left  = " + NameOf(selectableFound.GetComponent<Selectable>().FindSelectableOnLeft()) + ",  Right = " +
                NameOf(selectableFound.GetComponent<Selectable>().FindSelectableOnRight()) + ",  Down  = " + NameOf(selectableFound.GetComponent<Selectable>().FindSelectableOnDown()));
    }
}
