/*
 * Runs a per-frame countdown, started only when the draw type contains "F". It shows Globals'
 * remaining time, coloured green, yellow at 15 seconds or less and red at 5 or less. Entering the
 * last 15 seconds starts a ticking clip. Entering the last 5 stops that clip, closes the cart,
 * scheme and history windows, disables betting, calls Play on the main script when the total bet
 * is above zero, and starts a warning clip. The two bool flags let each phase fire once; each is
 * re-armed at the following phase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KenoCountDownScript : MonoBehaviour
{
    public Text countDownText;
    int minutes, seconds;
    System.DateTime dateTimeObject;
    public AudioClip clipUnder15;
    /// <summary>
    /// Counts ticks of the 15-second clip; reset to 0 when the last-5 phase begins.
    /// </summary>
    int countUner15;
    public AudioClip clipNoMoreBets;
    public AudioClip clipUnder5;
    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;
    int countUner5;
    // Use this for initialization
    void Start()
    {
        if (KenoMainScript.drtype.Contains("F"))
        {
            StartCoroutine(Countdown());
        }
    }
    IEnumerator Countdown()
    {
        bool start = true;
        string countdownValue = "";
        while (start)
        {
            // Polls once per frame; start is never set false, so the loop runs for the life of
            // this component.
            yield return new WaitForEndOfFrame();

            if (!KenoMainScript.Exit)
            {
                countdownValue = Globals.GetRemainingTime();

                if (countDownText.text != null)
                {
                    countDownText.text = countdownValue;
                    // Hours and Minutes must both be 0 so that, e.g., 1:00:10 is not taken as 10
                    // seconds left; the flag keeps this from restarting the coroutine on every
                    // frame between 15 and 6 seconds.
                    if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
                    {
                        boolclipUnder15 = false;
                        StartCoroutine("PlayClipUnder15");
                    }
                    if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
                    {
                        // A coroutine stopped by string name must also have been started by that
                        // string, which is why both use the named StartCoroutine form.
                        StopCoroutine("PlayClipUnder15");
                        boolclipUnder15 = true;
                        countUner15 = 0;
                        if (KenoMainScript.mainScript.cartWindow.activeSelf)
                        {
                            KenoMainScript.mainScript.cartWindow.gameObject.SetActive(false);
                        }
                        if (KenoMainScript.mainScript.schemeWindow.activeSelf)
                        {
                            KenoMainScript.mainScript.schemeWindow.gameObject.SetActive(false);
                        }
                        if (GameObject.Find("HistoryDetail(Clone)") != null)
                        {
                            Destroy(GameObject.Find("HistoryDetail(Clone)"));
                        }

                        History.m_history.CloseButtonClick();
                        KenoMainScript.mainScript.EnableDisableAll(false);
                        KenoMainScript.mainScript.m_lastBet.interactable = false;
                        if (Globals.TotalBet > 0)
                        {
                            this.gameObject.GetComponent<KenoMainScript>().Play();
                        }
                        boolclipUnder5 = false;
                        StartCoroutine("PlayClipUnder5");
                    }
                    // At exactly zero the under-5 phase is re-armed for the next round.
                    if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
                    {
                        StopCoroutine("PlayClipUnder5");
                        boolclipUnder5 = true;
                        countUner5 = 0;
                    }

                    // The 5-second band is tested first, so seconds 0 to 5 are red, 6 to 15
                    // yellow, and anything longer green.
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
                        countDownText.color = Color.green;
                    }
                }
            }
        }
    }
    IEnumerator PlayClipUnder15()
    {
        // Plays up to ten times, one second apart; the no-more-bets clip follows only if the loop
        // reaches ten before the coroutine is stopped.
        while (countUner15 < 10)
        {
            GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            countUner15++;
            yield return new WaitForSeconds(1f);
        }
        if (countUner15 == 10)
        {
            GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        }
    }
    IEnumerator PlayClipUnder5()
    {
        // Up to five plays, one second apart.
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
