/*
 * Click toggle for one of a pair of family-bet buttons. While Globals.boolInteractable is true,
 * each click flips Flag and leaves this button interactable only when it is on; turning it on also
 * disables the paired F2Button and swaps both sprites.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnPointerClickScript : MonoBehaviour, IPointerClickHandler
{
    bool Flag;
    public Button F2Button;
    public Sprite F1, F2, F1_d;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Globals.boolInteractable == true)
        {
            Flag = !Flag;
            transform.GetComponent<Button>().interactable = Flag;
            if (Flag == true)
            {
                F2Button.interactable = false;
                transform.GetComponent<Image>().sprite = F1;
                F2Button.transform.GetComponent<Image>().sprite = F2;
            }
            else
            {
                transform.GetComponent<Image>().sprite = F1_d;
            }
            // Set to true on both on and off clicks.
            DoubleMainSCript.boolFamily = true;
        }
        else
        {
            // When interaction is globally off, a click only disables this button.
            transform.GetComponent<Button>().interactable = false;
        }

    }

    // Use this for initialization
    void Start()
    {
        Flag = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
