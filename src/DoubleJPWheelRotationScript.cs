/*
 * Runs the double-jackpot wheel round. RotateWheels splits the winning number into two digits,
 * labels both wheels so each starts on its digit, picks the sphere material for the jackpot number
 * and starts the animators and audio. WheelStop ends the round: it stops the audio, sets
 * DoubleMainSCript.boolAnimover and asks DoubleMainSCript to show the result and the win. Start
 * must run first, since it sets the static instance and the audio source used here.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoubleJPWheelRotationScript : MonoBehaviour
{
    /// <summary>
    /// Only the first two slots are written in this class: the outer digit, then the inner digit.
    /// </summary>
    public static int[] winners = new int[3];
    public GameObject wheel1;
    public GameObject wheel2;
    public GameObject m_exBT;
    public Text[] wheel1Text;
    public Text[] wheel2Text;
    public Text[] resultText;
    public Animator WheelAnimator;
    public static bool m_animDone = false;
    public static DoubleJPWheelRotationScript wheelRotationScript;
    public MeshRenderer sphere;
    public Material[] sphreMaterial;
    public Animator DoubleJackpotAnimator;
    private Rigidbody2D[] rb = new Rigidbody2D[3];
    private float torque;

    public int OuterNumber;
    public int InnerNumber;
    private AudioSource audio;

    private void Start()
    {
        wheelRotationScript = this;

        VirtualKeybourdScript.current = EventSystem.current;
        audio = GetComponent<AudioSource>();
    }
    private IEnumerator showresult()
    {
        yield return new WaitForSeconds(20.0f);
    }
    public void RotateWheels()
    {
        // Stays false from here until WheelStop sets it.
        DoubleMainSCript.boolAnimover = false;
        Debug.Log("AAAAAAAAAAAAAAAAAFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFf");
        if (DoubleMainSCript.objDoubleMainSCript.txttranid != null)
        {
            // The transaction id is shown only when there is a bet.
            if (Globals.TotalBet > 0)
            {
                DoubleMainSCript.objDoubleMainSCript.txttranid.text = "TranID : " + Client.clientObj.trans_id.ToString();
            }
            else
            {
                DoubleMainSCript.objDoubleMainSCript.txttranid.text = "";
            }
        }

        Debug.Log("AAAAAAAAAAAAAAAAAAAAaa");
        DoubleMainSCript.objDoubleMainSCript.WheelWinimg.SetActive(false);
        SeparateNumbers(DoubleMainSCript.GetWinningNumber());
        wheelRotationScript.SetJackpotNumber(DoubleMainSCript.GetJackpotNumber());
        SetWheelNumbers(winners);
        WheelAnimator.SetTrigger("Play");
        audio.Play();
        DoubleJackpotAnimator.SetTrigger("DoubleJPPlay");

    }

    public void SeparateNumbers(int input)
    {
        // Example: 47 gives outer 4 and inner 7; 147 also gives 4 and 7, as higher digits are
        // dropped.
        OuterNumber = winners[0] = input / 10 % 10;
        InnerNumber = winners[1] = input % 10;
    }
    private void SetWheelRotation(GameObject wheel, int number)
    {
        // 36 degrees per number, so ten numbers make a full turn.
        wheel.transform.Rotate(new Vector3(0f, 0f, number * 36));
    }
    public void SetWheelNumbers(int[] input)
    {
        // Labels count up from the digit and wrap: digit 7 gives 7, 8, 9, 0, …, 6, so the first
        // label shows the winning digit. Each wheel needs at least ten Text entries.
        int currentNum = input[0];
        for (int i = 0; i < 10; i++)
        {
            wheel1Text[i].text = currentNum.ToString();
            currentNum++;
            if (currentNum >= 10)
            {
                currentNum = 0;
            }
        }
        currentNum = input[1];
        for (int i = 0; i < 10; i++)
        {
            wheel2Text[i].text = currentNum.ToString();
            currentNum++;
            if (currentNum >= 10)
            {
                currentNum = 0;
            }
        }
    }
    public void SetJackpotNumber(int input)
    {
        // The jackpot number must be a valid index into sphreMaterial.
        sphere.material = sphreMaterial[input];
    }

    public void WheelStop()
    {
        audio.Stop();
        DoubleMainSCript.boolAnimover = true;
        print("boolAnimover= true");
        DoubleMainSCript.objDoubleMainSCript.ShowDoubleResult(false);
        DoubleMainSCript.objDoubleMainSCript.ShoWin();
        Debug.Log("WIn");
    }
}
