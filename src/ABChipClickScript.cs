/*
 * Handles pointer events on one chip. A click reads the chip value from the object's name, stores
 * it as the selected chip and maps it to a chip index. Hovering plays a sound and enlarges the
 * chip, depending on the m_id setting and the platform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ABChipClickScript : MonoBehaviour, IPointerClickHandler, IEventSystemHandler,IPointerEnterHandler,IPointerExitHandler
{
	public AudioClip clip;

	public void OnPointerClick(PointerEventData eventData)
	{
		// TrimEnd strips the trailing "(Clone)" characters that Instantiate adds, so "500(Clone)"
		// becomes "500"; a name that is not a number after trimming makes int.Parse throw.
		ABMainScript.ChipSelected = int.Parse(base.gameObject.name.TrimEnd('(', 'C', 'l', 'o', 'n', 'e', ')'));
		// Maps the ten chip values to indices 0 to 9; any other value leaves the previous index in
		// place.
		switch (ABMainScript.ChipSelected)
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
		if(FileReader.m_fileReader.m_id == 2)
		{
			base.GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		if(FileReader.m_fileReader.m_id != 2)
		{
		base.GetComponent<AudioSource>().PlayOneShot(clip);
		    if(!Globals.isMobile)
		   {
			 GetComponent<Transform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
		   }
		}
	}
    public void OnPointerExit(PointerEventData eventData)
    {
       if(!Globals.isMobile)
	   {
		  GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
	   }
    }

}
