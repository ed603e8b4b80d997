/*
 * Init passes straight to virtual BaseInit, an empty hook for subclasses.
 */
using UnityEngine;
using UnityEngine.UI;

public class GAME_LOOTERY_CALLS : MonoBehaviour
{
    public void Init()
    {
        BaseInit();
    }

    public virtual void BaseInit()
    {

    }
}
