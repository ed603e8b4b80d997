/*
 * Turns scanned or typed barcode text into a winning-claim request. Both value-changed handlers
 * uppercase the text, tint the field and drop a leading N. Once enough characters arrive, they
 * decode the text with BarcodeGenerator and send the number to
 * Client.clientObj.WinningClaimRequest, clearing the field on success. FixedUpdate focuses the
 * field when F8 or N is pressed.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BarcodeScanning : MonoBehaviour
{
    TMP_InputField BarcodeInputFiled;

    // Use this for initialization
    void Start()
    {
        BarcodeInputFiled = GetComponent<TMP_InputField>();
    }

    public void BarcodeInputOnValueChanged(TMP_InputField input)
    {
        // While the 15-digit flag is set, this handler does nothing and input is left to
        // BarcodeInputOnValueChanged_15Digit.
        if (Globals.IsBarCoodeBool_15digit) return;

        // These flags return to false only at the end of the method; the early returns below leave
        // them true.
        GameController.KEYBOARD_FOR_NAVAGATON = GameController.SUB_GAME_NAVGATION = true;

        if (BarcodeInputFiled.text != "")
        {
            BarcodeInputFiled.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            BarcodeInputFiled.GetComponent<Image>( ).color = new Color(255, 255, 255, 255);
        }

        input.text = input.text.ToString().ToUpper();

        // A leading N is cleared; N is also one of the keys FixedUpdate uses to focus this field.
        if (input.text != "" && input.text[0] == 'N')
        {
            input.text = "";
            return;
        }

        // Decoding waits for at least 11 characters. Text that isn't cleared is decoded again on
        // every further change.
        if (input.text.Length < 11)
            return;
        string tranNo = "";
        string barcodeString = input.text.Substring(0);
        // A barcode that fails to decode, or whose number does not parse as uint, is printed and
        // left in the field.
        try
        {
            BarcodeGenerator.GenerateTranString(out tranNo, barcodeString);
            Client.clientObj.WinningClaimRequest(uint.Parse(tranNo));
            Debug.Log("tranNo:" + tranNo + " =============");
            input.text = "";
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        GameController.KEYBOARD_FOR_NAVAGATON = GameController.SUB_GAME_NAVGATION = false;
    }

    void FixedUpdate()
    {
        if (Input.GetKeyDown(KeyCode.F8) || Input.GetKeyDown(KeyCode.N))
        {
            // Focusing is skipped while Globals.IsReserPasswardCanvasChek is true.
            if (Globals.IsReserPasswardCanvasChek == false)
            {
                EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
                BarcodeInputFiled.OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }
    }

    public void Onselect()
    {
        if (BarcodeInputFiled.text != "")
        {
            BarcodeInputFiled.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            BarcodeInputFiled.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
    }
    public void Deselect()
    {
        if (BarcodeInputFiled.text != "")
        {
            BarcodeInputFiled.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            BarcodeInputFiled.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }
    }

    public void BarcodeInputOnValueChanged_15Digit(TMP_InputField input)
    {
        GameController.KEYBOARD_FOR_NAVAGATON = GameController.SUB_GAME_NAVGATION = true;

        if (input.text != "")
        {
            input.GetComponent<Image>().color = new Color(0, 251, 255, 255);
        }
        else
        {
            input.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        input.text = input.text.ToString().ToUpper();
        print(input.text);

        if (input.text != "" && input.text[0] == 'N')
        {
            input.text = "";
            return;
        }

        // The 15-digit variant waits for 13 characters and decodes with the four-key format.
        if (input.text.Length < 13)
            return;

        string tranNo = "";
        string barcodeString = input.text.Substring(0);
        try
        {
            BarcodeGenerator.GenerateTranString_15Digit(out tranNo, barcodeString);
            Client.clientObj.WinningClaimRequest(uint.Parse(tranNo));
            Debug.Log("tranNo:" + tranNo + " =============");
            input.text = "";
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        GameController.KEYBOARD_FOR_NAVAGATON = GameController.SUB_GAME_NAVGATION = false;
    }
}
