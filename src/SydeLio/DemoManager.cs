/*
 * Declares an empty MonoBehaviour, DemoManager, holding no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydeLio
{
    public class DemoManager : MonoBehaviour
    {
    }
}
