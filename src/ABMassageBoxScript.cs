/*
 * Shows a message box that destroys itself after two seconds, or sooner when its button is
 * clicked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ABMassageBoxScript : MonoBehaviour
{

	public Text massage;

	void OnEnable()
	{
		StartCoroutine ("CloseMessageBox");
	}

	IEnumerator CloseMessageBox()
	{
		yield return new WaitForSeconds (2f);  
		Destroy(this.gameObject);
	}
	public void ButtonClick()
	{
		Destroy (gameObject);
	}
}
