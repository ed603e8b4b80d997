using UnityEngine;

public class KenoResultScript : MonoBehaviour
{
    // Close result screen and destroy
    public void CloseButtonClick()
    {
        Destroy(gameObject);
    }

    // Close result screen and quit
    public void CloseAndQuit()
    {
        // Has no effect in the Unity editor; only a built player exits.
        Application.Quit();
    }
}
