/*
 * Keeps the starting offset to target and, after the frame's updates, moves toward target plus
 * that offset by at most smoothing × deltaTime units, e.g. 5 × 0.02 = 0.1.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public float	smoothing = 5f;
	public Transform target;

	private Vector3 offset;
	private bool	startFollowing = true;

	public GameObject	menu;

	void Start () {
		offset = transform.position - target.position;
	}
		
	private void LateUpdate()
	{
		if (startFollowing) {
			Vector3 targetCamPos = target.position + offset;
			transform.position = Vector3.MoveTowards (transform.position, targetCamPos, smoothing * Time.deltaTime);
		}
	}
}
