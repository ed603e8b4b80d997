/*
 * Scrolls the Globals._msgInfo message from right to left in a loop. The text rect is sized to the
 * text's preferred size, so the point where it wraps depends on how wide the message is.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class dumy : MonoBehaviour
{
    /// <summary>
    /// Units per second; multiplying by deltaTime keeps the speed the same at any frame rate.
    /// </summary>
    public float scrollSpeed = 50f;
    public float textWidth;
    public TextMeshProUGUI textMeshPro;
    public RectTransform textRectTransform1;
    // Start is called before the first frame update
    void Start()
    {
        data();
        textRectTransform1.GetComponent<TMP_Text>().text = Globals._msgInfo;
        // The text is measured again after it is set. The height is then forced to 28, and the
        // width keeps the measured value.
        AdjustTextBoxSize();
        textRectTransform1.sizeDelta = new Vector2(textWidth, 28);
    }

    // Update is called once per frame
    void Update()
    {

        textRectTransform1.anchoredPosition += Vector2.left * scrollSpeed * Time.deltaTime;
        // With textWidth 400, the text wraps once x drops below -1160 and restarts at x 1160, with
        // y set back to 0.
        if (textRectTransform1.anchoredPosition.x < -textWidth / 2-  960)
        {
            textRectTransform1.anchoredPosition = new Vector2(960+textWidth / 2, 0);
        }
    }
    void data()
    {
        if (textMeshPro == null)
        {
            textMeshPro = GetComponent<TextMeshProUGUI>();
        }
        if (textRectTransform1 == null)
        {
            textRectTransform1 = textMeshPro.GetComponent<RectTransform>();
        }

        AdjustTextBoxSize();
    }
    void AdjustTextBoxSize()
    {
        // Makes TextMeshPro rebuild the text first, so the preferred size reflects the current
        // string.
        textMeshPro.ForceMeshUpdate();
        Vector2 textSize = textMeshPro.GetPreferredValues();
        textRectTransform1.sizeDelta = textSize;
        print(textSize);
        textWidth = textSize.x;
    }
}
