using UnityEngine;

/// <summary>
/// Left panel of the Triple boards (single, double, triple toggles). A press on one of its toggles
/// calls ButtonClick first; the toggle redraws its board's buttons only when gameFlag is set.
/// </summary>
public class LeftPanelScript : MonoBehaviour
{
    public static LeftPanelScript leftPanelScript;
    /// <summary>
    /// Betting is open, so a board may be redrawn. While a draw runs the redraw would hide the win
    /// markers, as TripplePaneSelectedScript also avoids.
    /// </summary>
    public static bool gameFlag;

    private void Awake()
    {
        leftPanelScript = this;
    }

    public void ButtonClick()
    {
        gameFlag = Globals.boolInteractable;
    }
}
