/*
 * On every entry of an object named CameraFollowObject, activates cam5 and deactivates cam4.
 */
using UnityEngine;

public class CameraTrigger5Script : MonoBehaviour {

	public GameObject	cam4;
	public GameObject	cam5;

	void Start () {
		
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "CameraFollowObject") {
			cam5.SetActive (true);
			cam4.SetActive (false);
		}
	}
}
