using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

/*
 * Game-server transport: connect and login, frame writer, non-blocking reader and dispatcher, and
 * the packet records. The record server (KRDB.cs) uses the same framing.
 *
 * Frame (both ways): a 12-byte header, then len data bytes. All numbers are little-endian.
 *   u16 tran_type @0, u16 len @2, u8 iscontinue @4, 3 zero bytes @5, i32 encrypt @8.
 *   Header bytes 0-7 are sent as (b + k[i % 4]) & 0xFF and data byte l as (d + k[l % 4]) & 0xFF,
 *   where k = the 4 bytes of encrypt. Bytes 8-11 carry the key in clear, and encrypt 0 means plain.
 *   The client uses UTC epoch seconds as its key, like KRDB.
 *   A server message longer than one frame goes out as several frames of the same tran_type.
 *   Each frame but the last has iscontinue 1, and the reader joins their data.
 * Every server message's data begins with ser_reshdr (6 B) {i32 srv_trno, i16 send_count}, which
 * goes to ResultData. The rest of the data is the body. Status codes are the negative codes of
 * get_sale_error; a request other than 1 or 15 before login gets srv_trno INVALID_LOGIN.
 *
 * tran  dir  request data                              reply (ResultData; body)
 *   1   c>s  Globals.login_str (189 B, as KRDB's)      srv_trno 0 = ok / code; ser_login_res
 *   2   c>s  old pw[8], new pw[8] ('0'-padded)         srv_trno 0 = ok / code; no body
 *   3   c>s  lt_code[6], i16 level                     srv_trno 0 = ok / code; no body
 *   4   c>s  none (report link)                        ASCII text appended to Globals.ReportLink
 *  14   c>s  i16 128, i32 srv_trno (-1 = last ticket)  as 128, send_count = print count (2 = first
 *                                                      copy, 3+ not printed); or srv_trno 0,
 *                                                      body u16 0 (no ticket: LastResult)
 *  15   c>s  none (keep-alive)                         no reply
 * 128   c>s  sale_header, then per draw sale_details1  srv_trno = ticket no. > 0, or a code;
 *            followed by its ndetl bets: sale_details2 send_count 1; body: sale_result_header,
 *            (3+4 for R and K, 5 for X)                per draw sale_result_header1 and its
 *                                                      sale_result_detail(s), each followed by
 *                                                      ndetl sale_result_detail2 (R and K numbers)
 *            In each sale_result_detail, match_pattern is the bet as sent. For R and K it is the
 *            count of numbers instead ("2   "), and the numbers follow as sale_result_detail2 "07  ".
 *            slno is the bet as sent, except C, P, E and 4, whose first (kind) digit is one higher
 *            ("2473" gives "3473"). For X, fno is the scratch number that the server picks.
 * 167   c>s  none (last ticket of this outlet)         srv_trno = ticket no. or 0; body i16 n,
 *                                                      then n x {i32 draw time HHMMSS, double
 *                                                      refund, or -3 = drawn, cannot cancel};
 *                                                      when srv_trno 0, the i16 is the code
 * 177   c>s  u32 srv_trno                              body crwinning_reshdr2 (srv_trno -1 =
 *                                                      refused, code in errorno1; Amt 0 = no win),
 *                                                      then u32 claim time (epoch s) when
 *                                                      errorno1 is PWT_CLAIMED
 * 186   c>s  none                                      ASCII message text (Globals._msgInfo)
 * 200   s>c  unasked: one draw result                  body broadcast_reshdr + ndetl ser_drresult_dtls
 *
 * Times are the server's local clock as seconds since 1970-01-01 (no time zone), as in KRDB.
 */
public partial class Client : MonoBehaviour
{
    public static Client clientObj;

    public const int BUFFSIZE1 = 60000;             // sale packet buffer; a frame holds at most 65535
    private const int HDRSIZE = 12;

    private const ushort SER_LOGIN = 1;
    private const ushort SER_PASSWD = 2;
    private const ushort SER_PLAYER_LEVEL = 3;
    private const ushort SER_BROWSER = 4;
    private const ushort SER_REPRINT = 14;
    private const ushort SER_SALE = 128;
    private const ushort SER_CANCEL = 167;
    private const ushort SER_CLAIM = 177;
    private const ushort SER_MESSAGE = 186;
    private const ushort SER_RESULT = 200;

