/*
 * On every entry of an object named CameraFollowObject, activates cam2 and deactivates cam1.
 */
using UnityEngine;

public class CameraTrigger2Script : MonoBehaviour {

	public GameObject	cam1;
	public GameObject	cam2;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "CameraFollowObject") {
			cam2.SetActive (true);
			cam1.SetActive (false);
		}
	}
}
