/*
 * Slides a transform left with DOTween in an endless loop and, on its own, counts a fixed two
 * hours ten minutes down each frame into hr, min and sec.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;


public class abcc : MonoBehaviour
{
    public Transform _txt;

    public bool timerIsRunning;
    public float timeRemaining = 10;
    public float hourstimeRemaining = 10;
    private float seconds;
    private float hours;

    private float minutes;
    private float minutesInSeconds;
    private float hoursInSeconds;
    private float secondsInSeconds;
    private float totalSeconds;
    private float startTimeInSeconds;

    public int hr;
    public int min;
    public int sec;
    void Start()
    {
        Startcall();
        timerIsRunning = true;
        // 2 hours and 10 minutes make 7200 + 600 = 7800 seconds to count down.
        hours = 2.0f;
        minutes = 10.0f;
        seconds = 0.0f;
        if (hours > 0.0f)
        {
            hoursInSeconds = 3600.0f * hours;
        }
        else
        {
            hoursInSeconds = 0.0f;
        }

        if (minutes > 0.0f)
        {
            minutesInSeconds = 60.0f * minutes;
        }
        else
        {
            minutesInSeconds = 0.0f;
        }

        secondsInSeconds = seconds;
        totalSeconds = hoursInSeconds + minutesInSeconds + secondsInSeconds;
        Debug.Log("----------------------------------------");

    }

    // Update is called once per frame
    void Update()
    {
        totalSeconds -= 1f * Time.deltaTime;

        // The total is cut to whole seconds and then split, so 7799.4 gives 2, 9 and 59. The
        // countdown does not stop at zero, so the values turn negative after it.
        hr = (int)totalSeconds / 3600;
        min = ((int)totalSeconds % 3600) / 60;
        sec = (int)totalSeconds % 60;
    }
    public void Startcall()
    {
        // Moves to local x -1681 over 15 seconds. Agincall then places the transform at x 650 and
        // starts the move again.
        _txt.DOLocalMoveX(-1681, 15).OnComplete(() => { Agincall(); });
    }
    public void Agincall()
    {
        _txt.localPosition = new Vector3(0, 0, 0);
        _txt.localPosition = new Vector3(650, 0, 0);
        Startcall();
    }


}
