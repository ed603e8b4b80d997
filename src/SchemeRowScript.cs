using UnityEngine;
using UnityEngine.UI;

public class SchemeRowScript : MonoBehaviour
{
    // Text with matching ball value
    public Text matchingBallText;

    // Cells which update or get empty values from win state calculation
    public Text[] cellsText;

    // Function update row in waining state window
    public void UpdateRow(int matchingBallValue, int[] cellsArray)
    {
        matchingBallText.text = matchingBallValue.ToString();

        for (int i = 0; i < cellsArray.Length; i++)
        {
            // -1 marks an empty cell; cellsText needs at least as many entries as cellsArray.
            if (cellsArray[i] != -1)
            {
                cellsText[i].text = cellsArray[i].ToString();
            }
            else
            {
                cellsText[i].text = "";
            }
        }
    }
}
