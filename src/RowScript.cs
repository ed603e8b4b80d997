using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class RowScript : MonoBehaviour
{
    private AudioSource recycle;

    // Bets count in the row
    public int[] bets;

    // How much rounds row will be played
    public int quantity;

    // Texts which shown in each bet area
    public Text[] betsText;

    // Text  which shown how much rounds bets will be played
    public Text quantityText;

    // Remove button in row
    public Button removeButton;

    private void Start()
    {
        // Recycle audio declaration
        recycle = TableScript.tableScript.recycle;

        // When remove button is clicked RemoveRow function works
        removeButton.onClick.AddListener(() => RemoveRow());

        // Each bet send to row area
        for (int i = 0; i < bets.Length; i++)
        {
            // Bets are stored 0-based and shown 1-based, e.g. 4 is shown as 5.
            betsText[i].text = (bets[i] + 1).ToString();
        }
    }

    // Update row area when changes play bets quantity
    private void Update()
    {
        // Refreshed every frame, so quantity changes made elsewhere appear without any call here.
        quantityText.text = quantity.ToString();
    }

    // Remove row from cart
    public void RemoveRow()
    {
        for (int i = 0; i < KenoMainScript.cartList.Count; i++)
        {
            // Check if bets are similar
            if (KenoMainScript.cartList[i].myBets.SequenceEqual(bets))
            {
                // Remove from lists
                KenoMainScript.rows.RemoveAt(i);
                KenoMainScript.cartList.RemoveAt(i);

                // Decrease play bets count
                KenoMainScript.PlayCount -= quantity;

                // Play recycle audio
                recycle.Play();
            }
        }

        // If cart is empty play button become disabled
        if (KenoMainScript.cartList.Count == 0 )
        {
            // With nothing left in the cart, play and remove-all are disabled and last-bet is
            // shown in place of double-up.
            KenoMainScript.mainScript.playButton.interactable = false;
            TableScript.tableScript.removeAllButton.interactable = false;
            KenoMainScript.mainScript.m_doubleUp.gameObject.SetActive(false);
            KenoMainScript.mainScript.m_lastBet.gameObject.SetActive(true);
            KenoMainScript.lastBet1 = false;
        }

        // Destroy this row
        Destroy(gameObject);

        // Destroy takes effect at the end of the frame, so this line still runs.
        KenoMainScript.counterCart--;
    }
}
