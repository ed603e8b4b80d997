/*
 * Builds the on-screen list of past roulette results under the "ResultList" object, with the
 * newest result on top. Each frame, Update checks the static `boolShowList` flag; once that is set
 * and `Globals.DrawResultList` holds results, it clears the flag and adds rows. On the first fill
 * it draws at most the latest 25 results. On later fills it works out how many results are new
 * from the list length, the rows already present and the skipped count. Each row shows the number
 * with a red, black or green look, and in some layouts also the dozen, half, parity and column it
 * belongs to. Rows alternate between two styles, and the newest row gets a highlight sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Drarolia;
using System.Linq;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class TopRightCamera : MonoBehaviour
{
    /// <summary>
    /// The 18 red and 18 black pockets of a standard roulette wheel; 0 (and 37, shown as "00")
    /// appear in neither.
    /// </summary>
    int[] RedNumbers = new int[18] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };

    int[] BlackNumbers = new int[18] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };

    /// <summary>
    /// The three table columns: FirstRow holds numbers with n % 3 == 1, SecondRow those with n % 3
    /// == 2, and ThirdRow the multiples of 3.
    /// </summary>
    int[] FirstRow = new int[12] { 1, 4, 7, 10, 13, 16, 19, 22, 25, 28, 31, 34 };

    int[] SecondRow = new int[12] { 2, 5, 8, 11, 14, 17, 20, 23, 26, 29, 32, 35 };

    int[] ThirdRow = new int[12] { 3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 33, 36 };

    GameObject objListParent;
    // Results left out of the first fill, which only draws the latest 25.
    int skippedResults;
    public GameObject objPrefabElement;
    /// <summary>
    /// Set by other code to ask for a refresh; Update resets it, so each set triggers exactly one
    /// pass.
    /// </summary>
    public static bool boolShowList= false;
    /// <summary>
    /// Counts every row ever added and is never reset between passes, so the cyan/blue alternation
    /// carries on across batches. Start sets it back to 0.
    /// </summary>
    public static int rowcolor;
    public Sprite ImgRedBack;
    public Sprite ImgBlackBack;
    public Sprite ImgGreenBack;
    
    GameObject objScrollbar;

    public Sprite spBlueBack;
    public Sprite spCyanBack;
    public Sprite spBlueHighlight;
    public Sprite spCyanHighlight;

    /// <summary>
    /// Both objects are found by name at startup, so the scene must contain objects named
    /// "ResultList" and "Scrollbar".
    /// </summary>
    void Start()
    {
        
        objListParent = GameObject.Find("ResultList");
        objScrollbar = GameObject.Find("Scrollbar");
        rowcolor = 0;
    }

    void Update()
    {
        // Nothing happens until results exist and a refresh was requested.
        if (Globals.DrawResultList.Count > 0 && boolShowList == true)
        {
            int count, j = 0;
            bool isNonFirstDrawEvent = false;
         

            boolShowList = false;
            // Child 0 of the list is never replaced, because rows are always inserted at sibling
            // index 1. So one child or none means no result rows have been drawn yet.
            if (objListParent.transform.childCount > 1)
            {
                isNonFirstDrawEvent = true;
                // Works out the highest loop index for the new rows; the loop runs from 0 to
                // count, so count + 1 rows are added. Example: 30 results on the first fill leave
                // 25 rows plus child 0 (26 children) and skippedResults = 5. When result 31
                // arrives, count = 31 - 5 - 26 = 0, so one row is added.
                count = Globals.DrawResultList.Count - skippedResults - objListParent.transform.childCount;
                print("Globals.DrawResultList.Count=" + Globals.DrawResultList.Count);
                print("objListParent.transform.childCount=" + objListParent.transform.childCount);
                print("count" + count);

                // A negative count means no new results since the last pass, so the pass ends (the
                // flag is already cleared).
                if (count <= -1)
                    return;
                else if (count > 0)
                    Debug.Log("Add Result In List Count = " + count);
            }
            else
            {
                
                isNonFirstDrawEvent = false;
                // First fill: the loop runs from j to Count - 1. Example: with 30 results, j = 5,
                // so indexes 5..29 are drawn, which is 25 rows. With 10 results, j = 0 and all 10
                // are drawn.
                count = Globals.DrawResultList.Count - 1;
                if (Globals.DrawResultList.Count < 25)
                {
                    j = 0;
                    skippedResults = 0;
                }
                else
                {
                    j = Globals.DrawResultList.Count - 25;
                    skippedResults = j;
                }
            }

            // Each new row is inserted at index 1, so the last row added in a pass ends up on top
            // as the newest.
            while (j <= count)
            {
                // Before a new row goes on top, the row that is currently newest loses its
                // highlight sprite and gets the plain sprite of the same colour, so only one row
                // stays highlighted.
                if (isNonFirstDrawEvent == true && Globals.DrawResultList.Count > 1)
                {
                    //Next Added Row is White by default, so new added transparent row needs to be set with sprite:white background and cyan/blue color
                    GameObject FirstRow = objListParent.transform.GetChild(1).gameObject;
                    if (FirstRow.GetComponent<Image>().sprite == spCyanHighlight)
                        FirstRow.GetComponent<Image>().sprite = spCyanBack;
                    else if (FirstRow.GetComponent<Image>().sprite == spBlueHighlight)
                        FirstRow.GetComponent<Image>().sprite = spBlueBack;
                }


                GameObject tempObj = Instantiate(objPrefabElement);

                tempObj.transform.SetParent(objListParent.transform, false);
                tempObj.transform.SetSiblingIndex(1);


                // Reads the result's slno bytes as ASCII, strips spaces and parses the text as an
                // integer. On later passes the index Count - 1 - count + j walks the newest count
                // + 1 entries in order. Example: Count 32, count 1 reads indexes 30 and 31.
                int i = Convert.ToInt32(((isNonFirstDrawEvent) ? System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - count + j].slno).Replace(" ", "") : System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[j].slno).Replace(" ", "")));
                 print(i+ "FinalResult");
               
               

                // The "ARoulette" layout only shows the number in child 0, with text coloured
                // green for 0 and 37, red for red pockets and white for black pockets.
                if (SceneManager.GetActiveScene().name == "ARoulette")
                {
                    if (i == 37)
                    {
                        tempObj.transform.GetChild(0).GetComponent<Text>().text = "00";
                    }
                    else
                    {
                        tempObj.transform.GetChild(0).GetComponent<Text>().text = i.ToString();
                    }

                    for (int k = 0; k < RedNumbers.Length; k++)
                    {
                        // The green is applied on each pass through the loop, but the red and
                        // black branches break out early, so 0 and 37, which match neither array,
                        // stay green.
                        if (i == 0 || i == 37)
                        {
                            tempObj.transform.GetChild(0).GetComponent<Text>().color = Color.green;
                        }
                        if (RedNumbers[k] == i)
                        {
                            tempObj.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                            break;
                        }
                        else if (BlackNumbers[k] == i)
                        {
                            tempObj.transform.GetChild(0).GetComponent<Text>().color = Color.white;
                            break;
                        }
                    }
                }
              

                // Other layouts put the number text in a grandchild and colour the row with a
                // background sprite instead.
                if (SceneManager.GetActiveScene().name != "ARoulette")
                {
                    tempObj.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = i.ToString();
                    if (i != 0)
                    {
                        for (int k = 0; k < RedNumbers.Length; k++)
                        {
                            // On mobile, unless it is the American table, the sprite goes on the
                            // row itself; otherwise it goes on child 0.
                            if (Globals.isMobile && !Globals.isAmericanRoullete)
                            {
                                if (RedNumbers[k] == i)
                                {
                                    tempObj.GetComponent<Image>().sprite = ImgRedBack;
                                    break;
                                }
                                else if (BlackNumbers[k] == i)
                                {
                                    tempObj.GetComponent<Image>().sprite = ImgBlackBack;
                                    break;
                                }
                            }
                            else
                            {
                                if (RedNumbers[k] == i)
                                {
                                    tempObj.transform.GetChild(0).GetComponent<Image>().sprite = ImgRedBack;
                                    break;
                                }
                                else if (BlackNumbers[k] == i)
                                {
                                    tempObj.transform.GetChild(0).GetComponent<Image>().sprite = ImgBlackBack;
                                    break;
                                }
                            }
                        }


                        // The category columns (child 1 parity, child 2 half, child 3 dozen, child
                        // 4 column) are only filled outside the mobile non-American layout.
                        // Example: 14 gives "2ND 12", "1 TO 18", "EVEN" and "2ND Col".
                        if (!Globals.isMobile || Globals.isAmericanRoullete)
                        {
                            if (i <= 12)
                            {
                                tempObj.transform.GetChild(3).GetComponent<Text>().text = "1ST 12";
                            }
                            else if (i > 12 && i <= 24)
                            {
                                tempObj.transform.GetChild(3).GetComponent<Text>().text = "2ND 12";
                            }
                            else
                            {
                                tempObj.transform.GetChild(3).GetComponent<Text>().text = "3RD 12";
                            }

                            if (i <= 18)
                            {
                                tempObj.transform.GetChild(2).GetComponent<Text>().text = "1 TO 18";
                            }
                            else
                            {
                                tempObj.transform.GetChild(2).GetComponent<Text>().text = "19 TO 36";
                            }

                            if ((i % 2) == 0)
                            {
                                tempObj.transform.GetChild(1).GetComponent<Text>().text = "EVEN";
                            }
                            else
                            {
                                tempObj.transform.GetChild(1).GetComponent<Text>().text = "ODD";
                            }
                            // Loops up to 18, but for 1 to 36 the match is found within the first
                            // 12 entries of the column arrays, where the loop breaks.
                            for (int k = 0; k < RedNumbers.Length; k++)
                            {

                                if (FirstRow[k] == i)
                                {
                                    tempObj.transform.GetChild(4).GetComponent<Text>().text = "1ST Col";
                                    break;
                                }
                                else if (SecondRow[k] == i)
                                {
                                    tempObj.transform.GetChild(4).GetComponent<Text>().text = "2ND Col";

                                    break;
                                }
                                else if (ThirdRow[k] == i)
                                {
                                    tempObj.transform.GetChild(4).GetComponent<Text>().text = "3RD Col";
                                    break;
                                }


                            }
                        }
                    }
                    else
                    {
                        // Zero gets the green sprite on the same object a red or black number
                        // would use, and dashes in every category column.
                        if (Globals.isMobile && !Globals.isAmericanRoullete)
                        {
                            tempObj.GetComponent<Image>().sprite = ImgGreenBack;

                        }
                        else
                        {
                            tempObj.transform.GetChild(0).GetComponent<Image>().sprite = ImgGreenBack;
                        }
                        if (!Globals.isMobile || Globals.isAmericanRoullete)
                        {
                            tempObj.transform.GetChild(1).GetComponent<Text>().text = "--";
                            tempObj.transform.GetChild(2).GetComponent<Text>().text = "--";
                            tempObj.transform.GetChild(3).GetComponent<Text>().text = "--";
                            tempObj.transform.GetChild(4).GetComponent<Text>().text = "--";
                        }

                    }
                    // Alternate rows use cyan with yellow text and blue with white text, based on
                    // whether rowcolor is even or odd. The row where j == count, the last added
                    // and now on top, gets the highlight sprite of its colour instead of the plain
                    // one.
                    if (!Globals.isMobile || Globals.isAmericanRoullete)
                    {
                        if (rowcolor % 2 == 0)
                        {
                            if (j == count)
                            {

                                tempObj.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                                tempObj.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                                tempObj.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                                tempObj.transform.GetChild(4).GetComponent<Text>().color = Color.yellow;
                                tempObj.GetComponent<Image>().sprite = spCyanHighlight;
                            }
                            else
                            {
                                tempObj.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                                tempObj.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                                tempObj.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                                tempObj.transform.GetChild(4).GetComponent<Text>().color = Color.yellow;
                                tempObj.GetComponent<Image>().sprite = spCyanBack;
                            }
                        }
                        else
                        {
                            if (j == count)
                            {
                                tempObj.transform.GetChild(1).GetComponent<Text>().color = Color.white;
                                tempObj.transform.GetChild(2).GetComponent<Text>().color = Color.white;
                                tempObj.transform.GetChild(3).GetComponent<Text>().color = Color.white;
                                tempObj.transform.GetChild(4).GetComponent<Text>().color = Color.white;
                                tempObj.GetComponent<Image>().sprite = spBlueHighlight;
                            }
                            else
                            {
                                tempObj.transform.GetChild(1).GetComponent<Text>().color = Color.white;
                                tempObj.transform.GetChild(2).GetComponent<Text>().color = Color.white;
                                tempObj.transform.GetChild(3).GetComponent<Text>().color = Color.white;
                                tempObj.transform.GetChild(4).GetComponent<Text>().color = Color.white;
                                tempObj.GetComponent<Image>().sprite = spBlueBack;
                            }
                        }

                    }


                }
                // Both counters move together, so each added row takes the next stripe colour.
                j = j + 1;
                rowcolor = rowcolor + 1;
            }
             
        }

    }

  

}
