/*
 * Runs a per-frame countdown for draw types containing "F". It shows the remaining time from
 * Globals and colors it by how many seconds are left. In the last five seconds it closes the
 * history and info windows, locks every betting control and plays the no-more-bets clip. If chips
 * are on the table it also spins automatically. Two latch flags make each threshold fire once per
 * countdown. The 15-second latch is re-armed at the five-second step, and the 5-second latch is
 * re-armed when the clock reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class TDCountDownScript : MonoBehaviour {

	public Text countDownText;
	public AudioClip clipUnder15;
	public AudioClip clipNoMoreBets;
	public AudioClip clipUnder5;
	/// <summary>
	/// Once-per-countdown latches. Each is cleared when its threshold fires, which stops the
	/// per-frame loop from firing it again on every frame inside the window.
	/// </summary>
	bool boolclipUnder15=true,boolclipUnder5=true;
	
	
	void Start () 
	{
		// Without an "F" draw type the coroutine never starts, so the text is never updated.
		if (ThreeDiceMainScript.drtype.Contains ("F"))
			StartCoroutine (Countdown ());
		
	}

	IEnumerator Countdown()
	{
		bool start = true;

		while(start)
		{
			// Polls once per frame at end of frame; the loop has no other pacing.
			yield return new WaitForEndOfFrame();

			if (ThreeDiceMainScript.Exit == false) 
			{
				countDownText.text = Globals.GetRemainingTime ();
				if (countDownText.text == null) {
				
					start = false;
					continue;
				
				}
				
				// Fires for 6 to 15 seconds with zero hours and minutes. For example, at 0:00:12
				// with the latch set, it clears the latch and starts the ten-second coroutine
				// once.
				if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds >5 && boolclipUnder15) {
				
					boolclipUnder15 = false;

					StartCoroutine ("PlayClipUnder15");
					
				}

				
				// One pass per countdown in the 1 to 5 second window. It tears down open panels,
				// stops the 15-second coroutine, locks interaction and every control, then spins
				// or records that no bet was placed.
				if(Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0&& boolclipUnder5)
				{
					GameObject objHistoryWindow = GameObject.Find("HistoryWindow");

					if(objHistoryWindow && objHistoryWindow.activeSelf)
					{

						// Calls History's own close handler before deactivating, so its teardown
						// runs as well.
						History.m_history.CloseButtonClick();

						objHistoryWindow.SetActive(false);
					
					}

					if (GameObject.Find ("HistoryDetail(Clone)") != null) {

						Destroy(GameObject.Find ("HistoryDetail(Clone)"));
					
					}

					GameObject objCurInfo=GameObject.Find("InfoWindow");

					if(objCurInfo && objCurInfo.activeSelf)
					{

						objCurInfo.SetActive(false);
					
					}

					StopCoroutine("PlayClipUnder15");

					Globals.boolInteractable=false;
					
					PlayNoMoreBets();
				
					// Re-arms the 15-second trigger for the next countdown.
					boolclipUnder15=true;
					ThreeDiceMainScript.mainScript.EnableDisableControls(false);
					
					ThreeDiceMainScript.mainScript.lastBetButton.interactable = false;
					ThreeDiceMainScript.mainScript.spinButton.interactable = false;
					ThreeDiceMainScript.mainScript.m_doubleUp.interactable = false;
					ThreeDiceMainScript.mainScript.deleteBetToggle.isOn=false;
					ThreeDiceMainScript.mainScript.deleteBetToggle.interactable = false;
					ThreeDiceMainScript.mainScript.clearButton.interactable = false;
					ThreeDiceMainScript.mainScript.historyButton.interactable = false;
					ThreeDiceMainScript.mainScript.infoButton.interactable = false;
					ThreeDiceMainScript.mainScript.homeButton.interactable = false;
					ThreeDiceMainScript.mainScript.undoButton.interactable = false;
					ThreeDiceMainScript.mainScript.autoButton.interactable = false;
					// A nonzero total bet is spun through the handler on this same GameObject, and
					// timerBetPlaced records which branch ran.
					if(Globals.TotalBet > 0)
					{
					gameObject.GetComponent<ThreeDiceMainScript>().SpinButtonOnclickHandler();
					Globals.timerBetPlaced=true;
					}
					else{
					Globals.timerBetPlaced=false;
					}
					
					boolclipUnder5=false;
					
					StartCoroutine("PlayClipUnder5");
				}
				
				// At exactly zero seconds, the 5-second coroutine is stopped and its trigger is
				// re-armed for the next round.
				if(Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
				{
					StopCoroutine("PlayClipUnder5");
					
					boolclipUnder5=true;
				}
				
				// Red at 5 seconds or less, yellow at 6 to 15, and white whenever hours or minutes
				// are nonzero.
				if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
				{
					countDownText.color=Color.red;
				}
				else if(Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
				{
					countDownText.color=Color.yellow;
			
				}
				else
				{
					countDownText.color=Color.white;
			
				}
			}
		}
		
	}
	
	/// <summary>
	/// Waits ten one-second steps. It is started and stopped by its name string, so
	/// StopCoroutine("PlayClipUnder15") can end it early.
	/// </summary>
	IEnumerator PlayClipUnder15()
	{
		int countUner15=0;
		
		while(countUner15 < 10)
		{
			countUner15++;
			
			yield return new WaitForSeconds(1);

		}
	}
	
	IEnumerator PlayClipUnder5()
	{
		int countUner5=0;
		
		while(countUner5 < 5)
		{
			countUner5++;
			
			yield return new WaitForSeconds(1);

		}
	}
	
	
	
	/// <summary>
	/// Needs an AudioSource on the same GameObject.
	/// </summary>
	public void PlayNoMoreBets()
	{
		GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
	}
}
