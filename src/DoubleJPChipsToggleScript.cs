/*
 * Sets DoubleMainSCript.chipSelected from the chip object's name on a left press, which is the
 * chip value every bet button then adds or removes. The button is also enlarged by 10% when the
 * pointer enters it, unless Globals.isMobile is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleJPChipsToggleScript : MonoBehaviour,IPointerDownHandler,IPointerEnterHandler
{
    public AudioClip clip;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (PointerEventData.InputButton.Left == eventData.button)
        {

            // Names must match exactly, so "Chip1k" sets 1000; any other name keeps the previous
            // chip but still plays the sound.
            switch (gameObject.name)
            {
                case "Chip1":
                    DoubleMainSCript.chipSelected=1;
                    break;
                case "Chip5":
                    DoubleMainSCript.chipSelected = 5;
                    break;
                case "Chip10":
                    DoubleMainSCript.chipSelected = 10;
                    break;
                case "Chip20":
                    DoubleMainSCript.chipSelected = 20;
                    break;
                case "Chip50":
                    DoubleMainSCript.chipSelected = 50;
                    break;
                case "Chip100":
                    DoubleMainSCript.chipSelected = 100;
                    break;
                case "Chip500":
                    DoubleMainSCript.chipSelected = 500;
                    break;
                case "Chip1k":
                    DoubleMainSCript.chipSelected = 1000;
                    break;
                case "Chip5k":
                    DoubleMainSCript.chipSelected = 5000;
                    break;

            }
            // The clip plays through the AudioSource on the chip object itself, not through
            // DoubleChanceSound.
            GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Globals.isMobile == false)
        {
            GetComponent<Transform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
    }
}
