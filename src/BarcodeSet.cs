/*
 * Passes the stored barcode string to the shared ticket object's clipboard copy.
 */
using UnityEngine;

public class BarcodeSet : MonoBehaviour
{
    public string BarcodeText = "";
    public void CopyBarcodeText()
    {
        SPOTPrivouesTicket._priveticket.CopyClipBoard(BarcodeText);
    }
}
