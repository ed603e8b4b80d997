using UnityEngine;

/// <summary>
/// Close button of a panel that is opened again later, such as the Three Dice information canvas:
/// it hides the panel instead of destroying it.
/// </summary>
public class CloseScript : MonoBehaviour
{
    public void CloseButtonClick()
    {
        gameObject.SetActive(false);
    }
}
