/*
 * Receives pointer enter and exit events from the UI event system; neither handler does anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GUIScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

   
}
