/*
 * Drives the camera-following object along the waypoints under lane, timed from
 * DerbyMainScript.mainScript.lastTime. At 2.7 s it asks the SoundManager once for the gate sound.
 * From 3.2 s it opens the gate each frame while the gate is active. From 3.3 s it moves forward,
 * steers toward the current waypoint and runs the camera animation, looping back to the first
 * waypoint after the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraFollower : MonoBehaviour {

	public float			speed = 2f;
	public int 				currentPoint;
	private float 			reachDist = 30;
	private bool 			flag1 = true;
	public GameObject		menu;
	public GameObject		gate;
	public GameObject		camAnim;
	public GameObject		objGate;
	public GameObject		objSoundManager;
	public Transform		lane;

	private Transform[]		childs;
	private List<Transform>	path;
	private bool			stop;

	private MainCameraAnimation	animScript;

	private void Start()
	{
		animScript = camAnim.GetComponent<MainCameraAnimation> ();
		objSoundManager = GameObject.Find ("SoundManager");
		// GetComponentsInChildren includes lane itself, so the loop below skips it and keeps only
		// the waypoints.
		childs = lane.GetComponentsInChildren<Transform> ();
		path = new List<Transform> ();

		foreach (Transform child in childs) {
			if (child != lane) {
				(path).Add (child);
			}
		}
	}

	private void Update()
	{
		if (!stop) {
			if (Time.time - DerbyMainScript.mainScript.lastTime >= 2.7f && gate.gameObject.activeInHierarchy && flag1) {
				flag1 = false;
				objSoundManager.GetComponent<SoundManager> ().playGateSound = true;
			}
			if (Time.time - DerbyMainScript.mainScript.lastTime >= 3.2f && gate.gameObject.activeInHierarchy) {
				gate.GetComponent<GateScript> ().openGate ();
			}
			if (Time.time - DerbyMainScript.mainScript.lastTime >= 3.3f) {
				Run ();
				if (animScript.gameObject.activeInHierarchy) {
					animScript.RunAnimation ();
				}
			}
		}
	}

	private void Run()
	{
		float rotSpeed = 10f;
		float dist = Vector3.Distance (path[currentPoint].position, transform.position);
		transform.Translate (Vector3.forward * Time.deltaTime * speed);

		Quaternion lookRot = Quaternion.LookRotation(path[currentPoint].position - transform.position);
		transform.rotation = Quaternion.Lerp (transform.rotation, lookRot, rotSpeed * Time.deltaTime);

		// Distance was measured before this frame's move, so a waypoint within 30 units advances
		// currentPoint now.
		if (dist <= reachDist)
		{
			currentPoint++;
		}

		if (currentPoint >= path.Count)
		{
			currentPoint = 0;
		}
	}
}
