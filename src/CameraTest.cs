/*
 * Fits the camera named "TopMiddleCamera" to a 1280:720 picture at startup by shrinking and
 * centring its viewport rect, adding bars top and bottom or left and right. WheelFocusOut is a
 * separate handler that calls CameraScript's shared instance only when both of its checked fields
 * are set.
 */
using UnityEngine;

public class CameraTest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
        if (GetComponent<Camera>().name == "TopMiddleCamera")
        {
            float targetaspect = 1280.0f / 720.0f;

            // determine the game window's current aspect ratio
            float windowaspect = (float)Screen.width / (float)Screen.height / targetaspect;

           
                Camera camera = GetComponent<Camera>();
                print(camera.name);

                Rect rect = camera.rect;
                // A narrower window keeps the full width and uses height 0.70 with y = 0.15, which
                // leaves equal bars above and below.
                if (windowaspect < 1.0f)
                {
                    rect = camera.rect;
                    rect.width = 1.0f;
                    rect.height = windowaspect;
                    rect.x = 0;
                    rect.y = (1.0f - windowaspect) / 2.0f;
                    camera.rect = rect;
                }
                else
                {
                    // A wider window, such as 2560x1080, gives 2.37 / 1.778 ≈ 1.33. The width
                    // becomes 0.75 and x becomes 0.125, which leaves equal bars at the sides.
                    float scaleheight = 1.0f / windowaspect;

                    Rect tmpRect = camera.rect;
                    tmpRect.width = scaleheight;
                    tmpRect.height = 1.0f;
                    tmpRect.x = (1.0f - scaleheight) / 2.0f;
                    tmpRect.y = 0;
                    camera.rect = tmpRect;
                }
          }
       
        
    }
    public void WheelFocusOut()
    {
        // ActivateObject is reached only when both the canvas array and the wheel reference on the
        // shared CameraScript are non-null.
        if(CameraScript.cameraScriptObj.m_canvasArray!=null && CameraScript.cameraScriptObj.m_newRouletteWheel != null)
        {
            CameraScript.cameraScriptObj.ActivateObject();
        }
    }
}
