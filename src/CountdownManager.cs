/*
 * Drives a countdown display for a given number of seconds, updating an optional remaining-time
 * label, percentage label and slider once per frame, and separately lets callers set a status text
 * through the ProgressSting setter.
 */
using System.Collections;
using UnityEngine; 
using TMPro; 
using UnityEngine.UI;

public class CountdownManager : MonoBehaviour
{
    public TMP_Text countdownText;
    public TMP_Text progressPercentageText;
    public Slider downloadProgressSlider;
    public TMP_Text UpdationTxt;
    public string progressString;
    public string ProgressSting
    {
        set
        {
            progressString = value;
            // UpdationTxt is not null-checked here, unlike the countdown widgets, so it must be
            // assigned before the setter is used.
            UpdationTxt.text = progressString;
        }
    }


    public IEnumerator StartCountdown(float duration)
    {
        print("call Countdown");
        // Each pass is one frame. With duration 10 and 2.5 s left, the label reads 75.0% and the
        // slider 0.75. A duration of zero or less skips the loop entirely.
        for (float remainingTime = duration; remainingTime > 0; remainingTime -= Time.deltaTime)
        {

            if (countdownText != null)
            {
                countdownText.text = remainingTime.ToString("F1") + "s left";
            }
            if (progressPercentageText != null)
            {
                progressPercentageText.text = ((duration - remainingTime) / duration * 100).ToString("F1") + "%";
            }
            float progress = 1.0f - (remainingTime / duration);
            if (downloadProgressSlider != null)
            {
                downloadProgressSlider.value = progress;
            }
            yield return null;
        }
        // Once time runs out the slider drops to 0 and both labels clear, so a final 100% frame is
        // never shown.
        if (downloadProgressSlider != null)
        {
            downloadProgressSlider.value = 0f;
        }
        if (countdownText != null)
        {
            countdownText.text = "";
        }
        if (progressPercentageText != null)
        {
            progressPercentageText.text = "";
        }
    }
}
