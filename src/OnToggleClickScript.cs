/*
 * Handles a press on one of the bet-type toggles. Every press raises the shared togleClick flag,
 * which the vertical bet handler clears at the end of its own press. A left press also notifies
 * the left panel and, while LeftPanelScript.gameFlag is true, asks every bet button of the pressed
 * type to refresh its display.
 */
using Drarolia;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class OnToggleClickScript : MonoBehaviour, IPointerDownHandler
{
    public static bool togleClick = false;
    public void OnPointerDown(PointerEventData eventData)
    {

        togleClick = true;
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            LeftPanelScript.leftPanelScript.ButtonClick();
            // The toggle is identified by its GameObject name, so renaming SingleToggle,
            // DoubleToggle or TrippleToggle in the scene stops its refresh.
            if (gameObject.name == "SingleToggle" && LeftPanelScript.gameFlag == true)
            {

                for (int i = 0; i < TripleMainScript.mainScript.singleBetButtons.Length; i++)
                {
                    TripleMainScript.mainScript.singleBetButtons[i].GetComponent<SingleBetButtonScript>().GUIUpdate();
                }


            }

            else if (gameObject.name == "DoubleToggle" && LeftPanelScript.gameFlag == true)
            {
                for (int i = 0; i < TripleMainScript.doubleBetButtons.Length; i++)
                {
                    TripleMainScript.doubleBetButtons[i].GetComponent<DoubleBetButtonsScript>().GUIUpdate();
                }

            }

            else if (gameObject.name == "TrippleToggle" && LeftPanelScript.gameFlag == true)
            {
                for (int i = 0; i < TripleMainScript.trippleBetButtons.Length; i++)
                {
                    TripleMainScript.trippleBetButtons[i].GetComponent<TrippleBetButtonScript>().GUIUpdate();
                }
            }

        }

    }

}
