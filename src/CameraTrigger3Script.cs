/*
 * On every entry of an object named CameraFollowObject, activates cam3 and deactivates cam2.
 */
using UnityEngine;

public class CameraTrigger3Script : MonoBehaviour {

	public GameObject	cam2;
	public GameObject	cam3;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "CameraFollowObject") {
			cam3.SetActive (true);
			cam2.SetActive (false);
		}
	}
}
