/*
 * Start only compares a fixed date, shifted five days earlier, against the current time and prints
 * which side it falls on. Move tweens the object along local X to a fixed left point, and its
 * completion callback Call snaps the object back to a fixed start position and calls Move again,
 * so the scroll repeats for as long as the tween keeps completing.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Marquee : MonoBehaviour
{
    public float scrollSpeed = 30f;
    public float resetPositionX = 800f;

    private Text textComponent; 
    private RectTransform rectTransform;
    private float textWidth;
    private Vector2 startPosition;

    private void Start()
    {
        DateTime futureDate = new DateTime(2023, 08, 15);

        DateTime currentDate = DateTime.Now;


        // Compare is negative when the shifted date is before now, zero when equal and positive
        // when later.
        int compareResult = DateTime.Compare(futureDate.AddDays(-5), currentDate);
        if (compareResult < 0)
        {
            print("Select Betwwn 15 days range");
        }
        else if (compareResult == 0)
        {
            print("The past date is the same as the current date.");
        }
        else
        {
            print("The past date is later than the current date.");
        }
    }

    //--------- DOW-------  
    public void Move()
    {   
        // The second argument is the tween duration, so a larger scrollSpeed makes each pass
        // slower.
        transform.DOLocalMoveX(-2308.581f, scrollSpeed, false).OnComplete(() => Call());
    }
    public void Call()
    {
        transform.localPosition = new Vector3(2282.55f, -363.4954f, 0f);
        Move();
    }
}
