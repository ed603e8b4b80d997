/*
 * Starts the ball and inner wheel animations for a round from a fixed angle table. The work
 * happens only while Globals.AnimationStartCounter is 0, and StopBall.ReloadBalance resets that
 * counter for the next round. The result number for the draw type and a random index both select
 * table entries: the random one sets the ball angle, and the inner wheel angle is derived from
 * both.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StartBallAnimationPosition : MonoBehaviour {


	public float  rotValue;
	public GameObject objBallAnimaion;
	public GameObject InnerWheelAnimation;
    public static int outtrig;
	public static int m_ani = 1;	
	/// <summary>
	/// Set in Start so other scripts can call starBallPostionToStartAnimation on this instance.
	/// </summary>
	public static StartBallAnimationPosition starBallAnimationObj;
	// Use this for initialization
	void Start () {
		starBallAnimationObj=this;
		VirtualKeybourdScript.current=EventSystem.current;
		objBallAnimaion=GameObject.Find("ball_animation");
		InnerWheelAnimation=GameObject.Find("inner wheel(421fr)");
	}
	
	/// <summary>
	/// Thirty-eight entries, indexed both by the result number and by a random index from 0 to 37.
	/// </summary>
	float[] ballAngle={0f,189.47385f,9.47369f,227.36862f,47.36845f,265.2634f,85.263214f,303.15817f,123.15799f,341.05295f,161.05276f,312.63187f,132.63168f,198.94754f,18.94738f,236.84232f,56.84214f,274.7371f,94.73691f,113.684296f,293.68448f,75.78952f,255.7897f,37.89476f,217.89493f,151.57907f,331.57925f,170.52646f,350.52664f,142.10538f,322.10556f,104.2106f,284.2108f,66.31583f,246.31601f,28.42107f,208.42123f,180.00015f};

	public void starBallPostionToStartAnimation()
	{
		// Draw type "F" is checked before "T" and "O"; if none of them matches, the result index
		// stays 0.
		int ballStop=0;
		if(RouletteMainScript.drtype.Contains("F"))
		{
			ballStop=Globals.valStopRTimer;
		}
		else if(RouletteMainScript.drtype.Contains("T"))
		{
			ballStop=Globals.valStopRTable;
		}
		else if(RouletteMainScript.drtype.Contains("O"))
		{
			ballStop=Globals.valStopRSpin;
		}
		if(Globals.AnimationStartCounter==0)
		{
			objBallAnimaion.transform.GetChild(0).gameObject.SetActive(true);
            int tempRandom = UnityEngine.Random.Range(0, 360);
            // Random.Range with ints excludes 360, so tempRandom runs 0 to 359 and the index 0 to
            // 37. Example: random index 0 and a result entry of 9.47369 give an inner wheel angle
            // of -(360 - 9.47369) = -350.52631.
            int randomNumberForAnimationMap = tempRandom % 38;
            Globals.AngleToRotateBall = ballAngle[randomNumberForAnimationMap];
            Globals.AngleToRotateInnerWheel = -1 * (360 - (ballAngle[ballStop] + ballAngle[randomNumberForAnimationMap]));

            Debug.Log("ReultAngleToRotate" + ballAngle[randomNumberForAnimationMap] + "     angle to" + randomNumberForAnimationMap);
            Debug.Log("Result Number To Rotate" + ballAngle[ballStop]);
            Debug.Log("inner wheel last Rotate" + Globals.AngleToRotateInnerWheel);
            Debug.Log(ballStop);
            // Seeding happens after the ball index is drawn, so only the camera start position
            // follows from the draw time. That position is 1 to 4 for game index 1 or 3, and 1 to
            // 19 otherwise.
            Random.seed = (int)Globals.timeLastDraw.ToFileTimeUtc();
            if (Globals.m_gameIndex == 1 || Globals.m_gameIndex == 3)
                CameraScript.startPosNumber = Random.Range(1, 5);
            else
                CameraScript.startPosNumber = Random.Range(1, 20);

            objBallAnimaion.GetComponent<Animator>().SetBool("AnimateBall", true);
            InnerWheelAnimation.GetComponent<Animator>().SetBool("AnimateInnerWheel", true);
            // m_ani cycles through 1 to 19, returning to 1 on reaching 20.
            m_ani++;
            if (m_ani == 20)
                m_ani = 1;
		}

		// Counted on every call, so later calls in the same round do nothing else.
		Globals.AnimationStartCounter++;
	}
}
