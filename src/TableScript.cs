using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keno cart table, twin of DerbyTableScript: one RowScript row per entry of
/// KenoMainScript.cartList, kept at the same index in KenoMainScript.rows.
/// </summary>
public class TableScript : MonoBehaviour
{
    public GameObject tableRow;     // Row prefab for one cart entry
    public AudioSource recycle;     // Played when rows are removed
    public Button removeAllButton;  // Empties the whole cart

    /// <summary>
    /// Component References
    /// </summary>
    public static TableScript tableScript;
    public static Transform content;

    // Awake, not Start: KenoMainScript.Start hides the cart window, and rows are added before it is
    // first opened.
    private void Awake()
    {
        tableScript = this;
        content = transform.Find("Viewport").Find("Content");
        removeAllButton.onClick.AddListener(RemoveAll);
        removeAllButton.interactable = false;
    }

    // Adds the current pick with the typed quantity to the cart; the same numbers again only raise
    // the quantity of their row.
    public static bool AddRow()
    {
        MyCart cart;
        if (!KenoMainScript.SetCart(out cart))
        {
            MessageBox.Show("Please select a NUMBER!");
            return false;
        }
        if (cart.myQuantity <= 0)
        {
            MessageBox.Show("The QUANTITY should be more than 0!");
            return false;
        }
        for (int i = 0; i < KenoMainScript.cartList.Count; i++)
        {
            if (cart.myBets.SequenceEqual(KenoMainScript.cartList[i].myBets))
            {
                KenoMainScript.cartList[i] = new MyCart(cart.myBets, KenoMainScript.cartList[i].myQuantity + cart.myQuantity);
                KenoMainScript.PlayCount += cart.myQuantity;
                UpdateRow(i);
                return true;
            }
        }
        KenoMainScript.cartList.Add(cart);
        GameObject obj = Instantiate(tableScript.tableRow);
        obj.transform.SetParent(content, false);
        KenoMainScript.rows.Add(obj.GetComponent<RowScript>());
        obj.GetComponent<RowScript>().bets = cart.myBets;
        KenoMainScript.PlayCount += cart.myQuantity;
        UpdateRow(KenoMainScript.cartList.Count - 1);
        KenoMainScript.counterCart++;
        tableScript.removeAllButton.interactable = true;
        return true;
    }

    // Shows the cart quantity of an entry on its row. PlayCount is left to the caller.
    public static void UpdateRow(int index)
    {
        try
        {
            KenoMainScript.rows[index].quantity = KenoMainScript.cartList[index].myQuantity;
        }
        catch (ArgumentOutOfRangeException e)
        {
            print("Exception:" + e.ParamName);
        }
    }

    // Empties the cart. New lists are assigned, so the list KenoMainScript keeps for last bet is not
    // emptied with it.
    public static void ClearCart()
    {
        KenoMainScript.cartList = new List<MyCart>();
        KenoMainScript.rows = new List<RowScript>();
        for (int i = content.childCount - 1; i >= 0; i--)
        {
            Destroy(content.GetChild(i).gameObject);
        }
        KenoMainScript.PlayCount = 0;
        KenoMainScript.counterCart = 0;
        tableScript.removeAllButton.interactable = false;
    }

    // Locks the cart that was just played: no row can be removed until ClearCart.
    public static void PlayResetFunc()
    {
        tableScript.removeAllButton.interactable = false;
        foreach (RowScript row in KenoMainScript.rows)
        {
            row.removeButton.interactable = false;
        }
    }

    // Same end state as RowScript.RemoveRow when the last row goes.
    private void RemoveAll()
    {
        ClearCart();
        recycle.Play();
        KenoMainScript.mainScript.playButton.interactable = false;
        KenoMainScript.mainScript.m_doubleUp.gameObject.SetActive(false);
        KenoMainScript.mainScript.m_lastBet.gameObject.SetActive(true);
        KenoMainScript.lastBet1 = false;
    }
}
