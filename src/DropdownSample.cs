using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;

    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder, dropdownWithPlaceholder;

    /// <summary>
    /// For logging the state of the Dropdown to an Text UI.
    /// </summary>
    public void OnButtonClick()
    {
        // TMP_Dropdown uses -1 for no selection, which only the placeholder dropdown can return.
        text.text = dropdownWithPlaceholder.value > -1
            ? string.Format(
            "Selected values:\n{0} - {1}",
            dropdownWithoutPlaceholder.value,
            dropdownWithPlaceholder.value)
            : "Error: Please make a selection";
    }
}
