using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Velvero
{
    /// <summary>
    /// Plain list: keeps totalItemCount copies of itemPrototype under content and has each one's
    /// IDynamicScrollViewItem draw its own index. The prototype stays hidden as the template.
    /// </summary>
    public class DynamicScrollView : UIBehaviour
    {
        public GameObject itemPrototype;
        public Transform content;

        private readonly List<GameObject> items = new List<GameObject>();
        private int _totalItemCount;

        private void Awake()
        {
            itemPrototype.SetActive(false);
        }

        /// <summary>
        /// Setting the count adds or removes item views to match, then redraws every item.
        /// </summary>
        public int totalItemCount
        {
            get { return _totalItemCount; }
            set
            {
                _totalItemCount = value < 0 ? 0 : value;
                while (items.Count < _totalItemCount)
                {
                    GameObject item = Instantiate(itemPrototype);
                    item.transform.SetParent(content, false);
                    item.SetActive(true);
                    items.Add(item);
                }
                while (items.Count > _totalItemCount)
                {
                    Destroy(items[items.Count - 1]);
                    items.RemoveAt(items.Count - 1);
                }
                refresh();
            }
        }

        /// <summary>
        /// Calls onUpdateItem(index) on every item view, in list order.
        /// </summary>
        public void refresh()
        {
            for (int i = 0; i < items.Count; i++)
            {
                IDynamicScrollViewItem view = items[i].GetComponent<IDynamicScrollViewItem>();
                if (view != null)
                    view.onUpdateItem(i);
            }
        }
    }
}
