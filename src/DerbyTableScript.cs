/*
 * Builds the bet table. Static AddRow turns the current selection into a cart entry and either
 * merges it into an entry with the same horses and play option or appends a new entry with a new
 * row under content. UpdateRow keeps DerbyMainScript.TotalQuantity and a row's shown quantity in
 * step with its cart entry. ClearCart empties both lists and destroys every row. Start must run
 * first, since the static methods use the references it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DerbyTableScript : MonoBehaviour
{
    public GameObject tableRow;     // Initializing the GameObject for the Cart bet

    /// <summary>
    /// Component References
    /// </summary>
    public static DerbyTableScript tableScript;
    public static Transform content;
    private static GameObject tableCell;

    private void Start()
    {
        tableScript = this;
        tableCell = tableRow;
        content = transform.Find("Viewport").Find("Content");
    }

    // Function to Add Rows in the Bet Table directly without going to Cart
    public static bool AddRow()
    {
        DerbyMyCart cart;
        // SetCart fills cart from the current selection; when it returns false nothing is added.
        if (DerbyMainScript.SetCart(out cart))
        {
            if (cart.myBets.Length == 0) return false;
            // A match needs the same bet sequence in the same order and the same play option. It
            // adds to that entry instead of making a row, even when the list already holds 10
            // entries.
            for (int i = 0; i < DerbyMainScript.cartList.Count; i++)
            {
                if (cart.myBets.SequenceEqual(DerbyMainScript.cartList[i].myBets) && cart.myplayOption == DerbyMainScript.cartList[i].myplayOption)
                {
                    DerbyMyCart current = DerbyMainScript.cartList[i];
                    // The total follows in UpdateRow, by the row's difference; non-numeric text
                    // throws here.
                    current.myQuantity += int.Parse(DerbyMainScript.mainScript.quantityInputField.text);
                    DerbyMainScript.cartList[i] = current;
                    UpdateRow(i);
                    DerbyMainScript.mainBet = new List<int>();
                    return true;
                }
            }
        }
        else
        {
            return false;
        }
        if (DerbyMainScript.cartList.Count >= 10)
        {
            MessageBox.Show("No More than 10 bets");
            return false;
        }
        DerbyMainScript.cartList.Add(cart);
        try
        {
            GameObject obj = Instantiate(tableCell);
            obj.transform.SetParent(content, false);
            DerbyMainScript.rows.Add(obj.GetComponent<DerbyRowScript>());
            obj.GetComponent<DerbyRowScript>().bets = DerbyMainScript.cartList[DerbyMainScript.cartList.Count - 1].myBets;
            // The new row's Quantity is still 0, so UpdateRow adds the whole quantity to the
            // total: a quantity of 5 raises it by 5.
            UpdateRow(DerbyMainScript.cartList.Count - 1);
            DerbyMainScript.mainBet = new List<int>();
            return true;
        }
        catch (ArgumentException E)
        {
            print(E.Message + "CartWindow Needs to be instantiate first");
            return false;
        }
    }

    // Function to update the Bet based on Cart Change
    public static void UpdateRow(int index)
    {
        try
        {
            // Adds the difference between the cart and row quantities to the total before the row
            // is updated. For example, a row at 5 merged up to 8 raises the total by 3. An index
            // outside either list is only printed.
            DerbyMainScript.TotalQuantity = DerbyMainScript.TotalQuantity + (DerbyMainScript.cartList[index].myQuantity - DerbyMainScript.rows[index].Quantity);
            DerbyMainScript.rows[index].Quantity = DerbyMainScript.cartList[index].myQuantity;
        }

        catch (ArgumentOutOfRangeException e)
        {
            print("Exception:" + e.ParamName);
        }
    }

    // Function to Clear the Cart
    public static void ClearCart()
    {
        if (DerbyMainScript.cartList.Count > 0)
        {
            DerbyMainScript.cartList = new List<DerbyMyCart>();
            DerbyMainScript.rows = new List<DerbyRowScript>();
            // Destroy takes effect at the end of the frame, so childCount and GetChild stay valid
            // while Clear walks from the last child down to index 0.
            tableScript.Clear(content.childCount - 1);
            DerbyMainScript.mainBet = new List<int>();
            DerbyMainScript.TotalQuantity = 0;
        }
    }

    // Recursive function to destroy the Bet
    private void Clear(int rowNumber)
    {
        if (rowNumber >= 0)
        {
            Destroy(content.GetChild(rowNumber).gameObject);
            Clear(--rowNumber);
        }
    }
}
