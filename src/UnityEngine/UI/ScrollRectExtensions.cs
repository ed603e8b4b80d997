/*
 * Moves a ScrollRect to an edge by setting normalizedPosition, where (0,0) is bottom-left and
 * (1,1) top-right.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    public static class ScrollRectExtensions
    {
        public static void ScrollToTop(this ScrollRect scrollRect)
        {
            // x is set to 0 too, so scrolling to the top also resets to the left.
            scrollRect.normalizedPosition = new Vector2(0, 1);
        }

        public static void ScrollToBottom(this ScrollRect scrollRect)
        {
            scrollRect.normalizedPosition = new Vector2(0, 0);
        }

        public static void ScrollToLeft(this ScrollRect scrollRect)
        {
            // Sets the same value as ScrollToBottom.
            scrollRect.normalizedPosition = new Vector2(0, 0);
        }

        public static void ScrollToRight(this ScrollRect scrollRect)
        {
            scrollRect.normalizedPosition = new Vector2(1, 0);
        }
    }
}
