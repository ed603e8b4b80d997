/*
 * Texture helpers: a whole-texture pixel copy, and a brush that paints pixels around a UV point
 * while counting each pixel it changes.
 */
using UnityEngine;

namespace UnityEngine
{
    public static class GraphicsExtensions
    {
        //Copy the texture from 'src' to the 'dst' texture
        public static void CopyTexture(Texture2D src, Texture2D dst)
        {
            // Only the pixel counts are compared, so a 4x8 source can be copied into an 8x4
            // destination. Apply then pushes the new pixels to the GPU.
            if (src.height * src.width == dst.height * dst.width)
            {
                Color[] srcTextureColor = src.GetPixels();
                dst.SetPixels(srcTextureColor);
                //Apply the change...
                dst.Apply();
            }
            else
            {
                throw new System.Exception("Error while copy the texture(source & destination texture size mismatch).");
            }
        }

        /// <summary>
        /// texureCord is a 0–1 coordinate scaled by the texture size. completedPercentage grows by
        /// one for each pixel set.
        /// </summary>
        public static void PainTexture(this Texture2D texture, Vector2 texureCord, int brushSize, Color color, ref int completedPercentage)
        {
            int radius = 0;
            for (int theta = 0; theta < 360; theta++)
            {
                // radius starts at 0, so the first angle tests only the centre. After that, each
                // angle walks from brushSize down to 0.
                for (; radius >= 0; radius--)
                {
                    int x = (int)(texureCord.x * texture.width + radius * Mathf.Cos(theta));
                    int y = (int)(texureCord.y * texture.height + radius * Mathf.Sin(theta));

                    // Column and row 0 are skipped as well as out-of-range ones, and pixels
                    // already in the colour are not counted again.
                    if (x <= 0 || x >= texture.width ||
                        y <= 0 || y >= texture.height
                        ||
                        texture.GetPixel(x, y) == color)
                    {
                        continue;
                    }

                    completedPercentage += 1;

                    texture.SetPixel(x, y, color);
                }
                radius = brushSize;
            }

            // A single Apply runs after all SetPixel calls.
            texture.Apply();
        }
    }
}
