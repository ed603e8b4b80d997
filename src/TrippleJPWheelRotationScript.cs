/*
 * Drives the three-wheel draw display. RotateWheels splits the winning number into three digits,
 * lays each digit out on its wheel's ten labels, picks the jackpot sphere material and triggers
 * the animations. ShowResult copies the digits to the result labels and, on mobile, shows any win,
 * clears bets and win images after 4.5 s, and redraws the wheels if the last draw result differs.
 * The digits are shared through the static winners array, and the instance through the static
 * wheelRotationScript set in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TrippleJPWheelRotationScript : MonoBehaviour {

	//GameObjects

	public GameObject	wheel1;
	public GameObject	wheel2;
	public GameObject	wheel3;
	public GameObject	gear;
	public GameObject	arrow;
    public GameObject   m_exBT;
	/// <summary>
	/// Filled in Start only on mobile; otherwise it keeps three null entries.
	/// </summary>
	private  Rigidbody2D[]	rb = new Rigidbody2D[3];

	//Script References

	public Text[]	wheel1Text;	   
	public Text[]	wheel2Text;		
	public Text[]	wheel3Text;
	public Text[]	resultText;
	public Animator WheelAnimator;		
	public Animator ResultAnimator;
    public Button m_exitButton;
	public AudioClip      clipSpindle;
	//Integers
	public static int[]         winners = new int[3];

	//Boolean
	public static bool m_animDone;

	//static reference
	public		static	TrippleJPWheelRotationScript	wheelRotationScript;

    public InputField autoInputField;
    public MeshRenderer sphere;
    public Material[] sphreMaterial;
    public Animator TrippleJackpotAnimator;

    private float torque;

    // Use this for initialization
    void Start()
    {
        wheelRotationScript = this;
        VirtualKeybourdScript.current = EventSystem.current;
        if (Globals.isMobile)
        {
            rb[0] = wheel1.GetComponent<Rigidbody2D>();
            rb[1] = wheel2.GetComponent<Rigidbody2D>();
            rb[2] = wheel3.GetComponent<Rigidbody2D>();
        }
    }
    /// <summary>
    /// Starts ShowResult after a fixed 20 s wait.
    /// </summary>
    IEnumerator showresult()
    {
        yield return new WaitForSeconds(20);
        StartCoroutine(ShowResult());
    }

    public void RotateWheels() {
        TrippleJPMainScript.boolAnimover = false;
        if (TrippleJPMainScript.mainScript.txttranid != null)
        {
            // The transaction id is only shown when something was bet.
            if (Globals.TotalBet > 0)
            {
                TrippleJPMainScript.mainScript.txttranid.text = "TranID : " + Client.clientObj.trans_id;
            }
            else
            {
                TrippleJPMainScript.mainScript.txttranid.text = "";
            }
        }
        m_exitButton.interactable = false;
        autoInputField.interactable = false;
        VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
        // winners must be filled here before SetWheelNumbers reads it and before the animations
        // start.
        SeparateNumbers(TrippleJPMainScript.GetWinningNumber());
        wheelRotationScript.SetJackpotNumber(TrippleJPMainScript.GetJackpotNumber());
        SetWheelNumbers(winners);
        WheelAnimator.SetTrigger("Play");
        TrippleJackpotAnimator.SetTrigger("TrippleJPPlay");
    }


    /// <summary>
    /// Keeps only the last three decimal digits: 472 gives [4, 7, 2], 1472 also gives [4, 7, 2],
    /// and 5 gives [0, 0, 5].
    /// </summary>
    public void SeparateNumbers(int input) {

        winners [0] = ((input / 100) % 10);
		winners [1] = ((input / 10) % 10);
		winners [2] = (input % 10);
	}

	private void SetWheelRotation(GameObject wheel, int number) {
		
		// Rotate adds to the current rotation, turning 36° per step, a tenth of a turn.
		wheel.transform.Rotate(new Vector3(0,0,number*36));
    
	}

	/// <summary>
	/// Each wheel's ten labels count up from its digit and wrap after 9, so a 7 gives 7, 8, 9, 0,
	/// …, 6. The input needs three entries, each text array ten, and each digit must be 0–9.
	/// </summary>
	public void SetWheelNumbers(int[] input) {
		
		int temp = input [0];
		for(int i = 0;i < 10;i++) {
			
			wheel1Text [i].text = temp.ToString ();
			temp++;
			if (temp >= 10) {

				temp = 0;
			}
		}
		
		temp = input [1];
		for(int i = 0;i < 10;i++) {

			wheel2Text [i].text = temp.ToString ();
			temp++;
			if (temp >= 10) {
				
				temp = 0;      
			}
		}
		
		temp = input [2];
		for(int i = 0;i < 10;i++) {
			wheel3Text [i].text = temp.ToString ();
			temp++;
			if (temp >= 10) {
				temp = 0;
			}
		}
	}
    
public void SetJackpotNumber(int input)
    {    
        // input indexes the array directly, so it must be within sphreMaterial's range.
        sphere.material = sphreMaterial[input];
        print(input + " input");
    }

	public IEnumerator ShowResult()
    {
        // resultText can have at most three entries, since winners holds three.
        for (int j = 0; j < wheelRotationScript.resultText.Length; j++)
        {
            wheelRotationScript.resultText[j].text = winners[j].ToString();
        }

        ResultAnimator.GetComponent<TripleJPResultAnimScript>().TripleResultAnimEnd();
        // The display and delayed reset below run only on mobile; elsewhere the coroutine just
        // ends.
        if (Globals.isMobile)
        {
            if (Globals.TotalWin > 0)
            {
                Debug.Log(Globals.TotalWin);
                GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.Winning);
                TrippleJPMainScript.mainScript.Winwindow.SetActive(true);
            }
            TrippleJPMainScript.boolAnimover = true;
            TrippleJPMainScript.mainScript.ShowTripleResult(false);
            Globals.boolInteractable = true;
            // dr_type is decoded as UTF-8 and, if it contains "F", the last draw is fetched and
            // the countdown starts.
            if (System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type).Contains("F"))
            {
                Globals.GetLastDraw();
                StartCoroutine(TrippleJPMainScript.mainScript.Countdown());
            }
            if (TrippleJPMainScript.mainScript.m_singleWinImg.IsActive() || TrippleJPMainScript.mainScript.m_doubleWinImg.IsActive() || TrippleJPMainScript.mainScript.m_tripleWinImg.IsActive())
            {
                TrippleJPMainScript.mainScript.GetComponent<AudioSource>().PlayOneShot(TrippleJPMainScript.mainScript.win);
            }

            TrippleJPMainScript.mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
            // The result and win stay visible for 4.5 s before bets and win labels are cleared.
            yield return new WaitForSeconds(4.5f);
            TrippleJPMainScript.mainScript.txttranid.text = "";
            TrippleJPMainScript.mainScript.ClearBets();
            TrippleJPMainScript.mainScript.m_singleWintext.text = TrippleJPMainScript.mainScript.m_doubleWIntext.text = TrippleJPMainScript.mainScript.m_trippleWinText.text = "WIN:" + 0;
            if (TrippleJPMainScript.mainScript.m_singleWinImg.IsActive())
            {
                TrippleJPMainScript.mainScript.m_singleWinImg.gameObject.SetActive(false);
            }
            if (TrippleJPMainScript.mainScript.m_doubleWinImg.IsActive())
            {
                TrippleJPMainScript.mainScript.m_doubleWinImg.gameObject.SetActive(false);
            }
            if (TrippleJPMainScript.mainScript.m_tripleWinImg.IsActive())
            {
                TrippleJPMainScript.mainScript.m_tripleWinImg.gameObject.SetActive(false);
            }
            m_exitButton.interactable = true;
            Globals.RestartBroadcastReseiver(false);
            // The newest draw result's slno is read as ASCII and parsed as an int, so
            // DrawResultList must be non-empty and slno numeric.
            string slno = System.Text.ASCIIEncoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno);
            if (TrippleJPMainScript.GetWinningNumber() != System.Convert.ToInt32(slno))
            {
                TrippleJPMainScript.SetWinningNumber(System.Convert.ToInt32(slno));

                // Redraws the labels and sphere to the new number without running the wheel
                // animation.
                wheelRotationScript.SeparateNumbers(TrippleJPMainScript.GetWinningNumber());
                wheelRotationScript.SetWheelNumbers(TrippleJPWheelRotationScript.winners);
                wheelRotationScript.SetJackpotNumber(TrippleJPMainScript.GetJackpotNumber());
            }
        }
        yield return null;
    }

    public void PlayWheelAudio()
    {
        GetComponent<AudioSource>().PlayOneShot(clipSpindle);
    }
}
