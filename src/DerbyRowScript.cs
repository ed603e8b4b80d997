/*
 * A single cart row in the bet table shows a play option, the horses bet on as jersey sprites, a
 * quantity and its amount. DerbyTableScript.AddRow creates the row and sets bets. It adds the row
 * to DerbyMainScript.rows at the same index as its entry in DerbyMainScript.cartList. The Quantity
 * setter refreshes the texts, and the remove button deletes the matching entry from both lists and
 * destroys the row.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DerbyRowScript : MonoBehaviour
{
    /// <summary>
    /// At -1, Start takes the play option from DerbyMainScript.playOptionName; otherwise it takes
    /// it from the cart entry at this index.
    /// </summary>
    public int cartlistindex = -1;                      // Initializing the Index int variable
    public string playOption;                           // Initializing the Play Option String variable
    /// <summary>
    /// Horse indexes into DerbyMainScript.jerseyImages, in the order the play option's slots are
    /// filled.
    /// </summary>
    public int[] bets;                                  // Initializing the Bet array
    public int quantity;                                // Initializing the Quantity int variable

    /// <summary>
    /// UI Components
    /// </summary>
    public Text playOptionText, quantityText, amountText;
    public Button removeButton;
    public Image[] jerseyContainers;


    void Start()
    {
        removeButton.onClick.AddListener(() => { RemoveRow(); });
        playOption = cartlistindex == -1 ? DerbyMainScript.playOptionName : DerbyMainScript.cartList[cartlistindex].myplayOption;
        playOptionText.text = playOption;
        SetJerseyImages();
    }

    public int Quantity
    {
        get
        {
            return quantity;
        }
        set
        {
            quantity = value;
            quantityText.text = quantity.ToString();
            // Amount is quantity times the multiplier; with a multiplier of 10, a quantity of 3
            // shows 30.
            amountText.text = (quantity * DerbyMainScript.betToAmountMuliplier).ToString();
        }
    }

    /// <summary>
    /// Removes this row's own cart entry, the one with its horse numbers and play option (AddRow
    /// merges entries that share both).
    /// </summary>
    public void RemoveRow()
    {
        // Walks backward so RemoveAt does not shift entries still to be checked. Rows and cartList
        // are removed at the same index to keep them aligned, and the total drops by the entry's
        // quantity.
        for (int i = DerbyMainScript.cartList.Count - 1; i >= 0; i--)
            if (DerbyMainScript.cartList[i].myBets.SequenceEqual(bets) && DerbyMainScript.cartList[i].myplayOption == playOption)
            {
                DerbyMainScript.TotalQuantity = DerbyMainScript.TotalQuantity - DerbyMainScript.cartList[i].myQuantity;
                DerbyMainScript.rows.RemoveAt(i);
                DerbyMainScript.cartList.RemoveAt(i);
            }
        // The row's GameObject is destroyed whether or not a matching entry was found.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Fills the three jersey slots, left to right the first, second and third places, from bets.
    /// Slots the play option leaves open get jerseyImages[10], and an unknown option leaves all
    /// sprites unchanged. Example: Split Pair with bets {4, 7} shows sprites 4, 10 and 7.
    /// </summary>
    public void SetJerseyImages()
    {
        switch (playOption)
        {
            case "First Position":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[bets[0]];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[10];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[10];
                break;
            case "Second Position":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[10];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[bets[0]];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[10];
                break;
            case "Front Pair":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[bets[0]];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[bets[1]];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[10];
                break;
            case "Third Position":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[10];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[10];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[bets[0]];
                break;
            case "Split Pair":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[bets[0]];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[10];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[bets[1]];
                break;
            case "Back Pair":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[10];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[bets[0]];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[bets[1]];
                break;
            case "Sequence":
                jerseyContainers[0].sprite = DerbyMainScript.jerseyImages[bets[0]];
                jerseyContainers[1].sprite = DerbyMainScript.jerseyImages[bets[1]];
                jerseyContainers[2].sprite = DerbyMainScript.jerseyImages[bets[2]];
                break;
        }
    }
}
