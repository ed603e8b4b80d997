/*
 * Plays the win banner. AniamtionStart hides the banner images, resets 30 stars to red at normal
 * scale and sets the animator to 1. WinImageWait then shows the win amount after one second and
 * sets the animator back to 2 two seconds later. Star sweeps run as coroutines that Update starts
 * from flags, and each sweep sets its flag again when it finishes, so it repeats while the object
 * stays active. The first pass of each sweep chains in the next one, up to four staggered sweeps,
 * and OnEnable resets the chain guards but not the repeat flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinImageAnimScript : MonoBehaviour
{
    /// <summary>
    /// Each of these four flags is a one-frame request: Update clears it and starts the matching
    /// sweep.
    /// </summary>
    bool controlupdate = false;
    bool controlupdateopposite = false;
    bool controlupdate1 = false;
    bool controlupdate2 = false;
    /// <summary>
    /// These guards start each chained sweep once per enable, even though its parent sweep keeps
    /// repeating.
    /// </summary>
    bool oppStarted = false;
    bool blinking1Started = false;
    bool blinking2Started = false;

    public Animator m_WinImageAnim;
    public GameObject m_winimageObj, m_starimages;
    public Sprite m_starred, m_starWhite;
    string Amount;

    private void OnEnable()
    {
        // Enabling sets the animator to 2, the same value WinImageWait ends on; AniamtionStart
        // sets it to 1.
        m_WinImageAnim.SetInteger("WinImage", 2);
        oppStarted = false;
        blinking1Started = false;
        blinking2Started = false;
        
    }

    void AniamtionStart()
    {
        // The banner has 31 image children; child 30 also holds the amount Text that WinImageWait
        // fills.
        m_winimageObj.transform.GetComponent<Image>().enabled = false;
        for (int i = 0; i < 31; i++)
        {
            m_winimageObj.transform.GetChild(i).GetComponent<Image>().enabled = false;
        }
        // Stars 0 to 29 go back to the red sprite at normal scale before the animator is switched.
        for (int i = 0; i <= 29; i++)
        {
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starred;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        m_WinImageAnim.SetInteger("WinImage", 1);
        StartCoroutine(WinImageWait());
    }

    IEnumerator WinImageWait()
    {
        // The amount text stays hidden for the first second, then is filled in and shown.
        m_winimageObj.transform.GetChild(30).GetChild(0).GetComponent<Text>().enabled = false;
        yield return new WaitForSeconds(1);
        m_winimageObj.transform.GetChild(30).GetChild(0).GetComponent<Text>().enabled = true;

        // Triple jackpot scenes use the shared money format; the single and double scenes use
        // Globals.TotalWin with two decimals. In any other scene Amount keeps its previous value.
        if (SceneManager.GetActiveScene().name == "TripleJackpot" || SceneManager.GetActiveScene().name == "TripleJPMobile")
        {
            
            Amount = Globals.ConvertToDisplayMoney(Globals.TotalWin);
            Debug.Log(SceneManager.GetActiveScene().name+"SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS");

        }
        if (SceneManager.GetActiveScene().name == "SingleTargetJP")
        {
            Amount = string.Format("{0:0.00}", Globals.TotalWin);
            Debug.Log(SceneManager.GetActiveScene().name + "SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS");
        }
        if (SceneManager.GetActiveScene().name == "DOUBLEJP")
        {
            Amount = string.Format("{0:0.00}", Globals.TotalWin);
            Debug.Log(SceneManager.GetActiveScene().name + "SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS");
        }

        

        m_winimageObj.transform.GetChild(30).GetChild(0).GetComponent<Text>().text = Amount;
        // The first star sweep starts on the next Update, after the amount is shown.
        controlupdate = true;
        yield return new WaitForSeconds(2);
        m_WinImageAnim.SetInteger("WinImage",2);

    }

    public void Disableimage()
    {
        
        // This deactivates the whole banner object, while Enableimage only re-enables its images
        // and does not reactivate it.
        m_winimageObj.SetActive(false);
    }
    public void AmoutInsert()
    {
    }
    public void Enableimage()
    {
        m_winimageObj.transform.GetComponent<Image>().enabled = true;
        for (int i = 0; i < 31; i++)
        {
            m_winimageObj.transform.GetChild(i).GetComponent<Image>().enabled = true;
        }
    }
    private void Update()
    {
        // Update checks these flags every frame, so a repeating sweep restarts one frame after its
        // previous run ends.
        if(controlupdate)
        {
            controlupdate = false;
            StartCoroutine(StarBlinking());
        }
        if (controlupdateopposite)
        {
            controlupdateopposite = false;
            StartCoroutine(StarBlinkingopp());
        }
        if (controlupdate1)
        {
            controlupdate1 = false;
            StartCoroutine(StarBlinking1());
        }
        if (controlupdate2)
        {
            controlupdate2 = false;
            StartCoroutine(StarBlinking2());
        }
    }
    IEnumerator StarBlinking2()
    {
        // This last sweep in the chain starts nothing else; it only repeats.
        for (int i = 0; i <= 29; i++)
        {
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starWhite;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1.5f,1.5f,1.5f);
            yield return new WaitForSeconds(0.051f);
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starred;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        controlupdate2 = true;
    }
    IEnumerator StarBlinking1()
    {
        // On its first sweep, at the second star this starts StarBlinking2, so two sweeps run one star apart.
        for (int i = 0; i <= 29; i++)
        {
            if (i == 1) 
            {
                if (!blinking2Started)
                {
                    blinking2Started = true;
                    controlupdate2 = true;
                }
            }
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starWhite;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1.5f, 1.5f);
            yield return new WaitForSeconds(0.051f);
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starred;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        controlupdate1 = true;
    }
    IEnumerator StarBlinkingopp()
    {
        // On its first sweep, at the second star this starts StarBlinking1, adding another trailing sweep.
        for (int i = 0; i <= 29; i++)
        {
            if (i == 1)
            {
                if (!blinking1Started)
                {
                    blinking1Started = true;
                    controlupdate1 = true;
                }
            }
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starWhite;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1.5f, 1.5f);
            yield return new WaitForSeconds(0.051f);
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starred;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        }
        controlupdateopposite = true;
    }
    IEnumerator StarBlinking()
    {
        // Each star turns white and grows by 1.5 for 0.051 s before turning back, about 1.5 s per
        // sweep of 30 stars. On the first sweep, at the second star StarBlinkingopp is started.
        for(int i = 0; i <= 29;i++)
        {
            if(i == 1)
            {
                // Because each request waits for the next Update, the four sweeps run about one
                // star (0.051 s plus a frame) apart, so up to four stars are lit at once.
                if (!oppStarted)
                {
                    oppStarted = true;
                    controlupdateopposite = true;
                }
            }
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starWhite;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1.5f, 1.5f);
            yield return new WaitForSeconds(0.051f);
            m_starimages.transform.GetChild(i).GetComponent<Image>().sprite = m_starred;
            m_starimages.transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        }
        // Setting the flag again makes this first sweep loop for as long as the component is
        // active.
        controlupdate = true;
    }
}