    // Status codes (negative), shared with the server.
    private const int TRAN_FAILED = -1;
    private const int NO_BALANCE = -2;
    private const int CANNOT_CANCEL = -3;
    private const int INVALID_DRAWTIME = -4;
    private const int TIME_MISMATCH = -5;
    private const int PWT_CLAIMED = -6;
    private const int INVALID_TICKET = -7;
    private const int RESULT_PENDING = -8;
    private const int NO_TICKET = -10;
    private const int INVALID_LOGIN = -11;
    private const int INVALID_GAME = -12;
    private const int INVALID_LEVEL = -13;
    private const int TICKET_CANCELLED = -14;
    private const int INVALID_REQUEST = -15;

    public int trans_id;
    public bool boolConnected;
    private bool blockresult;
    private string lttype = "";
    private string drtype = "";

    private ser_reshdr ResultData;
    private byte[] ResultBuffer = new byte[0];
    private byte[] GameResultBuffer = new byte[0];

    private string logPath;
    private StreamWriter w;

    private TcpClient clientSocket;
    private NetworkStream serverStream;
    private byte[] rxBuf = new byte[0];   // bytes received and not yet taken as frames
    private byte[] rxData;                // data of a message whose frames are still coming
    private Queue<Tuple<ser_reshdr, byte[]>> heldResults = new Queue<Tuple<ser_reshdr, byte[]>>();

    private void Awake()
    {
        clientObj = this;
    }

    #region Connection

    /// <summary>
    /// Connects to Globals.IP:ServerPort and logs in with the user name and password. On success it
    /// sets machine, UserType, TempCh, changePasswd and the server clock.
    /// </summary>
    public bool ConnectToServer()
    {
        try
        {
            ServerDisconnect();
            clientSocket = new TcpClient();
            clientSocket.Connect(Globals.IP, Globals.ServerPort);
            serverStream = clientSocket.GetStream();
            boolConnected = true;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            Globals.Server_Error = "Server Connection Failed!!";
            boolConnected = false;
            return false;
        }

        Globals.login_str login = new Globals.login_str();
        login.outlet_id = Globals.machine;
        login.usr_id = PadBytes(Globals.UserName, 15, ' ');
        login.usr_pw = PadBytes(Globals.UserPassword, 8, '0');
        login.hwadr = PadBytes(SystemInfo_Util.GetUniqeSystemNumber(), 12, ' ');
        login.Login_Type = (byte)Globals.socketList[Globals.m_gameIndex].LogIn_Type;
        // Spaces, with the first 5 version characters at 75-79 and a 0 at the end, as in KRDB.
        login.Info = PadBytes(new string(' ', 75) + Globals.GameVersion.PadRight(5).Substring(0, 5), 151, ' ');
        login.Info[150] = 0;
        byte[] arr = StructureToByteArray(login);
        WriteData(arr, (ushort)arr.Length, SER_LOGIN);

        byte[] body;
        if (!WaitReply(SER_LOGIN, out body))
        {
            ServerDisconnect();
            return false;
        }
        if (ResultData.srv_trno != 0)
        {
            Globals.Server_Error = get_sale_error(ResultData.srv_trno);
            MessageBox.Show(Globals.Server_Error);
            ServerDisconnect();
            return false;
        }
        ser_login_res res = ByteArrayToStructure<ser_login_res>(body);
        Globals.machine = res.outlet_id;
        Globals.UserType = res.user_type;
        Globals.TempCh = (char)res.temp_ch;
        Globals.changePasswd = res.chg_passwd != 0;
        // GetServerTime adds this many seconds to the local clock.
        Globals.ServerTimeDiff = (int)Math.Round((FromUnixTime(res.srv_time) - DateTime.Now).TotalSeconds);
        return true;
    }

