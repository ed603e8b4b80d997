using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Number field of a customised-entry row (CustomizeGameHolder): it takes as many digits as a number
/// of the active bet type, which FB_SwtichGameToggle sends by tab index. STR (0) and BOX (1) numbers
/// are the series digit plus two digits, e.g. "307"; FP, BP and SP (2-4) numbers have two digits.
/// </summary>
public class CustIP : MonoBehaviour
{
    public static Action<int> SetCharLimit;

    private void OnEnable()
    {
        SetCharLimit += CharLimit;
    }
    private void OnDisable()
    {
        SetCharLimit -= CharLimit;
    }
    void CharLimit(int betTypeIndex)
    {
        GetComponent<TMP_InputField>().characterLimit = betTypeIndex < 2 ? 3 : 2;
    }
}
