/*
 * A component holding one integer index, set in the Inspector.
 */
using UnityEngine;

public class ToggleIndexIdentifier : MonoBehaviour
{

    public int index;
}
