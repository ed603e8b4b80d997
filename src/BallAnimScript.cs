/*
 * When a spin starts, turns off the ball's child mesh collider, writes the draw time, date and
 * player into RouletteMainScript's labels and plays a one-shot clip. When the spin ends, it turns
 * the collider back on. Start publishes this instance through thisObj and enables the number
 * triggers when the draw type begins with 'O'.
 */
using System;
using UnityEngine;

public class BallAnimScript : MonoBehaviour
{
	private void Awake()
	{
		this.InnerWheelAnimator.SetBool("InnerWhellBool", false);
	}

	private void Start()
	{
		BallAnimScript.thisObj = this;
		if (RouletteMainScript.drtype[0] == 'O')
		{
			for (int i = 0; i < this.NumberTriggers.GetLength(0); i++)
			{
				this.NumberTriggers[i].enabled = true;
			}
		}
		this.audiopitch = base.GetComponent<AudioSource>().pitch;
	}

	private void Update()
	{
	}

	public void BallAnimationStart()
	{
		base.gameObject.GetComponentInChildren<MeshCollider>().enabled = false;
		this.startAnimTime = DateTime.Now;
		RouletteMainScript.m_roulMainScript.m_Drtime.text = "DRAW: " + Globals.resultdrawtime;
		RouletteMainScript.m_roulMainScript.m_Drdate.text = "DATE: " + Globals.resultDrDate;
		RouletteMainScript.m_roulMainScript.m_DrOltid.text = "PLAYER: " + Globals.machine.ToString();
		// startPosNumber is 1-based, so one is subtracted to index animSoundClip. With its initial
		// value of 19, the clip at index 18 plays.
		this.num = CameraScript.startPosNumber - 1;
		base.GetComponent<AudioSource>().PlayOneShot(this.animSoundClip[this.num]);
		// The clip starts in either case. The source volume set next decides whether it is heard.
		if (Globals.RouletteStarted)
		{
			base.GetComponent<AudioSource>().volume = 1f;
			return;
		}
		base.GetComponent<AudioSource>().volume = 0f;
	}

	public void BallAnimationOver()
	{
		base.gameObject.GetComponentInChildren<MeshCollider>().enabled = true;
	}

	public void BallJumpSound()
	{
	}

	public void BallAnimOverSound()
	{
	}

	private void OnGUI()
	{
		// Shows the reciprocal of the smoothed frame time, which is frames per second, in a
		// 100x100 box at the top-left corner.
		float num = 1f / Time.smoothDeltaTime;
		GUI.Label(new Rect(0f, 0f, 100f, 100f), num.ToString());
	}

	public Animator BallAnimator;

	public Animator InnerWheelAnimator;

	public AudioClip[] animSoundClip;

	public int num;

	public BoxCollider[] NumberTriggers;

	public static BallAnimScript thisObj;

	public static int annimationCount = 0;

	private float audiopitch;

	private DateTime startAnimTime;
}
