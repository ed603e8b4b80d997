/*
 * Each icll call increments a counter and passes it to onUpdateItem. That method ignores the
 * number and instantiates another prefab under parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Velvero
{
    public class temp : UIBehaviour, IDynamicScrollViewItem
    {
        public GameObject prefab;
        public GameObject parent;

        int i;

        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void icll()
        {
            i = i + 1;
            onUpdateItem(i);
        }


        public void onUpdateItem(int item)
        {
            GameObject obj = Instantiate(prefab) as GameObject;
            // Passing false keeps the prefab's local position, rotation and scale, rather than its
            // world placement.
            obj.transform.SetParent(parent.transform, false);
        }
    }
}
