/*
 * Drives the on-screen countdown from Globals.timeRemaining. A coroutine refreshes the text every
 * frame and colours it black, then yellow within 15 seconds and red within 5, starting a sound
 * coroutine as each window opens. Entering the last five seconds also locks betting through
 * Globals.boolInteractable, closes the history and scheme windows, and auto-plays if anything is
 * bet. The loop ends at zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DerbyCountDownScript : MonoBehaviour
{
	public Text countDownText;
	public AudioClip clipUnder15;
	public AudioClip clipUnder5;
	public AudioClip clipNoMoreBets;
	/// <summary>
	/// Each flag lets its window fire once: it is cleared when that window's sound coroutine starts
	/// and set back to true when the next window begins, so a later run of Countdown can fire
	/// again.
	/// </summary>
	private bool boolclipUnder15 = true;
	private bool boolclipUnder5 = true;
	public IEnumerator Countdown()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			countDownText.text = Globals.GetRemainingTime();
			// Example: at 00:00:12 this fires once, and the cleared flag then blocks the frames at
			// 12, 11 and so on down to 6.
			if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
			{
				boolclipUnder15 = false;
				StartCoroutine("PlayClipUnder15");
			}
			if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
			{
				// The ten one-second ticks started in the 15-second window may still be running
				// here, so they are stopped before the five-second sounds begin.
				StopCoroutine("PlayClipUnder15");
				boolclipUnder15 = true;
				Globals.boolInteractable = false;
				History.m_history.CloseButtonClick();
				if (GameObject.Find("HistoryDetail(Clone)") != null)
				{
					Destroy(GameObject.Find("HistoryDetail(Clone)"));
				}
				DerbyMainScript.mainScript.schemeWindow.SetActive(false);
				// Auto-submits only when something has been bet; with a TotalBet of 0 nothing is
				// played.
				if (Globals.TotalBet > 0f)
				{
					GetComponent<DerbyMainScript>().Play();
				}
				boolclipUnder5 = false;
				StartCoroutine("PlayClipUnder5");
			}
			// Reaching zero ends the coroutine, so Countdown has to be started again for the next
			// round; resetting boolclipUnder5 here lets that next run fire the five-second window.
			if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
			{
				StopCoroutine("PlayClipUnder5");
				boolclipUnder5 = true;
				break;
			}
			// Hours and minutes must both be zero, otherwise 01:00:04 would also turn red.
			if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
			{
				countDownText.color = Color.red;
			}
			else if (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
			{
				countDownText.color = Color.yellow;
			}
			else
			{
				countDownText.color = Color.black;
			}
		}
	}

	private IEnumerator PlayClipUnder15()
	{
		int countUner15 = 0;
		while (countUner15 < 10)
		{
			GetComponent<AudioSource>().PlayOneShot(clipUnder15);
			countUner15++;
			yield return new WaitForSeconds(1f);
		}
	}

	private IEnumerator PlayClipUnder5()
	{
		GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
		int countUner5 = 0;
		while (countUner5 < 5)
		{
			GetComponent<AudioSource>().PlayOneShot(clipUnder5);
			countUner5++;
			yield return new WaitForSeconds(1f);
		}
	}

	public void PlayNoMoreBets()
	{
		GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
	}
}
