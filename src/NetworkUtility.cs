/*
 * Declares an empty MonoBehaviour with an explicit parameterless constructor.
 */
using UnityEngine;
using System.Security.Cryptography;
using TMPro;
using Drarolia;
using UnityEngine.Networking;
using UnityEngine.UI;

public class NetworkUtility : MonoBehaviour
{
    public NetworkUtility()
    {

    }
}
