using UnityEngine;

public class STRotateInnerWheelScript : MonoBehaviour
{
    int speed = 50;

    // Update is called once per frame
    void Update()
    {
        // Spins clockwise about Z at 3 * 50 = 150 degrees per second, independent of frame rate.
        transform.Rotate(new Vector3(0, 0, -3) * Time.deltaTime * speed);
    }
}
