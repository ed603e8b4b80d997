/*
 * Each openGate call turns the first ten small gates 8 degrees about Y until the first gate's Y
 * angle reaches 90.
 */
using UnityEngine;

public class GateScript : MonoBehaviour {

	public GameObject[]	smallGates;

	void Start () {
		
	}
	
	void Update () {

	}

	public void openGate() {
		if (smallGates [0].GetComponent<Transform>().eulerAngles.y < 90f) {
			for (int i = 0; i < 10; i++) {
				smallGates [i].GetComponent<Transform> ().Rotate (Vector3.up * 8f);
			}
		}
	}
}
