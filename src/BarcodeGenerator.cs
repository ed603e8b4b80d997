/*
 * Converts transaction-number digit strings to and from scannable barcode strings. Encoding seeds
 * System.Random with the number itself to pick nonzero key digits. encrypt_no2 adds those digits
 * to the number's digits in turn, and the result is wrapped with the key digits. Decoding reads
 * the key back from the wrapper, and non_encrypt_no2 subtracts it. The barcode2 pair uses one key
 * digit at each end, and the barcode pair uses two at each end. The public methods share the
 * static tranByte and barcodeByte buffers, and each call overwrites them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BarcodeGenerator : MonoBehaviour {
	public  Image barcodeImage;
    static byte[] tranByte = new byte[1];
    static byte[] barcodeByte = new byte[1];
    public Button printTicket;
    void Start()
    {
        string barcodeString;

        printTicket.onClick.AddListener(delegate {
            string tranNo= "0898000008";
            GenerateBarcodeString(out barcodeString, tranNo);
        });
	}

    /// <summary>
    /// tranNo must parse as an Int32 because it seeds the key, so a larger number throws before
    /// anything is encoded.
    /// </summary>
    public static void GenerateBarcodeString(out string barcodeString, string tranNo)
    {
        tranByte = System.Text.ASCIIEncoding.ASCII.GetBytes(tranNo);

        encrypt_barcode2(out barcodeByte, tranByte);
        barcodeString = System.Text.ASCIIEncoding.ASCII.GetString(barcodeByte);
        print(tranNo+"Encrypted   :" + barcodeString);
    }
    public static void GenerateTranString(out string tranNo, string barcodeString)
    {
        barcodeByte = System.Text.ASCIIEncoding.ASCII.GetBytes(barcodeString);
        decrypt_barcode2(out tranByte, barcodeByte);
        tranNo = System.Text.ASCIIEncoding.ASCII.GetString(tranByte);
    }
    public static void GenerateTranString_15Digit(out string tranNo, string barcodeString)
    {
        barcodeByte = System.Text.ASCIIEncoding.ASCII.GetBytes(barcodeString);
        decrypt_barcode(out tranByte, barcodeByte);
        tranNo = System.Text.ASCIIEncoding.ASCII.GetString(tranByte);
    }
    /// <summary>
    /// Adds each source digit's low nibble to the current key digit and writes the sum as '0'-'9'
    /// for 0-9 or 'B'-'J' for 10-18. For example, '7' with key '5' gives 12, and 12 + 0x38 is 'D'.
    /// The key index wraps when it reaches a zero byte, so ecode needs that terminator.
    /// </summary>
    static int encrypt_no2(out byte[] d,byte[] s,byte[] ecode)
	{
		d = new byte[s.Length];
		int i = 0,j = 0;

		for (i=0; i<s.Length; i++)
		{
			if (ecode[j]==0) j = 0;
			d[i] = (byte)((s[i]&0x0F)+(ecode[j]&0x0F));
			if (d[i]>9) d[i] += 0x38; else d[i] += 0x30;
			j++;
		}
		return i;
	}

	static void non_encrypt_no2(out byte[] d,byte[] s,byte[] ecode)
	{
		int i,j;
		d = new byte[s.Length];
		for (i=j=0; i<s.Length; i++)
		{
			if (ecode[j]==0) j = 0;
			// Reverses encrypt_no2: letters map back to 10-18 ('D' gives 12), then subtracting the
			// key digit and ORing 0x30 restores the ASCII digit ('7').
			if (s[i]>=0x41) d[i] = (byte)(s[i] - 0x41 + 9);
			else d[i] = (byte)(s[i]-0x30);

			d[i] = (byte)((d[i]-(ecode[j]&0x0F))|0x30);
			j++;
		}
	}

   static void encrypt_barcode(out byte[] d,byte[] s)
	{
		int i,j,k;
		byte[] ecode = new byte[10];
		byte[] ss = new byte[20];

		System.Random r = new System.Random(Int32.Parse(System.Text.ASCIIEncoding.ASCII.GetString(s)));

		for (i=0; i<4; i++)
		{
			while((j=r.Next()%10)==0);
			ecode[i] = (byte)(j+0x30);

		}
		ecode[i] = 0x00;
		k = s.Length;

		d = new byte[2+k+2];

		k = encrypt_no2(out ss,s,ecode); // here s = tranno
        
        Array.Copy(ecode, d, 2);
        Array.Copy(ss, 0, d, 2, k);
        Array.Copy(ecode, 2, d, k+2, 2);

    }

    static void decrypt_barcode(out byte[] d,byte[] s)
	{
		byte[] ecode = new byte[10];
		d = new byte[1];
		int i = s.Length-4;
		byte[] ss = new byte[i];

        Array.Copy(s, ecode, 2);
        Array.Copy(s, i + 2, ecode, 2, 2);
        Array.Copy(s, 2, ss, 0, i);

        non_encrypt_no2(out d, ss, ecode);

	}

    static void encrypt_barcode2(out byte[] d, byte[] s)
    {
        int i, j, k;
        byte[] ecode = new byte[10];
        byte[] ss = new byte[20];

        System.Random r = new System.Random(Int32.Parse(System.Text.ASCIIEncoding.ASCII.GetString(s)));

        // Zero is skipped, so each key digit is 1-9 and shifts every digit it is added to.
        for (i = 0; i < 2; i++)
        {
            while ((j = r.Next() % 10) == 0) ;
            ecode[i] = (byte)(j + 0x30);

        }
        ecode[i] = 0x00;
        k = s.Length;

        d = new byte[2 + k];

        k = encrypt_no2(out ss, s, ecode); // here s = tranno

        // The layout is key[0], then the encoded digits, then key[1], so a 10-digit number becomes
        // 12 characters.
        Array.Copy(ecode, d, 1);
        Array.Copy(ss, 0, d, 1, k);
        Array.Copy(ecode, 1, d, k + 1, 1);

    }

    static void decrypt_barcode2(out byte[] d, byte[] s)
    {
        byte[] ecode = new byte[10];
        d = new byte[1];
        // The first and last characters are the key and everything between is the encoded body. A
        // fresh zero-filled ecode supplies the wrap terminator.
        int i = s.Length - 2;
        byte[] ss = new byte[i];

        Array.Copy(s, ecode, 1);
        Array.Copy(s, i + 1, ecode, 1, 1);
        Array.Copy(s, 1, ss, 0, i);

        non_encrypt_no2(out d, ss, ecode);

    }

}
