/*
 * Has an empty Start and an empty ReprintCanvasClosed, so the component does nothing when started
 * or called.
 */
using TMPro;
using UnityEngine;

using UnityEngine.UI;
public class FB_ReprintReport : MonoBehaviour
{


    void Start()
    {

    }
    public void ReprintCanvasClosed()
    {

    }
}
