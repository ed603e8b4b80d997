using UnityEngine;

/// <summary>
/// Race speed control of the race scene; ResultManager only declares a field of it.
/// </summary>
public class SpeedManager : MonoBehaviour
{
}
