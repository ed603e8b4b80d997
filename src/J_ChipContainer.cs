/*
 * Wires each chip Toggle so that any change sets JOKER.instance.ChipSelect to the integer in that
 * Toggle's GameObject name. This fires when a toggle turns off as well as on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using SimpleJSON;
using UnityEngine.SceneManagement;
using System.Security.Cryptography.X509Certificates;
public class J_ChipContainer : MonoBehaviour
{

    [SerializeField]
    private Toggle[] _ChipToggle;

    void Awake()
    {
        for (int i = 0; i < _ChipToggle.Length; i++)
        {
            // Copied into a local so that each listener captures its own name, not the loop
            // variable.
            string chipname = _ChipToggle[i].name;
            _ChipToggle[i].onValueChanged.AddListener((a) => { ChipToggelSelect(chipname); });

        }
    }

    void ChipToggelSelect(string chipname)
    {
        JOKER.instance.ChipSelect = int.Parse(chipname);
    }
}
