/*
 * Before a spin, turns the shared ball-animation object to Globals.AngleToRotateBall degrees about
 * Y and fills the draw time, date and player labels. It then plays the one-shot clip picked by
 * CameraScript.startPosNumber, which is audible only while Globals.RouletteStarted is set.
 * CallStopBallAnimation hands the stop over to StopBallPostion.m_stopBall.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class BallAnimationScript : MonoBehaviour
{
	private void Start()
	{
		BallAnimationScript.thisObj = this;
		this.audiopitch = base.GetComponent<AudioSource>().pitch;
	}

	private void Update()
	{
		float smoothDeltaTime = Time.smoothDeltaTime;
	}

	public void BallAnimationStart()
	{
		// localEulerAngles is set outright rather than added to, so each spin begins at the same
		// absolute angle instead of building on the last one.
		StartBallAnimationPosition.starBallAnimationObj.objBallAnimaion.transform.localEulerAngles = new Vector3(0f, Globals.AngleToRotateBall, 0f);
		this.startAnimTime = DateTime.Now;
		RouletteMainScript.m_roulMainScript.m_Drtime.text = "DRAW: " + Globals.resultdrawtime;
		RouletteMainScript.m_roulMainScript.m_Drdate.text = "DATE: " + Globals.resultDrDate;
		RouletteMainScript.m_roulMainScript.m_DrOltid.text = "PLAYER: " + Globals.machine.ToString();
		// Converts the 1-based start position to a clip index: a startPosNumber of 1 plays
		// animSoundClip[0].
		this.num = CameraScript.startPosNumber - 1;
		base.GetComponent<AudioSource>().PlayOneShot(this.animSoundClip[this.num]);
		if (Globals.RouletteStarted)
		{
			base.GetComponent<AudioSource>().volume = 1f;
			return;
		}
		base.GetComponent<AudioSource>().volume = 0f;
	}

	public void BallAnimationOver()
	{
	}

	public void BallJumpSound()
	{
	}

	public void BallAnimOverSound()
	{
	}

	public void CallStopBallAnimation()
	{
		StopBallPostion.m_stopBall.PositionToStopBall();
	}

	private void OnGUI()
	{
		float num = 1f / Time.smoothDeltaTime;
		GUI.Label(new Rect(0f, 0f, 100f, 100f), num.ToString());
	}

	public Animator BallAnimator;

	public Animator InnerWheelAnimator;

	public AudioClip[] animSoundClip;

	public int num;

	public BoxCollider[] NumberTriggers;

	public static BallAnimationScript thisObj;

	public static int annimationCount = 0;

	private float audiopitch;

	private DateTime startAnimTime;

	private Stopwatch sw;
}
