/*
 * A MonoBehaviour whose Start method does nothing when Unity calls it.
 */
using UnityEngine;
using TMPro;

public class BetController : MonoBehaviour
{
    void Start()
    {
    }
}
