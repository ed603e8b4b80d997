using TMPro;
using UnityEngine;

public class TextScrolling : MonoBehaviour
{
    public float scrollSpeed = 50f;
    public float textWidth;
    public TextMeshProUGUI textMeshPro;
    public RectTransform textRectTransform1;

    private void Start()
    {

        textRectTransform1.transform.GetComponent<TMP_Text>().text = Globals._msgInfo;
        GetRectTrnsfromSize();
        // Overrides the height from the preferred size with a fixed 28, keeping only the measured
        // width.
        textRectTransform1.sizeDelta = new Vector2(textWidth, 28); 
    }

    private void Update()
    {
        textRectTransform1.anchoredPosition += Vector2.left * scrollSpeed * Time.deltaTime;

        // When the text moves out of the canvas, reset it to the right
        if (textRectTransform1.anchoredPosition.x < -textWidth / 2- 960f)
        {
            // Restarts just past the right edge, mirroring the left-exit test, so the text
            // re-enters from the right after fully leaving.
            textRectTransform1.anchoredPosition = new Vector2(960+textWidth / 2,0);

        }
    }
    void GetRectTrnsfromSize()
    {
        if (textMeshPro == null)
        {
            textMeshPro = GetComponent<TextMeshProUGUI>();
        }
        // Get the text RectTransform
        if (textRectTransform1 == null)
        {
            textRectTransform1 = textMeshPro.GetComponent<RectTransform>();
        }

        AdjustTextBoxSize();

    }
    void AdjustTextBoxSize()
    {
       
        // Force update the mesh to calculate the preferred text dimensions
        textMeshPro.ForceMeshUpdate();
        Vector2 textSize =  textMeshPro.GetPreferredValues();
        // Set the text RectTransform size to match the text dimensions
        textRectTransform1.sizeDelta = new Vector2(textSize.x, textSize.y);
        textWidth = textSize.x;

    }

 

}
