/*
 * Handles a baccarat chip button. A click, allowed only while interaction is enabled, sets
 * BaccaratMainScript.chipSelected from the object's name and maps that denomination to
 * Globals.m_selectedChipIndex (1 to 0, up to 100000 to 9), then redraws the chip sprites. Hovering
 * plays a sound and, except on mobile, enlarges the chip to 1.1 until the pointer leaves.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class BacarratChipClickScript : MonoBehaviour  , IPointerClickHandler , IPointerEnterHandler , IPointerExitHandler
{
	
	public AudioClip clip;
	
	
	public void OnPointerClick (PointerEventData eventData)
	{
		if(!Globals.boolInteractable)
			return;

		BaccaratMainScript.chipSelected = int.Parse(gameObject.name.TrimEnd(new char[]{'(','C','l','o','n','e',')'}));
		// A value not listed here leaves the previous chip index unchanged.
		switch(BaccaratMainScript.chipSelected)
		{
		case 1:
			Globals.m_selectedChipIndex = 0;
			break;
		case 10:
			Globals.m_selectedChipIndex = 1;
			break;
		case 50:
			Globals.m_selectedChipIndex=2;
			break;
		case 100:
			Globals.m_selectedChipIndex=3;
			break;
		case 500:
			Globals.m_selectedChipIndex=4;
			break;
		case 1000:
			Globals.m_selectedChipIndex=5;
			break;
		case 5000:
			Globals.m_selectedChipIndex=6;
			break;
		case 10000:
			Globals.m_selectedChipIndex=7;
			break;
		case 25000:
			Globals.m_selectedChipIndex=8;
			break;
		case 100000:
			Globals.m_selectedChipIndex=9;
			break;
		}
		BaccaratMainScript.mainScript.ResetSprites();

	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		GetComponent<AudioSource>().PlayOneShot (clip);

		if(!Globals.isMobile)
		{
			GetComponent<Transform>().localScale = new Vector3 (1.1f,1.1f,1.1f);
		}
	}
	
	public void OnPointerExit (PointerEventData eventData)
	{
		if(!Globals.isMobile)
		{
			GetComponent<Transform>().localScale = new Vector3 (1f,1f,1f);
		}
	}
}
