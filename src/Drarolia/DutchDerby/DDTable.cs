/*
 * Drives a 100-cell bet grid where each cell is also fed by ten column fields (HorizontalIP) and
 * ten row fields (VerticalIP). Cell edits arrive from DDTableElement through the static actions
 * wired in OnEnable. Every write lands in DDBetTable through TableCalculation, which re-sums the
 * whole array into DDGameManager.TOTALPLAY. The toggle handlers set the static mode flags
 * (Isfamily1, Isfamily2, IsOdd, IsEven), and the cell and validation scripts read them to decide
 * how one entry spreads and which cells stay interactable. Each bulk rewrite of cell text is
 * wrapped in TableUnderProcessing so the cells' own change handlers ignore it.
 */
using Drarolia.Unity.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Drarolia.DutchDerby
{   
    public class DDTable : MonoBehaviour
    {
        /// <summary>
        /// Placeholder letters per block of ten cells: cell i shows Table_IPArray[i / 10] followed
        /// by its two-digit number, so ten letters cover exactly 100 cells.
        /// </summary>
        public static char[] Table_IPArray = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J' };

        #region System Variables
        /// <summary>
        /// Bet per cell, indexed like Table_IP. TableCalculation sums the whole array, so a cell
        /// set back to 0 drops out of the total.
        /// </summary>
        public static int[] DDBetTable = new int[100];
        /// <summary>
        /// Set while this class rewrites cell text. DDTableElement returns early from its handlers
        /// while it is true, so a programmatic write is not routed back here as a new user bet.
        /// </summary>
        public static bool TableUnderProcessing = false;
        public static bool IsFamilyOn = false;
        /// <summary>
        /// The four mode flags are set by the toggle handlers below, and each handler clears the
        /// other three when it turns its own flag on.
        /// </summary>
        public static bool Isfamily1 = false;
        public static bool Isfamily2 = false;
        public static bool IsOdd = false;
        public static bool IsEven = false;

        /// <summary>
        /// Grid cells in index order. Awake, the row and column fills and the family fills all
        /// address a cell as row * 10 + column.
        /// </summary>
        [SerializeField]
        TMP_InputField[] Table_IP;
        /// <summary>
        /// One field per column: CallFromHorizontalElement adds HorizontalIP[c] to every cell c, c
        /// + 10, c + 20 and so on.
        /// </summary>
        [SerializeField]
        TMP_InputField[] HorizontalIP;
        /// <summary>
        /// One field per row: VerticalIP[r] feeds cells r * 10 through r * 10 + 9.
        /// </summary>
        [SerializeField]
        TMP_InputField[] VerticalIP;
        #endregion

        #region Actions Init

        /// <summary>
        /// Static hubs raised by the cell and input scripts. They reach whichever DDTable is
        /// enabled through the subscriptions made in OnEnable.
        /// </summary>
        public static Action OnClear;
        public static Action<int, int> OnTableCalculation;
        public static Action<int, int> OnHorizontalTableElementCall;
        public static Action<int, int> OnVerticalTableElementCall;
        public static Action<int, int> OnFamilyCall;
        public static Action<bool> OnHandVOnOff;
        public static Action<int, int> OnFamily1Call;
        public static Action<int> OnFamily2Call;
        public static Action<int, int> OnLuckyPickCall;
        public static Action OnResetHighlightIp;
        public static Action ResetIPTotalBetValue;
        #endregion

        #region Unity Overide
        /// <summary>
        /// Each subscription here is removed in OnDisable, so a disabled table stops receiving cell
        /// events.
        /// </summary>
        private void OnEnable()
        {
            OnClear += ResetTableAndIP;
            OnTableCalculation += TableCalculation;
            OnHorizontalTableElementCall += CallFromHorizontalElement;
            OnVerticalTableElementCall += CallFromVerticalElement;
            OnHandVOnOff += ResetHorizontalAndVerticalIP;
            OnFamily1Call += Setfamily1;
            OnFamily2Call += Setfamily2;
            Globals.GetLuckyPick += SetLuckyPick;
        }
        private void OnDisable()
        {
            OnClear -= ResetTableAndIP;
            OnTableCalculation -= TableCalculation;
            OnHorizontalTableElementCall -= CallFromHorizontalElement;
            OnVerticalTableElementCall -= CallFromVerticalElement;
            OnFamilyCall -= CallFromFamilyToggle;
            OnHandVOnOff -= ResetHorizontalAndVerticalIP;
            OnFamily1Call -= Setfamily1;
            OnFamily2Call -= Setfamily2;
            Globals.GetLuckyPick -= SetLuckyPick;

        }
        /// <summary>
        /// Names every cell "00" to "99" (i = 7 gives "07"), and DDTableElement.Start parses that
        /// name back into its TableNumber, so the order of Table_IP defines each cell's number.
        /// Char plus string concatenates, so i = 37 shows the placeholder "D37".
        /// </summary>
        private void Awake()
        {
            for (int i = 0; i < Table_IP.Length; i++)
            {
                Table_IP[i].gameObject.name = i.ToString("00");
                Table_IP[i].placeholder.GetComponent<TMP_Text>().text = Table_IPArray[i / 10] + i.ToString("00");

            }
        }

        void Start()
        {
            FristIPBlink();
        }
        #endregion

        #region Family Buttons
        /// <summary>
        /// In family-1 mode one entry spreads to a computed group of cells, so the row and column
        /// fields are locked while the mode is on. Turning it off re-enables every cell, repaints
        /// empty cells BetOff, unlocks the row and column fields and moves focus back to the grid.
        /// </summary>
        public void Family1Clicked(Toggle t)
        {
            if (t.isOn)
            {
                Isfamily1 = true;
                Isfamily2 = false;
                IsEven = false;
                IsOdd = false;
                DDGameManager.instance.familyToggleOnOff(0);
                ResetHorizontalAndVerticalIP(false);
            }
            else
            {
                Isfamily1 = false;
                ResetHighLightBet();
                ResetHorizontalAndVerticalIP(true);
                if (IsOdd) { Table_IP[1].Select(); Table_IP[1].ActivateInputField(); }
                else { Table_IP[0].Select(); Table_IP[0].ActivateInputField(); }

            }
            print("From 1 " + Isfamily1.ToString() + Isfamily2.ToString());
        }

        /// <summary>
        /// Family-2 mode limits the grid to the fixed Globals.Family2 cells, locks the row and
        /// column fields and focuses cell 0.
        /// </summary>
        public void Family2Clicked(Toggle t)
        {
            if (t.isOn)
            {
                Isfamily1 = false;
                Isfamily2 = true;
                IsEven = false;
                IsOdd = false;
                DDGameManager.instance.familyToggleOnOff(1);
                ActivateFimily2();
                ResetHorizontalAndVerticalIP(false);
                Table_IP[0].Select(); Table_IP[0].ActivateInputField();
            }
            else
            {
                Isfamily2 = false;
                ResetHighLightBet();
                ResetHorizontalAndVerticalIP(true);
                Table_IP[0].Select(); Table_IP[0].ActivateInputField();
            }
            print("From 2 " + Isfamily1.ToString() + Isfamily2.ToString());
        }

        /// <summary>
        /// ResetHighLightBet runs first in both branches so the previous mode's disabled cells are
        /// enabled again before the odd pattern is applied. Odd mode focuses cell 1, the first odd
        /// index.
        /// </summary>
        public void OddCliked(Toggle t)
        {
            ResetHighLightBet();
            if (t.isOn)
            {
                IsOdd = true;
                IsEven = false;
                Isfamily1 = false;
                Isfamily2 = false;
                DDGameManager.instance.familyToggleOnOff(2);
                Table_IP[1].Select(); Table_IP[1].ActivateInputField();
                ActiveOddSeries();
            }
            else
            {
                IsOdd = false;
                ResetHorizontalAndVerticalIP(true);
                Table_IP[0].Select();
                Table_IP[0].ActivateInputField();
            }

        }
        /// <summary>
        /// Mirror of OddCliked for even cells. When the toggle turns off, focus goes to cell 1 only
        /// if odd mode is still on.
        /// </summary>
        public void EvenCliked(Toggle t)
        {
            ResetHighLightBet();
            if (t.isOn)
            {
                IsOdd = false;
                IsEven = true;
                Isfamily1 = false;
                Isfamily2 = false;
                DDGameManager.instance.familyToggleOnOff(3);
                ActiveEvenSeries();
                Table_IP[0].Select(); Table_IP[0].ActivateInputField();

            }
            else
            {
                IsEven = false;
                ResetHorizontalAndVerticalIP(true);
                if (!IsOdd) { Table_IP[0].Select(); Table_IP[0].ActivateInputField(); }
                else { Table_IP[1].Select(); Table_IP[1].ActivateInputField(); }

            }

        }
        #endregion

        #region Family Inits

        /// <summary>
        /// Walks all cells while j advances through the Globals.Family2 list in step, so that list
        /// must be ascending and inside Table_IP. Listed cells are highlighted, or shown BetOn if
        /// they already hold a bet, and every other cell is made non-interactable.
        /// </summary>
        void ActivateFimily2()
        {
            TableUnderProcessing = true;
            List<int> indexes = Globals.Family2();
            var j = 0;
            for (int i = 0; i < Table_IP.Length; i++)
            {
                if (i == indexes[j])
                {
                    if (Table_IP[i].text == "")
                        Table_IP[i].GetComponent<Image>().color = Colour.BetHighlighted;
                    else Table_IP[i].GetComponent<Image>().color = Colour.BetOn;
                    j++;
                }
                else
                {
                    Table_IP[i].interactable = false;
                }
            }
            TableUnderProcessing = false;

        }
        /// <summary>
        /// Handles a family-1 entry. Globals.Family1 gives the cell group for _tableNumber, old
        /// highlights are cleared, and every cell in the group gets the same text, colour and
        /// DDBetTable entry. A value of 0 leaves the cells empty but highlighted, so the group
        /// stays visible with nothing bet.
        /// </summary>
        void Setfamily1(int _tableNumber, int _tableValue)
        {
            TableUnderProcessing = true;
            int index, value;

            var X1_Y1_Y2 = Globals.Family1(_tableNumber);
            ResetHighLightBet();
            for (var k = 0; k < X1_Y1_Y2.Count; k++)
            {
                print(X1_Y1_Y2[k] + " " + _tableValue);
                index = X1_Y1_Y2[k];
                value = (_tableValue != 0 ? _tableValue : 0);
                if (_tableValue == 0)
                    Table_IP[index].GetComponent<Image>().color = Colour.BetHighlighted;
                else
                    Table_IP[index].GetComponent<Image>().color = Colour.BetOn;
                Table_IP[index].text = (value == 0 ? "" : value.ToString());
                TableCalculation(index, value);
            }

            TableUnderProcessing = false;
        }

        /// <summary>
        /// Same fill as Setfamily1 over the fixed Family2 list. It does not reset highlights first,
        /// because ActivateFimily2 has already limited the grid to those cells.
        /// </summary>
        void Setfamily2(int _tableValue)
        {
            TableUnderProcessing = true;
            int index, value;

            var X1_Y1_Y2 = Globals.Family2();
            for (var k = 0; k < X1_Y1_Y2.Count; k++)
            {
                index = X1_Y1_Y2[k];
                value = (_tableValue != 0 ? _tableValue : 0);
                Table_IP[index].text = (value == 0 ? "" : value.ToString());
                TableCalculation(index, value);
                if (Table_IP[index].text == "")
                    Table_IP[index].GetComponent<Image>().color = Colour.BetHighlighted;
                else
                    Table_IP[index].GetComponent<Image>().color = Colour.BetOn;


            }

            TableUnderProcessing = false;
        }

        /// <summary>
        /// Because row * 10 is always even, a cell's parity equals its column's parity. The odd
        /// column fields therefore cover exactly the odd cells, while every row field mixes both
        /// parities, so HorizontalIPOnoff(1) leaves only odd column fields usable and locks all row
        /// fields.
        /// </summary>
        void ActiveOddSeries()
        {
            ResetHighLightBet();
            HorizontalIPOnoff(1);
            for (var i = 0; i < Table_IP.Length; i++)
            {
                if (i % 2 == 1)
                {
                    if (Table_IP[i].text == "")
                        Table_IP[i].GetComponent<Image>().color = Colour.BetHighlighted;
                    else
                        Table_IP[i].GetComponent<Image>().color = Colour.BetOn;
                }
                else
                {
                    Table_IP[i].interactable = false;
                }
            }
        }

        void ActiveEvenSeries()
        {
            ResetHighLightBet();
            HorizontalIPOnoff(0);
            for (var i = 0; i < Table_IP.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (Table_IP[i].text == "")
                        Table_IP[i].GetComponent<Image>().color = Colour.BetHighlighted;
                    else
                        Table_IP[i].GetComponent<Image>().color = Colour.BetOn;

                }
                else
                {
                    Table_IP[i].interactable = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes only the field text and leaves TableUnderProcessing false. The value-change
        /// handler on each DDTableElement is what turns each written amount into a DDBetTable
        /// entry.
        /// </summary>
        public void SetLuckyPick(List<int> bets, int Amt)
        {

            for (var i = 0; i < bets.Count; i++)
            {
                print(bets[i] + "  " + Amt);
                Table_IP[bets[i]].text = Amt.ToString();
            }

        }

        #region Table Calculation and Clear
        /// <summary>
        /// Rebuilds the total by summing all 100 entries instead of keeping a running sum, so
        /// overwriting a cell counts only its last value: 5 then 8 adds 8.
        /// </summary>
        public void TableCalculation(int _tableIndex, int _tableValue)
        {
            int totalValue = 0;

            DDBetTable[_tableIndex] = _tableValue;
            for (int i = 0; i < DDBetTable.Length; i++)
            {
                totalValue += DDBetTable[i];
            }

            DDGameManager.TOTALPLAY = totalValue;

        }

        /// <summary>
        /// Column fill, where _tableIndex is the column c. Row i gets cell c + 10 * i with the
        /// value VerticalIP[i] + _horizontalIPValue, so column 3 set to 5 with row 2 holding 4
        /// writes 9 into cell 23. A zero sum empties the cell, which stays highlighted only in
        /// odd/even mode.
        /// </summary>
        void CallFromHorizontalElement(int _tableIndex, int _horizontalIPValue)
        {
            TableUnderProcessing = true;
            var verticalTableIndex = _tableIndex;
            int verticalIPValue = 0;
            for (int i = 0; i < 10; i++)
            {
                verticalIPValue = GetValueFormIP(VerticalIP[i]);
                int value = (verticalIPValue != 0 ? verticalIPValue : 0) + (_horizontalIPValue != 0 ? _horizontalIPValue : 0);
                Table_IP[verticalTableIndex].text = (value == 0 ? "" : value.ToString());
                TableCalculation(verticalTableIndex, value);
                if (value == 0)
                {
                    if (IsOdd || IsEven)
                        Table_IP[verticalTableIndex].GetComponent<Image>().color = Colour.BetHighlighted;
                    else Table_IP[verticalTableIndex].GetComponent<Image>().color = Colour.BetOff;
                }
                else
                    Table_IP[verticalTableIndex].GetComponent<Image>().color = Colour.BetOn;
                verticalTableIndex += 10;
            }

            TableUnderProcessing = false;
        }

        /// <summary>
        /// Row fill: cells r * 10 through r * 10 + 9 get HorizontalIP[c] + _verticalIPValue.
        /// Whichever field was edited last, each cell then equals its row field plus its column
        /// field; row 4 set to 2 with column 7 holding 3 writes 5 into cell 47.
        /// </summary>
        void CallFromVerticalElement(int _tableIndex, int _verticalIPValue)
        {
            TableUnderProcessing = true;
            var horizontalTableIndex = _tableIndex * 10;
            int horizontalIPValue = 0;
            for (int i = 0; i < 10; i++)
            {
                horizontalIPValue = GetValueFormIP(HorizontalIP[i]);
                int value = (horizontalIPValue != 0 ? horizontalIPValue : 0) + (_verticalIPValue != 0 ? _verticalIPValue : 0);
                Table_IP[horizontalTableIndex].text = (value == 0 ? "" : value.ToString());
                TableCalculation(horizontalTableIndex, value);
                if (value == 0)
                {
                    Table_IP[horizontalTableIndex].GetComponent<Image>().color = Colour.BetOff;
                }
                else
                    Table_IP[horizontalTableIndex].GetComponent<Image>().color = Colour.BetOn;
                horizontalTableIndex++;
            }

            TableUnderProcessing = false;
        }

        /// <summary>
        /// Empty text counts as 0. Any other text goes through int.Parse, which throws on text that
        /// is not an integer.
        /// </summary>
        int GetValueFormIP(TMP_InputField ip)
        {
            return ip.text != "" ? int.Parse(ip.text) : 0;
        }


        /// <summary>
        /// Builds an entry's group from its tens digit t and units digit u, pairing digits with
        /// their partner (digit + 5) % 10 and adding each two-digit pair in both orders while
        /// skipping duplicates. Cell 23 gives c1 = 3, v = 7, c2 = 8 and the cells 23, 32, 78, 87,
        /// 28, 82, 73, 37. When the digits are equal or five apart, as in 22 or 27, only 22, 77, 27
        /// and 72 result.
        /// </summary>
        void CallFromFamilyToggle(int _tableIndex, int _tableValue)
        {
            TableUnderProcessing = true;
            var _tableNumber = _tableIndex / 10;
            var v = _tableIndex % 10;
            int c1, c2, index;
            string s = "";
            if ((System.Math.Abs(_tableNumber - v) == 5))
            {
                c1 = _tableNumber;
                c2 = v;
            }
            else
            {
                if (_tableNumber == v)
                {
                    c1 = _tableNumber;
                    v = c2 = (_tableNumber + 5) % 10;
                }
                else
                {
                    c1 = v;
                    v = (_tableNumber + 5) % 10;
                    c2 = (c1 + 5) % 10;
                }
            }
            var X1_Y1_Y2 = new List<int>();

            s = _tableNumber.ToString() + c1.ToString();
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));
            // Reversing the two digits gives the mirrored cell, and int.Parse turns a leading zero
            // such as "05" into cell 5.
            s = new string(s.ToCharArray().Reverse().ToArray());
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));

            s = v.ToString() + c2.ToString();
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));
            s = new string(s.ToCharArray().Reverse().ToArray());
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));

            s = _tableNumber.ToString() + c2.ToString();
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));
            s = new string(s.ToCharArray().Reverse().ToArray());
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));

            s = v.ToString() + c1.ToString();
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));
            s = new string(s.ToCharArray().Reverse().ToArray());
            if (!X1_Y1_Y2.Contains(int.Parse(s)))
                X1_Y1_Y2.Add(int.Parse(s));


            for (var k = 0; k < X1_Y1_Y2.Count; k++)
            {
                print(X1_Y1_Y2[k] + " " + _tableValue);

                index = X1_Y1_Y2[k];
                var value = (_tableValue != 0 ? _tableValue : 0);
                Table_IP[index].text = (value == 0 ? "" : value.ToString());
                TableCalculation(index, value);

            }
            TableUnderProcessing = false;
        }

        #endregion

        #region Extra Functions
        void ResetHorizontalAndVerticalIP(bool b)
        {
            for (var i = 0; i < 10; i++)
            {
                HorizontalIP[i].interactable = b;
                VerticalIP[i].interactable = b;
            }
        }

        /// <summary>
        /// Remender picks the column parity: 1 keeps the odd-numbered column fields usable, 0 the
        /// even ones, and all row fields are locked. The loop indexes VerticalIP by the
        /// HorizontalIP count, so both arrays must be at least that long.
        /// </summary>
        void HorizontalIPOnoff(int Remender)
        {
            for (var i = 0; i < HorizontalIP.Length; i++)
            {
                if (i % 2 == Remender) HorizontalIP[i].interactable = true;
                else
                    HorizontalIP[i].interactable = false;
                VerticalIP[i].interactable = false;

            }
        }

        /// <summary>
        /// Clears every cell, the row and column fields and DDBetTable inside one
        /// TableUnderProcessing span, so no cell handler re-posts the empty text. TOTALPLAY is
        /// zeroed directly because nothing here passes through TableCalculation. Afterwards the
        /// active mode's highlight and focus are applied again, or cell 0 is highlighted when no
        /// mode is on.
        /// </summary>
        public void ResetTableAndIP()
        {
            TableUnderProcessing = true;
            for (int i = 0; i < Table_IP.Length; i++)
            {
                // Only the first ten passes clear a row and column field, since there are ten of
                // each.
                if (i < 10)
                {
                    HorizontalIP[i].text = "";
                    VerticalIP[i].text = "";
                }

                // Only cells that held text are repainted BetOff. An empty highlighted cell keeps
                // its colour until the mode repaint below.
                if (Table_IP[i].text != "")
                {
                    Table_IP[i].GetComponent<Image>().color = Colour.BetOff;
                }
                Table_IP[i].text = "";
                DDBetTable[i] = 0;


            }
            ResetIPTotalBetValue();
            DDGameManager.TOTALPLAY = 0;
            TableUnderProcessing = false;

            if (Isfamily2)
            {
                ActivateFimily2();
                Table_IP[0].Select();
                Table_IP[0].ActivateInputField();
            }
            else if (IsEven)
            {
                ActiveEvenSeries();
                Table_IP[0].Select();
                Table_IP[0].ActivateInputField();
            }
            else if (IsOdd)
            {
                ActiveOddSeries();
                Table_IP[1].Select();
                Table_IP[1].ActivateInputField();
            }

            if (!Isfamily1 && !Isfamily2 && !IsOdd && !IsEven)
                FristIPBlink();
        }

        /// <summary>
        /// Re-enables every cell and turns empty cells BetOff while filled cells keep BetOn. This
        /// undoes a mode's disabled and highlighted pattern without hiding placed bets.
        /// </summary>
        void ResetHighLightBet()
        {
            for (int i = 0; i < Table_IP.Length; i++)
            {
                if (!Table_IP[i].interactable)
                    Table_IP[i].interactable = true;
                if (Table_IP[i].text == "")
                    Table_IP[i].GetComponent<Image>().color = Colour.BetOff;
            }
        }

        public void FristIPBlink()
        {
            Table_IP[0].Select();
            Table_IP[0].ActivateInputField();
            Table_IP[0].GetComponent<Image>().color = Colour.BetHighlighted;
        }

        #endregion
    }


}
