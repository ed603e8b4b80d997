/*
 * Records the toggle's position among its siblings at Start and logs that index whenever the
 * toggle's value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SeriesToggle : MonoBehaviour
{
    public byte SeriesToggle_self_index;
    Toggle self_toogle;
    ToggleGroup tg;
    private void Awake()
    {
        self_toogle = GetComponent<Toggle>();
    }
    void Start()
    {
        // Read once, so later reordering is not reflected.
        SeriesToggle_self_index = (byte)transform.GetSiblingIndex();
        self_toogle.onValueChanged.AddListener((bool a) => OnvalueChanged(self_toogle));
    }

    private void OnvalueChanged(Toggle change)
    {
        Debug.Log(SeriesToggle_self_index);
    }
}
