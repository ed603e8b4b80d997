/*
 * Handles the ticket side of the client: local printing, claim, reprint, cancel and
 * keep-alive/message requests. Outgoing requests pack a small byte payload and pass it to
 * WriteData with a command code. Reply handlers read ResultBuffer, update Globals balances and
 * show a MessageBox. Printing writes ticket text to a temp file named from server time and runs an
 * external printer executable on it, logging progress into Globals.RAWDATA, which drarolia then
 * writes to disk.
 */
using Drarolia.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Runtime.InteropServices;
using System.Linq;


public partial class Client : UnityEngine.MonoBehaviour
{
    #region LocalPrint
    /// <summary>
    /// Joins the lines with no separator and sends them to the Unity log instead of a printer.
    /// </summary>
    private void TestBarcodePrint(List<string> contents)
    {
        string myStr = "";
        foreach (string s in contents)
        {
            myStr = myStr + s;
        }
        UnityEngine.Debug.Log(myStr);
    }

    private void BarcodePrint(List<string> contents)
    {
        string savePath = Application.persistentDataPath + "/Ticket";

        // A send_count of 1 means a new purchase; any other value is treated as a reprint.
        if (ResultData.send_count == 1) { MessageBox.Show("Buy successful"); }
        else { MessageBox.Show("Reprint Ticket"); }

        Drarolia.Utils.FileUtil.WriteDefaultValues(contents, savePath);

        // The trailing space separates the executable path from the "/RAW" argument when the two
        // are joined below.
        string prName = Application.dataPath + "/DOSPrinter/DOSPrinter.exe ";

        string source = Application.persistentDataPath.Replace("/", "\\") + "\\Ticket";
        string target = Path.GetTempPath();
        // The temp file name is server seconds followed by the millisecond, e.g. seconds 1000 and
        // millisecond 7 give "\10007".
        string name = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        File.Copy(source, target + name);
        UnityEngine.Debug.Log(target + name);

        string prRouteImg = "/RAW " + target + name;
        string filename = prName.Replace("/", "\\");
        UnityEngine.Debug.Log(filename);
        UnityEngine.Debug.Log(prRouteImg);

        // Gives one command line, "<exe path> /RAW <temp file>", which ExecuteCommandSync runs.
        string args = filename + prRouteImg;
        UnityEngine.Debug.Log(args);
        PrintUtil.ExecuteCommandSync(args);
    }
    #endregion
    #region Print

    /// <summary>
    /// Writes printstr to a temp file and passes that file and Printdata to Printer.exe. Each step
    /// is appended to Globals.RAWDATA, and the whole log is saved by drarolia at the end. When
    /// fromReport is true, the purchase or reprint message is skipped.
    /// </summary>
    public void CallPrintExe(string Printdata, StringBuilder printstr, bool fromReport)
    {
        UnityEngine.Debug.Log("Printe Enter");

        string source;
        string pathString;
        string exePath;
        string DirPath;
        if (!fromReport)
        {
            if (ResultData.send_count == 1) { MessageBox.Show("Buy successful"); Globals.RAWDATA += "Buy successful..... \n"; }
            else { MessageBox.Show("Reprint Ticket"); Globals.RAWDATA += "Reprint......\n"; }
        }
        source = Path.GetTempPath();

        Globals.RAWDATA = Globals.RAWDATA + "Temp path is     " + source + "   ........\n";

        // Same naming scheme as BarcodePrint: Unix seconds of server time, then the millisecond.
        pathString = "\\" + GetN_Sec().ToString() + Globals.GetServerTime().Millisecond.ToString();
        Globals.RAWDATA = Globals.RAWDATA + " FIle name is    " + pathString + "   ........\n";

        DirPath = source + pathString;

        Globals.RAWDATA = Globals.RAWDATA + "Dir path is     " + DirPath + "   ........\n";
        Globals.RAWDATA = Globals.RAWDATA + "Get Current Directory     " + Directory.GetCurrentDirectory() + "   ........\n";
        exePath = Application.dataPath + "/Printer.exe";

        Globals.RAWDATA = Globals.RAWDATA + " pATH--------------     " + exePath + "   ........\n";

        UnityEngine.Debug.Log("Application Path1 ------" + exePath);
        if (File.Exists(exePath) == true)
        {
            Globals.RAWDATA = Globals.RAWDATA + "Exe found   ........\n";
            UnityEngine.Debug.Log("PRinter  found ------" + exePath);
        }
        else
        {
            print("persistentDataPath " + Application.persistentDataPath);
            print("DataPath " + Application.dataPath);
            print("Get CurentDir " + exePath);


            Globals.RAWDATA = Globals.RAWDATA + exePath + "      Exe  not found   ........\n";
        }

        Globals.RAWDATA = Globals.RAWDATA + "<<---- pATH--------------     " + Application.persistentDataPath + "   ........\n";

        print(printstr);
        // The printer gets one argument of three caret-separated fields: the fixed tag, the
        // caller's data and the path of the file written below.
        Printdata = "GWINP^" + Printdata + "^" + DirPath;

        StreamWriter w = new StreamWriter(DirPath, false);
        Globals.RAWDATA = Globals.RAWDATA + "Data Write ........\n";

        w.Flush();

        string newstr = printstr.ToString();
        // Runs of dashes in the ticket text mark line breaks. Empty pieces are dropped, so
        // consecutive separators do not produce blank lines.
        string[] newstr2 = newstr.Split(new string[] { "--", "----" }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int d = 0; d < newstr2.Length; d++)
        {
            w.WriteLine(newstr2[d]);
        }

        Globals.RAWDATA = Globals.RAWDATA + "Data Write Complete........";

        UnityEngine.Debug.Log(Printdata);

        // The file is closed before the printer process starts, so the process sees the complete
        // ticket.
        w.Close();

        try
        {
            if (File.Exists(exePath) == true)
            {
                Globals.RAWDATA += "exits file......\n";
            }
            else
            {
                Globals.RAWDATA += "not exits file......\n";
            }

            ProcessStartInfo myProcessStartInfo = new ProcessStartInfo(exePath, Printdata);

            myProcessStartInfo.RedirectStandardOutput = true;
            myProcessStartInfo.UseShellExecute = false;
            myProcessStartInfo.CreateNoWindow = true;

            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();

            myProcess.StartInfo = myProcessStartInfo;
            bool started = myProcess.Start();

            if (started)
            {
                Globals.RAWDATA += "process start......\n";
            }
            else
            {
                Globals.RAWDATA += "process not start......\n";
            }

            // Standard output is read to the end before WaitForExit. With a redirected pipe,
            // waiting first can hang if the child fills the output buffer.
            myProcess.StandardOutput.ReadToEnd();
            myProcess.WaitForExit();
            Globals.RAWDATA += "process end...... \n";

        }
        catch (Exception ex)
        {
            // Only failures from starting or waiting on the process are caught here. The message
            // is kept in the log instead of being rethrown.
            Globals.RAWDATA = Globals.RAWDATA + "process in catch...... \n" + ex.Message.ToString();
        }


        drarolia(Globals.RAWDATA);
    }

