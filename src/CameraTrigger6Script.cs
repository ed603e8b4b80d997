/*
 * On every entry of an object named CameraFollowObject, activates cam6 and deactivates cam5.
 */
using UnityEngine;

public class CameraTrigger6Script : MonoBehaviour {

	public GameObject	cam5;
	public GameObject	cam6;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "CameraFollowObject") {
			cam6.SetActive (true);
			cam5.SetActive (false);
		}
	}
}
