/*
 * Drives the top-left panel of a roulette screen. Each frame it shows the server time and, in
 * timer mode, the countdown; near the end of the countdown it swaps the timer sprite and locks the
 * betting controls. When a result is pending it shows the winning number with its dozen, half,
 * parity and colour, then refreshes the red, black, odd and even percentages and the five hot and
 * five cold numbers. Start builds the counters from Globals.DrawResultList and reads the mode
 * string RouletteMainScript.drtype. Public static fields (boolShowResulTopLeft, FinalResult,
 * PlaySound, boolPlayWinSound) can be set from outside; Update acts on the flags once and clears
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TopLeftCamera : MonoBehaviour
{

    public GameObject[] m_rouleteGameObjs;
    public GameObject objServerTime;
    public GameObject objRemainingTime;
    public GameObject objRemainingTimeBackgroundImage;
    public Text txtplayerid;
    GameObject objClock;
    /// <summary>
    /// Looked up only in the desktop or American layout, so it stays null on mobile European; every
    /// use below is behind the same layout check.
    /// </summary>
    GameObject objClocker;
    /// <summary>
    /// When true, the next Update refreshes the result panel and statistics, then sets it back to
    /// false. It starts true so the first frame also shows the statistics built from history.
    /// </summary>
    public static bool boolShowResulTopLeft = true;
	/// <summary>
	/// -1 means there is no result to show. Any other value is used directly as an index into clip
	/// and numbersCount.
	/// </summary>
	public static int FinalResult = -1;
    /// <summary>
    /// Set to true by ClearAllGlobals. After that, Update skips both the countdown branch and the
    /// table-status branch.
    /// </summary>
    bool Exit;
    public static bool boolUpdateTime = true;

    GameObject objBetStatusImage;
    /// <summary>
    /// Index 0 is shown while bets can be placed in table mode; index 1 is shown when they cannot.
    /// </summary>
    public Sprite[] spBetStatus = new Sprite[2];
    // for Result
    public GameObject objResult;
	GameObject objResultColor;
    GameObject objResultTextValue;
    GameObject objIn12;
    GameObject objIn18;
    GameObject objInEO;
    GameObject objInRB;

    //for history
    public GameObject m_headingBg;
    public GameObject m_historyBox;
    /// <summary>
    /// One counter per result value, sized in Awake. It is filled from history in Start and
    /// incremented once for each shown result; the hot and cold lists are ranked by these counts.
    /// </summary>
    private int[] numbersCount;

    public Sprite ImgRedBack;
    public Sprite ImgBlackBack;
    public Sprite ImgGreenBack;

    public Sprite imgBlackBlock;
    public Sprite imgRedBlock;
    public Sprite imgGreenBlock;

    public UnityEngine.UI.Button exitGameButton;

    /// <summary>
    /// Timer sprites: green above 10 seconds, yellow at 10 seconds or less, and red at 5 seconds or
    /// less once the roulette has started.
    /// </summary>
    public Sprite objRedTimer;
    public Sprite objGreenTimer;
    public Sprite objYellowTimer;

    /// <summary>
    /// Gates the spoken result. Update clears it the first time it handles a result, so each time
    /// it is set to true, at most one announcement plays.
    /// </summary>
    public static bool PlaySound = true;

    // Statistics
    GameObject objOccurRed;
    GameObject objOccurBlack;
    GameObject objOccurOdd;
    GameObject objOccurEven;

    /// <summary>
    /// These are floats so the divisions in Update give fractions rather than integer results.
    /// Example: 9 red out of 20 draws gives 45.00%.
    /// </summary>
    float countRed ;
    float countBlack ;
    float countOdd ;
    float countEven ;

    public GameObject objSupport;
    public GameObject infoWindow;

    //For sounds
    public AudioClip[] clip = new AudioClip[37];
    public AudioClip clipUnder15;
    public AudioClip clipNoMoreBets;
    public AudioClip clipUnder5;
    /// <summary>
    /// These act as latches so each countdown coroutine starts once per draw. Both are re-armed at
    /// exactly 15 seconds, and boolclipUnder5 is also re-armed at 0 seconds.
    /// </summary>
    private bool boolclipUnder15 = true;
    private bool boolclipUnder5 = true;

    public RouletteMainScript objRouletteMainScript;

    /// <summary>
    /// The hot and cold lists are recomputed only while the draw count is greater than this value;
    /// at -1 that includes an empty history.
    /// </summary>
    int minspin = -1;
    /// <summary>
    /// Five slots each, shown on scene objects named "Hot1" to "Hot5" and "Cold1" to "Cold5".
    /// </summary>
    int[] hotNumbers = new int[5];
    int[] coldNumbers = new int[5];
    /// <summary>
    /// Numbers found in neither table (0, and 37 where it occurs) are treated as green below.
    /// </summary>
    int[] RedNumbers = new int[18] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
    int[] BlackNumbers = new int[18] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };

    /// <summary>
    /// The full draw interval, cached in Start. It is the divisor for the clock fill, in the same
    /// unit as minutes*60+seconds.
    /// </summary>
    private float DrawTime;

    public AudioClip clipWin;
    /// <summary>
    /// Set from outside; Update clears it and plays the win clip only when Globals.TotalWin is
    /// positive.
    /// </summary>
    public static bool boolPlayWinSound = false;
    public GameObject mainGameObject;
    public GameObject[] m_canvasTableObjects;
    public GameObject[] m_rouletteScreenObects;
    /// <summary>
    /// The most recent instance, set in both Awake and Start so the static reference exists before
    /// other scripts' Start methods run.
    /// </summary>
    public static TopLeftCamera topLeftCameraObject;
    public bool M_boolShowRes = false;
	
	void Awake()
	{
        // numbersCount is sized here, before Start, so the counters exist when Start tallies the
        // history.
        topLeftCameraObject = this;
        // Outside the ARoulette scene there are 37 counters for results 0 to 36. ARoulette gets 38
        // so that result 37, which Update shows as green like 0, has a slot of its own.
        if ("ARoulette" != SceneManager.GetActiveScene().name)
		{
			numbersCount = new int[37];
			return;
		}
		numbersCount = new int[38];
	}

	// Use this for initialization
	void Start ()
    {
        // Resets the static result state so a freshly loaded scene begins with a statistics
        // refresh pending and no result on display.
        topLeftCameraObject = this;
        boolShowResulTopLeft = true;
        FinalResult = -1;

        // GameObject.Find returns only active objects, so each of these named objects must be
        // active when Start runs.
        objClock = GameObject.Find("RemainingTimeClock"); 
        Exit = false;
        objBetStatusImage = GameObject.Find("BetStatusImage");

        objResult = GameObject.Find("ResultBG");
		objResultColor = GameObject.Find("ResultColor");
        objResultTextValue = GameObject.Find("ResultTextValue");
        objIn12 = GameObject.Find("In12");
        objIn18 = GameObject.Find("In18");
        objInEO = GameObject.Find("InEO");
        objInRB = GameObject.Find("InRB");
        // The result panel stays hidden until Update has a FinalResult other than -1.
        objResult.SetActive(false);

        if(infoWindow != null)
        infoWindow.SetActive(false);

        // The clocker image and the four statistics texts exist only in the desktop or American
        // layout.
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            objClocker = GameObject.Find("Clocker");

            objOccurRed = GameObject.Find("OccurRed");
            objOccurBlack = GameObject.Find("OccurBlack");
            objOccurOdd = GameObject.Find("OccurOdd");
            objOccurEven = GameObject.Find("OccurEven");
        }
        
        // In the mobile European layout, the table canvases render through their own cameras.
        // Objects on the roulette screen are switched off one way or another: cameras are
        // disabled, and the two wheel objects only have their named child mesh hidden so they stay
        // active. Everything else is deactivated.
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            foreach (GameObject offingGameCanvas in m_canvasTableObjects)
            {
                offingGameCanvas.GetComponent<Camera>().enabled = true;
            }
            foreach(GameObject toDeActivateObject in m_rouletteScreenObects)
            {
                if(toDeActivateObject.GetComponent<Camera>())
                { 
                    toDeActivateObject.GetComponent<Camera>().enabled = false;
                }
                else if (toDeActivateObject.gameObject.name == "inner_wheel2")
                {
                    toDeActivateObject.transform.Find("polySurface8766").GetComponent<MeshRenderer>().enabled = false;
                }
                else if (toDeActivateObject.gameObject.name == "outer_wheel2")
                {
                    toDeActivateObject.transform.Find("polySurface8840").GetComponent<MeshRenderer>().enabled = false;
                }
                else
                {
                    toDeActivateObject.gameObject.SetActive(false);
                }
            }
        }

        // ClearAllGlobals later calls Reset on the RouletteMainScript of whichever canvas is
        // picked here.
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            mainGameObject = GameObject.Find("CanvasMainUI");
        }
        else
        {
            mainGameObject = GameObject.Find("CanvasTableUI");
        }

        // The mode letters are tested in the order F, T, O and the first match wins. Exit was just
        // set to false, so at this point only drtype decides.
        if (RouletteMainScript.drtype.Contains("F") && !Exit)
        {//timer
            objBetStatusImage.SetActive(false);
            objClock.SetActive(true);
        }
        else if (RouletteMainScript.drtype.Contains("T") && !Exit)
        {//table
            objClock.SetActive(false);
            objRemainingTime.SetActive(false);
            if ("ARoulette" == SceneManager.GetActiveScene().name)
            {
                objRemainingTimeBackgroundImage.SetActive(false);
            }
        }
        else if (RouletteMainScript.drtype.Contains("O") && !Exit)
        {//spin
            objBetStatusImage.SetActive(false);
            objClock.SetActive(false);
            objRemainingTime.SetActive(false);
            if ("ARoulette" == SceneManager.GetActiveScene().name)
            {
                objRemainingTimeBackgroundImage.gameObject.SetActive(false);
            }
        }
        Globals.GetLastDrawForTime();
        // Cached once; the clock fill in Update divides by this value for the rest of the scene.
        DrawTime = Globals.GetDrawTime();
        Globals.GetLastDraw();
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            txtplayerid.text = Globals.machine.ToString();
        }
        // The counters are rebuilt from scratch. Each history entry's slno bytes are read as ASCII
        // digits, so the bytes "17" become 17, which counts as odd and black.
        countRed = 0;
        countBlack = 0;
        countOdd = 0;
        countEven = 0;
        if (Globals.DrawResultList.Count > 0)
        {
            for (int i = 0; i < Globals.DrawResultList.Count; i++)
            {
                int val = System.Convert.ToInt32(System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[i].slno));
                // Zero adds to neither parity nor colour, but it is still tallied in numbersCount
                // and counted in the DrawResultList total used as the divisor in Update. With one
                // zero in 10 draws, odd plus even reaches at most 90%.
                if (val != 0)
                {
                    if (val % 2 == 0)
                    {
                        countEven = countEven + 1;
                    }
                    else
                    {
                        countOdd = countOdd + 1;
                    }
                    // Walks both 18-entry tables in step and stops at the first table that holds
                    // the value.
                    for (int j = 0; j < 18; j++)
                    {
                        if (RedNumbers[j] == val)
                        {
                            countRed = countRed + 1;
                            break;
                        }
                        else if (BlackNumbers[j] == val)
                        {
                            countBlack = countBlack + 1;
                            break;
                        }
                    }

                }
                // The per-number tally that feeds the hot and cold ranking.
                numbersCount[val] = numbersCount[val] + 1;
            }
        }
        else
        {
			// With no history, Update's percentage block never runs, so the texts are set to 0%
			// here instead.
			if (Globals.DrawResultList.Count <= 0)
            {
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    objOccurRed.GetComponent<Text>().text = "0%";
                    objOccurBlack.GetComponent<Text>().text = "0%";
                    objOccurOdd.GetComponent<Text>().text = "0%";
                    objOccurEven.GetComponent<Text>().text = "0%";
                }
            }
        }
    }



    // Update is called once per frame
    void Update()
    {
        // The server time is refreshed every frame, whatever the mode.
        Text text = objServerTime.GetComponent<Text>();
        text.text = Globals.GetServerTime().ToString();
        float percentage = 0.0f;
        // The countdown logic runs only in timer mode, before ClearAllGlobals has been called, and
        // while Globals.boolAnimRunnig is false.
        if (RouletteMainScript.drtype.Contains("F") && !Exit && !Globals.boolAnimRunnig)
           
        {
            objRemainingTime.GetComponent<Text>().text = Globals.GetRemainingTime();
            // Exactly 0:00:15 re-arms both audio latches for the coming end of the draw.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 15)
            {
                boolclipUnder15 = true;
                boolclipUnder5 = true;
				
            }
            // From 10 down to 6 seconds, the first frame that finds the latch armed starts the
            // ticking coroutine. The latch prevents a restart on later frames. StartCoroutine by
            // string needs the name to match the method exactly.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 10 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                boolclipUnder15 = false;
                StartCoroutine("PlayClipUnder10");
            }
            // Between 5 and 1 second, this runs once per draw to close betting. It zooms out,
            // closes the info and history windows, disables the bet controls for the current
            // layout, submits the bets through Play if any are placed, and then starts the final
            // countdown audio.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
            {
                if (Globals.IsZoomArRoulette && "ARoulette" == SceneManager.GetActiveScene().name)
                {
                    RouletteMainScript.m_roulMainScript.ZoomOutTabelARoulette();
                }
                if (infoWindow != null)
                infoWindow.SetActive(false);
                if (Globals.isMobile && !Globals.isAmericanRoullete)
                {
                    RouletteMainScript.m_roulMainScript.zoomOutTier();
                }
                if (Globals.isMobile && !Globals.isAmericanRoullete)
                {
                    RouletteMainScript.m_roulMainScript.m_autoButton.GetComponent<Image>().enabled = true;
                }
                if (GameObject.Find("HistoryDetail(Clone)") != null)
                {
                    GameObject.Destroy(GameObject.Find("HistoryDetail(Clone)"));
                }
                History.m_history.CloseButtonClick();
                // Re-arms the 10-second latch for the next draw, since that clip has already
                // played for this one.
                boolclipUnder15 = true;
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn = false;
                    exitGameButton.interactable = false;
                    RouletteMainScript.DeleteBetFlag = false;
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.gameObject.SetActive(false);
                    RouletteMainScript.m_roulMainScript.m_lastbeButtont.gameObject.SetActive(false);
                    RouletteMainScript.m_roulMainScript.m_doubleUp.gameObject.SetActive(false);
                    RouletteMainScript.m_roulMainScript.m_undo.gameObject.SetActive(false);
                    RouletteMainScript.m_roulMainScript.m_reset.gameObject.SetActive(false);
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.gameObject.SetActive(false);
                    // The play button is hidden only when the mode string starts with 'O'.
                    if (RouletteMainScript.drtype[0] == 'O')
                    {
                        RouletteMainScript.m_roulMainScript.objPlay.gameObject.SetActive(false);
                    }
                    RouletteMainScript.m_roulMainScript.m_Chippanel.SetActive(false);
                }
                else
                {
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn = false;
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = false;
                    exitGameButton.interactable = false;
                    RouletteMainScript.DeleteBetFlag = false;
                    Button[] btns = GameObject.Find("CanvasMain").GetComponent<Canvas>().GetComponentsInChildren<Button>();
                    for (int i = 0; i < btns.Length; i++)
                    {
                        btns[i].interactable = false;
                    }
                }
                // Play is called only when something is staked. Otherwise Globals.timerBetPlaced
                // is cleared.
                if (Globals.TotalBet > 0)
                {
                    objRouletteMainScript.Play();
                }
                else
                {
                    Globals.timerBetPlaced = false;
                }
				// Cleared before the coroutine starts so later frames inside the 5-second window
				// do not start it again. It is re-armed at 0 seconds.
				boolclipUnder5 = false;
				StartCoroutine("PlayClipUnder5");
            }
            // Re-arms the final-countdown latch once the timer reaches zero.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 &&  Globals.timeRemaining.Seconds == 0)
            {
                boolclipUnder5 = true;
            }
            // Unlike the one-shot block above, this runs on every frame at 5 seconds or less while
            // the roulette is started. Each frame it stops bet-line selection, disables the
            // buttons again and destroys any history popups, so nothing reopened during that
            // window stays usable.
            if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.RouletteStarted)
            {
                if (RouletteMainScript.m_roulMainScript.BetButtons != null)
                {
                    LineRendering[] lineRenderers = RouletteMainScript.m_roulMainScript.BetButtons.GetComponentsInChildren<LineRendering>();
                    for (int i = 0; i < lineRenderers.Length; i++)
                    {
                        LineRendering tempObj = lineRenderers[i];
                        tempObj.isSelecting = false;
                        tempObj.GetComponent<LineRendering>().enabled = false;
                    }
                }
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn = false;
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = false;
                    exitGameButton.interactable = false;
                    RouletteMainScript.DeleteBetFlag = false;
                    Button[] btns = GameObject.Find("CanvasMain").GetComponent<Canvas>().GetComponentsInChildren<Button>();
                    for (int i = 0; i < btns.Length; i++)
                    {
                        btns[i].interactable = false;
                    }
                }

                if (GameObject.Find("HistoryBox(Clone)") != null)
                    GameObject.Destroy(GameObject.Find("HistoryBox(Clone)"));
                if (GameObject.Find("HistoryDetail(Clone)") != null)
                    GameObject.Destroy(GameObject.Find("HistoryDetail(Clone)"));

                // OpenSupport and LoadHistory both check this flag, so the info window and the
                // history list cannot open during the last seconds.
                Globals.boolInteractable = false;
                if (Globals.isMobile && !Globals.isAmericanRoullete)
                {
                    // On mobile European the countdown text itself turns red, because that layout
                    // has no clocker image.
                    objRemainingTime.GetComponent<Text>().color = Color.red;
                }
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    Canvas canvasMain = GameObject.Find("CanvasMain").GetComponent<Canvas>();
                    objClocker.GetComponent<Image>().sprite = objRedTimer;
                    Button[] btns = canvasMain.GetComponentsInChildren<Button>();
                    for (int i = 0; i < btns.Length; i++)
                    {
                        btns[i].interactable = false;
                    }
                    RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = false;
                }
            }
            else if (Globals.timeRemaining.Seconds <= 10 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            {
                if (Globals.isMobile && !Globals.isAmericanRoullete)
                {
                    objRemainingTime.GetComponent<Text>().color = Color.yellow;
                }
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    objClocker.GetComponent<Image>().sprite = objYellowTimer;
                }
            }
            else
            {
                Globals.boolInteractable = true;
                objRemainingTime.GetComponent<Text>().color = Color.white;
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    objClocker.GetComponent<Image>().sprite = objGreenTimer;
                }
            }
            if (!Globals.isMobile || Globals.isAmericanRoullete)
            {
                // Hours are ignored. Example: 1 minute 30 seconds left with DrawTime 180 gives
                // (60+30)/180 = 0.5 of the clock filled.
                objClocker.GetComponent<Image>().fillAmount = ((float)(Globals.timeRemaining.Minutes * 60) + Globals.timeRemaining.Seconds) / DrawTime;
            }
        }
        else if (RouletteMainScript.drtype.Contains("T") && !Exit)
        {
            Globals.boolInteractable = Globals.boolCanPlaceBets;
            if (Globals.boolInteractable)
            {
                objBetStatusImage.GetComponent<Image>().sprite = spBetStatus[0];
            }
            else
            {
                objBetStatusImage.GetComponent<Image>().sprite = spBetStatus[1];
            }
        }
        // One-shot result and statistics refresh, triggered by setting boolShowResulTopLeft from
        // outside.
        if (boolShowResulTopLeft)
        {
            boolShowResulTopLeft = false;
            M_boolShowRes = false;

            if (PlaySound)
            {
                PlaySound = false;
                
                // The announcement plays only after the roulette has started and when there is a
                // result to speak.
                if (Globals.RouletteStarted && FinalResult != -1)
                {
                    GetComponent<AudioSource>().PlayOneShot(clip[FinalResult]);
                }
            }

            if (FinalResult != -1)
            {
                objResult.SetActive(true);
                objResultTextValue.GetComponent<Text>().text = FinalResult.ToString();
                // The new result is tallied before the hot and cold lists are recomputed below, so
                // it counts in this refresh.
                numbersCount[FinalResult] = numbersCount[FinalResult] + 1;

                // Example: 17 gives "2nd 12", "1 to 18", "Odd" and "Black", and adds one to both
                // countOdd and countBlack.
                if (FinalResult != 0 && FinalResult != 37)
                {
                    if (FinalResult <= 12)
                    {
                        objIn12.GetComponent<Text>().text = "1st 12";
                    }
                    else if (FinalResult > 12 && FinalResult <= 24)
                    {
                        objIn12.GetComponent<Text>().text = "2nd 12";
                    }
                    else
                    {
                        objIn12.GetComponent<Text>().text = "3rd 12";
                    }

                    if (FinalResult <= 18)
                    {
                        objIn18.GetComponent<Text>().text = "1 to 18";
                    }
                    else
                    {
                        objIn18.GetComponent<Text>().text = "19 to 36";
                    }

                    if (FinalResult % 2 == 0)
                    {
                        objInEO.GetComponent<Text>().text = "Even";
                        countEven = countEven + 1;
                    }
                    else
                    {
                        objInEO.GetComponent<Text>().text = "Odd";
                        countOdd = countOdd + 1;
                    }
                    
                    for (int i = 0; i < 18; i++)
                    {
                        if (RedNumbers[i] == FinalResult)
                        {
                            objInRB.GetComponent<Text>().text = "Red";
                            objResultColor.GetComponent<Image>().sprite = ImgRedBack;
                            countRed = countRed + 1;
                            break;
                        }
                        else if (BlackNumbers[i] == FinalResult)
                        {
                            objInRB.GetComponent<Text>().text = "Black";
                            objResultColor.GetComponent<Image>().sprite = ImgBlackBack;
                            countBlack = countBlack + 1;
                            break;
                        }
                    }
                }
                else
                {
                    objResultColor.GetComponent<Image>().sprite = ImgGreenBack;

                    objIn12.GetComponent<Text>().text = "";
                    objIn18.GetComponent<Text>().text = "";
                    objInRB.GetComponent<Text>().text = "";
                    objInEO.GetComponent<Text>().text = "";
                }
                                   
            }
            // The percentages divide by the full history count, so zeros lower every figure.
            // Setting TopRightCamera.boolShowList signals the list on the other panel to refresh.
            if (!Globals.isMobile || Globals.isAmericanRoullete)
            {
                if (Globals.DrawResultList.Count > 0)
                {
                    TopRightCamera.boolShowList = true;
                    percentage = (countRed / Globals.DrawResultList.Count) * 100;
                    objOccurRed.GetComponent<Text>().text = string.Format("{0:0.00}", percentage) + "%";
                    percentage = (countBlack / Globals.DrawResultList.Count) * 100;
                    objOccurBlack.GetComponent<Text>().text = string.Format("{0:0.00}", percentage) + "%";
                    percentage = (countOdd / Globals.DrawResultList.Count) * 100;
                    objOccurOdd.GetComponent<Text>().text = string.Format("{0:0.00}", percentage) + "%";
                    percentage = (countEven / Globals.DrawResultList.Count) * 100;
                    objOccurEven.GetComponent<Text>().text = string.Format("{0:0.00}", percentage) + "%";
                }
                #region StatisticsWhatApp

                if (Globals.DrawResultList.Count > minspin)
                {

                    // For each of the five slots, j and l index the hot and cold arrays. The inner
                    // loop scans every number m and keeps the one with the highest count for hot,
                    // or the lowest for cold. A number already placed in an earlier slot is
                    // skipped, and because the comparisons use <= and >=, ties go to the later
                    // number. Example: if 5 and 17 both have count 3 and are the top counts, hot
                    // slot 1 gets 17 and slot 2 gets 5.
                    int j = 0;
                    int l = 0;
                    int k;
                    for (int i = 0; i < numbersCount.Length; i++)
                    {
                        hotNumbers[j] = -1;
                        coldNumbers[l] = -1;
                        for (int m = 0; m < numbersCount.Length; m++)
                        {
                            if (hotNumbers[j] == -1 || numbersCount[hotNumbers[j]] <= numbersCount[m])
                            {
                                // When the hot slot index is greater than the number of draws, the
                                // slot takes Random.Range(0, 36) instead, a value from 0 to 35.
                                // The generator is reseeded from the slot index on every pass, so
                                // a given slot always gets the same number.
                                if (j > Globals.DrawResultList.Count)
                                {
                                    UnityEngine.Random.seed = (j + 1) * -25;
                                    hotNumbers[j] = Random.Range(0, 36);
                                }
                                else
                                {
                                    // If no earlier slot holds m, the loop ends with k == j, so
                                    // the check below compares against the current candidate
                                    // instead.
                                    for (k = 0; k < j; k++)
                                    {
                                        if (hotNumbers[k] == m)
                                            break;
                                    }
                                    if (hotNumbers[k] != m)
                                    {
                                        hotNumbers[j] = m;
                                    }

                                }
                            }
                            if (coldNumbers[l] == -1 || numbersCount[coldNumbers[l]] >= numbersCount[m])
                            {
                                // For cold slots the random fill starts once the slot index
                                // reaches the number of draws. It is seeded from the slot index
                                // with the opposite sign to the hot slots.
                                if (l >= Globals.DrawResultList.Count)
                                {
                                    UnityEngine.Random.seed = (l + 1) * 25;
                                    coldNumbers[l] = Random.Range(0, 36);
                                }
                                else
                                {
                                    for (k = 0; k < l; k++)
                                    {
                                        if (coldNumbers[k] == m)
                                            break;
                                    }
                                    if (coldNumbers[k] != m)
                                    {
                                        coldNumbers[l] = m;
                                    }
                                }
                            }
                        }

                        // Incremented before the lookups so the scene names are 1-based. Every
                        // "HotN" and "ColdN" object from 1 to 5 must exist and be active, or Find
                        // returns null.
                        j++;
                        l++;
                        GameObject hotNumberImgBack = GameObject.Find("Hot" + j);
                        GameObject coldNumberImgBack = GameObject.Find("Cold" + l);

                        hotNumberImgBack.transform.GetChild(0).GetComponent<Text>().text = hotNumbers[j - 1].ToString();
                        coldNumberImgBack.transform.GetChild(0).GetComponent<Text>().text = coldNumbers[l - 1].ToString();

                        // 0 gets the green block, and red or black numbers get their own block.
                        // Any other value, such as 37, keeps whatever sprite it had before.
                        if (hotNumbers[j - 1] == 0)
                        {
                            hotNumberImgBack.GetComponent<Image>().sprite = imgGreenBlock;
                        }
                        else
                        {
                            for (k = 0; k < 18; k++)
                            {
                                if (RedNumbers[k] == hotNumbers[j - 1])
                                {
                                    hotNumberImgBack.GetComponent<Image>().sprite = imgRedBlock;
                                    break;
                                }
                                else if (BlackNumbers[k] == hotNumbers[j - 1])
                                {
                                    hotNumberImgBack.GetComponent<Image>().sprite = imgBlackBlock;
                                    break;
                                }
                            }
                        }

                        if (coldNumbers[l - 1] == 0)
                        {
                            coldNumberImgBack.GetComponent<Image>().sprite = imgGreenBlock;
                        }
                        else
                        {
                            for (k = 0; k < 18; k++)
                            {
                                if (RedNumbers[k] == coldNumbers[l - 1])
                                {
                                    coldNumberImgBack.GetComponent<Image>().sprite = imgRedBlock;
                                    break;
                                }
                                else if (BlackNumbers[k] == coldNumbers[l - 1])
                                {
                                    coldNumberImgBack.GetComponent<Image>().sprite = imgBlackBlock;
                                    break;
                                }
                            }

                        }
                        // The outer loop is bounded by numbersCount.Length, but it stops after the
                        // fifth slot, which matches the five-element hot and cold arrays.
                        if (j == 5)
                            break;

                    }
                }

                #endregion
            }
            else if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                // The mobile European layout has no statistics texts, so it only signals the
                // history list.
                if (Globals.DrawResultList.Count > 0)
                {
                    TopRightCamera.boolShowList = true;
                }
            }
        }

        if (boolPlayWinSound)
        {
            boolPlayWinSound = false;
            if (Globals.TotalWin > 0)
                PlayWinSound();
        }
    }

    /// <summary>
    /// Returns to the menu scene given by Globals.m_gameIndex. The static result fields are reset
    /// by hand because static fields survive a scene load. LoadScene completes on the next frame,
    /// so the lines after it still run in this scene.
    /// </summary>
    public void BackToMenu()
    {
		Globals.RouletteStarted = false;
        ClearAllGlobals();
        boolShowResulTopLeft = true;
        FinalResult = -1;
		SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
        Globals.totalBettext = null;
        Globals.balanceText = null;
        Globals.totalWinText = null;
    }

    /// <summary>
    /// Exit is set first so this component's Update stops running the countdown and table logic.
    /// The shared Globals state is then cleared: history, undo stacks and last bet are emptied,
    /// totals are zeroed, and CurrentGameNumber goes back to -1.
    /// </summary>
    public void ClearAllGlobals()
    {
        Exit = true;
        if (mainGameObject != null)
        {
            mainGameObject.GetComponent<RouletteMainScript>().Reset();
        }
        Globals.DrawTimeArray = null;
        Globals.limit = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.listTimeSelected.Clear();
        Globals.StackTag.Clear();
        Globals.stackUndo.Clear();
        Globals.stackUndoVal.Clear();
        Globals.objLastBet = new Globals.lastbet_struct();
        Globals.TotalBet = 0;
        Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        Globals.ecount = 0;
    }
    /// <summary>
    /// On mobile European the button click sound plays and any open auto-spin window is hidden. The
    /// info window opens only while Globals.boolInteractable is true, so it stays shut during the
    /// final seconds of a timer draw or while table bets are closed.
    /// </summary>
    public void OpenSupport()
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
            if (AutoSpinControler.thisObj != null)
            {
                AutoSpinControler.thisObj.window.SetActive(false);
            }
        }
        
        if (Globals.boolInteractable)
        {
            infoWindow.SetActive(true);
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                RouletteMainScript.m_roulMainScript.m_autoButton.GetComponent<Image>().enabled = false;
            }
        }
    }
    /// <summary>
    /// On mobile European the auto-spin window is restored only if spins remain, and the auto
    /// button image is shown again after the info window closes.
    /// </summary>
    public void CloseSupport()
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            if(AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin > 0)
            {
                AutoSpinControler.thisObj.window.SetActive(true);
            }
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }
        infoWindow.SetActive(false);
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            RouletteMainScript.m_roulMainScript.m_autoButton.GetComponent<Image>().enabled = true;
        }
    }
    /// <summary>
    /// Fills the history panel with one row for each Globals.listHistory entry from
    /// startHistoryindex up to, but not including, endHistoryindex. endHistoryindex must not exceed
    /// the list count. Each row is cloned from a template and moved to sibling index 0, so later
    /// entries appear above earlier ones. Nothing happens while Globals.boolInteractable is false.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        double totalBetValue = 0;
        double totalWinValue = 0;
        if (Globals.boolInteractable)
        {
            tempHistory.SetActive(true);
            List<Globals.history_struct> tempHistoryList = new List<Globals.history_struct>();
            tempHistoryList = Globals.listHistory;
            totalWinValue = 0;
            totalBetValue = 0;
            // The panel heading comes from the current game's dr_type bytes and uses the same F,
            // T, O order as Start. Globals.CurrentGameNumber must be a valid index, and it is -1
            // after ClearAllGlobals.
            string gameModeString = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
            if (m_headingBg != null)
            {
                if (gameModeString.Contains("F"))
                {
                    m_headingBg.GetComponentInChildren<Text>().text = "ROULETTE TIMER PLAY HISTORY";
                }
                else if (gameModeString.Contains("T"))
                {
                    m_headingBg.GetComponentInChildren<Text>().text = "ROULETTE TABLE PLAY HISTORY";
                }
                else if (gameModeString.Contains("O"))
                {
                    m_headingBg.GetComponentInChildren<Text>().text = "ROULETTE SPIN PLAY HISTORY";
                }
            }
            if ("ARoulette" == SceneManager.GetActiveScene().name)
            {
                CameraScript.cameraScriptObj.objTopMiddleCamera.GetComponent<Camera>().enabled = false;
            }

            for (int i = startHistoryindex; i < endHistoryindex; i++)
            {
                gameModeString = "";
                GameObject tempRow=null;
                // Globals.isrolling picks the row template: 0 uses HistoryElement, and any other
                // value uses HistoryElementRC. The rolling-commission cell is filled only when the
                // template has one.
                if (Globals.isrolling == 0)
                {
                    tempRow = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
                }
                else
                {
                    tempRow = Instantiate(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElementRC").gameObject);
                }
                tempRow.transform.SetParent(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList"), false);
                tempRow.transform.SetSiblingIndex(0);
                tempRow.SetActive(true);
                tempRow.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = tempHistoryList[i].open_bal;
                tempRow.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = tempHistoryList[i].close_bal;
                tempRow.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = tempHistoryList[i].bal_cr_dr;
                if (tempRow.transform.Find("Rollingommision") != null) 
                {
                    tempRow.transform.Find("Rollingommision").GetComponentInChildren<Text>().text = tempHistoryList[i].rolling_com;
                }
                tempRow.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = tempHistoryList[i].play_draw;
                tempRow.transform.Find("TransactionID").GetComponentInChildren<Text>().text = tempHistoryList[i].trans_id;
                tempRow.transform.Find("Date").GetComponentInChildren<Text>().text = tempHistoryList[i].date;
                // If total_bet is not an integer, the exception skips the TotalWin cell for that
                // row. The grand totals shown below come from Globals.grandbet and grandwin, not
                // from these running sums.
                try
                {
                    tempRow.transform.Find("TotalBet").GetComponentInChildren<Text>().text = tempHistoryList[i].total_bet;
                    totalBetValue += System.Convert.ToInt32(tempHistoryList[i].total_bet);

                    tempRow.transform.Find("TotalWin").GetComponentInChildren<Text>().text = tempHistoryList[i].total_win;
                    totalWinValue += System.Convert.ToInt32(tempHistoryList[i].total_win);
                }
                catch (System.Exception)
                {
                    totalWinValue += 0;
                }
                // Only rows with a trantype of 0x80 get their transaction id passed to the
                // HistoryDetailScript on the bet and win cells.
                if (tempHistoryList[i].trantype == 0x80)
                {
                    tempRow.transform.Find("TotalBet").GetComponent<HistoryDetailScript>().TransactionID = System.Convert.ToInt32(tempHistoryList[i].trans_id);
                    tempRow.transform.Find("TotalWin").GetComponent<HistoryDetailScript>().TransactionID = System.Convert.ToInt32(tempHistoryList[i].trans_id);
                }
                // A non-negative result loads a sprite named with two digits, so result 7 loads
                // "07" and result 23 loads "23". ARoulette uses the HistoryAmerican folder. A
                // negative result clears the sprite.
                if (System.Convert.ToInt32(tempHistoryList[i].result) >= 0)
                {
                    Sprite tempSprite;
                    if ("ARoulette" == SceneManager.GetActiveScene().name)
                    {
                        if (System.Convert.ToInt32(tempHistoryList[i].result) < 10)
                        {
                            tempSprite = Resources.Load<Sprite>("Roulette/HistoryAmerican/0" + tempHistoryList[i].result);
                        }
                        else
                        {
                            tempSprite = Resources.Load<Sprite>("Roulette/HistoryAmerican/" + tempHistoryList[i].result);
                        }                       
                    }
                    else if (System.Convert.ToInt32(tempHistoryList[i].result) < 10)
                    {
                        tempSprite = Resources.Load<Sprite>("Roulette/History/0" + tempHistoryList[i].result);
                    }
                    else
                    {
                        tempSprite = Resources.Load<Sprite>("Roulette/History/" + tempHistoryList[i].result);
                    }
                    tempRow.transform.Find("Result").GetComponentInChildren<Image>().sprite = tempSprite;
                }
                else
                {
                    tempRow.transform.Find("Result").GetComponentInChildren<Image>().sprite = null;
                }
            }
            if (GameObject.Find("TotalTotalBet") != null)
            {
                GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            }
            if (GameObject.Find("TotalTotalWin") != null)
            {
                GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString() ;
            }
        }
    }

    /// <summary>
    /// Plays the tick clip four times at one-second intervals. Each tick is skipped if the roulette
    /// is no longer started, but the loop still runs its full four seconds.
    /// </summary>
    IEnumerator PlayClipUnder10()
    {
        int countUner15 = 0;
        while (countUner15 < 4)
        {
            if (Globals.RouletteStarted)
            {
                GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            }
            countUner15++;
            yield return new WaitForSeconds(1.0f);
        }
    }
    /// <summary>
    /// Says "no more bets" once, then plays the short tick five times at one-second intervals, each
    /// only while the roulette is started.
    /// </summary>
    IEnumerator PlayClipUnder5()
    {
        int countUner5 = 0;
        if (Globals.RouletteStarted)
        {
            GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        }
        while (countUner5 < 5)
        {
            if (Globals.RouletteStarted)
            {
                GetComponent<AudioSource>().PlayOneShot(clipUnder5);
            }
            countUner5++;
            yield return new WaitForSeconds(1.0f);
        }
    }
    /// <summary>
    /// Unlike the coroutines, this plays whether or not the roulette has started.
    /// </summary>
    public void PlayNoMoreBets()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
    }
    public void PlayWinSound()
    {
        GetComponent<AudioSource>().PlayOneShot(clipWin);
    }
}
