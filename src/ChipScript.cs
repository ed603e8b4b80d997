/*
 * Builds and scrolls the desktop chip strip for a play scheme. PlaySchemeUpdate clears the
 * container, clones a contiguous range of prefabs from chips into it 70 units apart, and makes the
 * first clone the selected chip in RouletteMainScript. SlideToLeft and SlideToRight move
 * coinSlider in 15-unit steps. After each step, ChipSlideActiveAndDeactive hides every chip button
 * that lies outside the two arrow buttons. Sliding is allowed only once more chips have been
 * created than m_maxCoin.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChipScript : MonoBehaviour
{
    public Button[] chips;    

    /// <summary>
    /// Incremented once per instantiated chip. From its start at -1, a first call with scheme 1
    /// brings it to 7, which exceeds m_maxCoin and enables sliding, while scheme 2 would leave it
    /// at 4.
    /// </summary>
    private int m_coinsCount = -1;
    private int m_maxCoin = 6;
    /// <summary>
    /// Tracks how far the strip has slid left: each left step adds 0.1 and each right step
    /// subtracts 0.1. Left steps stop once it reaches 1 and right steps stop once it falls to 0, so
    /// the strip never scrolls right of its starting place.
    /// </summary>
    private float slideValue;
    public Transform coinSlider;
    public Button m_rightArrow;
    public Button m_leftArrow;
    public Transform chipContainer;
    private Vector2 chipPosition;

    public void SlideToRight()
    {
        if (m_coinsCount > m_maxCoin)
        {
            if (slideValue > 0)
            {
                // Moves the strip back toward its start, then refreshes which chips are shown.
                coinSlider.Translate(new Vector2(15, 0));
                slideValue -= 0.1f;
                ChipSlideActiveAndDeactive();
            }
        }
    }

    /// <summary>
    /// Compares world x positions. A chip strictly between the left and right arrows shows its
    /// Image and its child named Label; any other chip has both hidden but stays in the hierarchy.
    /// </summary>
    public void ChipSlideActiveAndDeactive()
    {
        foreach (var butt in chipContainer.GetComponentsInChildren<Button>())
        {
            if (butt.gameObject.transform.position.x < m_rightArrow.transform.position.x && butt.gameObject.transform.position.x > m_leftArrow.transform.position.x)
            {
                butt.GetComponent<Image>().enabled = true;
                butt.transform.Find("Label").gameObject.SetActive(true);
            }
            else
            {
                butt.GetComponent<Image>().enabled = false;
                butt.transform.Find("Label").gameObject.SetActive(false);
            }
        }
    }

    public void SlideToLeft()
    {
        if (m_coinsCount > m_maxCoin)
        {
            if(slideValue < 1)
            {
                coinSlider.Translate(new Vector2(-15, 0));
                slideValue += 0.1f;
                ChipSlideActiveAndDeactive();
            }
        }
    }

    /// <summary>
    /// Scheme 1 clones chips[0..7], scheme 2 chips[3..7], scheme 3 chips[5..9], scheme 4
    /// chips[6..9] and scheme 5 chips[7..9], so schemes 3 to 5 index up to chips[9]. Any other
    /// value leaves the container empty after the reset.
    /// </summary>
    public void PlaySchemeUpdate(int playScheme)
    {
        ResetChipPosition();
        switch (playScheme)
        {
            case 1:
                for (int i = 0; i < 8; i++)
                {
                    m_coinsCount++;
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer);
                    butt.transform.localPosition = chipPosition;

                    // The first chip of the range is enlarged and becomes the selected chip; its
                    // value is parsed from the clone name after the characters added by cloning
                    // are trimmed off.
                    if (i == 0)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                    }
                    else
                    {
                        butt.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }

                    // Only x advances. From the reset start of -330, scheme 1 places its eight
                    // chips at -330, -260, and so on up to 160.
                    chipPosition = new Vector2(chipPosition.x + 70, 0);
                }
                break;
            case 2:
                for (int i = 3; i < 8; i++)
                {
                    m_coinsCount++;
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer);
                    butt.transform.localPosition = chipPosition;

                    if (i == 3)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                    }
                    else
                    {
                        butt.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }

                    chipPosition = new Vector2(chipPosition.x + 70, 0);
                }
                break;

            case 3:
                for (int i = 5; i < 10; i++)
                {
                    m_coinsCount++;
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer);
                    butt.transform.localPosition = chipPosition;

                    if (i == 5)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                    }
                    else
                    {
                        butt.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }

                    chipPosition = new Vector2(chipPosition.x + 70, 0);
                }
                break;

            case 4:
                for (int i = 6; i < 10; i++)
                {
                    m_coinsCount++;
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer);
                    butt.transform.localPosition = chipPosition;

                    if (i == 6)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                    }
                    else
                    {
                        butt.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }

                    chipPosition = new Vector2(chipPosition.x + 70, 0);
                }
                break;

            case 5:
                for (int i = 7; i < 10; i++)
                {
                    m_coinsCount++;
                    var butt = Instantiate(chips[i]);
                    butt.transform.SetParent(chipContainer);
                    butt.transform.localPosition = chipPosition;

                    if (i == 7)
                    {
                        butt.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        RouletteMainScript.ChipSelected = int.Parse(butt.name.TrimEnd(new[] { '(', 'C', 'l', 'o', 'n', 'e', ')' }));
                        RouletteMainScript.Coin = butt.gameObject;
                    }
                    else
                    {
                        butt.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }

                    chipPosition = new Vector2(chipPosition.x + 70, 0);
                }
                break;
        }
    }

    /// <summary>
    /// Restarts the layout at x = -330 and destroys the existing chips. Destroy takes effect at the
    /// end of the frame, so childCount stays the same while the loop runs and GetChild(i) reaches
    /// every old chip.
    /// </summary>
    private void ResetChipPosition()
    {
        chipPosition = new Vector2(-330f, 0f);
        for (int i = 0; i < chipContainer.GetComponent<Transform>().childCount; i++)
        {
            Destroy(chipContainer.GetComponent<Transform>().GetChild(i).gameObject);
        }
    }
}
