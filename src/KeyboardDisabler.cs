/*
 * On start, sets the login screen's keyboard flag and installs a keyboard hook through
 * KeyboardHook; on disable, removes the hook if that flag is still set.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KeyboardDisabler : MonoBehaviour
{
    [DllImport("YourDLLNameHere", EntryPoint = "SetHook", CallingConvention = CallingConvention.Cdecl)]
    private static extern void SetHook();

    [DllImport("YourDLLNameHere", EntryPoint = "Unhook", CallingConvention = CallingConvention.Cdecl)]
    private static extern void Unhook();

    public static bool isalt= true;

    // Start is called before the first frame update
    void Start()
    {
        // The flag is set just before it is tested, so Start always installs the hook.
        LoginScript.instance.IsOnKeyborad = true;
        if (LoginScript.instance.IsOnKeyborad)
        {
           KeyboardHook.SetHook();
        }
    }

    void OnDisable()
    {
        if (LoginScript.instance.IsOnKeyborad)
        {
            KeyboardHook.Unhook();
        }
    }

    public static void printdata(string msg)
    {
        print(msg);
    }
}
