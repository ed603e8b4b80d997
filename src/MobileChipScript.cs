/*
 * Builds the mobile chip column for a play scheme. PlaySchemeUpdate clears chipContainer and
 * clones a range of Toggle prefabs into it, placing each 98 units below the last. It joins each
 * clone to the container's ToggleGroup and makes the first clone the selected chip in
 * RouletteMainScript, with its toggle switched on. The layout cursor chipPosition is static, so
 * every instance shares it, and it is reset at the start of each update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileChipScript : MonoBehaviour
{

    public static MobileChipScript m_mobilechipscript;

    public Transform chipContainer;
    public Toggle[] chips;
    /// <summary>
    /// Layout cursor: x stays at -2 and y drops by space after each chip.
    /// </summary>
    static Vector3 chipPosition = new Vector3(-2f, 364f, 0f);
    private static readonly int space = 98;
    public void PlaySchemeUpdate(int playScheme)
    {
        ResetChipPosition();
        switch (playScheme)
        {
            case 1:
                for (int i = 0; i < 8; i++)
                {
                    var butt = Instantiate(chips[i]);
                    // Passing false keeps the prefab's local position, rotation and scale relative
                    // to the container instead of preserving its world placement.
                    butt.transform.SetParent(chipContainer, false);
                    // Sharing the container's ToggleGroup lets the group switch off the other
                    // chips when one is turned on.
                    butt.group = chipContainer.GetComponent<ToggleGroup>();
                    butt.transform.localPosition = chipPosition;
                    // Only the first chip is rescaled, to 1.2, and the rest keep the prefab scale.
                    // Its value is parsed from the clone name, so "10(Clone)" trims to 10.
                    if (i == 0)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                        // Marks this chip as the group's active toggle.
                        butt.GetComponent<Toggle>().isOn = true;
                    }

                    // From the reset start of 364, scheme 1 places its eight chips at y = 364,
                    // 266, 168, 70, -28, -126, -224 and -322.
                    float pos = chipPosition.y - space;
                    chipPosition = new Vector3(-2f, pos, 0f);

                }
                break;
            case 2:
                // Scheme 2 uses chips[3..7], scheme 3 chips[5..9], scheme 4 chips[6..9] and scheme
                // 5 chips[7..9]; any other value leaves the container empty.
                for (int i = 3; i < 8; i++)
                {
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer, false);
                    butt.group = chipContainer.GetComponent<ToggleGroup>();
                    butt.transform.localPosition = chipPosition;

                    if (i == 3)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                        butt.GetComponent<Toggle>().isOn = true;
                    }

                    float pos = chipPosition.y - space;
                    chipPosition = new Vector3(-2f, pos, 0f);
                }
                break;

            case 3:
                for (int i = 5; i < 10; i++)
                {
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer, false);
                    butt.group = chipContainer.GetComponent<ToggleGroup>();
                    butt.transform.localPosition = chipPosition;

                    if (i == 5)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                        butt.GetComponent<Toggle>().isOn = true;
                    }

                    float pos = chipPosition.y - space;
                    chipPosition = new Vector3(-2f, pos, 0f);
                }
                break;

            case 4:
                for (int i = 6; i < 10; i++)
                {
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer, false);
                    butt.group = chipContainer.GetComponent<ToggleGroup>();
                    butt.transform.localPosition = chipPosition;

                    if (i == 6)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                        butt.GetComponent<Toggle>().isOn = true;
                    }
                    float pos = chipPosition.y - space;
                    chipPosition = new Vector3(-2f, pos, 0f);
                }
                break;

            case 5:
                for (int i = 7; i < 10; i++)
                {
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer, false);
                    butt.group = chipContainer.GetComponent<ToggleGroup>();
                    butt.transform.localPosition = chipPosition;

                    if (i == 7)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                        butt.GetComponent<Toggle>().isOn = true;
                    }
                    float pos = chipPosition.y - space;
                    chipPosition = new Vector3(-2f, pos, 0f);
                }

                break;
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the child count stays fixed during the loop
    /// and every old chip is reached. Until then, the new clones share the container with the old
    /// chips.
    /// </summary>
    private void ResetChipPosition()
    {
        chipPosition = new Vector3(-2f, 364f, 0f);
        for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++)
        {
            Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
        }
    }

}
