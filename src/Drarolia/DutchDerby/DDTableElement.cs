/*
 * Handles one grid cell's input field, taking its TableNumber from the object name DDTable.Awake
 * assigns. Each edit or selection is forwarded to DDTable's static actions, which decide whether
 * it becomes a single bet or a group fill.
 */
using Drarolia.Unity.Graphics;
using System;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Drarolia.DutchDerby
{
    public class DDTableElement : MonoBehaviour
    {
        [SerializeField]
        int TableNumber;
        [SerializeField]
        int TableBet;
        [SerializeField]
        TMP_InputField TMP_InputField;

        #region Unity Overide
        void Start()
        {
            TMP_InputField = GetComponent<TMP_InputField>();
            TableNumber = int.Parse(this.gameObject.name);
            TMP_InputField.onValueChanged.AddListener((string s) => { ValueChanged(); });
            TMP_InputField.onSelect.AddListener((string s) => { Onselect(); });
            TMP_InputField.onDeselect.AddListener((string s) => { ondeselect(); });

        }

        private void OnEnable()
        {
            DDTable.ResetIPTotalBetValue += TotalBetClear;
        }

        private void OnDisable()
        {
            DDTable.ResetIPTotalBetValue -= TotalBetClear;
        }
        #endregion

        #region Actions 
        private void TotalBetClear()
        {

        }
        #endregion
        #region Table Calculation
        public void ValueChanged()
        {
            // Skips changes caused by DDTable writing cell text, so a bulk fill is not posted back
            // cell by cell.
            if (DDTable.TableUnderProcessing) return;

            if (TMP_InputField.text != "")
                TMP_InputField.image.color = Colour.BetOn;
            else TMP_InputField.image.color = Colour.BetHighlighted;

            // Empty text counts as a bet of 0, which removes this cell from the total.
            TableBet = TMP_InputField.text != "" ? int.Parse(TMP_InputField.text) : 0;


            // In family-1 mode both OnFamily1Call and OnTableCalculation run, because the else
            // below pairs only with the family-2 test.
            if (DDTable.Isfamily1) DDTable.OnFamily1Call(TableNumber, TableBet);


            if (DDTable.Isfamily2) DDTable.OnFamily2Call(TableBet);
            else DDTable.OnTableCalculation(TableNumber, TableBet);
        }

        bool CheckInputfieldHavingNoZero(string inputString)
        {
            var f = false;
            if (int.Parse(TMP_InputField.text) == 0)
            {
                TMP_InputField.text = "";
                f = true;
            }
            return f;
        }

        /// <summary>
        /// Selecting a cell in a family mode posts its current value again. In family 1 this moves
        /// the highlighted group to the partners of the newly focused cell.
        /// </summary>
        public void Onselect()
        {
            if (DDTable.TableUnderProcessing) return;
            TableBet = TMP_InputField.text != "" ? int.Parse(TMP_InputField.text) : 0;

            if (!DDTable.IsOdd && !DDTable.IsEven)
            {
                if (TMP_InputField.text != "")
                    TMP_InputField.image.color = Colour.BetOn;
                else
                    TMP_InputField.image.color = Colour.BetHighlighted;
            }

            if (DDTable.Isfamily1) DDTable.OnFamily1Call(TableNumber, TableBet);
            if (DDTable.Isfamily2) DDTable.OnFamily2Call(TableBet);

        }

        public void ondeselect()
        {
            // TableBet is refreshed before the processing check, unlike in Onselect. Outside
            // odd/even mode an empty cell goes BetOff on leaving instead of keeping its highlight.
            TableBet = TMP_InputField.text != "" ? int.Parse(TMP_InputField.text) : 0;
            if (DDTable.TableUnderProcessing) return;

            if (!DDTable.IsOdd && !DDTable.IsEven)
            {
                if (TMP_InputField.text != "")
                {
                    TMP_InputField.image.color = Colour.BetOn;
                }
                else
                {
                    TMP_InputField.image.color = Colour.BetOff;
                }
            }
        }

        #endregion
    }
}
