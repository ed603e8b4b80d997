/*
 * A scroll-view item holding a title, a background and two colours. onUpdateItem is empty, so
 * updates leave it unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Velvero
{
    public class DynamicScrollViewItemExample : UIBehaviour, IDynamicScrollViewItem
    {
        public Text title;
        public Image background;

        private readonly Color[] colors = {
            Color.cyan,
            Color.green
        };

        /// <summary>
        /// Static, so every instance shares one reference.
        /// </summary>
        public static DynamicHScrollView DynamicHScrollView;

        public void onUpdateItem(int index)
        {
        }
    }
}
