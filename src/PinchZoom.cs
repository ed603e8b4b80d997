/*
 * Scales this object with a two-finger pinch, keeping its x and y scale between 1 and 2. While
 * pinching, it disables the referenced panel's ScrollRect, Mask and Image. It re-enables them only
 * when the scale comes back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinchZoom : MonoBehaviour
{
    public GameObject m_panelRect;
    private float m_pos;
    private float m_y = 0f;

    private void Start()
    {

    }

    private void Update()
    {
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers move closer, which shrinks the scale below; spreading the
            // fingers gives a negative value and enlarges it.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            m_panelRect.GetComponent<ScrollRect>().enabled = false;
            m_panelRect.GetComponent<Mask>().enabled = false;
            m_panelRect.GetComponent<Image>().enabled = false;

            // Example: fingers 40 pixels closer with a deltaTime of 0.02 gives 40 * 0.5 * 0.02 =
            // 0.4, subtracted from each axis before clamping.
            m_pos = deltaMagnitudeDiff * 0.5f * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - m_pos,
                        gameObject.transform.localScale.y - m_pos, 1.0f);

            Vector3 temp = new Vector3(Mathf.Clamp(gameObject.transform.localScale.x, 1f, 2f),
                Mathf.Clamp(gameObject.transform.localScale.y, 1f, 2f), 1.0f);
            gameObject.transform.localScale = temp;

            // Clamping puts any shrink past 1 exactly on 1, so a full pinch-in restores the panel;
            // with fewer or more than two touches nothing is restored.
            if (gameObject.transform.localScale == Vector3.one)
            {
                m_panelRect.GetComponent<ScrollRect>().enabled = true;
                m_panelRect.GetComponent<Mask>().enabled = true;
                m_panelRect.GetComponent<Image>().enabled = true;
            }


        }
    }
}
