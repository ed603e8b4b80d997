/*
 * Pulses the transparency of one Image, picked by the main script's winning number, while that
 * script's flag is 3 and the winning number is not 10; otherwise every Image is kept fully
 * transparent. The pulse colour takes its RGB from the first Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleJPBlinkScript : MonoBehaviour
{
    private int blinkSpeed = 100;
    private GameObject mainGameObject;
    private SingleJPMainScript mainScriptObject;
    private int counter = 0;
    private float fade;

    public Image[] blinkingGUITexture = new Image[10];
    private Color textureColor;

    void Start()
    {
        mainGameObject = GameObject.Find("Main");
        mainScriptObject = mainGameObject.GetComponent<SingleJPMainScript>();
        textureColor = blinkingGUITexture[0].color;
    }

    void Update()
    {
        // The winning number is used directly as an array index.
        if (mainScriptObject.GetFlag() == 3 && mainScriptObject.GetWinningNo() != 10)
        {
            Blink(mainScriptObject.GetWinningNo());
        }
        else
        {
            SetAlfaToZero();
        }
    }

    private void Blink(int index)
    {
        // With blinkSpeed 100, alpha falls from 1 to 0.5 over counter 0–50, then rises 0.51–1 over
        // 51–100.
        if (counter <= blinkSpeed - 50)
        {
            fade = (float)(counter / 100f);
            textureColor.a = (1f - fade);
            blinkingGUITexture[index].color = textureColor;
        }
        else
        {
            textureColor.a = (float)counter / 100;
            blinkingGUITexture[index].color = textureColor;
        }

        if (counter == blinkSpeed)
        {
            counter = 0;
        }
        counter++;
    }

    private void SetAlfaToZero()
    {
        foreach (Image textureObject in blinkingGUITexture)
        {
            Color c = textureObject.color;
            c.a = 0;
            textureObject.color = c;
        }
    }
}
