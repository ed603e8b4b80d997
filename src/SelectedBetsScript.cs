/*
 * Shows the sorted selected bets in up to ten labels through a static copy of the label array,
 * filled in Start, so the static update works only after an instance has started.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedBetsScript : MonoBehaviour
{
    // Selected bets UI
    public Text[] selectedBets = new Text[10];

    // Copy of UI
    static Text[] selectedBetsCopy;

    void Start()
    {
        // Clone UI
        selectedBetsCopy = selectedBets.Clone() as Text[];
    }

    // Update selected bets UI
    public static void SelectedBetsUIUpadate()
    {
        KenoMainScript.Bet.Sort();

        for (int i = 0; i < 10; i++)
        {
            if (KenoMainScript.Bet != null && i < KenoMainScript.Bet.Count)
            {
                // Stored bets are zero-based, so bet 0 displays as "1".
                selectedBetsCopy[i].text = (KenoMainScript.Bet[i] + 1).ToString();
            }
            else
            {
                selectedBetsCopy[i].text = "";
            }
                
        }
    }
}
