/*
 * Starts the ball animation when a numbered pocket collider passes this start trigger.
 * OnTriggerEnter acts only on the collider whose first child is named after the result number for
 * the draw type, and only on the first such match of a round, while Globals.AnimationStartCounter
 * is 0. It then turns the ball to this trigger's slot, picks a camera start position, disables the
 * start trigger at outtrig and its neighbours, and deactivates itself. StopBall.ReloadBalance
 * clears the counter for the next round.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StartTriggerScript : MonoBehaviour
{
    public float rotValue;
    public GameObject objBallAnimaion;
    public GameObject innerWheel;
    public static int outtrig;
    public GameObject InnerWheelPolysurface;
    public static int m_ani = 1;
    /// <summary>
    /// Set in Awake so the instance is reachable by other scripts from their Start.
    /// </summary>
    public static StartTriggerScript starttriggerobj;


    void Awake()
    {
        starttriggerobj = this;
    }
    // Use this for initialization
    void Start()    {
        VirtualKeybourdScript.current = EventSystem.current;
        objBallAnimaion = GameObject.Find("ball_animation");
        innerWheel = GameObject.Find("inner_wheel2");     
        gameObject.SetActive(true);
    }


    void OnTriggerEnter(Collider other)
    {
        int ballStop = 0;
        if (RouletteMainScript.drtype.Contains("F"))
        {
            ballStop = Globals.valStopRTimer;
        }
        else if (RouletteMainScript.drtype.Contains("T"))
        {
            ballStop = Globals.valStopRTable;
        }
        else if (RouletteMainScript.drtype.Contains("O"))
        {
            ballStop = Globals.valStopRSpin;
        }
        #region Old Code
        // The pocket is recognised by its first child's name; for example, result 17 needs a child
        // named Number17.
        if (other.gameObject.transform.GetChild(0).name == ("Number" + ballStop.ToString()))
        {
            if (Globals.AnimationStartCounter == 0)
            {
                // Only the first character of the draw type is tested here, unlike the Contains
                // checks that chose ballStop.
                if (RouletteMainScript.drtype[0] != 'O')
                {
                    BallAnimScript.thisObj.NumberTriggers[ballStop].enabled = false;
                }
                objBallAnimaion.transform.GetChild(0).gameObject.SetActive(true);
                // This trigger's name must parse as an integer, or Convert.ToInt32 throws. Each
                // step is 45 degrees, so a trigger named "3" turns the ball to 90.
                objBallAnimaion.transform.localEulerAngles = new Vector3(0f, (System.Convert.ToInt32(transform.name) - 1) * 45f, 0f);
                Random.seed = (int)Globals.timeLastDraw.ToFileTimeUtc();
                if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
                    CameraScript.startPosNumber = Random.Range(1, 5);
                else
                    CameraScript.startPosNumber = Random.Range(1, 20);
                if (RouletteMainScript.drtype[0] != 'O')
                {
                    // The start trigger at outtrig and the ones on either side of it are switched
                    // off, wrapping over eight slots. Outtrig 0 disables 0, 1 and 7; outtrig 7
                    // disables 7, 0 and 6.
                    CameraScript.cameraScriptObj.arrStartPositions[StartTriggerScript.outtrig].GetComponent<BoxCollider>().enabled = false;
                    CameraScript.cameraScriptObj.arrStartPositions[((StartTriggerScript.outtrig + 1) == 8) ? 0 : (StartTriggerScript.outtrig + 1)].GetComponent<BoxCollider>().enabled = false;
                    CameraScript.cameraScriptObj.arrStartPositions[((StartTriggerScript.outtrig - 1) == -1) ? 7 : (StartTriggerScript.outtrig - 1)].GetComponent<BoxCollider>().enabled = false;
                }
                objBallAnimaion.GetComponent<Animator>().SetBool("AnimateBall", true);
                // Deactivating this trigger's object stops it from firing again until it is
                // re-enabled.
                this.gameObject.SetActive(false);
                m_ani++;
                if (m_ani == 20)
                    m_ani = 1;
            }

            // Counted only for a matching pocket, so non-matching collisions leave the round's
            // start open.
            Globals.AnimationStartCounter++;
        }
        #endregion
    }
}
