/*
 * Animates the round's cards as one moving UI image. The first index in cardsIndices flies from
 * FixCard to the house slot, and each later index goes to one of two Andar or Bahar slots, chosen
 * by counter parity. Play fills the shared static list from the global result arrays and sets
 * playFlag. Update then calls CardSwapping every frame, which moves swapCard in two legs (start to
 * a marker, then marker to the target Image), commits the sprite and advances counter. Wait
 * resumes play after the house card, and ReloadScene hands off to the main and chip scripts after
 * the last card and resets the round state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ABCardSwapScript3 : MonoBehaviour {

    public Sprite blankCard;
    public Image wincard;
    public Image andarCard;
    public Image baharCard;
    public Transform FixCard;
    public Transform swapCard;
    public Transform winCardTemp;
    public Transform[] andarCardtemp;
    public Transform[] baharCardTemp;
    public float speed;
    /// <summary>
    /// Time the current leg began. CardSwapping measures flight progress from it, so it is reset at
    /// the start of every leg and every card.
    /// </summary>
    private float startTime;
    private float journeyLength;
    public static bool flag = false;
    /// <summary>
    /// Index into cardsIndices of the card in flight: 0 is the house card, even values above 0 go
    /// to Andar and odd values go to Bahar.
    /// </summary>
    private int counter;
    private bool playFlag;
    private int angle;
    public Sprite[] cards;
    public static List<int> cardsIndices = new List<int>();
    public static ABCardSwapScript3 m_abcardSwapScript3;
    private bool soundflag = true;
    public Sprite backCard;
   
    public Button spin, clear;
    public Toggle delete;
    public Button doubleBet;
    public Button undo,history,info;
    public AudioClip swapSound;
    private AudioSource swapAudio;
    public static int winningAmount;
    public string path;
    /// <summary>
    /// Counts frames spent on the second leg (marker to target Image); 0 means the card is still on
    /// its first leg.
    /// </summary>
    private int endCount;
    /// <summary>
    /// Either 0 or 1, rolled in CopyTransform; it picks which of the two Andar or Bahar markers the
    /// next card passes through.
    /// </summary>
    private int rnum; 
    /// <summary>
    /// Flips as cards land so that the Andar and Bahar sounds each play once per card; its first
    /// change also limits the house sound to one play.
    /// </summary>
    private bool cardsoundflag;
    private bool abBoxflag;
    public AudioClip baharCardsound;
    public AudioClip andarCardsound;
    public AudioClip houseCardsound;
    private AudioSource cardSound;

    public GameObject housecardbox;
    public GameObject Abbox;
    void Start () {
        m_abcardSwapScript3 = this;
        
        // Loads every sprite of the spritesheet under a Resources folder chosen by path; the
        // values in cardsIndices index into this array.
        cards = Resources.LoadAll<Sprite>("AndarBahar"+path+"/spritesheet");
        counter = 0;
        // Mobile moves twice as fast: with a 300-unit journey, the flight takes 0.2 s on desktop
        // and 0.1 s on mobile.
        if (!Globals.isMobile)
        {
            speed = 1500;
        }
        else
        {
            speed = 3000;
        }
        // Needs at least three AudioSource components on this object: index 1 plays the swap sound
        // and index 2 plays the card sounds.
        swapAudio = GetComponents<AudioSource>()[1];
        cardSound = GetComponents<AudioSource>()[2];
        doubleBet.interactable = false;
        startTime = Time.time;
        // Distance between the markers.
        journeyLength = Vector3.Distance(FixCard.position, winCardTemp.position);



    }
    void Update()
    {
        if (playFlag && counter < cardsIndices.Count)
        {
            if (counter == 0)
            {
                    CardSwapping(FixCard, winCardTemp, wincard);

                // cardsoundflag starts false, so the house sound and the house-card box fire once;
                // the flag then stays true, which lets the first Bahar card play its sound.
                if (!cardsoundflag)
                {
                    cardsoundflag = true;
                     
                    cardSound.PlayOneShot(houseCardsound);
                    
                    StartCoroutine(HouseCard());
                }
                StartCoroutine(AbCard());

            }
            else
            {
                print(rnum + "rnum");
                ABMainScript.mainScriptObj.CheckWin(false);
               
                // Example: counter 1 goes to baharCardTemp[rnum] and counter 2 goes to
                // andarCardtemp[rnum], so Bahar gets the first card after the house card.
                if (counter % 2== 0)
                {

                     CardSwapping(FixCard, andarCardtemp[rnum], andarCard);

                    // Andar plays only when the flag is false and then sets it; Bahar does the
                    // reverse. Because parity alternates, each card gives one sound, on its first
                    // frame.
                    if (!cardsoundflag)
                    {
                        cardsoundflag = true;
                        
                        cardSound.PlayOneShot(andarCardsound);
                    
                    }
                }
                else
                {
                   CardSwapping(FixCard, baharCardTemp[rnum], baharCard);

                    if (cardsoundflag)
                    {
                        cardsoundflag = false;
                        cardSound.PlayOneShot(baharCardsound);
                         }
                }
            }
        }
	}

	/// <summary>
	/// Moves swapCard one frame along start, then end, then cardSelect. The fraction is elapsed
	/// time times speed, divided by the FixCard to winCardTemp distance whatever the leg, and Lerp
	/// clamps it at 1. Example: speed 1500 and a distance of 300 give 0.5 after 0.1 s and 1 from
	/// 0.2 s on.
	/// </summary>
	public void CardSwapping (Transform start, Transform end, Image cardSelect) {
        
     float distCovered = (Time.time - startTime) * speed;
     journeyLength = Vector3.Distance(FixCard.position, winCardTemp.position);
     float fractionOfJourney = distCovered / (journeyLength);
	 // Once swapCard is within 0.5 units of the marker, or the second leg has begun (endCount at
	 // least 1), this branch runs every frame until the card reaches cardSelect.
	 if (Vector3.Distance(swapCard.position, end.position) < 0.5f||endCount>=1)
     {
            if (Vector3.Distance(swapCard.position, cardSelect.transform.position) > 0.5f)
            {
                
                endCount++;
                // The first arrival only restarts the clock and returns, so the second leg's
                // fraction starts at 0 from the marker instead of carrying over the first leg's
                // elapsed time.
                if (endCount == 1)
                {
                    startTime = Time.time;
                    return;
                }

                swapCard.GetComponent<Image>().sprite = cards[cardsIndices[counter]];
                // Rearms the swap sound for the next card's first leg.
                soundflag = true;
                swapCard.GetComponent<RectTransform>().sizeDelta = Vector2.Lerp(end.GetComponent<RectTransform>().sizeDelta, cardSelect.GetComponent<RectTransform>().sizeDelta, fractionOfJourney);
                swapCard.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(end.GetComponent<RectTransform>().anchoredPosition, cardSelect.GetComponent<RectTransform>().anchoredPosition, fractionOfJourney);
                swapCard.GetComponent<RectTransform>().anchorMax = Vector2.Lerp(end.GetComponent<RectTransform>().anchorMax, cardSelect.GetComponent<RectTransform>().anchorMax, fractionOfJourney);
                swapCard.GetComponent<RectTransform>().anchorMin = Vector2.Lerp(end.GetComponent<RectTransform>().anchorMin, cardSelect.GetComponent<RectTransform>().anchorMin, fractionOfJourney);
                swapCard.position = Vector3.Lerp(end.position, cardSelect.transform.position, fractionOfJourney);
                swapCard.rotation = Quaternion.Lerp(end.rotation, cardSelect.transform.rotation, fractionOfJourney);
                return;
            }
            
          
         
            // Within 0.5 units of cardSelect, the card is committed to its target Image, and
            // swapCard snaps back to start below.
            if (counter == 0)
         {
             cardSelect.sprite = cards[cardsIndices[counter]];
             // The house card pauses the sequence. Wait resumes it after one second and advances
             // counter itself, so counter is not incremented here.
             playFlag = false;
             StartCoroutine(Wait(1));
                endCount = 0;

            }
         else
         {
                cardSelect.sprite = cards[cardsIndices[counter]];
             // On the last index, ReloadScene is scheduled; the counter++ below then reaches
             // cardsIndices.Count, so Update stops calling this method.
             if (counter == cardsIndices.Count - 1)
             {
                 StartCoroutine(ReloadScene(1));

             }
             startTime = Time.time;
             counter++;
             angle = 0;
                endCount = 0;
            }
         CopyTransform(swapCard, start);
         return;
     }
     else{
            // First leg: swapCard shows the card face while its RectTransform, position and
            // rotation are lerped from start to end.
            if (endCount == 0)
            {
                swapCard.GetComponent<Image>().sprite = cards[cardsIndices[counter]];

                swapCard.GetComponent<RectTransform>().sizeDelta = Vector2.Lerp(start.GetComponent<RectTransform>().sizeDelta, end.GetComponent<RectTransform>().sizeDelta, fractionOfJourney);
                swapCard.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(start.GetComponent<RectTransform>().anchoredPosition, end.GetComponent<RectTransform>().anchoredPosition, fractionOfJourney);
                swapCard.GetComponent<RectTransform>().anchorMax = Vector2.Lerp(start.GetComponent<RectTransform>().anchorMax, end.GetComponent<RectTransform>().anchorMax, fractionOfJourney);
                swapCard.GetComponent<RectTransform>().anchorMin = Vector2.Lerp(start.GetComponent<RectTransform>().anchorMin, end.GetComponent<RectTransform>().anchorMin, fractionOfJourney);
                if (soundflag)
                {
                    swapAudio.PlayOneShot(swapSound);
                    soundflag = false;
                }
                swapCard.position = Vector3.Lerp(start.position, end.position, fractionOfJourney);

                swapCard.rotation = Quaternion.Lerp(start.rotation, end.rotation, fractionOfJourney);


            }

        }
	}

    /// <summary>
    /// Ends the pause after the house card: it restarts the clock and moves on to counter 1.
    /// </summary>
    IEnumerator Wait(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        playFlag = true;
        startTime = Time.time;
        counter++;
        angle = 0;
    }
   
    /// <summary>
    /// Stops Update at once. After waitTime it shows the winner, rebuilds the chip panel, and
    /// resets the list, counter, sound flag and the round's total bet.
    /// </summary>
    IEnumerator ReloadScene(float waitTime)
    {
        playFlag = false;
        yield return new WaitForSeconds(waitTime);
        ABMainScript.mainScriptObj.ShowWinner();
        StartCoroutine(ABChipScript.thisObj.updatePanel(isFirstTimeStarted:true));
        cardsIndices.Clear();
        cardsoundflag = false;
        counter = 0;
        Globals.TotalBet = 0;
        abBoxflag = false;



    }
    /// <summary>
    /// Snaps destination onto the world transform and RectTransform layout of source, and rolls
    /// rnum for the next Andar or Bahar slot.
    /// </summary>
    public void CopyTransform(Transform destination, Transform source)
    {
        rnum = UnityEngine.Random.Range(0, 2);
        destination.position = source.position;
        destination.rotation = source.rotation;
        destination.GetComponent<RectTransform>().sizeDelta = source.GetComponent<RectTransform>().sizeDelta;
        destination.GetComponent<RectTransform>().anchoredPosition = source.GetComponent<RectTransform>().anchoredPosition;
        destination.GetComponent<RectTransform>().anchorMax = source.GetComponent<RectTransform>().anchorMax;
        destination.GetComponent<RectTransform>().anchorMin = source.GetComponent<RectTransform>().anchorMin;
    }
    public void Play()
    {
        // A drtype containing "O" takes the spin results; otherwise "F" takes the timer results.
        // Indices are appended to the list, which ReloadScene empties after each round.
        if (ABMainScript.drtype.Contains("O"))
        {
            for (int i = 0; i < Globals.AB_SpinResultArray.Length; i++)
            {
                cardsIndices.Add(Globals.AB_SpinResultArray[i]);
            }
        }
        else if (ABMainScript.drtype.Contains("F"))
        {
            for(int i=0;i< Globals.AB_TimerResultArray.Length;i++)
            {
                cardsIndices.Add(Globals.AB_TimerResultArray[i]);
            }
        }
        // Locks the betting controls before playFlag starts the animation in Update.
        ABMainScript.mainScriptObj.EnableDisableSelctableObjects(interact: false);
        playFlag = true;
        startTime = Time.time;
        
    }
    /// <summary>
    /// Shows the house-card box for one second; AbCard below does the same for the Andar/Bahar box.
    /// </summary>
    public IEnumerator HouseCard()
    { 
        housecardbox.SetActive(true);
        yield return new WaitForSeconds(1f);
        housecardbox.SetActive(false);
        
    }
    public IEnumerator AbCard()
    {
        Abbox.SetActive(true);
        yield return new WaitForSeconds(1f);
        Abbox.SetActive(false);

    }
}
