/*
 * Keeps a static handle to the last started instance and, on request, shows a popup object or
 * opens a fixed web address.
 */
using UnityEngine;

public class MobilepopUp : MonoBehaviour
{
    public static MobilepopUp MessageBoxIObj1;
    public Transform m_mobilePopUp;
    // Start is called before the first frame update
    void Start()
    {
        MessageBoxIObj1 = this;
    }

    public void OpenUrl()
    {
        Application.OpenURL("https://gameportal.example/");
    }
    public void MsgPopup()
    {
        print(m_mobilePopUp);
        m_mobilePopUp.gameObject.SetActive(true);
    }
}
