/*
 * Shows the top three horses: Top3Positions1 copies the jersey sprites at three given indexes onto
 * both the replay and result images.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultManager : MonoBehaviour {

	public string[]		winningPositions;
	public Image[]		topJersies;
	public Image[]		jerseyImages;

	private SpeedManager SMObj;

    public Image        replaytopJersy1, replaytopJersy2, replaytopJersy3;
    public Image        topJersy1, topJersy2, topJersy3;

	void Start ()
	{
		winningPositions = new string[3];
		topJersies = new Image[3];
    }

    public void Top3Positions()
    {
    }

    /// <summary>
    /// Each index addresses jerseyImages and must be within its length; one, two and three go to
    /// the first, second and third images.
    /// </summary>
    public void Top3Positions1(int one, int two, int three)
    {
        replaytopJersy1.sprite = jerseyImages[one].sprite;
        replaytopJersy2.sprite = jerseyImages[two].sprite;
        replaytopJersy3.sprite = jerseyImages[three].sprite;

        topJersy1.sprite = jerseyImages[one].sprite;
        topJersy2.sprite = jerseyImages[two].sprite;
        topJersy3.sprite = jerseyImages[three].sprite;
    }
}
