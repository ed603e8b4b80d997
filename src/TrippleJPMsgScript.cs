using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TrippleJPMsgScript : MonoBehaviour {

	public Text message;
    public static TrippleJPMsgScript msgBoxScript;
	// Use this for initialization
	void Start () {
		message.text = TrippleJPMainScript.message;
		StartCoroutine ("CloseMessageBox");
        msgBoxScript = this;
	
        GetComponent<Button>().onClick.AddListener(() => {
            CloseButtonClick();
        });
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            CloseButtonClick();
		}
	}

    /// <summary>
    /// Static so the Escape key can close whichever box is current; it
    /// does nothing when no box was registered.
    /// </summary>
    public static void CloseButtonClick() {

        if (msgBoxScript != null)
        {
            Destroy(msgBoxScript.gameObject);
        }
    }

	IEnumerator CloseMessageBox()
	{
		yield return new WaitForSeconds (1);
		// Only closes when an object named "MsgBox(Clone)" still exists, so a box closed early is
		// not destroyed twice.
		if(GameObject.Find("MsgBox(Clone)"))
		{
            Destroy(gameObject);
		}
	}
}
