/*
 * Sets the attached camera's vertical field of view from its current aspect ratio on every frame.
 * The object named TopMiddleCamera uses a table of narrow angles, from 11 down to 7 degrees, and
 * every other camera uses a table of wide angles, from 90 down to 60. Both tables share the same
 * nine aspect bands, so a wider screen gets a smaller vertical angle from either table. An aspect
 * that falls in no band leaves the camera's current field of view as it is.
 */
using UnityEngine;

public class AspectRatioHandler : MonoBehaviour
{
	/// <summary>
	/// Because this runs in Update, a window resize or a device rotation takes effect on the next
	/// frame without any other script calling in.
	/// </summary>
	private void Update()
	{
		// Camera.name is the GameObject's name, so the narrow table applies only when the object
		// is named exactly TopMiddleCamera.
		if (base.gameObject.GetComponent<Camera>().name == "TopMiddleCamera")
		{
			// Bands are inclusive and are tested from top to bottom, and the first match wins.
			// Values in the gaps, such as 1.11 to 1.18, and values above 1.78 or below 0.9 match
			// nothing.
			if (base.gameObject.GetComponent<Camera>().aspect >= 0.9f && base.gameObject.GetComponent<Camera>().aspect <= 1.1f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 11f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.19f && base.gameObject.GetComponent<Camera>().aspect <= 1.21f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 9.5f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.24f && base.gameObject.GetComponent<Camera>().aspect <= 1.26f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 9f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.32f && base.gameObject.GetComponent<Camera>().aspect <= 1.34f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 8.5f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.36f && base.gameObject.GetComponent<Camera>().aspect <= 1.38f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 8f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.49f && base.gameObject.GetComponent<Camera>().aspect <= 1.51f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 8f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.59f && base.gameObject.GetComponent<Camera>().aspect <= 1.61f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 8f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.65f && base.gameObject.GetComponent<Camera>().aspect <= 1.67f)
			{
				base.gameObject.GetComponent<Camera>().fieldOfView = 7f;
			}
			else if (base.gameObject.GetComponent<Camera>().aspect >= 1.76f && base.gameObject.GetComponent<Camera>().aspect <= 1.78f)
			{
				// Example: a 1920x1080 view has aspect 1.777…, which lands in this band, so the
				// top-middle camera gets 7 degrees.
				base.gameObject.GetComponent<Camera>().fieldOfView = 7f;
			}
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 0.9f && base.gameObject.GetComponent<Camera>().aspect <= 1.1f)
		{
			// Same bands as above with wider angles. For example, a 1024x768 view has aspect
			// 1.333… and gets 75 degrees from the 1.32–1.34 band.
			base.gameObject.GetComponent<Camera>().fieldOfView = 90f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.19f && base.gameObject.GetComponent<Camera>().aspect <= 1.21f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 80f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.24f && base.gameObject.GetComponent<Camera>().aspect <= 1.26f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 78f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.32f && base.gameObject.GetComponent<Camera>().aspect <= 1.34f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 75f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.36f && base.gameObject.GetComponent<Camera>().aspect <= 1.38f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 70f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.49f && base.gameObject.GetComponent<Camera>().aspect <= 1.51f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 70f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.59f && base.gameObject.GetComponent<Camera>().aspect <= 1.61f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 65f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.65f && base.gameObject.GetComponent<Camera>().aspect <= 1.67f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 60f;
		}
		else if (base.gameObject.GetComponent<Camera>().aspect >= 1.76f && base.gameObject.GetComponent<Camera>().aspect <= 1.78f)
		{
			base.gameObject.GetComponent<Camera>().fieldOfView = 60f;
		}
	}
}
