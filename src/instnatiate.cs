/*
 * Each onUpdateItem call creates ten copies of prefab under Container, keeping their local
 * position, rotation and scale.
 */
using UnityEngine;

public class instnatiate : MonoBehaviour
{
    public GameObject prefab;
    public GameObject Container;
   public void  onUpdateItem(int index)
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject go = Instantiate(prefab);

            //set parent onject
            go.transform.SetParent(Container.transform, false);
        }
    }
}
