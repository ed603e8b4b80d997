/*
 * Polls Client.clientObj.CheckData each frame into Globals.isDataAvailabel while logged in and no
 * animation runs, and stops polling otherwise.
 */
using System.Collections;
using UnityEngine;

public class ServerData : MonoBehaviour
{
	private bool boolStartCoroutine;

	private bool boolRoutineStarted;

	public static bool boolAnimRunning;

	private void Start()
	{
	}

	private void Update()
	{
		// boolRoutineStarted keeps the routine from restarting every frame; it clears when polling
		// stops, which allows a later restart.
		if (Globals.isLoggedIn && !boolRoutineStarted && !boolAnimRunning)
		{
			boolStartCoroutine = true;
		}
		else if (!Globals.isLoggedIn || boolAnimRunning)
		{
			boolRoutineStarted = false;
			StopCoroutine("ServerRoutine");
		}
		if (boolStartCoroutine)
		{
			boolStartCoroutine = false;
			boolRoutineStarted = true;
			StartCoroutine("ServerRoutine");
		}
	}

	private IEnumerator ServerRoutine()
	{
		while (true)
		{
			Globals.isDataAvailabel = Client.clientObj.CheckData();
			yield return null;
		}
	}
}
