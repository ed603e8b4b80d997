using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Animates a chip selection panel open and closed by growing or shrinking a mask's height in steps
/// of 20 per frame.
/// </summary>
public class chipsSelectScript : MonoBehaviour
{
    public Toggle selectChipToggle;
    public RectTransform selectChipMask;
    public float chipMaskMaxHeight;
    public static chipsSelectScript objChipsSelectScript;

    void Start()
    {
        objChipsSelectScript = this;
        selectChipToggle.onValueChanged.AddListener(delegate {
            OnClickSelectChip(selectChipToggle);
        });

        // A max height left at 0 in the inspector falls back to 300.
        if (chipMaskMaxHeight == 0)
            chipMaskMaxHeight = 300;
    }

    void Update()
    {
        
    }

    public void OnClickSelectChip(Toggle selectChip)
    {

        StartCoroutine(SelectChipExpand(selectChip.isOn, selectChip));        
    }

    /// <summary>
    /// Both the chip toggle and the settings toggle stay non-interactable until the animation
    /// finishes; expanding also switches settings off so both panels are not open at once. Where
    /// the rect height follows sizeDelta.y, opening from 10 with a max of 300 takes 15 frames and
    /// stops at 310, because the check runs before each step of 20.
    /// </summary>
    IEnumerator SelectChipExpand(bool flag, Toggle selectChips)
    {
        selectChips.interactable = false;
        SoundController.obj.settings.interactable = false;
        if (flag)
        {
            if (SoundController.obj.settings != null)
                SoundController.obj.settings.isOn = false;

            while (selectChipMask.rect.height < chipMaskMaxHeight)
            {
                selectChipMask.sizeDelta = new Vector2(selectChipMask.sizeDelta.x, selectChipMask.sizeDelta.y + 20);
                yield return new WaitForEndOfFrame();
            }
            selectChips.interactable = true;
            SoundController.obj.settings.interactable = true;
        }
        else
        {
            // Closing shrinks until the height is 10 or less, so it can end a step below 10.
            while (selectChipMask.rect.height > 10)
            {
                selectChipMask.sizeDelta = new Vector2(selectChipMask.sizeDelta.x, selectChipMask.sizeDelta.y - 20);
                yield return new WaitForEndOfFrame();
            }
            selectChips.interactable = true;
            SoundController.obj.settings.interactable = true;
        }

    }
}
