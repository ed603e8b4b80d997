/*
 * Runs the end of a roulette spin once the ball has stopped. PositionToStopBall reads the winning
 * number for the current draw type, stops the inner wheel and starts BacktoBetsDelay. That
 * coroutine shows the result and the trophy, marks winning bets, then starts Move, which slides
 * lost chips toward one target and won chips toward another. stopMove then waits for the result
 * list to close, calls ReloadBalance and re-enables betting. The steps run only in that order, and
 * they share static flags, the single trophy instance and the static m_stopBall reference that
 * Start sets.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StopBallPostion : MonoBehaviour
{
    public Transform m_ballTransform;

    public int valBallStop;

    public GameObject objAnimatedBall;

    public GameObject objBall;

    /// <summary>
    /// Set true in PositionToStopBall and cleared in ReloadBalance, so it stays true while the
    /// result is shown.
    /// </summary>
    public static bool boolAnimOver;

    GameObject objTopMiddleCamera;

    public GameObject objCanvasMain;

    public static bool boolHideToolTip;

    public GameObject M_canvasTrophy;

    public GameObject objTrophy;

    /// <summary>
    /// A single trophy instance used across rounds. Start clears it, so the first BacktoBetsDelay
    /// after a scene load instantiates one and later rounds only re-parent it.
    /// </summary>
    public static GameObject tempObjTrophy;

    bool m_deActive;

    float m_wheelAnimLength;

    Animation anim;

    int m_lastState;

    bool m_move;

    public bool m_youWin;

    /// <summary>
    /// Assigned in Start, so it points to whichever instance started last.
    /// </summary>
    public static StopBallPostion m_stopBall;


    void Start()
    {
        m_stopBall = this;

        tempObjTrophy = null;

        // In the mobile non-American layout the trophy canvas starts hidden and is shown only in
        // BacktoBetsDelay.
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            M_canvasTrophy.SetActive(false);
        }

        objAnimatedBall = GameObject.Find("ball_animation");

        objTopMiddleCamera = GameObject.Find("TopMiddleCamera");
    }

    public void InnerWheelAnimationStart()
    {
        StartBallAnimationPosition.starBallAnimationObj.InnerWheelAnimation.transform.localEulerAngles = new Vector3(0, Globals.AngleToRotateInnerWheel,0);
    }

   
    /// <summary>
    /// Chooses the winning number from the draw-type global and hands the rest of the round to
    /// BacktoBetsDelay.
    /// </summary>
    public void PositionToStopBall()
    {
        // Letters are tested in the order F, T, O and the first match wins. If none matches,
        // valBallStop keeps its previous value.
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

       

        boolAnimOver = true;

        StartBallAnimationPosition.starBallAnimationObj.InnerWheelAnimation.GetComponentInParent<Animator>().SetBool("AnimateInnerWheel",false);

        RouletteMainScript.m_roulMainScript.winamouttext.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

        // Started as a coroutine, so this method returns at once and the zoom steps below run in
        // the same frame.
        StartCoroutine(BacktoBetsDelay());


        if (Globals.IsZoomArRoulette)
        {
            CameraScript.cameraScriptObj.objTopMiddleCamera.GetComponent<Animator>().SetBool("CameraZoomAnimation", false);
        }

        if (SceneManager.GetActiveScene().name != "ARoulette")
        {
            if (!(Globals.isMobile && !Globals.isAmericanRoullete))
            {
                RouletteZoomScript.m_rouletteZoomScript.ZoomOutAnimationNEW();
            }
        }

    }

    /// <summary>
    /// Ends the round: it waits for the result list to close, then resets state and lets the player
    /// bet again.
    /// </summary>
    IEnumerator stopMove()
    {
        if (SceneManager.GetActiveScene().name != "ARoulette" && !(Globals.isMobile && !Globals.isAmericanRoullete))
        {
            RouletteZoomScript.m_rouletteZoomScript.EnableUi();
        }

        // Polls every 0.05 s, scaled by WaitMultipler, for as long as the list is shown.
        while (TopRightCamera.boolShowList)
            yield return new WaitForSeconds(0.05f * Globals.WaitMultipler);

        yield return new WaitForSeconds(0.5f * Globals.WaitMultipler);

        // The reset runs before boolInteractable is set true, so the player cannot bet until bets
        // and balance are reset.
        ReloadBalance();

        Globals.boolInteractable = true;
        RouletteMainScript.m_roulMainScript.txttranid.text = "";
        RouletteMainScript.m_roulMainScript.Reset();

        if (!(Globals.isMobile && !Globals.isAmericanRoullete))
        { 
            TopLeftCamera.topLeftCameraObject.objResult.SetActive(false); 
        }

        Globals.GetLastDraw();
    }

    /// <summary>
    /// Animates chips off the table after a result: lost chips first, then won chips, then it
    /// starts stopMove.
    /// </summary>
    IEnumerator Move()
    {
        StartBallAnimationPosition.starBallAnimationObj.objBallAnimaion.GetComponentInParent<Animator>().SetBool("AnimateBall", false);

        StartBallAnimationPosition.starBallAnimationObj.objBallAnimaion.transform.GetChild(0).gameObject.SetActive(false);

        Globals.boolInteractable = false;
        // && binds tighter than ||, so this means no chips of either kind, or ecount nonzero.
        // stopMove is started without waiting for it, so execution goes straight to the
        // tier-button code below.
        if (Globals.m_looseObj.Count == 0 && Globals.m_winObj.Count == 0 || Globals.ecount != 0)
        {
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                TopLeftCamera.topLeftCameraObject.objResult.SetActive(false);
            }

            StartCoroutine("stopMove");
        }
        else
        {
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                TopLeftCamera.topLeftCameraObject.objResult.SetActive(false);
            }

            if (Globals.m_winObj.Count > 0)
            {
                TopLeftCamera.boolPlayWinSound = true;
            }
                
            // Each pass reads the target positions again, so chips follow targets that move.
            while (Globals.m_looseObj.Count != 0 || Globals.m_winObj.Count != 0)
            {
                yield return new WaitForSeconds(0.01f * Globals.WaitMultipler);
                float fract = 0f;
                float distFract2 = 0f;
                float dist1 = 0f;
                float m_ObjY = RouletteMainScript.m_roulMainScript.m_upObj.transform.position.y;
                float m_ObjYRed = RouletteMainScript.m_roulMainScript.m_downObj.transform.position.y;
                float m_ObjX = RouletteMainScript.m_roulMainScript.m_upObj.transform.position.x; ;
                float m_ObjXRed = RouletteMainScript.m_roulMainScript.m_downObj.transform.position.x;

                var canvasPos = RouletteMainScript.m_roulMainScript.m_canvas.transform.position.z;
                Vector3 down = new Vector3(m_ObjXRed, m_ObjYRed, canvasPos);
                Vector3 up = new Vector3(m_ObjX, m_ObjY, canvasPos);
                int temp = 0;
                int winObj = 0; 

                int speedForLoose = 0;
                int speedForWin = 0;


                // These are units per second, because each one is multiplied by Time.deltaTime
                // below.
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    speedForLoose = 1200;
                    speedForWin = 2400;
                }
                else
                {
                    speedForLoose = 10;
                    speedForWin = 20;
                }

                // Won chips are handled only on passes after the lost list has been emptied.
                if (Globals.m_looseObj.Count > 0)
                {
                    temp = 0;
                    for (int i = 0; i < Globals.m_looseObj.Count; i++)
                    {
                        if(Globals.m_looseObj[i].LooseObj != null)
                        {

                            dist1 = Vector3.Distance(Globals.m_looseObj[i].LooseObj.transform.position,
                            up);
                            // For example, speed 1200 with deltaTime 0.02 gives 24 units. At
                            // distance 240, fract is 0.1 and the chip moves 24 units toward up.
                            // Once fract reaches 1 or more, Lerp clamps and the chip lands on the
                            // target.
                            fract = (speedForLoose * Time.deltaTime) / dist1;
                        
                            Globals.m_looseObj[i].LooseObj.transform.position = Vector3.Lerp(Globals.m_looseObj[i].LooseObj.transform.position,up, fract);
                            // A chip counts as arrived once its y is within 1 unit below the
                            // target's y, or above it.
                            if (Globals.m_looseObj[i].LooseObj.transform.position.y > m_ObjY - 1)
                            {
                                temp++;
                            }
                        }
                        else
                        {
                            // Null chips count as finished, so they cannot hold the loop open.
                            temp++;
                        }
                        // This check runs inside the for loop. Clear drops Count to 0, which also
                        // ends the for loop. stopMove starts here only if no won chips remain;
                        // otherwise the next while pass moves them.
                        if (temp == Globals.m_looseObj.Count)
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
                    winObj = 0;
                    for (int w = 0; w < Globals.m_winObj.Count; w++)
                    {
                        if (Globals.m_winObj[w].WinObj != null)
                        {

                            distFract2 = Vector3.Distance(Globals.m_winObj[w].WinObj.transform.position, down);
                            fract = (speedForWin * Time.deltaTime) / distFract2;

                            Globals.m_winObj[w].WinObj.transform.position = Vector3.Lerp(Globals.m_winObj[w].WinObj.transform.position, down, fract);



                            // Grouped as distance <= 2 && (!isMobile || isAmericanRoullete).
                            // Other mobile chips need an exact position match.
                            if (Vector3.Distance(Globals.m_winObj[w].WinObj.transform.position, down) <= 2 && (!Globals.isMobile || Globals.isAmericanRoullete))
                            {
                                // Desktop or American layout: within 2 units counts as arrived.
                                winObj++;
                            }
                            else if (Globals.m_winObj[w].WinObj.transform.position == down)
                            {
                                winObj++;
                            }
                        }
                        else
                        {
                            winObj++;
                        }
                        // stopMove starts before Clear. Clear then ends both the for and the while
                        // loops.
                        if (winObj == Globals.m_winObj.Count)
                        {
                            StartCoroutine("stopMove");
                            Globals.m_winObj.Clear();
                        }
                    }
                }
             }            
        }
           
        // The tier button is re-enabled when the auto-spin window is hidden or spin equals 1.
        if (!AutoSpinControler.thisObj.window.activeSelf || AutoSpinControler.thisObj.spin == 1)
        { 
            if (SceneManager.GetActiveScene().name != "ARoulette")
            {
                RouletteMainScript.m_roulMainScript.m_TierImage.transform.GetComponent<Button>().enabled = true;
                RouletteMainScript.m_roulMainScript.m_TierImage.transform.GetComponent<Image>().raycastTarget = true;
            }
        }
             
        

    }

    /// <summary>
    /// Shows the result after timed pauses, moves the trophy, flags winning bet buttons, then
    /// starts Move and resets the camera or screen layout.
    /// </summary>
    public IEnumerator BacktoBetsDelay()
    {
    
        Debug.Log("HIT TRIGGER FOR TROPHY");
        string gameCode = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);

        // The first pause is 4 s on desktop or American layout and 3 s otherwise, both scaled by
        // WaitMultipler.
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            yield return new WaitForSeconds(4f * Globals.WaitMultipler);
        }


        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            yield return new WaitForSeconds(3f * Globals.WaitMultipler);

            CameraScript.cameraScriptObj.objTempBall.GetComponent<MeshRenderer>().enabled = false;
        }



        if (RouletteMainScript.m_roulMainScript.m_imageMasks != null)
        {
            foreach (GameObject cell in RouletteMainScript.m_roulMainScript.m_imageMasks)
            {
                cell.SetActive(false);
            }
        }


        // The same F, T, O order as PositionToStopBall. The per-type global is set to -1 after it
        // is copied, so each stored result is used once.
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



        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            M_canvasTrophy.SetActive(true);
        }

        if (tempObjTrophy == null)
        {
            tempObjTrophy = Instantiate(objTrophy);
        }

        // The parent is found by name, e.g. "Trophy17" when FinalResult is 17. Passing false keeps
        // the trophy's local transform, so it sits at the same offset under each number's parent.
        tempObjTrophy.transform.SetParent(GameObject.Find("Trophy" + TopLeftCamera.FinalResult.ToString()).transform, false);

        tempObjTrophy.SetActive(true);


        string str = "Animation Over = ";


        print(str + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());

        TopLeftCamera.PlaySound = true;

        // These flags hand the sound and the top-left result display to TopLeftCamera.
        TopLeftCamera.boolShowResulTopLeft = true;
        if (!(Globals.isMobile && !Globals.isAmericanRoullete))
        {
            int CamValue = 2;
            objTopMiddleCamera.GetComponent<Animator>().SetInteger("CameraAnimationValue", CamValue);
        }
        RouletteMainScript.m_roulMainScript.m_Drtime.text = "";
        RouletteMainScript.m_roulMainScript.m_Drdate.text = "";
        RouletteMainScript.m_roulMainScript.m_DrOltid.text = "";

        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            yield return new WaitForSeconds(1f * Globals.WaitMultipler);
        }
        else
        {
            yield return new WaitForSeconds(1f * Globals.WaitMultipler);
        }

        // Winning bets are marked only for a placed timer bet with ecount at zero and a bet grid
        // present.
        if (Globals.timerBetPlaced == true && Globals.ecount == 0 && Globals.objLastBet.nballs != null)
        {
            int k = 0;
            bool m = false;

            for (k = 0; k < Globals.objLastBet.total; k++)
            {
                // Each row becomes a button name. Row [17, 18, -1, -1] gives "17", then a dash
                // because 18 follows, then "17-18", with no dash before -1. m becomes true if
                // FinalResult is 17 or 18.
                string formattedBets = "";
                m = false;

                for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                {
                    if (Globals.objLastBet.nballs[k, j] != -1)
                    {
                        formattedBets = formattedBets + Globals.objLastBet.nballs[k, j];
                        if (TopLeftCamera.FinalResult == Globals.objLastBet.nballs[k, j])
                        {
                            m = true;
                        }
                    }

                    if (j < Globals.objLastBet.nballs.GetLength(1) - 1)
                    {
                        if (Globals.objLastBet.nballs[k, j + 1] != -1)
                        {
                            formattedBets = formattedBets + "-";
                        }
                    }
                }

                if (m == true)
                {
                    ButtonMouseEvent tempButtonMouse;

                    // transform.Find returns null when no child has that name. GetComponent on
                    // null then throws, and the catch looks in the tiers container instead.
                    try
                    {
                        tempButtonMouse = RouletteMainScript.m_roulMainScript.BetButtons.transform.Find(formattedBets).GetComponent<ButtonMouseEvent>();
                    }
                    catch
                    {
                        tempButtonMouse = RouletteMainScript.m_roulMainScript.m_betsTierschild.transform.Find(formattedBets).GetComponent<ButtonMouseEvent>();
                    }

                    // The stake is set before WinInsatnce runs.
                    tempButtonMouse.CurrentBet = Globals.objLastBet.nbet[k];
                    tempButtonMouse.WinInsatnce();
                }
                if (!Globals.isMobile || Globals.isAmericanRoullete)
                {
                    // On desktop or American layout this re-parents the win-coin container on
                    // every row; CopyTransform after the loop then aligns it with m_swapObject.
                    RouletteMainScript.m_roulMainScript.WinCoinInstancesContainer.transform.SetParent(RouletteMainScript.m_roulMainScript.m_swapObject.transform.parent);
                }

            }
            if (!Globals.isMobile || Globals.isAmericanRoullete)
            {
                RouletteMainScript.m_roulMainScript.CopyTransform(RouletteMainScript.m_roulMainScript.WinCoinInstancesContainer.transform, RouletteMainScript.m_roulMainScript.m_swapObject.transform);
            }
        }

        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            yield return new WaitForSeconds(4f * Globals.WaitMultipler);
        }
        else
        {
            yield return new WaitForSeconds(1f * Globals.WaitMultipler);

        }

        // Move is started, not awaited, so the camera and canvas changes below run in the same
        // frame.
        StartCoroutine("Move");

        // Send the camera back to default position 
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            m_lastState = 0;
            objTopMiddleCamera.GetComponent<Animator>().SetInteger("CameraAnimationValue", m_lastState);
        }
        else
        {
            objCanvasMain.SetActive(true);

            foreach (GameObject obj in TopLeftCamera.topLeftCameraObject.m_canvasTableObjects)
            {
                obj.GetComponent<Camera>().enabled = true;
            }

            foreach (GameObject obj in TopLeftCamera.topLeftCameraObject.m_rouletteScreenObects)
            {
                // A Unity Object converts to bool as "exists", so this checks for a Camera
                // component. Objects with a camera have it turned off; the two wheels hide one
                // named mesh; every other object is deactivated.
                if (obj.GetComponent<Camera>() != false)
                {
                    obj.GetComponent<Camera>().enabled = false;
                }
                else if (obj.gameObject.name == "inner_wheel2")
                {
                    obj.transform.Find("polySurface8766").GetComponent<MeshRenderer>().enabled = false;
                }
                else if (obj.gameObject.name == "outer_wheel2")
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

    // TO RESTART BROADCAST RECEIVER
    public void ReloadBalance()
    {
        // Resets round state. The broadcast receiver is restarted both at the start and at the end
        // of this method.
        Globals.RestartBroadcastReseiver(false);
        Globals.AnimationStartCounter = 0;
        Globals.boolAnimRunnig = false;
        // Puts the temporary ball back at its fixed position for the next spin.
        CameraScript.cameraScriptObj.objTempBall.transform.position = CameraScript.cameraScriptObj.fixPos.position;
        boolAnimOver = false;
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        { 
            objCanvasMain.SetActive(true); 
        }

        // Sales are fetched only for UserType 0.
        if (Globals.UserType == 0)
        {
            KRDB.objKrdb.Get_Sale();
        }

        // Clears every per-number bet total for the next round.
        for (int i = 0; i < RouletteManager.RouletteBets.Length; i++)
        {
            RouletteManager.RouletteBets[i] = 0;
        }
        Globals.GetLastDraw();
        Globals.RestartBroadcastReseiver(false);
    }
}
