/*
 * Shows and hides a star win banner. Enablestar turns on 33 child images, plus the root image on
 * desktop, writes Globals.TotalWin with two decimals into the Text under child 32, and arms one
 * sweep that Update starts once. WaitforStar whitens each of the first 32 stars for 0.1 s in turn,
 * about 3.2 s in all, and clears m_StarBool, so each Enablestar call gives one sweep.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WinImageAnimScriptMatka : MonoBehaviour
{
    public GameObject m_starimage;
    public Sprite m_whiteImage;
    public Sprite m_RedImage;

    bool m_StarBool, UpdateControl = true;
    private void OnEnable()
    {
        
    }
    public void Enablestar()
    {
        if (!Globals.isMobile)
        {
            m_starimage.transform.GetComponent<Image>().enabled = true;
        }
        for (int i = 0; i < 33; i++)
        {
            m_starimage.transform.GetChild(i).GetComponent<Image>().enabled = true;
        }
        string Amount = string.Format("{0:0.00}", Globals.TotalWin);
        m_starimage.transform.GetChild(32).GetChild(0).GetComponent<Text>().text = Amount;
        m_StarBool = true;
        UpdateControl = true;
    }
    public void Disableestar()
    {
        // The amount is blanked to a single space; a sweep already running still finishes, but
        // Update starts no new one.
        m_starimage.transform.GetChild(32).GetChild(0).GetComponent<Text>().text = " ";

        for (int i = 0; i < 33; i++)
        {
            m_starimage.transform.GetChild(i).GetComponent<Image>().enabled = false;
        }
        if (!Globals.isMobile)
        {
            m_starimage.transform.GetComponent<Image>().enabled = false;
        }
        m_StarBool = false;
    }
    private void Update()
    {
        if (m_StarBool && UpdateControl)
        {
            UpdateControl = false;
            StartCoroutine(WaitforStar());
        }
    }
    IEnumerator WaitforStar()
    {
        for (int i = 0; i < 32; i++)
        {
            m_starimage.transform.GetChild(i).GetComponent<Image>().sprite = m_whiteImage;
            yield return new WaitForSeconds(0.1f);
            m_starimage.transform.GetChild(i).GetComponent<Image>().sprite = m_RedImage;
            m_StarBool = false;
        }
    }
}
