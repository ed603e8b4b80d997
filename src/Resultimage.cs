/*
 * Drives the visuals of the Matka result reveal. DotweenPLAY fills the reel digit labels from the
 * drawn numbers num1–num3, starts three slot animations and begins two timed coroutines. One
 * coroutine stops the trigger sound after 3 s. The other plays the win-image animation when
 * TotalWin is positive, then sets the result animator's ResultAnim to 2. The remaining public
 * methods switch between the original slot look and the widened-digit look by scaling the first
 * child of 40 children under each duplicate slot. EnableSlotOriginal also restores element
 * positions and text colours, then hides the win canvas. Most objects are reached through fixed
 * child-index paths, so the hierarchy layout must match these paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Resultimage : MonoBehaviour {
	public GameObject slot1;
	public GameObject slot2;
	public GameObject slot3;

	public GameObject slot1Element;
	public GameObject slot2Element;
	public GameObject slot3Element;

	public GameObject Duplicateslot1;
	public GameObject Duplicateslot2;
	public GameObject Duplicateslot3;
    public GameObject m_winResultCanvas;

    /// <summary>
    /// Assigned in Awake, so other scripts can reach it from their own Start.
    /// </summary>
    public static Resultimage resultimageobj;
	public Animator m_WinimageAnim;
	/// <summary>
	/// Start replaces this with three entries that stay transparent black until something assigns
	/// them. Slot 1 uses entry 0, slot 2 entry 1 and slot 3 entry 2.
	/// </summary>
	[HideInInspector]public Color[] TextColor;

    private void Awake()
    {
        resultimageobj = this;
    }
    void Start () {
		TextColor = new Color[3];
	}
	/// <summary>
	/// Undoes the reveal state: moves elements 1–3 back to their anchor objects' positions, resets
	/// digit scale, makes the slot images visible again, restores text colours and hides the win
	/// result canvas.
	/// </summary>
	void EnableSlotOriginal()
    {
        MatkaMainScript.mainScript.element1.transform.localPosition = MatkaMainScript.mainScript.toadjustanchorobj1.transform.localPosition;
        MatkaMainScript.mainScript.element2.transform.localPosition = MatkaMainScript.mainScript.toadjustanchorobj2.transform.localPosition;
        MatkaMainScript.mainScript.element3.transform.localPosition = MatkaMainScript.mainScript.toadjustanchorobj3.transform.localPosition;
        // Each duplicate slot must have at least 40 children, and each child must have a child
        // with a RectTransform.
        for (int i=0;i<40;i++){
			Duplicateslot1.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			Duplicateslot2.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			Duplicateslot3.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		}
        slot1.transform.GetComponent<Image>().color = new Color(255,255,255,255);
		slot2.transform.GetComponent<Image>().color = new Color(255,255,255,255);
		slot3.transform.GetComponent<Image>().color = new Color(255,255,255,255);

        // The desktop and mobile layouts keep the slot text at different depths, so each has its
        // own path.
        if (!Globals.isMobile)
        {
            slot1Element.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[0];
            slot2Element.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[1];
            slot3Element.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[2];
        }
        else
        {
            slot1.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[0];
            slot2.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[1];
            slot3.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[2];
        }

        m_winResultCanvas.SetActive(false);
    }

    void EnabletextSlotOriginal()
    {
        for (int i = 0; i < 40; i++)
        {
            Duplicateslot1.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            Duplicateslot2.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            Duplicateslot3.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Sets the stored colours on the first digit of each duplicate slot and stretches all 40
    /// digits to three times their width. EnableSlotOriginal or EnabletextSlotOriginal sets the
    /// scale back to 1.
    /// </summary>
    public void Enabltext()
    {
        Duplicateslot1.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[0];
        Duplicateslot2.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[1];
        Duplicateslot3.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = TextColor[2];

        for (int i = 0; i < 40; i++)
        {
            Duplicateslot1.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(3, 1, 1);
            Duplicateslot2.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(3, 1, 1);
            Duplicateslot3.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(3, 1, 1);
        }
    }
    /// <summary>
    /// Makes the three slot images fully transparent without changing their text.
    /// </summary>
    public void DisableSlotOriginal()
    {
        Debug.Log("disable" + Globals.TotalWin.ToString() + Globals.TotalWin.ToString());
        slot1.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        slot2.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        slot3.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }

    /// <summary>
    /// The enabled check is there so the AudioSource is only switched on, never toggled off.
    /// </summary>
    public void DotweenPLAY()
    {

        if (Globals.isMobile)
        {
            if (!MatkaMainScript.mainScript.m_WinResultCanvas.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<AudioSource>().enabled)
            {
                MatkaMainScript.mainScript.m_WinResultCanvas.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<AudioSource>().enabled = true;
            }
        }
        else
        {
            if (!Duplicateslot1.transform.GetChild(0).GetComponent<AudioSource>().enabled)
            {
                Duplicateslot1.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
            }
        }
        // The trigger sound starts only when its AudioSource exists. DotweenPLAYWaitAnim stops it
        // 3 s later.
        if (Triggercollider.m_triggercolliderobj.audio != null)
        { Triggercollider.m_triggercolliderobj.audio.PlayOneShot(Triggercollider.m_triggercolliderobj.audio.clip); }
        StartCoroutine(DotweenPLAYWaitAnim());
        for (int i = 0; i < MatkaMainScript.mainScript.text4.Length; i++)
        {
            // Label i shows (i % 10 + num) % 10, so each strip repeats 0–9 starting from the drawn
            // digit. With num1 = 7, labels 0–3 read 7, 8, 9, 0.
            MatkaMainScript.mainScript.text4[i].text = (((i % 10) + MatkaMainScript.mainScript.num1) % 10).ToString();
            MatkaMainScript.mainScript.text5[i].text = (((i % 10) + MatkaMainScript.mainScript.num2) % 10).ToString();
            MatkaMainScript.mainScript.text6[i].text = (((i % 10) + MatkaMainScript.mainScript.num3) % 10).ToString();
        }
        Debug.Log("disable" + Globals.TotalWin.ToString() + Globals.TotalWin.ToString());

        // The three reels are started with staggered arguments of 2, 2.5 and 3.
        MatkaMainScript.mainScript.slot4Anim.PlaySlotAnimation(2f);
        MatkaMainScript.mainScript.slot5Anim.PlaySlotAnimation(2.5f);
        MatkaMainScript.mainScript.slot6Anim.PlaySlotAnimation(3f);

        // The bound comes from text4.Length, so text1–text3 must be at least as long as text4.
        for (int i = 0; i < MatkaMainScript.mainScript.text4.Length; i++)
        {
            MatkaMainScript.mainScript.text1[i].text = (((i % 10) + MatkaMainScript.mainScript.num1) % 10).ToString();
            MatkaMainScript.mainScript.text2[i].text = (((i % 10) + MatkaMainScript.mainScript.num2) % 10).ToString();
            MatkaMainScript.mainScript.text3[i].text = (((i % 10) + MatkaMainScript.mainScript.num3) % 10).ToString();
        }
        StartCoroutine(WaitForWinImageAnim());
    }

    IEnumerator DotweenPLAYWaitAnim()
    {
        yield return new WaitForSeconds(3);
       
            Triggercollider.m_triggercolliderobj.audio.Stop();
        }

        /// <summary>
        /// On a win it waits 4 s, triggers the win image and starts ReverseWinImage, then waits 3 s
        /// more: 7 s in all before ResultAnim is set to 2. A loss waits only 3 s.
        /// </summary>
        IEnumerator WaitForWinImageAnim()
        {
            if (Globals.TotalWin > 0)
            {
                yield return new WaitForSeconds(4f);
                m_WinimageAnim.SetInteger("WinImageanim", 1);
                StartCoroutine(ReverseWinImage());

                yield return new WaitForSeconds(3);
            }
            else
            {
                yield return new WaitForSeconds(3);
            }
            MatkaMainScript.mainScript.m_resultanim.SetInteger("ResultAnim", 2);
        }
        /// <summary>
        /// Plays the win clip twice on the second AudioSource of the main script, then after 2 s
        /// sets the win image state to 2. It needs at least two AudioSources on that object.
        /// </summary>
        IEnumerator ReverseWinImage()
        {
            if (Globals.TotalWin > 0)
            {
                MatkaMainScript.mainScript.GetComponents<AudioSource>()[1].PlayOneShot(MatkaMainScript.mainScript.win1);
                MatkaMainScript.mainScript.GetComponents<AudioSource>()[1].PlayOneShot(MatkaMainScript.mainScript.win1);
            }
            yield return new WaitForSeconds(2);
            m_WinimageAnim.SetInteger("WinImageanim", 2);
        }
        void Update()
    {

    }
}
