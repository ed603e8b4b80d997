/*
 * Asset holding MinVersion and MajorVersion numbers, creatable from the editor's Create menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "VersionSO", menuName = "ScriptableObjects/VersionSO", order = 1)]
public class VersionSO : ScriptableObject
{
    public int MinVersion = 1;
    public int MajorVersion = 1;
}
