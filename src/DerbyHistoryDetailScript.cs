/*
 * Builds a pop-up listing the picks of one history transaction and marks which of them matched the
 * draw result. OpenHistoryDetails instantiates the pop-up under the scene's Canvas and fills its
 * heading and value. It then scans Globals.listHistory for the entry whose trans_id equals
 * TransactionID. Each stored pick encodes a bet type in its thousands digit and up to three digits
 * below it, and the switch turns these into a display label and sets numberExists when they match
 * the result digits. boolWinTrans decides whether only matched picks get a row or every pick does,
 * with matches coloured red, and the pointer handlers enlarge the first child while the cursor is
 * over it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;

public class DerbyHistoryDetailScript : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {
    /// <summary>
    /// Compared with each history entry's trans_id after Convert.ToInt32, and also written as the
    /// pop-up's value text.
    /// </summary>
    public int TransactionID;
    /// <summary>
    /// True lists only the picks that matched, under a TOTAL WIN heading; false lists every pick
    /// under TOTAL BET.
    /// </summary>
    public bool boolWinTrans;
    /// <summary>
    /// Pop-up prefab; its child 0 must hold child 1 → child 0 as the row container and child 3 with
    /// two Text children for the heading and value.
    /// </summary>
    public GameObject objHistoryPopUp;
    /// <summary>
    /// Row prefab; children 0 and 1 each need a Text in their subtree for the label and the stake,
    /// and the root needs an Image for the red highlight.
    /// </summary>
    public GameObject objHistoryPopUpElement;

    /// <summary>
    /// Per-pick match flag: the switch sets it, the row code reads it, and it is cleared before the
    /// next pick.
    /// </summary>
    bool numberExists;

    public void OnPointerEnter(PointerEventData eventData)
    {
        try
        {
            // Enlarges the first child to 1.5 on hover; a UnityException, such as from GetChild
            // with no child present, is caught so the hover just does nothing.
            gameObject.transform.GetChild(0).transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }
        catch(UnityException e)
        {

        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        try
        {
            // Puts back the unit scale that OnPointerEnter changed.
            gameObject.transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
        }
        catch(UnityException e)
        {

        }
    }
    
    public void OpenHistoryDetails()
    {
		
        int NewInt=0;

        // Starts clear so no match from an earlier call carries into the first pick.
        numberExists = false;
        GameObject objHistoryDetails = Instantiate(this.objHistoryPopUp);
        // worldPositionStays false keeps the prefab's local layout under the Canvas; a scene
        // object named Canvas must exist, or Find returns null and this line throws.
        objHistoryDetails.transform.SetParent (GameObject.Find("Canvas").transform, false);

        // Both branches write TransactionID as the value; only the heading text differs.
        if (this.boolWinTrans) {
            objHistoryDetails.transform.GetChild (0).transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = "TOTAL WIN";
            objHistoryDetails.transform.GetChild (0).transform.GetChild (3).GetChild (1).GetComponent<Text> ().text = this.TransactionID.ToString ();
        } else {
            objHistoryDetails.transform.GetChild (0).transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = "TOTAL BET";
            objHistoryDetails.transform.GetChild (0).transform.GetChild (3).GetChild (1).GetComponent<Text> ().text = this.TransactionID.ToString ();
        }

        for (int iCntHistoryList = 0; iCntHistoryList < Globals.listHistory.Count; iCntHistoryList++) {

            string result = Globals.listHistory[iCntHistoryList].result;

            // Every entry's result is parsed here, not only the matching one, so each must be a
            // numeric string or Convert.ToInt32 throws.
            int intResult = Convert.ToInt32(result);

            // The last three decimal digits of the result: for 4123 they are hundreds 1, tens 2,
            // units 3. Picks are compared against these and never against the thousands digit.
            int firstdigitresult = ((intResult % 1000) / 100);
            int seconddigitresult = ((intResult % 100) / 10);
            int thirddigitresult = ((intResult % 10));


            int[] resultDigitArr = result.Select( c => c - '0').ToArray();


            if (Convert.ToInt32(Globals.listHistory[iCntHistoryList].trans_id) == this.TransactionID) {

                // nooftupple rows are read from nballs, and each row's stake is taken from nbet at
                // the same index.
                for (int iCntNTupple = 0; iCntNTupple < Globals.listHistory [iCntHistoryList].nooftupple; iCntNTupple++) {

                    // j steps by 2, so only the even columns of nballs are read as picks.
                    for (int j = 0; j < Globals.listHistory [iCntHistoryList].nballs.GetLength (1); j += 2) {

                        string startnum = "";
                        string stopnum = "";
                        string defaultnum = "";
                        
                        
                        // The thousands digit selects the bet type; values outside 1–8 match no
                        // case, so the label stays empty and numberExists stays false.
                        int intFirstDigitNumball = Globals.listHistory[iCntHistoryList].nballs [iCntNTupple, j] / 1000;

                        switch(intFirstDigitNumball) {
                        case 1:
                            {
                                int firstdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 100 % 10;
                                int seconddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 10 % 10;
                                int thirddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] % 10;

                                // Labels show each digit plus one, and the resulting 10 (a stored
                                // 9) is written as Z: 1029 gives 1, 3, 10 → "13Z".
                                startnum = (firstdigit + 1).ToString ();
                                stopnum = (seconddigit + 1).ToString ();
                                defaultnum = (thirddigit + 1).ToString ();

                                startnum = (startnum == "10" ? "Z" : startnum) + (stopnum == "10" ? "Z" : stopnum) + (defaultnum == "10" ? "Z" : defaultnum);

                                // Type 1 needs all three digits in place: pick 1123 matches a
                                // result whose last three digits are 123.
                                if (firstdigit == firstdigitresult && seconddigit == seconddigitresult && thirddigit == thirddigitresult && numberExists == false) {
                                    numberExists = true;
                                }

                            }
                            break;
                        case 2:
                            {
                                int firstdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 100 % 10;
                                int seconddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 10 % 10;
                                int thirddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] % 10;

                                startnum = (firstdigit + 1).ToString ();
                                stopnum = (seconddigit + 1).ToString ();
                                defaultnum = (thirddigit + 1).ToString ();

                                startnum = (startnum == "10" ? "Z" : startnum) + (stopnum == "10" ? "Z" : stopnum) + (defaultnum == "10" ? "Z" : defaultnum);

								// Type 2 matches in any order: the first result character is
								// dropped, and the pick wins when each of its three stored
								// digits appears among the rest.
								string ps = result.Remove(0,1);
								string numChk = firstdigit.ToString() + seconddigit.ToString() + thirddigit.ToString();
								// The stored digits are compared as they are, matching the
								// raw result digits.
								int[] numChkArr = numChk.Select( c => c - '0').ToArray();

								for (int i = 0; i < numChkArr.Length; i++) {

									// Each stored digit is looked up on its own in the remaining
									// result text: with ps "123", pick 2312 yields digits 3, 1 and
									// 2, all found, so NewInt reaches 3.
									if(ps.Contains(numChkArr[i].ToString()))
									{

										NewInt =NewInt + 1;

									}
								}

                                // This case assigns the flag outright instead of only setting it
                                // true, and NewInt is zeroed so the next pick counts from 0.
                                numberExists = (NewInt == 3 ? true : false);
                                NewInt=0;

                            }
                            break;
                        case 3:
                            {
                                int firstdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 100 % 10;
                                int seconddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 10 % 10;


                                // Type 3 uses the hundreds and tens digits, with a dash for the
                                // third place: 3450 → "56-", matching a result with hundreds 4 and
                                // tens 5.
                                stopnum = (firstdigit + 1).ToString ();
                                defaultnum = (seconddigit + 1).ToString ();

                                startnum = (stopnum == "10" ? "Z" : stopnum) + (defaultnum == "10" ? "Z" : defaultnum) + '-';

                                if (firstdigit == firstdigitresult && seconddigit == seconddigitresult && numberExists == false) {
                                    numberExists = true;
                                }

                            }
                            break;
                        case 4:
                            {
                                // Type 4 uses the tens and units: 4027 → "-38", matched against
                                // the result's tens and units.
                                int startdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 10 % 10;
                                int defaultdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] % 10;

                                startnum = (startdigit + 1).ToString ();
                                defaultnum = (defaultdigit + 1).ToString ();

                                startnum = '-' + (startnum == "10" ? "Z" : startnum) + (defaultnum == "10" ? "Z" : defaultnum);

                                if (startdigit == seconddigitresult && defaultdigit == thirddigitresult && numberExists == false) {
                                    numberExists = true;
                                }

                            }
                            break;
                        case 5:
                            {
                                // Type 5 uses hundreds and units with a dash in the middle: 5305 →
                                // "4-6".
                                int firstdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 100 % 10;
                                int thirddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] % 10;

                                stopnum = (firstdigit + 1).ToString ();
                                defaultnum = (thirddigit + 1).ToString ();

                                startnum = (stopnum == "10" ? "Z" : stopnum) + "-" + (defaultnum == "10" ? "Z" : defaultnum);

                                if (firstdigit == firstdigitresult && thirddigit == thirddigitresult && numberExists == false) {
                                    numberExists = true;
                                }

                            }
                            break;
                        case 6:
                            {
                                // Types 6, 7 and 8 each check a single place: 6400 → "5--" matches
                                // a result with hundreds digit 4.
                                int firstdigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 100 % 10;
                                stopnum = (firstdigit + 1).ToString ();
                                startnum = (stopnum == "10" ? "Z" : stopnum) + "--";

                                if (firstdigit == (firstdigitresult) && numberExists == false) {
                                    numberExists = true;
                                }
                            }
                            break;
                        case 7:
                            {
                                // 7080 → "-9-", matching a result whose tens digit is 8.
                                int seconddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] / 10 % 10;
                                defaultnum = (seconddigit + 1).ToString ();

                                startnum = '-' + (defaultnum == "10" ? "Z" : defaultnum) + "-";

                                if (seconddigit  == (seconddigitresult) && numberExists == false) {
                                    numberExists = true;
                                }

                            }
                            break;
                        case 8:
                            {
                                // 8009 → "--Z", matching a result whose units digit is 9.
                                int thirddigit = Globals.listHistory [iCntHistoryList].nballs [iCntNTupple, j] % 10;

                                defaultnum = (thirddigit + 1).ToString ();

                                startnum = "--" + (defaultnum == "10" ? "Z" : defaultnum);

                                if (thirddigit  == (thirddigitresult) && numberExists == false) {
										numberExists = true;
                                }

                            }
                            break;
                        }


                        // In win mode an unmatched pick produces no row, so every row added here
                        // is red.
                        if(boolWinTrans)
                        {
                            if(numberExists)
                            {
                                GameObject objHistoryPopUp = Instantiate(this.objHistoryPopUpElement);
                                objHistoryPopUp.transform.SetParent(objHistoryDetails.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
                                objHistoryPopUp.transform.GetChild(0).GetComponentInChildren<Text>().text = startnum;
                                // The stake is indexed by tuple row, so every pick in the same row
                                // shows the same amount.
                                objHistoryPopUp.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[iCntHistoryList].nbet[iCntNTupple].ToString();
                                objHistoryPopUp.transform.GetComponent<Image>().color = Color.red;
                            }
                        }
                        else
                        {
                            
                            // In bet mode every pick gets a row, including one with an empty label
                            // for an unknown type; matched picks are then turned red.
                            GameObject objHistoryPopUp = Instantiate(this.objHistoryPopUpElement);
                            objHistoryPopUp.transform.SetParent(objHistoryDetails.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
                            objHistoryPopUp.transform.GetChild(0).GetComponentInChildren<Text>().text = startnum;
                            objHistoryPopUp.transform.GetChild(1).GetComponentInChildren<Text>().text = Globals.listHistory[iCntHistoryList].nbet[iCntNTupple].ToString();

                            if(numberExists)
                            {
                                objHistoryPopUp.transform.GetComponent<Image>().color = Color.red;
                            }
                        }
                        // The guarded cases only ever set the flag to true, so without this reset
                        // one match would mark every later pick in the entry.
                        numberExists = false;
                    }
                }
                
            }

        }
    }
}
