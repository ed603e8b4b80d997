/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydeLio
{
    public class DebugCanvas : MonoBehaviour
    {
    }
}
