/*
 * Sits on each history row and holds the lottery code and scratch number set by LoadHistory. When
 * ShowResults runs, it fetches that code's draw results and payout scheme from KRDB. It then fills
 * the shared detail panel on ScratchMainScript.mainScript with one row per prize and a reel for
 * each matching draw result. Reels whose number matches the end of the scratch number are shown in
 * red.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
public class ScratchResultScript : MonoBehaviour
{
    public string lt_code, scratchNumber;
    string resultNumber;

    public void ShowResults()
    {
        List<Globals.krdb_getResults> drawResultList = KRDB.objKrdb.Get_Results(lt_code);

        List<Globals.krdb_win_struct_detail> Prize = KRDB.objKrdb.Get_Payout_Scheme(lt_code);

        ScratchMainScript.mainScript.historyResultDetails.SetActive(true);
        ScratchMainScript.mainScript.history_ScratchNumberText.text = "Scratch Number: " + scratchNumber;
        // Clears earlier detail rows but keeps the template at child 0.
        ScratchMainScript.DestroyChilds(ScratchMainScript.mainScript.historyResultPrefab.transform.parent, 1);

        for (int i = 0; i < Prize.Count; i++)
        {
            GameObject _tempScrach = Instantiate(ScratchMainScript.mainScript.historyResultPrefab);
            _tempScrach.transform.SetParent(ScratchMainScript.mainScript.historyResultPrefab.transform.parent, false);
            _tempScrach.SetActive(true);
            _tempScrach.transform.SetSiblingIndex(1);

            Text winText = _tempScrach.transform.GetChild(0).GetComponentInChildren<Text>();

            Globals.krdb_win_struct_detail p = Prize[i];
            winText.text = p.win_amt.ToString();

            for (int j = 0; j < drawResultList.Count; j++)
            {
                // Unlike ResultBar, prize_no bytes are compared here as int.
                if (Client.ByteArrayToStructure<int>(Prize[i].prize_no) == Client.ByteArrayToStructure<int>(drawResultList[j].prize_no))
                {
                    GameObject tempReel = Instantiate(_tempScrach.transform.GetChild(1).GetChild(0).gameObject);
                    tempReel.transform.SetParent(_tempScrach.transform.GetChild(1).GetChild(0).parent, false);
                    tempReel.SetActive(true);
                    tempReel.transform.SetSiblingIndex(1);

                    resultNumber = Encoding.ASCII.GetString(drawResultList[j].t_no).TrimStart();

                    // Compares the result with the same number of trailing characters of the
                    // scratch number. For scratch number "123456" and result "56", it compares
                    // "56" with "56" and colours the reel red.
                    if (resultNumber.Equals(scratchNumber.Substring(scratchNumber.Length - resultNumber.Length)))
                    {
                        tempReel.transform.GetComponent<Image>().color = Color.red;
                    }

                    tempReel.transform.GetChild(0).GetComponentInChildren<Text>().text = Encoding.ASCII.GetString(drawResultList[j].t_no).TrimStart();
                }
            }

            // The reel template is destroyed after cloning, so only the matched reels remain.
            Destroy(_tempScrach.transform.GetChild(1).GetChild(0).gameObject);
        }
    }
}
