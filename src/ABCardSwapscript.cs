/*
 * Deals the round's cards as one moving UI image: the house card flies from FixCard to
 * winCardTemp, then cards alternate between one Bahar marker and one Andar marker by counter
 * parity. Play clears and refills the shared cardsIndices list and sets playFlag, and Update calls
 * CardSwapping every frame until counter passes the last index. Each card travels face-down and
 * turns on arrival. It is then copied into its target Image, and swapCard snaps back to FixCard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ABCardSwapscript : MonoBehaviour
{
	public Sprite blankCard;

	public Image wincard;

	public Image andarCard;

	public Image baharCard;

	public Transform FixCard;

	public Transform swapCard;

	public Transform winCardTemp;

	public Transform andarCardtemp;

	public Transform baharCardTemp;

	public float speed;

	private float startTime;

	private float journeyLength;

	public static bool flag = false;

	private int counter;

	private bool playFlag;

	private int angle;

	public Sprite[] cards;

	public static List<int> cardsIndices = new List<int>();

	public static ABCardSwapscript m_abcardSwapScript;

	private bool soundflag = true;

	public Sprite backCard;

	public Button spin;

	public Button clear;

	public Toggle delete;

	public Button doubleBet;

	public Button undo;

	public Button history;

	public Button info;

	public AudioClip swapSound;

	private AudioSource swapAudio;

	public static int winningAmount;

	public string path;

	private void Start()
	{
		m_abcardSwapScript = this;
		cards = Resources.LoadAll<Sprite>("AndarBahar"+path+"/spritesheet");
		counter = 0;
		if (!Globals.isMobile)
		{
			speed = 1500f;
		}
		else
		{
			speed = 3000f;
		}
		swapAudio = GetComponents<AudioSource>()[1];
		doubleBet.interactable = false;
		startTime = Time.time;
		journeyLength = Vector3.Distance(FixCard.position, winCardTemp.position);
	}

	private void Update()
	{
		if (!playFlag || counter >= cardsIndices.Count)
		{
			return;
		}
		if (counter == 0)
		{
			CardSwapping(FixCard, winCardTemp, wincard);
			return;
		}
		// Only counter 0 skips this call; every later card runs CheckWin on each frame of its
		// flight.
		ABMainScript.mainScriptObj.CheckWin(false);
		if (counter % 2 == 0)
		{
			CardSwapping(FixCard, andarCardtemp, andarCard);
		}
		else
		{
			CardSwapping(FixCard, baharCardTemp, baharCard);
		}
	}

	public void CardSwapping(Transform start, Transform end, Image cardSelect)
	{
		// Flight fraction: elapsed time times speed, divided by the FixCard to winCardTemp
		// distance measured once in Start. Example: speed 3000 and a distance of 600 give 0.5
		// after 0.1 s, and the Lerp calls clamp it at 1.
		float num = (Time.time - startTime) * speed / journeyLength;
		if (Vector3.Distance(swapCard.position, end.position) < 0.5f)
		{
			swapCard.GetComponent<Image>().sprite = cards[cardsIndices[counter]];
			soundflag = true;
			// On arrival the card face is shown, and swapCard turns 6 degrees about its up axis
			// each frame for 15 frames, 90 degrees in all, before the card is committed.
			if (angle < 15)
			{
				swapCard.Rotate(Vector3.up * 6f);
				angle++;
				return;
			}
			if (counter == 0)
			{
				cardSelect.sprite = cards[cardsIndices[counter]];
				playFlag = false;
				// Wait resumes the sequence after 0.01 s and advances counter to the first card
				// after the house card.
				StartCoroutine(Wait(0.01f));
			}
			else
			{
				cardSelect.sprite = cards[cardsIndices[counter]];
				if (counter == cardsIndices.Count - 1)
				{
					// The list is emptied at once, so after counter++ below counter is no longer
					// below the count, and Update stops before ReloadScene runs.
					cardsIndices.Clear();
					print("-----------Reload");
					StartCoroutine(ReloadScene(1f));
				}
				startTime = Time.time;
				counter++;
				angle = 0;
			}
			CopyTransform(swapCard, start);
			return;
		}
		swapCard.GetComponent<RectTransform>().sizeDelta = Vector2.Lerp(start.GetComponent<RectTransform>().sizeDelta, end.GetComponent<RectTransform>().sizeDelta, num);
		swapCard.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(start.GetComponent<RectTransform>().anchoredPosition, end.GetComponent<RectTransform>().anchoredPosition, num);
		swapCard.GetComponent<RectTransform>().anchorMax = Vector2.Lerp(start.GetComponent<RectTransform>().anchorMax, end.GetComponent<RectTransform>().anchorMax, num);
		swapCard.GetComponent<RectTransform>().anchorMin = Vector2.Lerp(start.GetComponent<RectTransform>().anchorMin, end.GetComponent<RectTransform>().anchorMin, num);
		// The swap sound plays once per flight; soundflag is rearmed on arrival.
		if (soundflag)
		{
			swapAudio.PlayOneShot(swapSound);
			soundflag = false;
		}
		// The card travels showing backCard and shows its face only once it reaches end.
		swapCard.GetComponent<Image>().sprite = backCard;
		swapCard.position = Vector3.Lerp(start.position, end.position, num);
		swapCard.rotation = Quaternion.Lerp(start.rotation, end.rotation, num);
	}

	private IEnumerator Wait(float WaitTime)
	{
		yield return new WaitForSeconds(WaitTime);
		playFlag = true;
		startTime = Time.time;
		counter++;
		angle = 0;
	}

	/// <summary>
	/// Stops Update. After waitTime it shows the winner, rebuilds the chip panel, and resets the
	/// list, counter and the round's total bet.
	/// </summary>
	private IEnumerator ReloadScene(float waitTime)
	{
		playFlag = false;
		yield return new WaitForSeconds(waitTime);
		ABMainScript.mainScriptObj.ShowWinner();
		StartCoroutine(ABChipScript.thisObj.updatePanel(isFirstTimeStarted: true));
		cardsIndices.Clear();
		Globals.TotalBet = 0f;
		counter = 0;
	}

	public void CopyTransform(Transform destination, Transform source)
	{
		destination.position = source.position;
		destination.rotation = source.rotation;
		destination.GetComponent<RectTransform>().sizeDelta = source.GetComponent<RectTransform>().sizeDelta;
		destination.GetComponent<RectTransform>().anchoredPosition = source.GetComponent<RectTransform>().anchoredPosition;
		destination.GetComponent<RectTransform>().anchorMax = source.GetComponent<RectTransform>().anchorMax;
		destination.GetComponent<RectTransform>().anchorMin = source.GetComponent<RectTransform>().anchorMin;
	}

	public void Play()
	{
		// Clearing first means each Play deals only the current result array; neither array is
		// added if drtype contains neither "O" nor "F".
		cardsIndices.Clear();
		if (ABMainScript.drtype.Contains("O"))
		{
			for (int i = 0; i < Globals.AB_SpinResultArray.Length; i++)
			{
				cardsIndices.Add(Globals.AB_SpinResultArray[i]);
			}
		}
		else if (ABMainScript.drtype.Contains("F"))
		{
			for (int j = 0; j < Globals.AB_TimerResultArray.Length; j++)
			{
				cardsIndices.Add(Globals.AB_TimerResultArray[j]);
			}
		}
		ABMainScript.mainScriptObj.EnableDisableSelctableObjects(interact: false);
		playFlag = true;
		startTime = Time.time;
	}
}