    public void ServerDisconnect()
    {
        boolConnected = false;
        rxBuf = new byte[0];
        rxData = null;
        heldResults.Clear();
        try
        {
            if (serverStream != null) serverStream.Close();
            if (clientSocket != null) clientSocket.Close();
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        serverStream = null;
        clientSocket = null;
    }

    /// <summary>
    /// Polled every frame by ServerData. Handles at most one server message without blocking, and
    /// returns whether the server link is up. Result broadcasts wait while a result is shown
    /// (Globals.BroadcastReceiverOn false) and then come in the order received.
    /// </summary>
    public bool CheckData()
    {
        byte[] body;
        if (Globals.BroadcastReceiverOn && heldResults.Count > 0)
        {
            Tuple<ser_reshdr, byte[]> held = heldResults.Dequeue();
            ResultData = held.Item1;
            TryDispatch(SER_RESULT, held.Item2);
            return boolConnected;
        }
        ushort tran = ReadMessage(false, out body);
        if (tran != 0)
            Handle(tran, body);
        return boolConnected;
    }

    private void Handle(ushort tran, byte[] body)
    {
        if (tran == SER_RESULT && (!Globals.BroadcastReceiverOn || heldResults.Count > 0))
            heldResults.Enqueue(Tuple.Create(ResultData, body));
        else
            TryDispatch(tran, body);
    }

    private void TryDispatch(ushort tran, byte[] body)
    {
        try
        {
            Dispatch(tran, body);
        }
        catch (Exception e)
        {
            Debug.Log("Server message " + tran + ": " + e.Message + "\n" + e.StackTrace);
        }
    }

    private void Dispatch(ushort tran, byte[] body)
    {
        switch (tran)
        {
            case SER_SALE:
                GameResultBuffer = body;
                SubmitDataResponseHandler();
                break;
            case SER_REPRINT:
                if (ResultData.srv_trno > 0)
                {
                    GameResultBuffer = body;
                    SubmitDataResponseHandler();
                }
                else
                {
                    ResultBuffer = body;
                    LastResult();
                }
                break;
            case SER_CLAIM:
                ResultBuffer = body;
                WinningAmountClaim();
                break;
            case SER_CANCEL:
                ResultBuffer = body;
                canCelTicketHandler();
                break;
            case SER_RESULT:
                ResultBuffer = body;
                BroadcastResultHandler();
                break;
            case SER_MESSAGE:
                Globals._msgInfo = Encoding.ASCII.GetString(body).TrimEnd('\0', ' ');
                break;
            case SER_PASSWD:
                if (ResultData.srv_trno == 0)
                {
                    Globals.changePasswd = false;
                    Globals.PasswordResetSucessfuly = true;
                    Globals.ispasssetReq = true;
                }
                else
                {
                    Globals.Server_Error = get_sale_error(ResultData.srv_trno);
                    MessageBox.Show(Globals.Server_Error);
                }
                break;
            case SER_BROWSER:
                Application.OpenURL(Globals.ReportLink + Encoding.ASCII.GetString(body).TrimEnd('\0', ' '));
                break;
            default:
                Debug.Log("Unhandled server message " + tran);
                break;
        }
    }

    #endregion

    #region Requests

    /// <summary>
    /// Sends the current game's code and Globals.currentGameLevel, and waits for the server's answer.
    /// On refusal Globals.Server_Error holds the reason.
    /// </summary>
    public bool Set_Player_Level_Request()
    {
        byte[] arr = new byte[8];
        Array.Copy(Globals.GameList[Globals.CurrentGameNumber].lt_code, arr, 6);
        Array.Copy(BitConverter.GetBytes((short)Globals.currentGameLevel), 0, arr, 6, 2);
        WriteData(arr, (ushort)arr.Length, SER_PLAYER_LEVEL);

        byte[] body;
        if (!WaitReply(SER_PLAYER_LEVEL, out body))
            return false;
        if (ResultData.srv_trno != 0)
        {
            Globals.Server_Error = get_sale_error(ResultData.srv_trno);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Asks for a password change. The reply comes through CheckData and sets
    /// PasswordResetSucessfuly and ispasssetReq.
    /// </summary>
    public void Resetpassword(string oldPw, string newPw)
    {
        if (newPw.Length == 0 || newPw.Length > 8)
        {
            MessageBox.Show("Password must be 1 to 8 characters");
            return;
        }
        byte[] arr = new byte[16];
        PadBytes(oldPw, 8, '0').CopyTo(arr, 0);
        PadBytes(newPw, 8, '0').CopyTo(arr, 8);
        WriteData(arr, (ushort)arr.Length, SER_PASSWD);
    }

    public void setbrowserReq()
    {
        WriteData(null, (ushort)0, SER_BROWSER);
    }

    #endregion

    #region Framing

    /// <summary>
    /// Sends one frame. data may be null when size is 0.
    /// </summary>
    public void WriteData(byte[] data, ushort size, ushort trantype)
    {
        NullRequest.counterTime = 0;
        try
        {
            byte[] frame = new byte[HDRSIZE + size];
            int encrypt = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            Array.Copy(BitConverter.GetBytes(trantype), 0, frame, 0, 2);
            Array.Copy(BitConverter.GetBytes(size), 0, frame, 2, 2);
            Array.Copy(BitConverter.GetBytes(encrypt), 0, frame, 8, 4);
            if (size > 0)
                Array.Copy(data, 0, frame, HDRSIZE, size);
            Cipher(frame, 1);
            serverStream.Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            Globals.Server_Error = "Server Disconnected!!";
            boolConnected = false;
        }
    }

    /// <summary>
    /// Adds (dir 1) or takes off (dir -1) the key in a whole frame. Header bytes 0-7 use key
    /// byte i % 4, and data byte l uses key byte l % 4.
    /// </summary>
    private static void Cipher(byte[] frame, int dir)
    {
        byte[] k = new byte[] { frame[8], frame[9], frame[10], frame[11] };
        for (int i = 0; i < 8; i++)
            frame[i] = (byte)(frame[i] + dir * k[i % 4]);
        for (int l = 0; l < frame.Length - HDRSIZE; l++)
            frame[HDRSIZE + l] = (byte)(frame[HDRSIZE + l] + dir * k[l % 4]);
    }

    /// <summary>
    /// Takes one complete server message, sets ResultData and returns its tran type with the body.
    /// Returns 0 if none is complete: at once when wait is false, otherwise after 10 s or when the
    /// link drops.
    /// </summary>
    private ushort ReadMessage(bool wait, out byte[] body)
    {
        body = null;
        DateTime until = DateTime.Now.AddSeconds(10);
        while (true)
        {
            while (rxBuf.Length >= HDRSIZE)
            {
                // len is header bytes 2-3, keyed with key bytes 2-3 (frame bytes 10-11).
                int len = (byte)(rxBuf[2] - rxBuf[10]) | ((byte)(rxBuf[3] - rxBuf[11]) << 8);
                if (rxBuf.Length < HDRSIZE + len)
                    break;
                byte[] frame = rxBuf.Take(HDRSIZE + len).ToArray();
                rxBuf = rxBuf.Skip(HDRSIZE + len).ToArray();
                Cipher(frame, -1);
                byte[] part = frame.Skip(HDRSIZE).ToArray();
                rxData = rxData == null ? part : rxData.Concat(part).ToArray();
                if (frame[4] == 1)
                    continue;

                byte[] msg = rxData;
                rxData = null;
                if (msg.Length < Marshal.SizeOf<ser_reshdr>())
                    msg = msg.Concat(new byte[Marshal.SizeOf<ser_reshdr>()]).ToArray();
                ResultData = ByteArrayToStructure<ser_reshdr>(msg);
                body = msg.Skip(Marshal.SizeOf<ser_reshdr>()).ToArray();
                return BitConverter.ToUInt16(frame, 0);
            }
            if (!Receive(wait ? 100000 : 0) && (!wait || !boolConnected || DateTime.Now > until))
                return 0;
        }
    }

    /// <summary>
    /// Appends what the socket holds to rxBuf, waiting up to waitMicros. Returns false when
    /// nothing came. A closed link clears boolConnected.
    /// </summary>
    private bool Receive(int waitMicros)
    {
        if (clientSocket == null || !boolConnected)
            return false;
        try
        {
            if (!clientSocket.Client.Poll(waitMicros, SelectMode.SelectRead))
                return false;
            byte[] tmp = new byte[Math.Max(clientSocket.Available, 1)];
            int n = serverStream.Read(tmp, 0, tmp.Length);
            if (n <= 0)
            {
                Globals.Server_Error = "Server Disconnected!!";
                boolConnected = false;
                return false;
            }
            rxBuf = rxBuf.Concat(tmp.Take(n)).ToArray();
            return true;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            Globals.Server_Error = "Server Disconnected!!";
            boolConnected = false;
            return false;
        }
    }

    /// <summary>
    /// Waits for the reply of type tran. Messages of other types that come first are handled as
    /// CheckData would.
    /// </summary>
    private bool WaitReply(ushort tran, out byte[] body)
    {
        ushort got;
        while ((got = ReadMessage(true, out body)) != 0)
        {
            if (got == tran)
                return true;
            Handle(got, body);
        }
        if (boolConnected)
            Globals.Server_Error = "Server Not Responding!!";
        return false;
    }

    public static T ByteArrayToStructure<T>(byte[] bytes)
    {
        GCHandle _pinnedBytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        T _temp = (T)Marshal.PtrToStructure(_pinnedBytes.AddrOfPinnedObject(), typeof(T));
        _pinnedBytes.Free();
        return _temp;
    }

    byte[] StructureToByteArray(object obj)
    {
        int len = Marshal.SizeOf(obj);
        byte[] arr = new byte[len];
        IntPtr ptr = Marshal.AllocHGlobal(len);
        Marshal.StructureToPtr(obj, ptr, true);
        Marshal.Copy(ptr, arr, 0, len);
        Marshal.FreeHGlobal(ptr);
        return arr;
    }

    // ASCII of s filled up to n with pad. Longer text gives n zero bytes, as KRDB's login does.
    private static byte[] PadBytes(string s, int n, char pad)
    {
        byte[] arr = new byte[n];
        if (s.Length <= n)
            Encoding.ASCII.GetBytes(s.PadRight(n, pad)).CopyTo(arr, 0);
        return arr;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// "HHMMSS" bytes to "HH:MM:SS".
    /// </summary>
    string Get_HDR_Time(byte[] arr)
    {
        int j = 0;
        string default_date = "";
        for (int i = 0; i < 6; i++)
        {
            default_date += Convert.ToChar(arr[i]).ToString();
            j++;
            if (j % 2 == 0 && i < 5)
            {
                default_date += ":";
            }
        }
        return default_date;
    }

    /// <summary>
    /// A Globals.b_date to "dd/MM/yyyy".
    /// </summary>
    string Get_HDR_Date(byte[] arr)
    {
        Globals.b_date d = ByteArrayToStructure<Globals.b_date>(arr);
        return d.day.ToString("00") + "/" + d.month.ToString("00") + "/" + d.year.ToString("0000");
    }

    public DateTime FromUnixTime(int secs)
    {
        return new DateTime(1970, 1, 1).AddSeconds(secs);
    }

    private string get_sale_error(int code)
    {
        switch (code)
        {
            case TRAN_FAILED: return "Transaction Failed !!";
            case NO_BALANCE: return "Insufficient Balance !!";
            case CANNOT_CANCEL: return "Ticket Cannot Cancel .... !! ";
            case INVALID_DRAWTIME: return "Draw Time Over !!";
            case TIME_MISMATCH: return "Terminal Time Mismatch, Application Will Close !!";
            case PWT_CLAIMED: return "Ticket Already Claimed !!";
            case INVALID_TICKET: return "Invalid Ticket !!";
            case RESULT_PENDING: return "Result Not Declared Yet !!";
            case NO_TICKET: return "No Ticket Found !!";
            case INVALID_LOGIN: return "Invalid User Id Or Password !!";
            case INVALID_GAME: return "Invalid Game !!";
            case INVALID_LEVEL: return "Invalid Level !!";
            case TICKET_CANCELLED: return "Ticket Is Cancelled !!";
            case INVALID_REQUEST: return "Invalid Request !!";
        }
        return "Server Error " + code + " !!";
    }

    /// <summary>
    /// Demo users (UserType 1) have no record-server sale list, so each roulette bet of the sale
    /// reply is added to RouletteManager.RouletteBets here.
    /// </summary>
    private void WriteSaleResult(byte[] buf, byte ltType)
    {
        if (ltType != (byte)'R')
            return;
        int pos = 0;
        sale_result_header hdr = ByteArrayToStructure<sale_result_header>(buf);
        pos += Marshal.SizeOf(hdr);
        for (int j = 0; j < hdr.ndetl; j++)
        {
            sale_result_header1 hrd = ByteArrayToStructure<sale_result_header1>(buf.Skip(pos).ToArray());
            pos += Marshal.SizeOf(hrd);
            for (int k = 0; k < hrd.sale_ndetl; k++)
            {
                sale_result_detail dtl = ByteArrayToStructure<sale_result_detail>(buf.Skip(pos).ToArray());
                pos += Marshal.SizeOf(dtl);
                int[] nums = new int[dtl.ndetl];
                for (int l = 0; l < dtl.ndetl; l++)
                {
                    sale_result_detail2 no = ByteArrayToStructure<sale_result_detail2>(buf.Skip(pos).ToArray());
                    pos += Marshal.SizeOf(no);
                    nums[l] = Convert.ToInt32(Encoding.ASCII.GetString(no.slno).Trim());
                }
                int index = RouletteManager.roulette_index(dtl.ndetl, nums);
                if (dtl.qty > 0 && index >= 0 && index < RouletteManager.RouletteBets.Length)
                    RouletteManager.RouletteBets[index] += dtl.qty;
            }
        }
    }

    private IEnumerator ApplicationQuitForce()
    {
        MessageBox.Show(get_sale_error(TIME_MISMATCH));
        yield return new WaitForSeconds(5f);
        ServerDisconnect();
        Globals.isLoggedIn = false;
        Application.Quit();
    }

    #endregion

    #region Packets

    // Header of every server message (ResultData).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ser_reshdr
    {
        public Int32 srv_trno;
        public Int16 send_count;
    }

    // Login reply body, 9 bytes.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ser_login_res
    {
        public UInt16 outlet_id;
        public byte user_type;      // 0 real, 1 demo
        public byte temp_ch;        // 'R' prints tickets
        public byte chg_passwd;     // 1: the password must be changed first
        public Int32 srv_time;      // server clock, seconds since 1970
    }

    // Sale request, 10 bytes: oletid @0, date @2 (b_date), isavail @6, istimer @7, ndetl @8.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_header
    {
        public UInt16 oletid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] date;
        public byte isavail;
        public byte istimer;
        public Int16 ndetl;                 // number of sale_details1 records
    }

    // One draw of the sale, 14 bytes: lt_code @0, dr_time "HHMMSS" (6 spaces = current draw) @6,
    // ndetl @12 (bets that follow).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_details1
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] dr_time;
        public Int16 ndetl;
    }

    // One pattern bet, 12 bytes: match_pattern @0, slno @4, qty @8.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_details2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] match_pattern;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
        public Int32 qty;
    }

