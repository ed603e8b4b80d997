/*
 * Every frame, turns this object so its forward axis points at transf.
 */
using UnityEngine;

public class Look : MonoBehaviour {

	public Transform transf;

	void Update () {
		transform.LookAt (transf);
	}
}
