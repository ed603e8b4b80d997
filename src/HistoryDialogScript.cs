/*
 * Button handlers that destroy this dialog or quit the application.
 */
using UnityEngine;

public class HistoryDialogScript : MonoBehaviour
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