    // One number bet (R, K), 5 bytes, followed by nballs sale_details4.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_details3
    {
        public byte nballs;
        public Int32 qty;
    }

    // One number of a sale_details3 bet, e.g. "07  ".
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_details4
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] no1;
    }

    // One scratch bet (X), 16 bytes: slno @0, no @4, qty @12.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_details5
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] no;
        public Int32 qty;
    }

    // Sale reply, 14 bytes: ndetl @0 (draws), date @2 (b_date), tranamt @6 (MaxDebitBalance
    // minus the balance after the sale).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_result_header
    {
        public Int16 ndetl;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] date;
        public double tranamt;
    }

    // One draw of the sale reply, 13 bytes: lt_code @0 (menu code, 5), dr_time @5, sale_ndetl @11.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_result_header1
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] dr_time;
        public Int16 sale_ndetl;
    }

    // One bet of the sale reply, 26 bytes: srv_trno @0, qty @4 (negative = code), match_pattern
    // @8, slno @12, fno @16 (scratch number), ndetl @24 (sale_result_detail2 that follow).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_result_detail
    {
        public Int32 srv_trno;
        public Int32 qty;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] match_pattern;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] fno;
        public Int16 ndetl;
    }

    // One number of a roulette or keno bet in the sale reply, e.g. "07  ".
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sale_result_detail2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
    }

    // Result broadcast, 18 bytes: lt_type @0, lt_code @1, dr_time "HHMMSS" @6, dr_date @12
    // (b_date), ndetl @16.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct broadcast_reshdr
    {
        public byte lt_type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] dr_time;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] dr_date;
        public Int16 ndetl;
    }

    // One result of a broadcast, 20 bytes, the fields of Globals.krdb_getResults without the
    // draw time: prize_no @0, res_no @4, slno @8, t_no @12.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ser_drresult_dtls
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] prize_no;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] res_no;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] t_no;
    }

    // Claim reply, 17 bytes: srv_trno @0 (-1 = refused), errorno1 @4 (code as a byte), Amt @5,
    // srv_trno1 @13 (the earlier claim's transaction when already claimed).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct crwinning_reshdr2
    {
        public Int32 srv_trno;
        public byte errorno1;
        public double Amt;
        public Int32 srv_trno1;
    }

    #endregion
}
