/*
 * Static helpers that draw flat-coloured rectangles with immediate-mode GUI by tinting a shared
 * 1×1 white texture, so the draw calls belong in OnGUI. Other helpers turn two screen points into
 * a top-left-origin GUI rect or a viewport-space box.
 */
using UnityEngine;
public static class Utils
{
    private static Texture2D _whiteTexture;
    public static Texture2D WhiteTexture
    {
        get
        {
            // Created lazily on first use and then reused on every later call.
            if (_whiteTexture == null)
            {
                _whiteTexture = new Texture2D(1, 1);
                _whiteTexture.SetPixel(0, 0, Color.white);
                _whiteTexture.Apply();
            }
            return _whiteTexture;
        }
    }
    
    public static void DrawScreenRect(Rect rect, Color color)
    {
        // GUI.color tints the white texture to the requested colour, and resetting it to white
        // afterwards leaves later GUI draws untinted.
        GUI.color = color;
        GUI.DrawTexture(rect, WhiteTexture);
        GUI.color = Color.white;
    }
    
    public static void DrawScreenRectBorder(Rect rect, float thickness, Color color)
    {
        // Four strips of the given thickness run along the top, left, right and bottom edges, all
        // inside rect; the corners are drawn twice.
        Utils.DrawScreenRect(new Rect(rect.xMin, rect.yMin, rect.width, thickness), color);
        Utils.DrawScreenRect(new Rect(rect.xMin, rect.yMin, thickness, rect.height), color);
        Utils.DrawScreenRect(new Rect(rect.xMax - thickness, rect.yMin, thickness, rect.height), color);
        Utils.DrawScreenRect(new Rect(rect.xMin, rect.yMax - thickness, rect.width, thickness), color);
    }

    public static Rect GetScreenRect(Vector3 screenPosition1, Vector3 screenPosition2)
    {
        // Move origin from bottom left to top left
        screenPosition1.y = Screen.height - screenPosition1.y;
        screenPosition2.y = Screen.height - screenPosition2.y;
        // Calculate corners
        var topLeft = Vector3.Min(screenPosition1, screenPosition2);
        // Min and max are taken per component, so the two points may be any opposite corners in
        // either order. Example: (100,50) and (20,80) on a 600-high screen flip to y 550 and 520,
        // giving a rect from x 20 to 100 and y 520 to 550.
        var bottomRight = Vector3.Max(screenPosition1, screenPosition2);
        // Create Rect
        return Rect.MinMaxRect(topLeft.x, topLeft.y, bottomRight.x, bottomRight.y);
    }

    public static Bounds GetViewportBounds(Camera camera, Vector3 screenPosition1, Vector3 screenPosition2)
    {
        var v1 = camera.ScreenToViewportPoint(screenPosition1);
        var v2 = camera.ScreenToViewportPoint(screenPosition2);
        var min = Vector3.Min(v1, v2);
        var max = Vector3.Max(v1, v2);
        // Replacing the viewport z with the clip distances makes the box span the camera's whole
        // depth range.
        min.z = camera.nearClipPlane;
        max.z = camera.farClipPlane;

        var bounds = new Bounds();
        bounds.SetMinMax(min, max);
        return bounds;
    }
}
