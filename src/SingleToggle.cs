/*
 * Logs the fixed id 10 each time the toggle on this object changes, ignoring the new value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SingleToggle : MonoBehaviour
{
    private float id = 10;
    Toggle ip;
    private void Awake()
    {
        ip = GetComponent<Toggle>();
    }
    void Start()
    {
        ip.onValueChanged.AddListener((bool isdsd) => SomeListener(id));
    }

    void SomeListener(float id)
    {
        Debug.Log("Student id?:" + id);
    }
}
