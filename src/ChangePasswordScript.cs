/*
 * Sends a password change through Client and hides this object's canvas once Globals.ispasssetReq
 * turns true. The change button registers ResetPassword with the virtual keyboard, and the fields
 * are cleared whenever the object is disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChangePasswordScript : MonoBehaviour {

    public InputField inputFieldOld;
    public InputField inputFieldNew;
    public Canvas m_canvas;
    public Button changepass;
    void Start()
    {
        changepass.onClick.AddListener(() =>
        {
            VirtualKeybourdScript.onSubmitDelegate = "ResetPassword";
            VirtualKeybourdScript.currentGameObject = gameObject; 
        });
    }

    IEnumerator hideCanvas()
    {
        // Polls every second; the flag is reset after hiding so the next request waits again.
        while (!Globals.ispasssetReq)
        {
            yield return new WaitForSeconds(1f);
        }
        GetComponent<Canvas>().enabled = false;
        Globals.ispasssetReq = false;
        yield return null;
    }

   

    
    public void ResetPassword()
    {
        Client.clientObj.Resetpassword(inputFieldOld.text, inputFieldNew.text);
        StartCoroutine(hideCanvas());
    }

    public void OnDisable()
    {
        inputFieldOld.text = "";
        inputFieldNew.text = "";
    }
}
