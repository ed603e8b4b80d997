/*
 * Handles pointer events on one chip in the three-dice game. A click reads the chip's value from
 * its GameObject name and stores both that value and the matching slot (0–9) in shared static
 * fields. Hovering plays a sound and, on non-mobile platforms, enlarges the chip until the pointer
 * leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ThreeDiceChipClickScript : MonoBehaviour, IPointerClickHandler,IPointerEnterHandler, IPointerExitHandler
{
    public AudioClip clip;
    public void OnPointerClick(PointerEventData eventData)
    {     
        // TrimEnd drops any trailing characters from the given set, so an instantiated copy named
        // "100(Clone)" becomes "100". int.Parse throws if what remains is not an integer.
        ThreeDiceMainScript.ChipSelected = int.Parse(gameObject.name.TrimEnd('(', 'C', 'l', 'o', 'n','e',')'));
        
        // Converts the chip value into its slot in the ten-chip arrays. A value not listed here
        // leaves the previously selected index unchanged.
        switch (ThreeDiceMainScript.ChipSelected)
        {
            case 1:
                Globals.m_selectedChipIndex = 0;
                break;
            case 10:
                Globals.m_selectedChipIndex = 1;
                break;
            case 50:
                Globals.m_selectedChipIndex = 2;
                break;
            case 100:
                Globals.m_selectedChipIndex = 3;
                break;
            case 500:
                Globals.m_selectedChipIndex = 4;
                break;
            case 1000:
                Globals.m_selectedChipIndex = 5;
                break;
            case 5000:
                Globals.m_selectedChipIndex = 6;
                break;
            case 10000:
                Globals.m_selectedChipIndex = 7;
                break;
            case 25000:
                Globals.m_selectedChipIndex = 8;
                break;
            case 100000:
                Globals.m_selectedChipIndex = 9;
                break;
        }        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The sound plays on every platform, while the scale change below happens only off mobile.
        GetComponent<AudioSource>().PlayOneShot(clip);
        if (!Globals.isMobile)
        {
            GetComponent<Transform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!Globals.isMobile)
        {
            // Restores normal size, undoing the 1.1 enlargement applied on enter.
            GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
        }
    }
       
}
