/*
 * Shows TripleMainScript.message in a clickable box that registers itself in the static
 * msgBoxScript and destroys itself on click, on Escape, or one second after Start if an object
 * named "MsgBox(Clone)" exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TrippleMsgScript : MonoBehaviour
{
    public Text message;
    public static TrippleMsgScript msgBoxScript;
    void Start()
    {
        message.text = TripleMainScript.message;
        StartCoroutine("CloseMessageBox");
        msgBoxScript = this;
        GetComponent<Button>().onClick.AddListener(() => CloseSelf());
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CloseSelf();
        }
    }
    private void CloseSelf()
    {
        // The static reference is cleared only when it still points at this box, so closing an
        // older box leaves a newer one registered.
        if (msgBoxScript == this)
        {
            msgBoxScript = null;
        }
        Destroy(gameObject);
    }
    public static void CloseButtonClick()
    {
        if (msgBoxScript != null)
        {
            Destroy(msgBoxScript.gameObject);
        }
    }
    private IEnumerator CloseMessageBox()
    {
        yield return new WaitForSeconds(1);
        if (GameObject.Find("MsgBox(Clone)") != null)
        {
            CloseSelf();
        }
    }
}
