/*
 * Ends a spin when the ball reaches the result pocket and runs the payout sequence back to
 * betting. OnTriggerEnter matches this pocket against the result for the draw type, parks the
 * display ball there and starts BacktoBetsDelay, which shows the result and trophy, marks winning
 * bets and then starts Move. Move slides losing chips to the up marker, then winning chips to the
 * down marker. stopMove then waits for the result list to close before ReloadBalance resets the
 * round state, including Globals.AnimationStartCounter, so the start triggers can fire again.
 * Waits are scaled by Globals.WaitMultipler and differ between mobile and desktop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class StopBall : MonoBehaviour 
{
	public Transform m_ballTransform;	
	public int valBallStop;
	public GameObject objAnimatedBall;
	public GameObject objBall;
	/// <summary>
	/// True from the moment the ball stops in the result pocket until ReloadBalance clears it.
	/// </summary>
	public static bool boolAnimOver;
	#region New Code for Isolating Game Object
	private GameObject objTopMiddleCamera;
	#endregion
	public GameObject objCanvasMain;
	public static bool boolHideToolTip;
	public GameObject M_canvasTrophy;
    public GameObject objTrophy;
    /// <summary>
    /// Static and cleared in Start, so a trophy is instantiated once per load of this component and
    /// then reused in later rounds by reparenting it.
    /// </summary>
    public static GameObject tempObjTrophy;

    bool m_deActive;
    float m_wheelAnimLength;
    Animation anim;
    int m_lastState = 0;
    bool m_move;

    public bool m_youWin;

    /// <summary>
    /// Set in Start so other scripts reach this instance.
    /// </summary>
    public static StopBall m_stopBall;
    
    // Use this for initialization
    void Start () 
	{
        m_stopBall = this;
        tempObjTrophy = null;
		// On mobile the trophy canvas stays hidden until BacktoBetsDelay shows it.
		if (Globals.isMobile == true) 
		{
			M_canvasTrophy.SetActive (false);
		}

		#region Old Code (Searching for GameObjects every time)
		objAnimatedBall=GameObject.Find("ball_animation");
        objTopMiddleCamera=GameObject.Find("TopMiddleCamera");
        #endregion
    }
	
	/// <summary>
	/// The draw type decides which stored result is compared, checked in the order "F", "T", "O".
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        if (RouletteMainScript.drtype.Contains("F"))
        {            
            valBallStop = Globals.valStopRTimer;
        }
        else if (RouletteMainScript.drtype.Contains("T"))
        {           
            valBallStop = Globals.valStopRTable;
        }
        else if (RouletteMainScript.drtype.Contains("O"))
        {         
            valBallStop = Globals.valStopRSpin;
        }
		// Unlike the start trigger, this compares the name of this pocket's own first child, so
		// each pocket's script reacts only when it is the result pocket.
		if(this.gameObject.transform.GetChild (0).name==("Number"+valBallStop.ToString()))
		{            
            // The display ball takes the pocket's position and the pocket's parent, so it follows
            // the same parent transform as the pocket once the animated ball is stopped.
            CameraScript.cameraScriptObj.objTempBall.transform.position = transform.position;
            CameraScript.cameraScriptObj.objTempBall.transform.SetParent(transform.parent);
            if (Globals.isMobile == true)
            {
                CameraScript.cameraScriptObj.objTempBall.GetComponent<MeshRenderer>().enabled = true;
            }            
            boolAnimOver = true;            
            // The animator sits on a parent of the colliding ball, so the ball animation is
            // stopped there and the ball object itself is hidden.
            other.GetComponentInParent<Animator>().SetBool("AnimateBall", false);
            other.gameObject.SetActive(false);
            RouletteMainScript.m_roulMainScript.winamouttext.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
            // The rest of the round runs in BacktoBetsDelay, so this trigger returns at once.
            StartCoroutine(BacktoBetsDelay());            
            if (Globals.isMobile == false)
            {
                RouletteZoomScript.m_rouletteZoomScript.ZoomOutAnimationNEW();
            }
        }
	}
    /// <summary>
    /// Final step of a round, started by name from Move. It waits in 0.05 s steps while
    /// TopRightCamera.boolShowList is set, then another half second, before resetting the round and
    /// re-enabling input.
    /// </summary>
    IEnumerator stopMove()
    {
        BallAnimScript.thisObj.InnerWheelAnimator.SetBool("InnerWhellBool", false);
        if (Globals.isMobile == false)
        {
            RouletteZoomScript.m_rouletteZoomScript.EnableUi();       
        }
        while (TopRightCamera.boolShowList)
        {
            yield return new WaitForSeconds(0.05f * Globals.WaitMultipler);
        }
        yield return new WaitForSeconds(0.5f * Globals.WaitMultipler);
        // ReloadBalance runs before input is re-enabled, so bets placed afterwards start from a
        // zeroed RouletteManager.RouletteBets.
        ReloadBalance();
        #region Changes (1.5.1)
        Globals.boolInteractable = true;
        #endregion
        #region UI Changes (1.8.0)
        RouletteMainScript.m_roulMainScript.txttranid.text = "";
        #endregion
        RouletteMainScript.m_roulMainScript.Reset();        
        if (!Globals.isMobile)
        {
            TopLeftCamera.topLeftCameraObject.objResult.SetActive(false);
        }
        Globals.GetLastDraw();
    }
	/// <summary>
	/// Moves chips off the table after the result is shown. Input stays disabled from the first
	/// line until stopMove re-enables it.
	/// </summary>
	IEnumerator Move() 
	{
		Globals.boolInteractable=false;
        // With no chips on the table, or when ecount is not 0, the chip movement is skipped and
        // stopMove runs straight away.
        if ((Globals.m_looseObj.Count == 0 && Globals.m_winObj.Count == 0) || Globals.ecount != 0)
        {
            if (Globals.isMobile == true)
                TopLeftCamera.topLeftCameraObject.objResult.SetActive(false);
            StartCoroutine("stopMove");
        }
        else
        {
            if (Globals.isMobile == true)
                TopLeftCamera.topLeftCameraObject.objResult.SetActive(false);
            if (Globals.m_winObj.Count > 0)
            {
                TopLeftCamera.boolPlayWinSound = true;
            }
            
            // Each pass waits about 0.01 s (scaled) and moves chips one step. All losing chips
            // move first; winning chips start only once the losing list has been cleared.
            while (Globals.m_looseObj.Count > 0 || Globals.m_winObj.Count > 0)
            {
                yield return new WaitForSeconds(0.01f * Globals.WaitMultipler);
                float tempScale = 0;
                float tempTime = 0;
                float tempDistance = 0;
                float fixDistance = 0;
                int finishCount = 0;
                int finishCount1 = 0;
                // Targets are recomputed on every pass from the up and down markers at the canvas
                // depth, so chips follow the markers if they move.
                float upY = RouletteMainScript.m_roulMainScript.m_upObj.transform.position.y;
                float downY = RouletteMainScript.m_roulMainScript.m_downObj.transform.position.y;
                float upX = RouletteMainScript.m_roulMainScript.m_upObj.transform.position.x;
                float downX = RouletteMainScript.m_roulMainScript.m_downObj.transform.position.x;
                float canvasZ = RouletteMainScript.m_roulMainScript.m_canvas.transform.position.z;
                Vector3 TartgetPosition = new Vector3(downX, downY, canvasZ);
                Vector3 LoosePosition = new Vector3(upX, upY, canvasZ);
                int containerPosY = 0;
                int containerPosX = 0;
                int movementSpeed = 0;
                int movementSpeed1 = 0;
                // Speeds are in world units per second: 1200 for losing and 2400 for winning chips
                // on desktop, 10 and 20 on mobile.
                if (!Globals.isMobile)
                {
                    movementSpeed = 1200;
                    movementSpeed1 = 2400;
                }
                else
                {
                    movementSpeed = 10;
                    movementSpeed1 = 20;
                }
                if (Globals.m_looseObj.Count > 0)
                {
                    containerPosY = 0;
                    for (int l = 0; l < Globals.m_looseObj.Count; l++)
                    {
                        if (Globals.m_looseObj[l].LooseObj != null)
                        {
                            tempDistance = Vector3.Distance(Globals.m_looseObj[l].LooseObj.transform.position, LoosePosition);
                            // Dividing speed times deltaTime by the remaining distance makes Lerp
                            // move the chip a fixed distance per frame. For example, 1200 × 0.02 s
                            // = 24 units, so a chip 240 units away gets t = 0.1 and moves 24
                            // units. When the chip is closer than one step, t exceeds 1 and Lerp
                            // clamps the chip onto the target.
                            tempScale = (movementSpeed * Time.deltaTime) / (float)tempDistance;
                            Globals.m_looseObj[l].LooseObj.transform.position = Vector3.Lerp(Globals.m_looseObj[l].LooseObj.transform.position, LoosePosition, tempScale);
                            // A losing chip counts as done once its height passes upY - 1; chips
                            // that are null count as done too.
                            if (Globals.m_looseObj[l].LooseObj.transform.position.y > upY - 1)
                            {
                                containerPosY++;
                            }
                        }
                        else
                        {
                            containerPosY++;
                        }
                        // The count can equal the list size only at the last index, so the list is
                        // cleared at most once per pass. stopMove starts here only if there are no
                        // winning chips.
                        if (containerPosY == Globals.m_looseObj.Count)
                        {
                            Globals.m_looseObj.Clear();
                            if (Globals.m_winObj.Count == 0)
                                {                                    
                                StartCoroutine("stopMove");
                            }
                        }
                    }
                }
                else if (Globals.m_winObj.Count > 0)
                {
                    finishCount1 = 0;
                    for (int i = 0; i < Globals.m_winObj.Count; i++)
                    {
                        if (Globals.m_winObj[i].WinObj != null)
                        {
                            fixDistance = Vector3.Distance(Globals.m_winObj[i].WinObj.transform.position, TartgetPosition);
                            tempTime = (movementSpeed1 * Time.deltaTime) / (float)fixDistance;
                            Globals.m_winObj[i].WinObj.transform.position = Vector3.Lerp(Globals.m_winObj[i].WinObj.transform.position, TartgetPosition, tempTime);
                            // Desktop accepts a winning chip within 2 units of the target. Mobile
                            // needs Vector3 equality with the target, which the clamped Lerp step
                            // produces.
                            if (Vector3.Distance(Globals.m_winObj[i].WinObj.transform.position, TartgetPosition) <= 2 && Globals.isMobile == false)
                            {
                                finishCount1++;
                            }
                            else
                            {
                                if (Globals.m_winObj[i].WinObj.transform.position == TartgetPosition)
                                {
                                    finishCount1++;
                                }
                            }
                        }
                        else
                        {
                            finishCount1++;
                        }
                        // Reached only at the last index. stopMove starts and the list is cleared,
                        // which also ends the outer while loop.
                        if (finishCount1 == Globals.m_winObj.Count)
                        {
                            StartCoroutine("stopMove");
                            Globals.m_winObj.Clear();
                        }
                    }
                }
            }
        }
        // After the chips, the tier button is re-enabled unless the auto-spin window is open with
        // spin other than 1.
        if (AutoSpinControler.thisObj.window.activeSelf==false || AutoSpinControler.thisObj.spin==1)
        {
            RouletteMainScript.m_roulMainScript.m_TierImage.transform.GetComponent<Button>().enabled = true;
            RouletteMainScript.m_roulMainScript.m_TierImage.transform.GetComponent<Image>().raycastTarget = true;
        }
	}
    /// <summary>
    /// Shows the result after the ball stops. It waits 4 s on desktop or 3 s on mobile (scaled),
    /// publishes the result, places the trophy, marks winning bets and finally starts Move.
    /// </summary>
    public IEnumerator BacktoBetsDelay()
    {
        Debug.Log("HIT TRIGGER FOR TROPHY");
        string s = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (Globals.isMobile == false)
        {
            yield return new WaitForSeconds(4f * Globals.WaitMultipler);
        }        
        if (Globals.isMobile == true)
        {
            yield return new WaitForSeconds(3f * Globals.WaitMultipler);
            CameraScript.cameraScriptObj.objTempBall.GetComponent<MeshRenderer>().enabled = false;
        }
		if (RouletteMainScript.m_roulMainScript.m_imageMasks != null)
		{
			foreach (GameObject obj in RouletteMainScript.m_roulMainScript.m_imageMasks)
			{
				obj.SetActive(false);
			}
		}
        #region Old Code
        // The result moves to TopLeftCamera.FinalResult and the draw-type value is set to -1, so
        // from here on only FinalResult holds this round's number.
        if (RouletteMainScript.drtype.Contains("F"))
        {
            TopLeftCamera.FinalResult = Globals.valStopRTimer;            
            Globals.valStopRTimer = -1;
        }
        else if (RouletteMainScript.drtype.Contains("T"))
        {
            TopLeftCamera.FinalResult = Globals.valStopRTable;           
            Globals.valStopRTable = -1;
        }
        else if (RouletteMainScript.drtype.Contains("O"))
        {
            TopLeftCamera.FinalResult = Globals.valStopRSpin;           
            Globals.valStopRSpin = -1;
        }
        #endregion
        if (Globals.isMobile == true)
        {
            M_canvasTrophy.SetActive (true);
        }     
        // The trophy is created once and reused. GameObject.Find needs an object named Trophy plus
        // the result number, for example Trophy17, or the reparenting throws. SetParent with false
        // keeps the trophy's local offset inside each result's object.
        if (tempObjTrophy == null)
        {
            tempObjTrophy = Instantiate(objTrophy);
        }        
        tempObjTrophy.transform.SetParent(GameObject.Find("Trophy"+ TopLeftCamera.FinalResult.ToString()).transform, false);
        tempObjTrophy.SetActive(true);

        print("Animation Over = " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
        TopLeftCamera.PlaySound = true;
        TopLeftCamera.boolShowResulTopLeft = true;
        if (Globals.isMobile == false)
        {
            int temp = 2;
            objTopMiddleCamera.GetComponent<Animator>().SetInteger("CameraAnimationValue", temp);
        }        
        RouletteMainScript.m_roulMainScript.m_Drtime.text = "";
        RouletteMainScript.m_roulMainScript.m_Drdate.text = "";
        RouletteMainScript.m_roulMainScript.m_DrOltid.text = "";
        if (Globals.isMobile == false)
        {
            yield return new WaitForSeconds(1f * Globals.WaitMultipler);
        }
        else
        {
            yield return new WaitForSeconds(1f * Globals.WaitMultipler);
        }
        // Winning bets are marked only when Globals.timerBetPlaced is set, ecount is 0 and the
        // last bet has ball numbers.
        if (Globals.timerBetPlaced && Globals.ecount == 0 && Globals.objLastBet.nballs != null)
        {
            ButtonMouseEvent temp = null;
            int i = 0;
            bool containsBallNumber = false;// Added for proper Chip Assigning (When Multiple Balls Are Played In a single bet)
            // Each row of nballs is one bet. Its numbers, skipping -1 entries, are joined with "-"
            // into the bet button's name; for example, a row 3, 6, -1 gives "3-6". The button is
            // marked only when the result is one of those numbers.
            for (i = 0; i < Globals.objLastBet.total; i++)
            {
                string tempString = "";
                containsBallNumber = false;
                for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                {
                    if (Globals.objLastBet.nballs[i, j] != -1)
                    {
                        tempString += Globals.objLastBet.nballs[i, j].ToString();
                        if(TopLeftCamera.FinalResult == Globals.objLastBet.nballs[i,j])
                        {
                            containsBallNumber = true;
                        }
                    }
                    if (j< Globals.objLastBet.nballs.GetLength(1) - 1 && Globals.objLastBet.nballs[i, j + 1] != -1)
                    {
                        tempString += "-";
                    }
                }
                if (containsBallNumber)
                {
                    // Transform.Find returns null when the name is not under BetButtons, so
                    // GetComponent throws and the catch looks under m_betsTierschild instead.
                    try
                    {                            
                        temp = RouletteMainScript.m_roulMainScript.BetButtons.transform.Find(tempString).GetComponent<ButtonMouseEvent>();
                    }
                    catch
                    {                            
                        temp = RouletteMainScript.m_roulMainScript.m_betsTierschild.transform.Find(tempString).GetComponent<ButtonMouseEvent>();
                    }
                    // The button receives that row's nbet value before WinInsatnce runs.
                    temp.CurrentBet = Globals.objLastBet.nbet[i];
                    temp.WinInsatnce();                    
                }
                if (Globals.isMobile == false)
                {
                    // On desktop the win coin container is moved next to m_swapObject for each
                    // row, and after the loop CopyTransform gives it m_swapObject's transform.
                    RouletteMainScript.m_roulMainScript.WinCoinInstancesContainer.transform.SetParent(RouletteMainScript.m_roulMainScript.m_swapObject.transform.parent);
                }
            }
            if (Globals.isMobile == false)
            {
                RouletteMainScript.m_roulMainScript.CopyTransform(RouletteMainScript.m_roulMainScript.WinCoinInstancesContainer.transform, RouletteMainScript.m_roulMainScript.m_swapObject.transform);
            }
        }
        // The pause before the chips move is 4 s on desktop and 1 s on mobile.
        if (Globals.isMobile == false)
        {
            yield return new WaitForSeconds(4f * Globals.WaitMultipler);
        }
        else
        {
            yield return new WaitForSeconds(1f * Globals.WaitMultipler);
        }
        // Move is started by name. On mobile, the table cameras come back and the roulette screen
        // objects are hidden.
        StartCoroutine("Move");
        if (Globals.isMobile == false)
        {
            m_lastState = 0;
            objTopMiddleCamera.GetComponent<Animator>().SetInteger("CameraAnimationValue",m_lastState);
        }
        else
        {
            objCanvasMain.SetActive(true);
            foreach (GameObject obj in TopLeftCamera.topLeftCameraObject.m_canvasTableObjects)
            {
                obj.GetComponent<Camera>().enabled = true;
            }
            // Objects with a Camera only lose the camera. The two wheels keep their objects but
            // hide one named mesh each, and anything else is deactivated.
            foreach (GameObject obj in TopLeftCamera.topLeftCameraObject.m_rouletteScreenObects)
            {
                if (obj.GetComponent<Camera>())
                {
                    obj.GetComponent<Camera>().enabled = false;
                }
                else if (obj.name == "inner_wheel2")
                {
                    obj.transform.Find("polySurface8766").GetComponent<MeshRenderer>().enabled = false;
                }
                else if (obj.name == "outer_wheel2")
                {
                    obj.transform.Find("polySurface8840").GetComponent<MeshRenderer>().enabled = false;
                }
                else
                {
                    obj.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Resets round state after the chips are cleared; called from stopMove. Zeroing
    /// AnimationStartCounter lets StartTriggerScript and StartBallAnimationPosition begin the next
    /// spin, and the display ball returns to fixPos.
    /// </summary>
    public void ReloadBalance()
    {
        Globals.RestartBroadcastReseiver(false);
        Globals.AnimationStartCounter = 0;
        Globals.boolAnimRunnig = false;
        CameraScript.cameraScriptObj.objTempBall.transform.position = CameraScript.cameraScriptObj.fixPos.position;
        boolAnimOver = false;
        if (Globals.isMobile == false)
        {
            objCanvasMain.SetActive(true);
        }        
        // Only user type 0 calls KRDB's Get_Sale here.
        if (Globals.UserType == 0)
        {
            KRDB.objKrdb.Get_Sale();
        }
        #region Resetting Values
        // Every entry of RouletteManager.RouletteBets is set back to 0 for the next round.
        for (int i = 0; i < RouletteManager.RouletteBets.Length; i++)
        {
            RouletteManager.RouletteBets[i] = 0;
        }
        #endregion
        Globals.GetLastDraw();
        Globals.RestartBroadcastReseiver(false);
    }

}
