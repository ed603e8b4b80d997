/*
 * Shows messages in one shared box. Start stores this instance as the prefab source, and each Show
 * reuses an open box or instantiates the prefab, then sets its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    public GameObject messageBox;
    private static MessageBox MessageBoxIObj;
    public static GameObject instance;

    void Start()
    {
        MessageBoxIObj = this;
    }

    //This method shows a message box with the specified text.
    public static void Show(string message)
    {
        // Unity names instances "MsgBox(Clone)", so while a box is open its text is replaced and
        // no second box opens.
        if (GameObject.Find("MsgBox(Clone)") == null)
        {
            instance = Instantiate(MessageBoxIObj.messageBox);
        }

        instance.GetComponent<MsgBoxScript>().messageText.text = message;
    }

    public static void ShowTransactionMsg(string message)
    {
        if (GameObject.Find("MsgBox(Clone)") == null)
        {
            instance = Instantiate(MessageBoxIObj.messageBox);
            instance.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }

        instance.GetComponent<MsgBoxScript>().messageText.text = message;
    }
}
