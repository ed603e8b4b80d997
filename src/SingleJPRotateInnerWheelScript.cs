using UnityEngine;

public class SingleJPRotateInnerWheelScript : MonoBehaviour
{
    int speed=50;
    // Update is called once per frame
    void Update()
    {
        // Constant clockwise spin of 150 degrees per second (3 times speed 50), independent of
        // frame rate.
        transform.Rotate(new Vector3(0,0,-3) * Time.deltaTime * speed);
    }
}