    /// <summary>
    /// Overwrites LOGING.txt under dataPath with the given text, using the class fields logPath and
    /// w.
    /// </summary>
    public void drarolia(string da)
    {
        logPath = Application.dataPath + "/LOGING.txt";

        w = new System.IO.StreamWriter(logPath, false);
        w.WriteLine(da);
        w.Close();
    }

    #endregion

    /// <summary>
    /// Seconds since 1970-01-01 of the server clock, cast to uint.
    /// </summary>
    uint GetN_Sec()
    {
        return (uint)(Globals.GetServerTime() - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    #region Claim

    /// <summary>
    /// The payload is only the 4-byte server number, in BitConverter's machine byte order.
    /// </summary>
    public void WinningClaimRequest(uint srvNo)
    {
        byte[] arr = new byte[4];
        arr = BitConverter.GetBytes(srvNo);
        WriteData(arr, (ushort)4, SER_CLAIM);
    }
    #endregion

    #region Reprint
    /// <summary>
    /// 6-byte payload: a short 128 in bytes 0–1, then the serial number in bytes 2–5. p ends at 6
    /// and is used as the length.
    /// </summary>
    public void ReprintTicketRequest(int sr_no)
    {
        byte[] arr = new byte[6];
        int p = 0;
        int Sr_no = sr_no;
        Array.Copy(BitConverter.GetBytes((short)128), 0, arr, p, 2);
        p = p + 2;
        Array.Copy(BitConverter.GetBytes(Sr_no), 0, arr, p, 4);
        p = p + 4;
        WriteData(arr, (ushort)p, SER_REPRINT);
    }

    public void LastResult()
    {
        // The first two bytes of the reply hold a count, and zero means no last coupon.
        ushort kextrancounter = BitConverter.ToUInt16(ResultBuffer, 0);
        if (kextrancounter <= 0) { MessageBox.Show("Last Coupon Not Found  ....."); }
    }
    #endregion

    #region "Winning Result"
    public void WinningAmountClaim()
    {
        int offset = 0;
        string PwtWins = "";

        crwinning_reshdr2 ResultPwtDATa;
        // The reply starts with a crwinning_reshdr2 struct. offset then moves past it to any
        // trailing data.
        ResultPwtDATa = ByteArrayToStructure<crwinning_reshdr2>(ResultBuffer.Skip(offset).ToArray());
        offset = offset + Marshal.SizeOf(ResultPwtDATa);

        // A srv_trno of -1 marks an error reply, with the code in errorno1.
        if (ResultPwtDATa.srv_trno == -1)
        {
            UnityEngine.Debug.Log(ResultPwtDATa.errorno1.ToString() + "   ///   " + Convert.ToInt32(ResultPwtDATa.errorno1).ToString());

            int errorc = 0;

            // Values above 127 are read as signed bytes, e.g. 255 gives -1 and 200 gives -56.
            if (ResultPwtDATa.errorno1 > 127)
            {
                errorc = ResultPwtDATa.errorno1 - 256;
            }
            else
            {
                errorc = ResultPwtDATa.errorno1;
            }

            Globals.Server_Error = get_sale_error(errorc);

            if (errorc == PWT_CLAIMED)
            {
                // For an already-claimed ticket, a 4-byte time value follows the struct. It is
                // converted with NsecToDT to show when the claim was made.
                DateTime dateDay = Globals.NsecToDT(BitConverter.ToUInt32(ResultBuffer.ToArray(), offset));

                PwtWins = PwtWins + ResultPwtDATa.Amt.ToString() + "  On " + ResultPwtDATa.srv_trno1.ToString() + "\n on Date:" + dateDay.ToString("dd/MM/yyyy") + " at " + dateDay.ToString("HH:mm:ss");

                MessageBox.Show("Ticket Already Redeem Amount  " + PwtWins);
            }
            else
            {
                MessageBox.Show(Globals.Server_Error);
            }
        }
        else
        {
            if (ResultPwtDATa.Amt > 0)
            {
                MessageBox.Show("Winning Amount Is " + ResultPwtDATa.Amt.ToString());
                // The winning amount lowers tran_bal. When interactable, UserMoney is recomputed
                // as MaxDebitBalance minus that balance.
                Globals.tran_bal = Globals.tran_bal - Globals.get2Decimal(ResultPwtDATa.Amt);
                if (Globals.boolInteractable)
                {
                    Globals.UserMoney = Globals.get2Decimal(Globals.MaxDebitBalance - Globals.get2Decimal(Globals.tran_bal));
                }
            }
            else
            {
                MessageBox.Show("No Gain ! Better Luck Next Time !!");
            }
        }
    }

    #endregion

    #region Cancel
    public void CancelTranRequest()
    {
        // Sends no payload bytes: the length is 0 even though a BUFFSIZE1 buffer is passed.
        byte[] arr = new byte[BUFFSIZE1];
        WriteData(arr, (ushort)0, SER_CANCEL);
    }

    /// <summary>
    /// The reply is a 2-byte count, then one 12-byte entry per draw: a 4-byte draw number and an
    /// 8-byte amount. Positive amounts are refunds and are summed. Among the others, the lowest is
    /// kept as a status code.
    /// </summary>
    public void canCelTicketHandler()
    {
        int offset = 0;
        double amt = 0;
        double camt = 0, sale_conf_status = 0;
        Int16 kextrancounter = BitConverter.ToInt16(ResultBuffer, 0);
        offset = 2;

        // With no transaction number, the leading count is read as an error code.
        if (ResultData.srv_trno == 0)
        {
            Globals.Server_Error = get_sale_error(kextrancounter);
            MessageBox.Show(Globals.Server_Error);
            return;
        }

        for (int i = 0; i < kextrancounter; i++)
        {

            int draw_num = BitConverter.ToInt32(ResultBuffer, offset);
            offset = offset + 4;
            amt = BitConverter.ToDouble(ResultBuffer, offset);

            // Example: amounts 50, -3 and 20 give camt 70 and sale_conf_status -3. Status stays 0
            // if no amount is negative.
            if (amt > 0)
            {
                camt = camt + amt;
            }
            else if (sale_conf_status > amt)
            {
                sale_conf_status = amt;
            }
            offset = offset + 8;
        }

        // Nothing refunded means a full failure, reported from the most negative status.
        if (camt == 0)
        {
            if (sale_conf_status == CANNOT_CANCEL)
            {
                Globals.Server_Error = "Ticket Cannot Cancel .... !! ";
            }
            else
            {
                Globals.Server_Error = get_sale_error(Convert.ToInt32(sale_conf_status));
            }
            MessageBox.Show(Globals.Server_Error);
            return;
        }

        Globals.tran_bal = Globals.tran_bal - Globals.get2Decimal(camt);
        if (Globals.boolInteractable) { Globals.UserMoney = Globals.get2Decimal(Globals.MaxDebitBalance - Globals.get2Decimal(Globals.tran_bal)); }
        // Some refund together with a CANNOT_CANCEL status means only some draws were cancelled.
        if (sale_conf_status == CANNOT_CANCEL)
        {
            MessageBox.Show("Partially Ticket Succesfully Cancel.");
        }
        else
        {
            MessageBox.Show("Ticket Succesfully Cancel.");
        }
    }
    #endregion

    #region NULL and Messages

    /// <summary>
    /// Command 15 with an empty payload. The return value is the connection flag as it stands after
    /// the write.
    /// </summary>
    public bool Send_Null_Request()
    {
        WriteData(null, (ushort)0, (ushort)15);
        return boolConnected;
    }
    public void Msg_Req()
    {
        WriteData(null, (ushort)0, SER_MESSAGE);
    }
    #endregion
}
