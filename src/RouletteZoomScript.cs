/*
 * Toggles the roulette table's on-screen UI around the wheel zoom and keeps the zoom animator's
 * speed matched to the frame rate. DisableUi hides the three cameras, the tier image and the auto
 * frame, and makes the panels and their texts fully transparent. EnableUi turns them back on and
 * gives them visible colours again. ZoomOutAnimationNEW starts a coroutine that waits and then
 * sets the zoom animator's state. The Animator it drives is the `m_RouletteGameobjZoom` field on
 * `RouletteMainScript.m_roulMainScript`, which must already be set when Update or the coroutine
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Drarolia;
public class RouletteZoomScript : MonoBehaviour
{
    public GameObject m_LeftCamera;
    public GameObject rightCamera;
    public GameObject MiddleCamera;
    public GameObject CanvasTable;
    public GameObject UiImageMask;
    public GameObject TierImage;
    public GameObject CanvasTableImageMask;

    public GameObject History;
    public GameObject Point;
    public GameObject WinPoints;
    public GameObject BetsPoints;
    public GameObject MinMaxTable;
    public GameObject TranId;
    public GameObject Auto;
    public GameObject AutoFrame;



    /// <summary>
    /// Static handle to this component so other scripts can call DisableUi and EnableUi; each Awake
    /// overwrites it, so with several instances the last one awakened wins.
    /// </summary>
    public static RouletteZoomScript m_rouletteZoomScript;

    private Color Tempcolor;
    private Color Tempcolor1;

    void Awake()
    {
        m_rouletteZoomScript = this;
    }

    /// <summary>
    /// Saves the mask image's starting colour so EnableUi can put it back. This has to run before
    /// the first DisableUi, because DisableUi overwrites that colour with transparent black.
    /// </summary>
    void Start()
    {
        Tempcolor = UiImageMask.transform.GetComponent<Image>().color;
        Tempcolor1 = AutoFrame.transform.GetComponent<Image>().color;
    }

    /// <summary>
    /// Hides the table UI for the zoom. Panels are faded with a zero-alpha colour rather than
    /// deactivated, so they keep their place in the layout. CanvasTable itself is left as it is,
    /// and only its mask is switched on.
    /// </summary>
    public void DisableUi()
    {
        // The Auto button is only faded, and its frame only hidden, while the button is active.
        if (Auto.activeSelf == true)
        {
            
            Auto.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            AutoFrame.SetActive(false);
        }
        CanvasTableImageMask.SetActive(true);
        m_LeftCamera.SetActive(false);
        rightCamera.SetActive(false);
        MiddleCamera.SetActive(false);
        UiImageMask.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        History.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        Point.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        // Child 0 and child 1 of Point, WinPoints and BetsPoints must each carry a Text component,
        // or GetComponent returns null here.
        Point.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        Point.transform.GetChild(1).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        WinPoints.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        WinPoints.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        WinPoints.transform.GetChild(1).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        BetsPoints.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        BetsPoints.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        BetsPoints.transform.GetChild(1).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        MinMaxTable.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        // Assumes MinMaxTable has at least four children, each with a Text component.
        for (int i = 0; i < 4; i++)
        {
            MinMaxTable.transform.GetChild(i).GetComponent<Text>().color = new Color(0, 0, 0, 0);
        }
        TranId.transform.GetComponent<Text>().color = new Color(0, 0, 0, 0);
      
        TierImage.SetActive(false);
        
    }

    public void ZoomOutAnimation()
    {
    }

    /// <summary>
    /// Public entry point that only starts the coroutine, so the wait runs across frames instead of
    /// blocking the caller.
    /// </summary>
    public void ZoomOutAnimationNEW()
    {
        Debug.Log("HI EVERYTHING IS FINE");
        StartCoroutine(WaitZoomOutAnimation1());
    }


	IEnumerator WaitZoomOutAnimation1()
	{
        Debug.Log( System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type));
        // The delay scales with the global multiplier: with `WaitMultipler` at 1 this waits 3
        // seconds, and at 0.5 it waits 1.5 seconds.
        yield return new WaitForSeconds(3.0f * Globals.WaitMultipler);
        // The animator's "RouletteZoom" integer is set to 2 only for the European zoom table.
        // Otherwise the coroutine ends with no animator change.
        if(Globals.IsZoomEuropeanRoulette)
        {
            RouletteMainScript.m_roulMainScript.m_RouletteGameobjZoom.SetInteger("RouletteZoom", 2);
        }

        Debug.Log("HI EVERYTHING IS FINE AFTER WAIT");
	}
    /// <summary>
    /// Undoes DisableUi, also making sure CanvasTable is active. The mask gets its saved colour
    /// back, and the second Text child of each points panel, plus TranId, is set to black.
    /// </summary>
    public void EnableUi()
    {
        // The auto frame is shown again only while the auto-spin controller's flag is set, even
        // though DisableUi hid it unconditionally.
        if (AutoSpinControler.thisObj.flag == true)
        {
            AutoFrame.SetActive(true);
        }
        Auto.transform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        m_LeftCamera.SetActive(true);
        rightCamera.SetActive(true);
        MiddleCamera.SetActive(true);
        CanvasTable.SetActive(true);
        CanvasTableImageMask.SetActive(false);
        TierImage.SetActive(true);
        UiImageMask.transform.GetComponent<Image>().color = Tempcolor;
        History.transform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        Point.transform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        Point.transform.GetChild(0).GetComponent<Text>().color = new Color(255, 255, 255, 255);
        Point.transform.GetChild(1).GetComponent<Text>().color = Color.black;
        WinPoints.transform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        WinPoints.transform.GetChild(0).GetComponent<Text>().color = new Color(255, 255, 255, 255);
        WinPoints.transform.GetChild(1).GetComponent<Text>().color = Color.black;
        BetsPoints.transform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        BetsPoints.transform.GetChild(0).GetComponent<Text>().color = new Color(255, 255, 255, 255);
        BetsPoints.transform.GetChild(1).GetComponent<Text>().color = Color.black;
        MinMaxTable.transform.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        for (int i = 0; i < 4; i++)
        {
            MinMaxTable.transform.GetChild(i).GetComponent<Text>().color = new Color(255, 255, 255, 255);
        }
        TranId.transform.GetComponent<Text>().color = Color.black;
    }
    /// <summary>
    /// Runs every frame to scale the zoom animation against a 30 fps baseline, using the smoothed
    /// frame time so single slow frames don't make it jump.
    /// </summary>
    void Update()
    {

      float currentFrame = Time.smoothDeltaTime;
      // The multiplier is 1 / delta / 30. At 30 fps (delta ≈ 0.0333) it is 1, and at 60 fps (delta
      // ≈ 0.0167) it is 2.
      RouletteMainScript.m_roulMainScript.m_RouletteGameobjZoom.SetFloat("SpeedMultiplier", 1.0f / currentFrame / 30.0f);
    }


}
