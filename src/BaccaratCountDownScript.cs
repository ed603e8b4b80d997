/*
 * Updates the round timer text and colour on each call and drives the end of betting from the
 * shared remaining time. Between fifteen and six seconds a looping tick starts once; at five
 * seconds it stops, history popups close, betting is disabled and any placed bet is played; at
 * zero the five-second flag is rearmed.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
public class BaccaratCountDownScript : MonoBehaviour {
	
	/// <summary>
	/// Set to minutes*60 + seconds, so hours are left out.
	/// </summary>
	public static int counter = 1000;
	public Text countDownText;
	int minutes;
	int seconds;
	DateTime dateTimeObject;
	public AudioClip clipUnder15;
	private bool boolclipUnder15 = true;
	private int countUner15 = 0;
	public AudioClip clipNoMoreBets;
	public AudioClip clipUnder5;
	private bool boolclipUnder5 = true;
	private int countUner5 = 0;




    public void Countdown()
    {
        countDownText.text = Globals.GetRemainingTime();
        counter = (Globals.timeRemaining.Minutes * 60) + Globals.timeRemaining.Seconds;
        // The flag makes this fire once until the five-second branch rearms it.
        if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
        {
            boolclipUnder15 = false;
            StartCoroutine("PlayClipUnder15");
        }
        if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
        {
            if (GameObject.Find("HistoryDetail(Clone)") != null)
                Destroy(GameObject.Find("HistoryDetail(Clone)"));
            if (GameObject.Find("History(Clone)") != null)
                Destroy(GameObject.Find("History(Clone)"));
            StopCoroutine("PlayClipUnder15");
            boolclipUnder15 = true;
            PlayNoMoreBets();
            countUner15 = 0;
            BaccaratMainScript.mainScript.deleteBetToggle.isOn = false;
            Globals.boolInteractable = false;
            // With bets placed the main script plays the round; otherwise the timed-bet flag is
            // cleared.
            if (Globals.TotalBet > 0)
                this.GetComponent<BaccaratMainScript>().Play();
            else
                Globals.timerBetPlaced = false;
            boolclipUnder5 = false;
            StartCoroutine("PlayClipUnder5");
        }

        // Rearms the five-second branch for the next round; the fifteen-second counter was already
        // reset in that branch.
        if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
        {

            StopCoroutine("PlayClipUnder5");
            boolclipUnder5 = true;
            countUner5 = 0;
        }

        // Red at five seconds or less, yellow up to fifteen, white otherwise, and only within the
        // last minute.
        if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            countDownText.color = Color.red;
		else if (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            countDownText.color = Color.yellow;
        else
            countDownText.color = Color.white;
    }

	/// <summary>
	/// Ticks at most ten times one second apart, sounding only once the game has started; reaching
	/// ten plays the no-more-bets clip.
	/// </summary>
	IEnumerator PlayClipUnder15()
	{
		while (countUner15 < 10) {
			if (Globals.BaccaratStarted) {
				this.GetComponent<AudioSource> ().PlayOneShot (clipUnder15);
			}
			countUner15 += 1;
			yield return new WaitForSeconds (1f);
		}
		if (countUner15 == 10 && Globals.BaccaratStarted) {
			this.GetComponent<AudioSource> ().PlayOneShot (clipNoMoreBets);
		}
	}
	/// <summary>
	/// Five one-second ticks, stopped early when the timer reaches zero.
	/// </summary>
	IEnumerator PlayClipUnder5()
	{
		while (countUner5 < 5) {
			if (Globals.BaccaratStarted) {
				this.GetComponent<AudioSource> ().PlayOneShot (clipUnder5);
			}
			countUner5 += 1;
			yield return new WaitForSeconds (1f); 
		}
	}
	public void PlayNoMoreBets(){
		this.GetComponent<AudioSource> ().PlayOneShot (clipNoMoreBets);
	
    }


}
