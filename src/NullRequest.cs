/*
 * Once login completes, sends a keep-alive null request to the game server and to KRDB about every
 * 55 seconds. Start also seeds Random from server time, keeps the screen awake, caps the frame
 * rate at 30 and disables logging.
 */
using System.Collections;
using UnityEngine;

public class NullRequest : MonoBehaviour
{
	public static int counterTime;

	public static int krdbTimeOut;

	private bool startCoroutine = true;

	private void Start()
	{
		Random.seed = Globals.GetServerTime().Second;
		Screen.sleepTimeout = -1;
		Application.targetFrameRate = 30;
		StartCoroutine("startNullRequest");
		Debug.unityLogger.logEnabled = false;
	}

	private IEnumerator startNullRequest()
	{
		while (!Globals.isLoggedIn)
		{
			yield return new WaitForSeconds(1f);
		}
		StartCoroutine("serverNullRequestRoutine");
		StartCoroutine("krdbNullRequestRoutine");
	}

	private IEnumerator serverNullRequestRoutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			counterTime++;
			// The static counter ticks once per second; at 55 it sends the request and resets to
			// zero.
			if (counterTime >= 55)
			{
				Client.clientObj.Send_Null_Request();
				counterTime = 0;
			}
		}
	}

	private IEnumerator krdbNullRequestRoutine()
	{
		int i = 0;
		while (true)
		{
			yield return new WaitForSeconds(1f);
			krdbTimeOut++;
			if (krdbTimeOut >= 55)
			{
				KRDB.objKrdb.Send_Null_Request();
				krdbTimeOut = 0;
				i++;
			}
		}
	}
}
