/*
 * Switches the number table between zoomed and normal views by playing an Animator state and
 * swapping the pressed and released colours on the two zoom buttons. A static reference set in
 * Awake lets other scripts reach it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberTableZoom : MonoBehaviour
{
   public static NumberTableZoom ObjnumberTableZoom;


    public bool Zoom;
    public Animator TableAnim;

    private void Awake()
    {
        ObjnumberTableZoom = this;
    }


    public void Update()
    {
    }



    /// <summary>
    /// The buttons are found by name on every call, so objects named "ZoomOn" and "ZoomOff" must
    /// exist in the scene.
    /// </summary>
    public void ZoomTrue()
    {
        Zoom = true;
        GameObject.Find("ZoomOn").GetComponent<Image>().color = DoubleMainSCript.objDoubleMainSCript.ReleasebtnColor;
        GameObject.Find("ZoomOff").GetComponent<Image>().color = DoubleMainSCript.objDoubleMainSCript.PressedbtnColor;
        TableAnim.Play("ZoomON");
    }
    public void ZoomFalse()
    {
        Zoom = false;
        GameObject.Find("ZoomOn").GetComponent<Image>().color = DoubleMainSCript.objDoubleMainSCript.PressedbtnColor;
        GameObject.Find("ZoomOff").GetComponent<Image>().color = DoubleMainSCript.objDoubleMainSCript.ReleasebtnColor;
        TableAnim.Play("ZoomOff");
    }



}
