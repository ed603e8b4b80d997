/*
 * Holds four audio sources, with clips assigned at Start, and flags that other scripts set to
 * request a sound. LateUpdate runs after all Update calls. It plays the horse, audience and clap
 * sources whose flags are set and clears each flag, so a request made during Update plays in that
 * same frame and only once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource	soundGate;
	public AudioSource	soundHorse;
	public AudioSource	soundAudience;
	public AudioSource	soundClap;

	public AudioClip	clipGate;
	public AudioClip	clipHorse;
	public AudioClip	clipAudience;
	public AudioClip	clipClap;

	public bool			playGateSound;
	public bool			playHorseSound;
	public bool			playAudienceSound;
	public bool			playClapSound;

	void Start ()
	{
		soundGate.clip = clipGate;
		soundHorse.clip = clipHorse;
		soundAudience.clip = clipAudience;
		soundClap.clip = clipClap;
		playGateSound = false;
		playHorseSound = false;
		playAudienceSound = false;
		playClapSound = false;
	}

	void LateUpdate ()
	{
		if (playGateSound) {
			playGateSound = false;
		}
		if (playHorseSound) {
			soundHorse.Play ();
			playHorseSound = false;
		}	
		if (playAudienceSound) {
			soundAudience.Play ();
			playAudienceSound = false;
		}
		if (playClapSound) {
			soundClap.Play ();
			playClapSound = false;
		}
	}
}
