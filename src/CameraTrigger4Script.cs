/*
 * On each entry of an object named CameraFollowObject, hands the view from cam3 to cam4 and
 * activates the end trigger, recording trigger, end line and cam5 trigger objects.
 */
using UnityEngine;

public class CameraTrigger4Script : MonoBehaviour {

	public GameObject	cam3;
	public GameObject	cam4;
	public GameObject	endTrigger;
	public GameObject   recordingTrigger;
	public GameObject   endLine;
	public GameObject	cam5Trigger;	

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "CameraFollowObject") {
			cam4.SetActive (true);
			cam3.SetActive (false);
			endTrigger.SetActive (true);
			recordingTrigger.SetActive (true);
			endLine.SetActive (true);
			cam5Trigger.SetActive (true);
		}
	}
}
