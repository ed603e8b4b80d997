/*
 * Pulses the alpha of one image from a list of ten, chosen by STMainScript.GetWinningNo, while the
 * main script's flag is 3 and that number is not 10. At all other times every image is kept fully
 * transparent. The main script is found once in Start through the GameObject named "Main".
 */
using UnityEngine;
using UnityEngine.UI;

public class STBlinkScript : MonoBehaviour
{
	public Image[] blinkingGUITexture = new Image[10];

	private int blinkSpeed = 100;

	private GameObject mainGameObject;

	private STMainScript mainScriptObject;

	private int counter;

	private float fade;

	private Color textureColor;

	private void Start()
	{
		mainGameObject = GameObject.Find("Main");
		mainScriptObject = mainGameObject.GetComponent<STMainScript>();
		textureColor = blinkingGUITexture[0].color;
	}

	private void Update()
	{
		// Checked every frame, so the blink advances one step per frame rather than by elapsed
		// time.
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
		// With blinkSpeed 100, counters 0 to 50 fade alpha from 1 down to 0.5 and counters 51 to
		// 100 raise it from 0.51 back to 1. The counter then resets to 0 and is incremented,
		// restarting at 1.
		if (counter <= blinkSpeed - 50)
		{
			fade = (float)counter / 100f;
			textureColor.a = 1f - fade;
			blinkingGUITexture[index].color = textureColor;
		}
		else
		{
			textureColor.a = (float)counter / 100f;
			blinkingGUITexture[index].color = textureColor;
		}
		if (counter == blinkSpeed)
		{
			counter = 0;
		}
		counter++;
	}

	/// <summary>
	/// Zeroes the alpha of all ten images while keeping their colour channels.
	/// </summary>
	private void SetAlfaToZero()
	{
		foreach (Image image in blinkingGUITexture)
		{
			Color color = image.color;
			color.a = 0f;
			image.color = color;
		}
	}
}
