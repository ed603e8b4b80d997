/*
 * Lets a window destroy itself or quit the application.
 */
using UnityEngine;

public class KenoHistoryScript : MonoBehaviour
{
    public void CloseButtonClick()
    {
        Destroy(gameObject);
    }
    public void CloseAndQuit()
    {
        Application.Quit();
    }
}
