/*
 * Enabling selects the main betting scheme and gives the virtual keyboard the current event
 * system; disabling clears the cart.
 */
using System.Collections.Generic;
using UnityEngine;

public class DerbyFirstUIScript : MonoBehaviour
{

    private void OnEnable()
    {
        DerbyMainScript.CurrentScheme = BettingScheme.MainScheme;
        VirtualKeybourdScript.current = UnityEngine.EventSystems.EventSystem.current;
    }

    private void OnDisable()
    {
        DerbyTableScript.ClearCart(); // Initializing Cart List
    }
}
