/*
 * Lets the player drag a rectangle over roulette bet spots and place a bet on this spot when its
 * position falls inside the rectangle on release. A mouse press or first touch records the start
 * corner, OnGUI draws the rectangle border while dragging, and release tests this object through
 * IsWithinSelectionBounds before calling PlaceBet on the ButtonMouseEvent of the same object.
 * Update and OnGUI both cancel selection while the info window, history box or any image mask is
 * active, and Update also cancels it while AutoSpinControler is spinning.
 */
using UnityEngine;
using UnityEngine.UI;
public class LineRendering : MonoBehaviour
{

    /// <summary>
    /// True from press until release; any blocking overlay clears it each frame.
    /// </summary>
    public bool isSelecting = false;
    private Vector3 mousePosition1;
    public Camera m_cam;
    Rect m_rect;
    public bool m_bounded;
    Bounds viewportBounds;
    /// <summary>
    /// Set to 1 on press and cleared to 0 when a release hits, so one press gives at most one bet
    /// attempt.
    /// </summary>
    public int m_callCount;
    private bool m_mouseOver = false;

    /// <summary>
    /// Each instance overwrites this in Start.
    /// </summary>
    public static LineRendering m_rendering;

   /// <summary>
   /// Holds the first touch and is refreshed only while a touch exists, which is why every use
   /// checks touchCount first.
   /// </summary>
   private Touch touch;

    // Use this for initialization
    void Start()
    {       
        m_rendering = this;
    }
    private void OnEnable()
    {
        isSelecting = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (TopLeftCamera.topLeftCameraObject.infoWindow.activeSelf)
        {
             isSelecting = false;
        }
        if (TopLeftCamera.topLeftCameraObject.m_historyBox.activeSelf) 
        {
            isSelecting =false;
        }
        if(AutoSpinControler.thisObj != null)
        {
            if(AutoSpinControler.thisObj.spin != 0)
            {
                isSelecting = false;
            }
        }
        if(RouletteMainScript.m_roulMainScript.m_imageMasks != null)
        {
            foreach(GameObject imageMask in RouletteMainScript.m_roulMainScript.m_imageMasks)
            {
                if(imageMask.activeSelf)
                {
                    isSelecting = false;
                }
            }
        }
        if (this.GetComponent<LineRendering>().enabled)
        {
            if(Input.touchCount > 0)
            {
                 touch = Input.GetTouch(0);
            }
            if (Input.GetMouseButtonDown(0) || (Input.touchCount >0 && touch.phase == TouchPhase.Began))
            {
                isSelecting = true;
                if(Input.touchCount > 0)
                {
                    mousePosition1 = touch.position;
                }
                else
                {
                    mousePosition1 = Input.mousePosition;

                }
                // Arms the bet attempt for the matching release.
                m_callCount = 1;                
            }
            if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && touch.phase == TouchPhase.Ended))
            {
                if (IsWithinSelectionBounds() && m_callCount ==1)
                {  
                    
                    m_callCount = 0;                                    
                    print("iam calling");                                                            
                    // A chip must be selected. The balance must cover the current total plus this
                    // spot's limit: a balance of 100 with TotalBet 90 and betlimit 20 shows Low
                    // Points.
                    if (RouletteMainScript.ChipSelected > 0)
                    {
                        int betlimit = this.GetComponent<ButtonMouseEvent>().CheckBetLimit();
                        Globals.TotalWin = 0;
                        // Records the index and value of the bet already on this spot before
                        // PlaceBet changes it.
                        this.GetComponent<ButtonMouseEvent>().PreviousBetIndex = RouletteManager.roulette_index(this.GetComponent<ButtonMouseEvent>().tupple, this.GetComponent<ButtonMouseEvent>().gameObjectArray);
                        Debug.Log(this.GetComponent<ButtonMouseEvent>().PreviousBetIndex);
                        this.GetComponent<ButtonMouseEvent>().PreviousBet = RouletteManager.RouletteBets[this.GetComponent<ButtonMouseEvent>().PreviousBetIndex];
                        if (RouletteMainScript.Balance >= Globals.TotalBet + betlimit)
                        {
                            print(this.GetComponent<ButtonMouseEvent>().lowerlimit + "  " + gameObject.name);                            
                            this.GetComponent<ButtonMouseEvent>().PlaceBet(this.GetComponent<ButtonMouseEvent>().lowerlimit, this.GetComponent<ButtonMouseEvent>().upperlimit, betlimit, true);
                            
                            // Play, undo, reset and the delete toggle become usable only when some
                            // bet stands and an AutoSpinControler instance exists.
                            if (Globals.TotalBet > 0 && (AutoSpinControler.thisObj != null))
                            {
                                RouletteMainScript.m_roulMainScript.objPlay.GetComponent<Button>().interactable = true;
                                RouletteMainScript.m_roulMainScript.m_undo.interactable = true;
                                RouletteMainScript.m_roulMainScript.m_reset.interactable = true;
                                RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = true;
                            }
                        } else
                        {
                            Globals.Server_Error = "Low Points";
                            MessageBox.Show(Globals.Server_Error);
                        }
                    }
                    else
                    {
                        Globals.Server_Error = "Please Select Chip";
                        MessageBox.Show(Globals.Server_Error);
                    }
                }
                //reset bool
                isSelecting = false;
            }
        }


    }

    // When selecting, draw a GUI rectangle on-screen..
    void OnGUI()
    {
        if (TopLeftCamera.topLeftCameraObject.infoWindow.activeSelf)
        {
            isSelecting = false;
        }
        if (TopLeftCamera.topLeftCameraObject.m_historyBox.activeSelf)
        {
            isSelecting = false;
        }
        if (RouletteMainScript.m_roulMainScript.m_imageMasks != null)
        {
            foreach (GameObject imageMask in RouletteMainScript.m_roulMainScript.m_imageMasks)
            {
                if (imageMask.activeSelf)
                {
                    isSelecting = false;
                }
            }
        }
        // Draws a 2-pixel border from the start corner to the current touch or mouse position.
        if (this.GetComponent<LineRendering>().enabled && isSelecting)
        {
            // Create a rect from both mouse positions.
            if (Input.touchCount > 0)
            {
                m_rect = Utils.GetScreenRect(mousePosition1, touch.position);                
            }
            else
            {
                m_rect = Utils.GetScreenRect(mousePosition1, Input.mousePosition);
            }
            Utils.DrawScreenRectBorder(m_rect, 2f, new Color(0.8f, 0.8f, 0.95f));
            
        }
    }

    public bool IsWithinSelectionBounds()
    {
        if (!isSelecting)
        {
            return false;
        }
        Camera cam = m_cam;

        // The bounds run from the press point to Input.mousePosition, and this object's world
        // position is projected into the camera's viewport to test it.
        viewportBounds = Utils.GetViewportBounds(cam, mousePosition1, Input.mousePosition);
        if (viewportBounds.Contains(cam.WorldToViewportPoint(this.gameObject.transform.position)))
        {
            // A hit also switches off deleteBetToggle if it was on.
            if (RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn)
            {
                RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn = false;
            }
            return true;
        }
        return false;
    }
}
