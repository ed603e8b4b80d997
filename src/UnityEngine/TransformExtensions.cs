/*
 * Destroys children from the last index backwards until only keep remain. DestroyImmediate lowers
 * childCount at once, which ends the loop.
 */
using UnityEngine;

namespace UnityEngine
{
    public static class TransformExtensions
    {
        public static void DestroyChilds(this Transform parent, int keep)
        {
            for (int i = parent.childCount - 1; parent.childCount > keep; i--)
            {
                Object.DestroyImmediate(parent.GetChild(i).gameObject);
            }
        }

    }
}
