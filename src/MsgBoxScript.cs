/*
 * Message box instance that destroys itself when its Button is clicked or after two seconds of
 * scaled time, whichever comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MsgBoxScript : MonoBehaviour
{
    public Text messageText;
    public Text m_tranText;

    // Use this for initialization
    void Start()
    {
        StartCoroutine("CloseMessageBox");

        GetComponent<Button>().onClick.AddListener(() => { CloseButtonClick(); });
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CloseButtonClick()
    {
        Destroy(gameObject);
    }

    private IEnumerator CloseMessageBox()
    {
        yield return new WaitForSeconds(2);

        // The check is by name, so it passes whenever any box named MsgBox(Clone) exists.
        if (GameObject.Find("MsgBox(Clone)") != null)
        {
            CloseButtonClick();
        }
    }
}
