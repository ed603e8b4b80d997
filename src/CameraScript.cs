/*
 * Sets up the wheel view for a spin and slides canvas views in and out. Start publishes this
 * instance and finds the top-middle camera and the ball object. Outside the ARoulette scene it
 * also fills the eight start-trigger slots, enabling their colliders only for an 'O' draw type.
 * CameraAnimationStart, run as a coroutine, updates the transaction label and either swaps the
 * mobile table view for the wheel view or schedules a zoom. It then clears the spin flags, parks
 * the spare ball and reactivates the triggers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CameraScript : MonoBehaviour
{
	private void Start()
	{
		CameraScript.cameraScriptObj = this;
		this.objTopMiddleCamera = GameObject.Find("TopMiddleCamera");
		this.objBallAnimaion = GameObject.Find("ball_animation");
		if ("ARoulette" != SceneManager.GetActiveScene().name)
		{
			if (RouletteMainScript.drtype[0] == 'O')
			{
				for (int i = 0; i < this.arrStartPositions.Length; i++)
				{
					// Objects are looked up by name as StartTriggers1 to StartTriggers8, one for
					// each slot of the eight-entry array.
					this.arrStartPositions[i] = GameObject.Find("StartTriggers" + (i + 1));
					this.arrStartPositions[i].GetComponent<BoxCollider>().enabled = true;
				}
				return;
			}
			for (int j = 0; j < this.arrStartPositions.Length; j++)
			{
				this.arrStartPositions[j] = GameObject.Find("StartTriggers" + (j + 1));
				this.arrStartPositions[j].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	public IEnumerator CameraAnimationStart()
	{
		if (RouletteMainScript.m_roulMainScript.txttranid != null)
		{
			// The transaction id is shown only when something was bet. Otherwise the label is
			// cleared so the previous round's id does not stay on screen.
			if (Globals.TotalBet > 0f)
			{
				RouletteMainScript.m_roulMainScript.txttranid.text = "Tran Id:-" + Client.clientObj.trans_id;
			}
			else
			{
				RouletteMainScript.m_roulMainScript.txttranid.text = "";
			}
		}
		if (Globals.isMobile && !Globals.isAmericanRoullete)
		{
			// For the mobile, non-American layout, the main canvas and the table cameras are
			// switched off and the wheel-screen objects are switched on, so one view replaces the
			// other.
			GameObject.Find("CanvasMain").SetActive(false);
			foreach (GameObject gameObject in TopLeftCamera.topLeftCameraObject.m_canvasTableObjects)
			{
				gameObject.GetComponent<Camera>().enabled = false;
			}
			foreach (GameObject gameObject2 in TopLeftCamera.topLeftCameraObject.m_rouletteScreenObects)
			{
				if (gameObject2.GetComponent<Camera>())
				{
					gameObject2.GetComponent<Camera>().enabled = true;
				}
				else if (gameObject2.gameObject.name == "inner_wheel2")
				{
					// These two wheel objects are not activated. Only their named child's mesh
					// renderer is turned on, and the rest of each hierarchy keeps its state.
					gameObject2.transform.Find("polySurface8766").GetComponent<MeshRenderer>().enabled = true;
				}
				else if (gameObject2.gameObject.name == "outer_wheel2")
				{
					gameObject2.transform.Find("polySurface8840").GetComponent<MeshRenderer>().enabled = true;
				}
				else
				{
					gameObject2.gameObject.SetActive(true);
				}
			}
		}
		StopBall.boolHideToolTip = true;
		Globals.RestartBroadcastReseiver(true);
		CameraScript.boolStartAnim = false;
		if (this.objTempBall != null)
		{
			this.objTempBall.transform.position = this.fixPos.position;
		}
		StopBall.boolAnimOver = false;
		if (!Globals.isMobile || Globals.isAmericanRoullete)
		{
			base.StartCoroutine(this.CameraZoom());
		}
		RouletteMainScript.m_roulMainScript.autoInputField.interactable = false;
		VirtualKeybourdScript.current.SetSelectedGameObject(base.transform.root.gameObject);
		if ("ARoulette" != SceneManager.GetActiveScene().name)
		{
			for (int i = 0; i < this.arrStartPositions.Length; i++)
			{
				this.arrStartPositions[i].SetActive(true);
			}
		}
		yield return null;
	}

	public void CloseServerPopUp()
	{
		Client.clientObj.ServerDisconnect();
		KRDB.objKrdb.KRDBDisconnect();
		// SceneManager.LoadScene completes on the next frame, so isLoggedIn is already false when
		// the first scene's scripts start.
		SceneManager.LoadScene(0);
		Globals.isLoggedIn = false;
	}

	public void DeActiveObject()
	{
		// GetComponentsInChildren<Transform> includes the root, so the wheel and every descendant
		// end up on CanvasTopMiddle. They then render only for cameras whose culling mask includes
		// that layer.
		this.m_newRouletteWheel.layer = LayerMask.NameToLayer("CanvasTopMiddle");
		if (this.m_newRouletteWheel.layer == LayerMask.NameToLayer("CanvasTopMiddle"))
		{
			foreach (Transform transform in this.m_newRouletteWheel.GetComponentsInChildren<Transform>())
			{
				transform.gameObject.layer = LayerMask.NameToLayer("CanvasTopMiddle");
			}
		}
		// Each of the four passes moves the first camera's viewport x down by 1, the second
		// camera's up by 1, and the panel 500 units left. Deactivating the last object repeatedly
		// has the same effect as doing it once.
		for (int j = 0; j <= 3; j++)
		{
			this.rect1.x = this.rect1.x - 1f;
			this.m_canvasArray[0].GetComponent<Camera>().rect = this.rect1;
			this.rect2.x = this.rect2.x + 1f;
			this.m_canvasArray[1].GetComponent<Camera>().rect = this.rect2;
			Vector3 position = this.m_canvasArray[2].GetComponent<RectTransform>().transform.position;
			position.x -= 500f;
			this.m_canvasArray[2].GetComponent<RectTransform>().transform.position = position;
			this.m_canvasArray[3].SetActive(false);
		}
	}

	/// <summary>
	/// ActivateObject puts the wheel back on the Default layer. Its steps are the same size as
	/// those in DeActiveObject, reversed: rect1 moves by +4, rect2 by -4 and the panel by +2000. A deactivate
	/// followed by an activate therefore ends where it began.
	/// </summary>
	public void ActivateObject()
	{
		this.m_newRouletteWheel.layer = LayerMask.NameToLayer("Default");
		if (this.m_newRouletteWheel.layer == LayerMask.NameToLayer("Default"))
		{
			foreach (Transform transform in this.m_newRouletteWheel.GetComponentsInChildren<Transform>())
			{
				transform.gameObject.layer = LayerMask.NameToLayer("Default");
			}
		}
		for (int j = 0; j <= 3; j++)
		{
			this.rect1.x = this.rect1.x + 1f;
			this.m_canvasArray[0].GetComponent<Camera>().rect = this.rect1;
			this.rect2.x = this.rect2.x - 1f;
			this.m_canvasArray[1].GetComponent<Camera>().rect = this.rect2;
			Vector3 position = this.m_canvasArray[2].GetComponent<RectTransform>().transform.position;
			position.x += 500f;
			this.m_canvasArray[2].GetComponent<RectTransform>().transform.position = position;
			this.m_canvasArray[3].SetActive(true);
		}
	}

	private IEnumerator CameraZoom()
	{
		yield return new WaitForSeconds(1f);
		// After a one-second wait, setting CameraAnimationValue to 1 lets the top-middle camera's
		// Animator take whatever transition its controller ties to that value.
		this.objTopMiddleCamera.GetComponent<Animator>().SetInteger("CameraAnimationValue", 1);
	}

	public GameObject[] arrStartPositions = new GameObject[8];

	public GameObject objBallAnimaion;

	public GameObject objTopMiddleCamera;

	public GameObject[] m_canvasArray;

	public GameObject m_newRouletteWheel;

	public Transform fixPos;

	public GameObject objTempBall;

	public static CameraScript cameraScriptObj;

	public GameObject m_DupBallParent;

	public static float startRotValue;

	public static int startPosNumber = 19;

	public static bool boolStartAnim = true;

	public static bool boolStartBallAnimation = false;

	/// <summary>
	/// rect1 and rect2 are the rects written to the first two canvas cameras. They persist between
	/// calls, so the shifts build up on these copies rather than on values read back from the
	/// cameras.
	/// </summary>
	private Rect rect1;

	private Rect rect2;
}
