/*
 * Handles pointer input on one roulette chip. A click makes this chip the current one. It stores
 * the chip's value and name in shared statics and moves the enlarged scale from the previous
 * RouletteMainScript.Coin to this chip. On the mobile non-American layout it also copies the
 * chip's sprite and label into the coin button. Hovering only plays a sound or changes scale,
 * depending on the platform flags in Globals.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChipClickScript : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{

    public AudioClip clip;
public GameObject m_AudioSrcObj;
void Awake()
    {

        // Looked up by name once; the AudioSource on this object plays the hover clip.
        m_AudioSrcObj = GameObject.Find("ChipContainer");
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        
        if (StopBall.tempObjTrophy != null)
        {
            StopBall.tempObjTrophy.SetActive(false);
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                StopBall.m_stopBall.M_canvasTrophy.SetActive(false);
            }
        }
        if (Globals.boolInteractable)
        {
            // Reads the chip value from the object name by trimming the characters that cloning
            // adds, so "25(Clone)" gives 25.
            RouletteMainScript.ChipSelected = int.Parse(name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
            Globals.RouletteChipSelected = name;

            if (RouletteMainScript.Coin != null)
            {
                // Returns the previously selected chip to normal size before this chip takes over.
                RouletteMainScript.Coin.transform.localScale = new Vector3(1, 1, 1);
            }
            if (Globals.isMobile && !Globals.isAmericanRoullete && !RouletteMainScript.m_roulMainScript.TierZoomBoolVal)
            {
                // Turns the LineRendering back on for each of the first 157 bet buttons.
                for (int i = 0; i < 157; i++)
                {
                    RouletteMainScript.m_roulMainScript.BetButtonsChilds[i].GetComponent<LineRendering>().enabled = true;
                }
            }
            RouletteMainScript.Coin = gameObject;
            RouletteMainScript.Coin.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                // Child 0 of a chip holds its image and child 1 holds its value label, which are
                // mirrored into the coin button.
                RouletteMainScript.m_roulMainScript.m_coinbuttimage.transform.GetComponent<Image>().sprite = RouletteMainScript.Coin.transform.GetChild(0).GetComponent<Image>().sprite;
                RouletteMainScript.m_roulMainScript.m_coinbuttimage.transform.GetChild(0).GetComponent<Text>().text = RouletteMainScript.Coin.transform.GetChild(1).GetComponent<Text>().text;
                if (RouletteMainScript.m_roulMainScript.m_sideMenu.activeSelf)
                {
                    RouletteMainScript.m_roulMainScript.m_sideMenu.SetActive(false);
                }
            }
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
    
        if (Globals.isMobile && !Globals.isAmericanRoullete && Globals.RouletteStarted)
        {
            m_AudioSrcObj.GetComponent<AudioSource>().PlayOneShot(clip);
        }
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            GetComponent<Transform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            // Keeps the selected chip at its enlarged scale when the pointer leaves it.
            if (RouletteMainScript.Coin != gameObject)
            {
                GetComponent<Transform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }
    }
}
