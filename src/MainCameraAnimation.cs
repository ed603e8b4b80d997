/*
 * Sets the Animator's CameraTurn flag to true when RunAnimation is called, after Start.
 */
using UnityEngine;

public class MainCameraAnimation : MonoBehaviour
{
    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void RunAnimation()
    {
        anim.SetBool("CameraTurn", true);
    }
}
