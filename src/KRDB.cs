/*
 * Runs a client for a table-record server over one TCP connection and turns its binary replies
 * into the shared state held in Globals. ConnectToKRDB must run first: it opens the socket, checks
 * the server's welcome text and sends a login frame. After that, each query method builds a small
 * little-endian payload (a 2-byte request type followed by fields), sends it through Get_USRRCD as
 * a KRDB_TRAN frame and walks the reply by byte offset. Every frame has a 12-byte header whose
 * last four bytes are a per-frame key. All other header and payload bytes are shifted by that key,
 * and Encrypt_ClintBF and the two Decrypt methods apply and undo the shift. ReadData joins
 * continued frames into Globals.DataBytes, which all parsers read. Most game queries index
 * Globals.GameList by Globals.CurrentGameNumber, so Init and Get_Games must fill the menus and
 * game list before those queries run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

public class KRDB : MonoBehaviour
{
    private string ServerIP = "";
    //KRDB functions
    private ushort KRDB_LOGIN = 1;
    /// <summary>
    /// Transaction codes that WriteData puts in the frame header's tran_type field; ReadData
    /// compares the tran_type of incoming frames with KRDB_LOGIN to find the login status reply.
    /// </summary>
    private ushort KRDB_CD_DB = 2;
    private ushort KRDB_INIT_DB = 3;
    private ushort KRDB_DEL_DB = 4;
    private ushort KRDB_REOPEN = 5;
    private ushort KRDB_OPEN = 6;
    private ushort KRDB_DBPATH = 7;
    private ushort KRDB_INSERT = 8;
    private ushort KRDB_FIND = 9;
    private ushort KRDB_VERIFY = 10;
    private ushort KRDB_FIRST = 11;
    private ushort KRDB_LAST = 12;
    private ushort KRDB_NEXT = 13;
    private ushort KRDB_PREV = 14;
    private ushort KRDB_ABOVE = 15;
    private ushort KRDB_BELOW = 16;
    private ushort KRDB_GETGE = 17;
    private ushort KRDB_GETLE = 18;
    private ushort KRDB_UPDATE = 19;
    private ushort KRDB_ERASE = 20;
    private ushort KRDB_CURRENT = 21;
    private ushort KRDB_FSEQ = 22;
    private ushort KRDB_SEQ = 23;
    private ushort KRDB_PSEQ = 24;
    private ushort KRDB_LSEQ = 25;
    private ushort KRDB_ACTDB = 26;
    private ushort KRDB_INACTDB = 27;
    private ushort KRDB_FLUSHDB = 28;
    private ushort KRDB_DBCLS = 29;
    private ushort KRDB_DBFCLS = 30;
    private ushort KRDB_INIT_ONKEY = 31;
    private ushort KRDB_RELATE = 32;
    private ushort KRDB_UNRELATE = 33;
    private ushort KRDB_OPENREL = 34;
    private ushort SMRCDS_UNREL = 35;
    private ushort RMRCDS_UNREL = 36;
    private ushort KRDB_SUNREL = 37;
    private ushort KRDB_RUNREL = 38;
    private ushort KRDB_DIRECT = 39;
    private ushort KRDB_INDEX = 40;
    private ushort KRDB_CREATE = 41;
    private ushort KRDB_UNLINK = 42;
    private ushort KRDB_ISOPEN = 43;
    private ushort KRDB_PRSCURR = 44;
    private ushort KRDB_RSETCURR = 45;
    private ushort KRDB_GETPOS = 46;
    private ushort KRDB_SETPOS = 47;
    private ushort KRDB_FIRSTEXT = 48;
    private ushort KRDB_LASTEXT = 49;
    private ushort KRDB_NEXTEXT = 50;
    private ushort KRDB_PREVEXT = 51;
    private ushort KRDB_INCLUDEEXT = 52;
    private ushort KRDB_ABOVEEXT = 53;
    private ushort KRDB_INCBELEXT = 54;
    private ushort KRDB_BELOWEXT = 55;
    /// <summary>
    /// Header code for a request/response exchange; Get_USRRCD sends every query payload under it,
    /// and the real request kind travels in the payload's first two bytes.
    /// </summary>
    private ushort KRDB_TRAN = 56;
    private ushort KRDB_OPEN_FL = 57;
    private ushort KRDB_REOPEN_FL = 58;
    /// <summary>
    /// Header code that Send_Null_Request sends as an empty frame that expects no read.
    /// </summary>
    private ushort KRDB_NONEREQ = 59;
    private ushort KRDB_GETPOSBYKEY = 60;
    private ushort KRDB_SETPOSFOR = 61;
    //KRDB Error strings
    private ushort RD_CONFAIL = 100;
    private ushort RD_INVDBPATH = 101;
    private ushort RD_INVDBPTR = 102;
    private ushort RD_INVUSER = 103;
    private ushort RD_INVTIME = 104;
    private ushort RD_INVPW = 105;
    private ushort KRDB_SELECT = 200;
    //KRDB_TYPES
    private ushort INIT_KRDB = 1;
    /// <summary>
    /// Request kinds written as the first two payload bytes of a KRDB_TRAN frame. The values do not
    /// follow declaration order (GET_DAYRESULTS is 13, GET_SCHEME2 is 17, GET_SERIES is 18), so
    /// match on the value, not the position.
    /// </summary>
    private ushort GET_BALANCE = 2;
    private ushort GET_GAME = 3;
    private ushort GET_BET_STATUS = 4;
    private ushort GET_PLAYER_LEVEL = 5;
    private ushort GET_LEVEL_LIMIT = 6;
    private ushort GET_SALE = 7;
    private ushort DAEMON_LOAD_ALLTYPE = 8;
    private ushort GET_LOTTERY = 9;
    private ushort GET_RESULTS = 10;
    private ushort GET_WINNING = 11;
    private ushort GET_SCHEME = 12;
    private ushort GET_SCHEME2 = 17;
    private ushort GET_SERIES = 18;
    private ushort GET_DAYRESULTS = 13;
    /// <summary>
    /// BitConverter.GetBytes on these constants picks the ushort overload, so each one takes
    /// exactly two bytes in the payload, as the non-const request kinds do.
    /// </summary>
    private const ushort KRDB_GET_DATE_SALE_REPORT = 14;
    private const ushort GET_LOTTWISE_REPORT = 15;
    private const ushort GET_LAST_SALE = 16;
    private const ushort GET_OPENCLOSE = 19;
    private const ushort GET_PLAYDTLS = 20;
    private const ushort GET_MENUCODE = 21;
    private int KRDBPort;
    /// <summary>
    /// Payload capacity declared for krdb_client_bf; also the size of the array returned by
    /// Decrypt_ClientHeader and the spare room added to the frame built by Encrypt_ClintBF.
    /// </summary>
    private const int BUFFSIZE = 1024;
    /// <summary>
    /// Static handle to the live component, set in Start, so other scripts can reach the connection
    /// without a scene lookup.
    /// </summary>
    public static KRDB objKrdb;
    /// <summary>
    /// Scratch copy of the current game's lt_type text, overwritten by several query methods before
    /// they branch on its letters.
    /// </summary>
    private string lttype = "";

    public static datesale_report[] saleReport;
    public static lottwise_header[] gamewiseSalereport;
    public static srvtran_details[] srvtran_Details_;

    /// <summary>
    /// The single connection that every method shares: ConnectAndReadWelcome creates it, ReadData
    /// reopens its stream, and KRDBDisconnect closes it.
    /// </summary>
    private TcpClient clientSocket;
    
    NetworkStream krdbStream;
    // Start is called before the first frame update
    private void Start()
    {
        // Until Unity calls Start, objKrdb keeps its default null, so callers must not use it
        // during their own Awake.
        objKrdb = this;
    }
    /// <summary>
    /// Connects, reads the welcome text, and logs in only if that text equals the local copy in
    /// Globals.Welcome_String_Local. It returns ReadData's result for the login reply, or false
    /// when the welcome texts differ or the connection failed, in which case Globals.Server_Error
    /// may hold the reason.
    /// </summary>
    public bool ConnectToKRDB()
    {
        ConnectAndReadWelcome();

        // ConnectAndReadWelcome swallows its exceptions, so this comparison is what stops a failed
        // connect from going on to the login.
        if (Globals.Welcome_String_Server == Globals.Welcome_String_Local)
        {
            int j = 0;
            int i = 0;
            // Login payload layout: the fixed 8-byte ASCII tag at 0, the 4-byte server-time
            // seconds at 8, the tag again at 12, the serialized login structure from 20, and a
            // 2-byte game count at the end. At 211 bytes, this leaves 189 bytes for the login
            // structure.
            byte[] KRDBClientInitByte = new byte[211];

            var Magic_name = Encoding.ASCII.GetBytes("Drarolia");
            j = 0;
            for (j = 0; j < Magic_name.Length; j++)
            {
                KRDBClientInitByte[i] = Magic_name[j];
                i++;
            }

            // Seconds since 1970 taken from Globals.GetServerTime rather than the device clock,
            // truncated to a 32-bit int and written in machine byte order.
            TimeSpan unixTime = Globals.GetServerTime() - new System.DateTime(1970, 1, 1);
            byte[] intBytes = BitConverter.GetBytes((int)unixTime.TotalSeconds);
            j = 0;
            for (j = 0; j < intBytes.Length; j++)
            {
                KRDBClientInitByte[i] = intBytes[j];
                i++;
            }

            // The tag is written a second time after the timestamp; i keeps running, so this copy
            // lands at offsets 12 to 19.
            j = 0;
            for (j = 0; j < Magic_name.Length; j++)
            {
                KRDBClientInitByte[i] = Magic_name[j];
                i++;
            }

            var login_drarolia = new Globals.login_str();

            login_drarolia.outlet_id = Globals.machine;

            // A user name of up to 15 ASCII bytes is copied and right-padded with spaces to 15. A
            // longer name skips both loops and leaves the field as 15 zero bytes.
            login_drarolia.usr_id = new byte[15];
            var usr_id = Encoding.ASCII.GetBytes(Globals.UserName);
            if(usr_id.Length <= 15)
            {
                j = 0;
                for (j = 0; j < usr_id.Length; j++)
                {
                    login_drarolia.usr_id[j] = usr_id[j];
                }
                for (; j < 15; j++)
                {
                    login_drarolia.usr_id[j] = Convert.ToByte(' ');
                }
            }
            
            // The password is handled like the user name but padded with the character '0' (byte
            // 48) to 8 bytes. For example, "abc" becomes "abc00000". A password longer than 8
            // bytes leaves the field all zeros.
            login_drarolia.usr_pw = new byte[8];
            var usr_pw = Encoding.ASCII.GetBytes(Globals.UserPassword);
            if (usr_pw.Length <= 8)
            {
                j = 0;
                for (j = 0; j < usr_pw.Length; j++)
                {
                    login_drarolia.usr_pw[j] = usr_pw[j];
                }

                for (; j < 8; j++)
                {
                    login_drarolia.usr_pw[j] = Convert.ToByte('0');
                }
            }

            // Array.Copy takes the first 12 bytes of the system identifier, so that string must
            // encode to at least 12 ASCII bytes.
            login_drarolia.hwadr = new byte[12];
            Array.Copy(Encoding.ASCII.GetBytes(SystemInfo_Util.GetUniqeSystemNumber()), login_drarolia.hwadr, login_drarolia.hwadr.Length);

            // The login type comes from the socket entry chosen by Globals.m_gameIndex, so that
            // index must be set before connecting.
            login_drarolia.Login_Type = (byte)Globals.socketList[Globals.m_gameIndex].LogIn_Type;
            byte[] ver = Encoding.ASCII.GetBytes(Globals.GameVersion);
            
            // Info is 151 bytes: positions 0 to 149 are spaces except 75 to 79, which take the
            // first five bytes of GameVersion, and position 150 is a zero terminator. GameVersion
            // must therefore supply at least five ASCII bytes.
            int max = 32 + 18 + 100;
            int k = 0;
            login_drarolia.Info = new byte[max + 1];
            for (j = 0; j < max; j++)
            {
                if (j > 74 && j < 80)
                {
                    login_drarolia.Info[j] = ver[k];
                    k++;
                }
                else
                {
                    login_drarolia.Info[j] = 32; //fill empty space
                }
            }
            login_drarolia.Info[150] = 0;

            // Marshals the login structure in its declared layout; the loop below appends its
            // bytes starting at offset 20.
            byte[] loginbyte = StructureToByteArray(login_drarolia);

            for (int l = 0; l < loginbyte.Length; l++)
            {
                KRDBClientInitByte[i] = loginbyte[l];
                i++;
            }

            // The trailing count is the constant 1, written as two bytes.
            byte[] Game_Count = BitConverter.GetBytes((UInt16)1);
            j = 0;
            for (j = 0; j < Game_Count.Length; j++)
            {
                KRDBClientInitByte[i] = Game_Count[j];
                i++;
            }

            // Sent under KRDB_LOGIN rather than KRDB_TRAN; ReadData handles the reply's tran_type
            // specially and checks its status word.
            WriteData(KRDBClientInitByte, (ushort)KRDBClientInitByte.Length, KRDB_LOGIN);
            return ReadData();
        }
        return false;
    }

    /// <summary>
    /// Opens the TCP connection to Globals.IP and Globals.KRDBPort, waits for the server's first
    /// frame, decodes it, and stores the first Welcome_String_Local.Length bytes as characters in
    /// Globals.Welcome_String_Server. Any exception is logged and its message stored in
    /// Globals.Server_Error instead of being thrown.
    /// </summary>
    private void ConnectAndReadWelcome()
    {
        try
        {
            clientSocket = new TcpClient();
            clientSocket.ReceiveBufferSize = 4096;
            clientSocket.Connect(Globals.IP, Globals.KRDBPort);
            krdbStream = clientSocket.GetStream();

            krdb_hdr serverInitHdr = new krdb_hdr();
            byte[] ServerInitByte;
            if (krdbStream.CanRead)
            {
                ServerInitByte = new byte[clientSocket.ReceiveBufferSize];
                // Spins without sleeping until the stream reports data, so the calling thread is
                // held until the server sends its welcome frame.
                do
                {
                } while (!krdbStream.DataAvailable);
                // Reads only the 12 header bytes; the header is parsed raw, so its encrypt field
                // holds the frame key in clear.
                krdbStream.Read(ServerInitByte, 0, Marshal.SizeOf(serverInitHdr));
                serverInitHdr = ByteArrayToStructure<krdb_hdr>(ServerInitByte);
                // Decrypt_ClientHeader removes the key from the first eight header bytes, and the
                // result is parsed again to get the true len and flags.
                ServerInitByte = Decrypt_ClientHeader(serverInitHdr);
                serverInitHdr = ByteArrayToStructure<krdb_hdr>(ServerInitByte);

                // A non-zero len means a body follows; it is read into the same buffer and decoded
                // with the same key.
                if (serverInitHdr.len != 0)
                {
                    do
                    {
                    } while (!krdbStream.DataAvailable);
                    
                    krdbStream.Read(ServerInitByte, 0, serverInitHdr.len);
                    ServerInitByte = Decrypt_DataBuffer(serverInitHdr, ServerInitByte);
                }

                // Converts bytes to characters one by one, so only single-byte text compares
                // correctly against the local welcome string.
                char[] data = new char[Globals.Welcome_String_Local.Length];

                for (int i = 0; i < Globals.Welcome_String_Local.Length; i++)
                {
                    data[i] = Convert.ToChar(ServerInitByte[i]);
                }

                Globals.Welcome_String_Server = new string(data);
            }
            else
            {
                clientSocket.Close();
                krdbStream.Close();
            }
        }
        catch (Exception e)
        {
            // The exception is not rethrown; ConnectToKRDB detects failure by the mismatching
            // welcome string.
            Debug.Log(e.Message);
            Globals.Server_Error = e.Message;
        }
    }

    /// <summary>
    /// Reprint record as the server sends it. With Pack 4 the fields sit at offsets 0, 4, 8 and 16,
    /// and the struct pads to 20 bytes, which is the stride GetLastReprintData steps by.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct srvtran_details
    {
        public UInt32 srv_no;
        public Int32 req_time;
        public double saleamt;
        public Int16 index;
    }

    /// <summary>
    /// Same layout as srvtran_details; GetLastReprintData uses only its marshalled size to set the
    /// record stride.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct srvtran_details_byte
    {
        public UInt32 srv_no;
        public Int32 req_time;
        public double saleamt;
        public Int16 index;
    }
    /// <summary>
    /// Sends INIT_KRDB and reads a reply of: Int16 menu count, then for each menu a krdb_menu
    /// header followed by nDetail krdb_menu_item records, then an Int16 balance status and, when
    /// that is zero, two doubles for balance and maximum debit. Menus are appended to
    /// Globals.MenuItems, which is not cleared here. It returns the balance rounded to two
    /// decimals, or 0 when the status is non-zero.
    /// </summary>
    public double Init()
    {
        double userMoney = 0;
        int i = 0;
        int j = 0;
        int k = 0;
        // INIT_KRDB is 1, so the request is two bytes: just the request kind.
        byte[] request = new byte[INIT_KRDB * 2];
        byte[] initbyte = BitConverter.GetBytes(INIT_KRDB);
        k = 0;
        for (k = 0; k < initbyte.Length; k++)
        {
            request[j] = initbyte[k];
            j++;
        }
        byte[] gameDetails = Get_USRRCD(request, (ushort)request.Length);
        // Little-endian Int16 built by hand; i then starts after these two bytes.
        var game_cnt = (Int16)((gameDetails[0] | (gameDetails[1] << 8)));
        i = sizeof(Int16);
        if (game_cnt != 0)
        {
            for (k = 0; k < game_cnt; k++)
            {
                krdb_menu tempMenu = new krdb_menu();

                // Skip(i).ToArray copies the reply tail so ByteArrayToStructure can read the
                // record at offset 0; i then moves past the record's marshalled size.
                tempMenu = ByteArrayToStructure<krdb_menu>(gameDetails.Skip(i).ToArray());
                i += Marshal.SizeOf<krdb_menu>(tempMenu);
                krdb_menu_item temp;
                Globals.game_menu obj = new Globals.game_menu();
                obj.menu_name = Encoding.ASCII.GetString(tempMenu.menu_name);
                obj.menu_name = obj.menu_name.Trim();
                obj.menuitems = new List<Globals.game_menu_item>();
                // Item records follow their menu header directly, so nDetail must match what the
                // server sent or every later offset shifts.
                for (j = 0; j < tempMenu.nDetail; j++)
                {
                    temp = new krdb_menu_item();
                    temp = ByteArrayToStructure<krdb_menu_item>(gameDetails.Skip(i).ToArray());
                    i += Marshal.SizeOf<krdb_menu_item>(temp);
                    Globals.game_menu_item o = new Globals.game_menu_item();
                    o.lt_code = temp.lt_code;
                    o.lt_type = temp.lt_type;
                    o.dr_type = temp.dr_type;
                    o.isrolling = temp.isrolling;
                    o.totalno = temp.totalno;
                    o.combination = temp.combination;
                    obj.menuitems.Add(o);
                }
                Globals.MenuItems.Add(obj);
            }
        }
        // After the last menu item the reply carries a status word; zero means two doubles follow.
        var money_cnt = (Int16)((gameDetails[i] | (gameDetails[i + 1] << 8)));
        i += 2;
        if (money_cnt == 0)
        {
            // The balance starts right after the status word, and MaxDebitBalance follows at i + 8
            // (the size of a double).
            userMoney = BitConverter.ToDouble(gameDetails, i);
            Globals.UserMoney = double.Parse(string.Format("{0:0.00}", userMoney));
            Globals.MaxDebitBalance = BitConverter.ToDouble(gameDetails, i + Marshal.SizeOf(userMoney));
            // tran_bal is the gap between the debit limit and the rounded balance. For example, a
            // limit of 500 and a balance of 150.456 give UserMoney 150.46 and tran_bal 349.54.
            Globals.tran_bal = double.Parse(string.Format("{0:0.00}", (Globals.MaxDebitBalance - Globals.UserMoney)));
        }
        else
        {
            userMoney = 0;
        }
        // Returns the unrounded userMoney passed through get2Decimal, not the already rounded
        // Globals.UserMoney.
        return Globals.get2Decimal(userMoney);
    }

    /// <summary>
    /// Sends a bare GET_BALANCE request. A zero status word means the balance double starts at
    /// offset 2; any other status returns 0 without touching Globals.
    /// </summary>
    public double Get_Balance()
    {
        double userMoney;
        int i = 0;
        int j = 0;
        byte[] request = new byte[2];
        byte[] initbyte = BitConverter.GetBytes(GET_BALANCE);
        for (j = 0; j < initbyte.Length; j++)
        {
            request[i] = initbyte[j];
            i++;
        }
        byte[] MoneyDetails = Get_USRRCD(request, (ushort)request.Length);
        var money_cnt = (Int16)((MoneyDetails[0] | (MoneyDetails[1] << 8)));
        if (money_cnt == 0)
        {
            userMoney = BitConverter.ToDouble(MoneyDetails, sizeof(Int16));
        }
        else
        {
            userMoney = 0;
        }
        return userMoney;
    }

    /// <summary>
    /// Asks the server for the games behind one menu. The payload carries the menu's item count and
    /// each item's lt_code bytes, and the reply fills Globals.GameList and the draw-time tables.
    /// Nothing is changed when the reply's status word is non-zero.
    /// </summary>
    public void Get_Games(Globals.game_menu obj)
    {
        int i = 0;
        int j = 0;
        int k;
        byte[] request = new byte[BUFFSIZE];
        byte[] initbyte = BitConverter.GetBytes(GET_GAME);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }

        // The count is written as Int16, so a menu with more than 32767 items would wrap.
        initbyte = BitConverter.GetBytes((short)obj.menuitems.Count);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }

        // Codes are packed back to back in item order, with no separators or lengths, so the
        // server relies on the code width.
        for (i = 0; i < obj.menuitems.Count; i++)
        {
            for (k = 0; k < obj.menuitems[i].lt_code.Length; k++)
            {
                request[j] = obj.menuitems[i].lt_code[k];
                j++;
            }
        }
        // Sends only the j bytes filled, not the whole 1024-byte buffer.
        byte[] gameDetails = Get_USRRCD(request, (ushort)j);
        Int16 game_cnt = (Int16)((gameDetails[0] | (gameDetails[1] << 8)));
        k = 0;
        if (game_cnt == 0)
        {
            // The real game count sits at offset 2, after the status word, and game records start
            // at offset 4.
            Int16 real_game_cnt = (Int16)(gameDetails[2] | (gameDetails[3] << 8));
            Globals.GameList = new Globals.lottery[real_game_cnt];
            byte[] tempbyt = new byte[Marshal.SizeOf(Globals.GameList[0])];
            int rem = 4;
            // Sized for at most 1240 draw times of six bytes per game; a game reporting more draws
            // than that would not fit.
            Globals.DrawTimeArray3D = new byte[real_game_cnt, 1240, 6];
            for (k = 0; k < real_game_cnt; k++)
            {
                Int16 draw = 0;
                for (i = 0; i < Marshal.SizeOf(Globals.GameList[0]); i++)
                {
                    tempbyt[i] = gameDetails[i + rem];
                }

                Globals.GameList[k] = ByteArrayToStructure<Globals.lottery>(tempbyt);
                rem += Marshal.SizeOf(Globals.GameList[0]);
                // Only games whose dr_type text contains "F" carry a draw-time block: an Int16
                // count followed by count × 6 bytes.
                if (Encoding.UTF8.GetString(Globals.GameList[k].dr_type).Contains("F"))
                {
                    draw = (Int16)((gameDetails[rem] | (gameDetails[rem + 1] << 8)));
                    rem += 2;
                    // DrawTimeArray is replaced for each such game, so afterwards it holds the
                    // last "F" game's table; per-game copies live in DrawTimeArray3D.
                    Globals.DrawTimeArray = new byte[draw, 6];
                    for (int l = 0; l < draw; l++)
                    {
                        for (int m = 0; m < 6; m++)
                        {
                            Globals.DrawTimeArray[l, m] = gameDetails[rem];
                            rem++;
                        }
                    }
                }
                // For games without a draw-time block, draw stays 0, so this loop copies nothing
                // and their slice of DrawTimeArray3D stays zeroed.
                for (int l = 0; l < draw; l++)
                {
                    for (int m = 0; m < 6; m++)
                    {
                        Globals.DrawTimeArray3D[k, l, m] = Globals.DrawTimeArray[l, m];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Requests the level limits of the current game. The 7-byte payload is the request kind plus
    /// five code bytes, and the reply fills Globals.NumberOfLevels and Globals.limit.
    /// </summary>
    public void Get_Level_Limit()
    {
        int i = 0;
        int j = 0;
        byte[] request = new byte[7];
        byte[] initbyte = BitConverter.GetBytes(GET_LEVEL_LIMIT);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        // Drops the last byte of lt_code, so only Length − 1 code bytes are sent.
        for(i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }
        byte[] LevelLimit = Get_USRRCD(request, (ushort)request.Length);
        var level_cnt = (Int16)((LevelLimit[0] | (LevelLimit[1] << 8)));
        int k = 0;
        // Level records start at offset 4, after the status word and the Int16 level count.
        int rem = 4;
        if (level_cnt == 0)
        {
            Globals.NumberOfLevels = (Int16)(LevelLimit[2] | (LevelLimit[3] << 8));
            Globals.limit = new Globals.olet_lmt[Globals.NumberOfLevels];
            byte[] tempbyt = new byte[7];
            for (i = 0; i < Globals.NumberOfLevels; i++)
            {
                Globals.limit[i].ld0 = new string[7];
                Globals.limit[i].ld1 = new string[7];
                // Each level is seven pairs of 7-byte text fields (ld0 then ld1), so each level
                // takes 98 bytes. For example, two levels end at offset 4 + 196 = 200.
                for (k = 0; k < 7; k++)
                {
                    for (j = 0; j < 7; j++)
                    {
                        tempbyt[j] = LevelLimit[rem];
                        rem++;
                    }
                    Globals.limit[i].ld0[k] = Encoding.UTF8.GetString(tempbyt);
                    for (j = 0; j < 7; j++)
                    {
                        tempbyt[j] = LevelLimit[rem];
                        rem++;
                    }
                    Globals.limit[i].ld1[k] = Encoding.UTF8.GetString(tempbyt);
                }
            }
        }
    }

    /// <summary>
    /// Fetches the payout scheme of the current game and, depending on its lt_type letters, writes
    /// the MRP and the per-outcome win amounts into game-specific Globals fields. The reply is a
    /// krdb_win_struct_hdr followed by ndetail krdb_win_struct_detail records, read in order.
    /// </summary>
    public void Get_Payout_Scheme()
    {
        int i = 0;
        int j = 0;
        int k = 0;
        byte[] request = new byte[7];
        byte[] initbyte;
        byte[] winPara;
        Globals.krdb_win_struct_hdr header;

        initbyte = BitConverter.GetBytes(GET_SCHEME);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }
        winPara = Get_USRRCD(request, (ushort)request.Length);
        // The header is parsed from offset 0, and k then points at the first detail record.
        header = ByteArrayToStructure<Globals.krdb_win_struct_hdr>(winPara);
        k += Marshal.SizeOf(header);
        lttype =  Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);

        // The letters are tested in this fixed order, so a type string holding several letters is
        // handled only by the first branch that matches.
        if (lttype.Contains('R'))
        {
            Globals.RouletteMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                // Roulette detail order depends on the table layout. The 164-button table expects
                // eight entries including RQuintuple; the 157-button table expects seven and has
                // none. For any other button count the details are skipped.
                if (Globals.NumberOfButtons == 164)
                {
                    switch (i)
                    {
                        case 0:
                            Globals.ROctoDecuplePay = (float)detail.win_amt;
                            break;
                        case 1:
                            Globals.RDuoDecuplePay = (float)detail.win_amt;
                            break;
                        case 2:
                            Globals.RHextuplePay = (float)detail.win_amt;
                            break;
                        case 3:
                            Globals.RQuintuple = (float)detail.win_amt;
                            break;
                        case 4:
                            Globals.RQuadruplePay = (float)detail.win_amt;
                            break;
                        case 5:
                            Globals.RTriplePay = (float)detail.win_amt;
                            break;
                        case 6:
                            Globals.RDoublePay = (float)detail.win_amt;
                            break;
                        case 7:
                            Globals.RSinglePay = (float)detail.win_amt;
                            break;
                    }

                }
                else if (Globals.NumberOfButtons == 157)
                {
                    // Same order as the 164-button case with the quintuple entry removed, so
                    // indexes 3 to 6 map to quadruple through single.
                    switch (i)
                    {
                        case 0:
                            Globals.ROctoDecuplePay = (float)detail.win_amt;
                            break;
                        case 1:
                            Globals.RDuoDecuplePay = (float)detail.win_amt;
                            break;
                        case 2:
                            Globals.RHextuplePay = (float)detail.win_amt;
                            break;
                        case 3:
                            Globals.RQuadruplePay = (float)detail.win_amt;
                            break;
                        case 4:
                            Globals.RTriplePay = (float)detail.win_amt;
                            break;
                        case 5:
                            Globals.RDoublePay = (float)detail.win_amt;
                            break;
                        case 6:
                            Globals.RSinglePay = (float)detail.win_amt;
                            break;
                    }

                }
            }
        } else if (lttype.Contains('C'))
        {
            // Detail index 0, 1 and 2 go to single, double and triple pay; any further details are
            // read past and ignored.
            Globals.TripleMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);
                switch (i)
                {
                    case 0:
                        Globals.TSinglePay = (float)detail.win_amt;
                        break;
                    case 1:
                        Globals.TDoublePay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.TTriplePay = (float)detail.win_amt;
                        break;
                }
            }
        } else if (lttype.Contains('P'))
        {
            // Handled exactly like the 'C' branch and writes the same TripleMrp and T*Pay fields.
            Globals.TripleMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                switch (i)
                {
                    case 0:
                        Globals.TSinglePay = (float)detail.win_amt;
                        break;
                    case 1:
                        Globals.TDoublePay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.TTriplePay = (float)detail.win_amt;
                        break;
                }
            }
        } else if (lttype.Contains('E'))
        {
            // Three details map to first-single, second-single and double pay.
            Globals.DoubleMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                switch (i)
                {
                    case 0:
                        Globals.FSinglePay = (float)detail.win_amt;
                        break;
                    case 1:
                        Globals.SSinglePay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.DoublePay = (float)detail.win_amt;
                        break;
                }
            }
        }
        else if (lttype.Contains("K"))
        {
            // KenoPay is recreated as 10×10 each call, and each detail names its own cell instead
            // of relying on record order.
            Globals.KenoMrp = (float)header.mrp;
            Globals.KenoPay = new float[10, 10];
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
              
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);
                // nres and nprizes are ASCII numbers turned into zero-based indexes. For example,
                // nres "3" and nprizes "2" store the amount at KenoPay[2, 1]. Values outside 1 to
                // 10 do not fit the table.
                var hits = Convert.ToInt32(Encoding.ASCII.GetString(detail.nprizes)) - 1;
                var kNos = Convert.ToInt32(Encoding.ASCII.GetString(detail.nres)) - 1;
                Globals.KenoPay[kNos, hits] = (float)detail.win_amt;
            }
        }
        else if (lttype.Contains("D"))
        {

            Globals.DerbyMrp = (float)header.mrp;
            // Derby keeps every detail in order, in an array sized from the header count.
            Globals.DerbyPay = new float[header.ndetail];
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);
                Globals.DerbyPay[i] = (float)detail.win_amt;
            }

        } else if (lttype.Contains("T"))
        {
            // Player and banker pay are zeroed first because details 8 and 9 add to them instead
            // of assigning.
            Globals.B_PlayerPay = 0;
            Globals.B_BankerPay = 0;
            Globals.BaccaratMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                switch (i)
                {
                    // Both index 8 and 9 add to player and banker pay. For example, 1.0 and 0.95
                    // make both totals 1.95, and index 9's own amount is also kept as
                    // BankerPayWintotal6. Indexes 0 and 1 are not used.
                    case 8:
                    case 9:
                        Globals.B_PlayerPay += (float)detail.win_amt;
                        Globals.B_BankerPay += (float)detail.win_amt;
                        if (i == 9)//last one which is 6CardPay
                        {
                            Globals.B_BankerPayWintotal6 = (float)detail.win_amt;
                        }
                        break;
                    case 7:
                        Globals.B_TiePay = (float)detail.win_amt;
                        break;
                    case 6:
                        Globals.B_ADPlayerPay = (float)detail.win_amt;
                        break;
                    case 5:
                        Globals.B_ADBankerPay = (float)detail.win_amt;
                        break;
                    case 4:
                        Globals.B_PDPlayerPay = (float)detail.win_amt;
                        break;
                    case 3:
                        Globals.B_PDBankerPay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.B_AD = (float)detail.win_amt;
                        break;
                }
            }
        } else if (lttype.Contains("N"))
        {
            // AB_ABPay is zeroed because details 4 and 5 both add to it.
            Globals.AB_ABPay = 0;
            Globals.ABMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                switch (i)
                {
                    case 0:
                        Globals.AB_SixCardPay = (float)detail.win_amt;
                        break;
                    case 1:
                        Globals.AB_ColorPay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.AB_CardTypePay = (float)detail.win_amt;
                        break;
                    case 3:
                        Globals.AB_PCardPay = (float)detail.win_amt;
                        break;
                    case 4:
                        Globals.AB_ABPay += (float)detail.win_amt;
                        break;
                    // Index 5 also keeps its own amount in AB_ABPay1stCard, on top of the sum.
                    case 5:
                        Globals.AB_ABPay += (float)detail.win_amt;
                        Globals.AB_ABPay1stCard = (float)detail.win_amt;
                        break;
                }

            }
        } else if (lttype.Contains("I"))
        {
            // Sixteen detail positions map to the dice payouts below; positions above 15 are read
            // past and ignored.
            Globals.TDMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                switch (i)
                {
                    case 0:
                        Globals.TD_AnyOne_3Pay = (float)detail.win_amt;
                        break;
                    case 1:
                        Globals.TD_AnyOne_2Pay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.TD_AnyOne_1Pay = (float)detail.win_amt;
                        break;
                    case 3:
                        Globals.TD_Total_10_11Pay = (float)detail.win_amt;
                        break;
                    case 4:
                        Globals.TD_Total_9_12Pay = (float)detail.win_amt;
                        break;
                    case 5:
                        Globals.TD_Total_8_13Pay = (float)detail.win_amt;
                        break;
                    case 6:
                        Globals.TD_Total_7_14Pay = (float)detail.win_amt;
                        break;
                    case 7:
                        Globals.TD_Total_6_15Pay = (float)detail.win_amt;
                        break;
                    case 8:
                        Globals.TD_Total_5_16Pay = (float)detail.win_amt;
                        break;
                    case 9:
                        Globals.TD_Total_4_17Pay = (float)detail.win_amt;
                        break;
                    case 10:
                        Globals.TD_2DicePay = (float)detail.win_amt;
                        break;
                    case 11:
                        Globals.TD_ParDoublePay = (float)detail.win_amt;
                        break;
                    // Index 12 and 13 both write TD_SMEOPay, so the amount at index 13 is the one
                    // kept when both are present.
                    case 12:
                    case 13:
                        Globals.TD_SMEOPay = (float)detail.win_amt;
                        break;
                    case 14:
                        Globals.TD_AnyTrioPay = (float)detail.win_amt;
                        break;
                    case 15:
                        Globals.TD_ParTrioPay = (float)detail.win_amt;
                        break;
                }
            }
        } else if (lttype.Contains("M"))
        {
            // Four details in order: akda, single patti, double patti, triple patti.
            Globals.MatkaMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);

                switch (i)
                {
                    case 0:
                        Globals.MTK_AkdaPay = (float)detail.win_amt;
                        break;
                    case 1:
                        Globals.MTK_SPPay = (float)detail.win_amt;
                        break;
                    case 2:
                        Globals.MTK_DPPay = (float)detail.win_amt;
                        break;
                    case 3:
                        Globals.MTK_TriplePay = (float)detail.win_amt;
                        break;
                }

            }
        } else if (lttype.Contains("O") || lttype.Contains("B")){
            // Only the first detail record is read, whatever ndetail says.
            Globals.SingleMrp = (float)header.mrp;
            Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
            detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
            k += Marshal.SizeOf(detail);
            Globals.SinglePay= (float)detail.win_amt;

        } else if (lttype.Contains('X')) //Scratch Type
        {
            // Globals.prize is emptied first so it holds exactly this scheme's details in server
            // order.
            Globals.prize.Clear();//Empty our existing Winning amount data
            Globals.scratchMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);
                Globals.prize.Add(detail);//Update our Winning amount stats
            }
        }
        else if (lttype.Contains("G")) //S-Digit Type
        {
            // For this type and the ones below, only the MRP is taken; the detail records are not
            // read.
            Globals.DoubleDigitMrp = (float)header.mrp;
            Debug.Log("DoubleDigitMrp mrp " + Globals.DoubleDigitMrp);
        }
        else if (lttype.Contains("4")) //Pick 3 Type
        {
            Globals.Pick3Mrp = (float)header.mrp;
            Debug.Log("Pick3 mrp " + Globals.Pick3Mrp);
        }
        else if (lttype.Contains("J")) //Joker Type
        {
            Globals.JokerMrp = (float)header.mrp;
            Debug.Log("Joker mrp " + Globals.JokerMrp);
        }
        else if (lttype.Contains("A")) //Dot Type
        {
            Globals.DOTMrp = (float)header.mrp;
            Debug.Log("Dot mrp " + Globals.DOTMrp);
        }
        else if (lttype.Contains('F'))
        {
            Globals.SKILLFOURDMRP = (float)header.mrp;
            Debug.Log("SKILLFOURDMRP mrp " + Globals.SKILLFOURDMRP);
        }
    }

    /// <summary>
    /// Fetches the current game's series definition and rebuilds two lists: GetGameSeriesList, with
    /// one character set per active level, and SetGameSeriesList, with every string that picks one
    /// character from each set.
    /// </summary>
    public void Get_Series()
    {
        int i = 0;
        int j = 0;
        int k = 0;
       
        Globals.GetGameSeriesList = new List<string>();
        byte[] request = new byte[7];
        byte[] initbyte;
        byte[] seriesByte;
        Globals.krdb_get_series gameTimings;
        initbyte = BitConverter.GetBytes(GET_SERIES);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }
        seriesByte = Get_USRRCD(request, (ushort)request.Length);
        // The reply is parsed as krdb_get_series from offset 0, with no status word in front.
        gameTimings = ByteArrayToStructure<Globals.krdb_get_series>(seriesByte);
        k += Marshal.SizeOf(gameTimings);
        lttype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);

        // nclevel is read in 4-byte groups and tseries in 37-byte slices; group n goes with slice
        // n.
        int nclevel_length = 4;
        int get_gameseries_length = 37;

        byte[] gameLevelByte = new byte[nclevel_length];
        byte[] gameSeriesByte = new byte[get_gameseries_length];
        int indexSeries = 0;
        for (i = 0; i < gameTimings.nclevel.Length; i++)
        {
            gameLevelByte[i % nclevel_length] = gameTimings.nclevel[i];
            if (i % nclevel_length == nclevel_length - 1)
            {
                // Only the first three bytes of each group are used as the level text; a group
                // that is blank after trimming is skipped.
                string word = Encoding.ASCII.GetString(gameLevelByte, 0, gameLevelByte.Length - 1).Trim();
                
                if (!string.IsNullOrEmpty(word))
                {
                    Array.Clear(gameSeriesByte, 0, gameSeriesByte.Length);
                    Array.Copy(gameTimings.tseries, indexSeries * get_gameseries_length, gameSeriesByte, 0, get_gameseries_length);

                    // As with the level text, the slice's last byte is left out and the rest is
                    // trimmed.
                    Globals.GetGameSeriesList.Add(Encoding.ASCII.GetString(gameSeriesByte, 0, gameSeriesByte.Length - 1).Trim());
                }
                // The slice index advances for blank groups too, so group n always reads slice n.
                indexSeries++;
                gameLevelByte = new byte[nclevel_length];
            }
        }
        // Must be recreated before BuildPossibleCombination, which only appends.
        Globals.SetGameSeriesList = new List<string>();
        BuildPossibleCombination(0, new List<string>());
    }

    /// <summary>
    /// Depth-first cartesian product over GetGameSeriesList: at each level it extends the partial
    /// pick with each character of that level's string. For example, ["AB", "12"] gives "A1", "A2",
    /// "B1", "B2". With no levels, or any empty level string, nothing is added.
    /// </summary>
    void BuildPossibleCombination(int level, List<string> output)
    {
        if (level < Globals.GetGameSeriesList.Count)
        {
            string gameNumberSeriesList = Globals.GetGameSeriesList[level];
            for (int i = 0; i < gameNumberSeriesList.Length; i++)
            {
                char individualSeries = gameNumberSeriesList[i];
                List<string> outputNew = new List<string>();
                outputNew.AddRange(output);
                outputNew.Add(individualSeries.ToString());
                // A complete pick is recorded here; the recursive call that follows returns at
                // once, because level + 1 equals the list count.
                if (outputNew.Count == Globals.GetGameSeriesList.Count)
                {
                    Globals.SetGameSeriesList.Add(string.Join("", outputNew));
                }
                BuildPossibleCombination(level + 1, outputNew);
            }
        }
    }

    /// <summary>
    /// Fetches GET_SCHEME2 for the current game and stores the header's percentage as a fraction in
    /// the Skill_* field matching the lt_type letter. Letters other than G, 4, F, J and A leave
    /// every field unchanged.
    /// </summary>
    public void Get_Payout_Scheme2()
    {
        int i = 0;
        int j = 0;
        int k = 0;
        byte[] request = new byte[7];
        byte[] initbyte;
        byte[] winPara;
        Globals.krdb_win_struct_hdr2 header;

        initbyte = BitConverter.GetBytes(GET_SCHEME2);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }
        winPara = Get_USRRCD(request, (ushort)request.Length);
        header = ByteArrayToStructure<Globals.krdb_win_struct_hdr2>(winPara);
        k += Marshal.SizeOf(header);
        lttype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        string gametype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_code);

        if (lttype.Contains('G'))
        {
            // per is ASCII text divided by 100. For example, "12.5" becomes 0.125.
            Globals.Skill_S_per = float.Parse(Encoding.ASCII.GetString(header.per))/100;
        }
        else if (lttype.Contains('4'))
        {
            Globals.Skill_Pick3_per = float.Parse(Encoding.ASCII.GetString(header.per)) / 100;
            UnityEngine.Debug.Log("pick3 per"+ Globals.Skill_Pick3_per);
        } else if (lttype.Contains('F'))
        {
           
            Globals.Skill_4D_per = float.Parse(Encoding.ASCII.GetString(header.per)) / 100;
            UnityEngine.Debug.Log("4d per" + Globals.Skill_4D_per);
        }
        else if (lttype.Contains('J'))
        {
            Globals.Skill_Joker_per = float.Parse(Encoding.ASCII.GetString(header.per)) / 100;
            UnityEngine.Debug.Log(Encoding.ASCII.GetString(header.per));
        }
        else if (lttype.Contains('A'))
        {
            Globals.Skill_Dot_per = float.Parse(Encoding.ASCII.GetString(header.per)) / 100;
        }
    }

    //This is to get the payout of the specific result for the scratch type of game
    public List<Globals.krdb_win_struct_detail> Get_Payout_Scheme(string lt_code) 
    {
        // Unlike the parameterless overload, this one writes no Globals fields except scratchMrp,
        // and it returns the details to the caller.
        int i = 0;
        int j = 0;
        int k = 0;
        byte[] request = new byte[7];
        byte[] initbyte;
        byte[] winPara;
        Globals.krdb_win_struct_hdr header;
        List<Globals.krdb_win_struct_detail> details = new List<Globals.krdb_win_struct_detail>();
        initbyte = BitConverter.GetBytes(GET_SCHEME);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;
        // The code's ASCII bytes go right after the request kind, so at most five fit in the
        // 7-byte request; all 7 bytes are sent, and any unused ones are zero.
        byte[] codeValue = Encoding.ASCII.GetBytes(lt_code);
        Array.Copy(codeValue, 0, request, j, codeValue.Length);
        j += codeValue.Length;
        winPara = Get_USRRCD(request, (ushort)request.Length);
        header = ByteArrayToStructure<Globals.krdb_win_struct_hdr>(winPara);
        k = Marshal.SizeOf(header);
        lttype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        // The branch tests the current game's type, not the type of the lt_code passed in, so a
        // non-scratch current game returns an empty list even when the server sent details.
        if (lttype.Contains('X')) //Scratch Type
        {
            details.Clear();
            Globals.scratchMrp = (float)header.mrp;
            for (i = 0; i < header.ndetail; i++)
            {
                Globals.krdb_win_struct_detail detail = new Globals.krdb_win_struct_detail();
                detail = ByteArrayToStructure<Globals.krdb_win_struct_detail>(winPara.Skip(k).ToArray());
                k += Marshal.SizeOf(detail);
                details.Add(detail);//Update our Winning amount stats
            }
        }
        return details;
    }

    /// <summary>
    /// Asks whether betting is open for the current game and returns true only when the reply's
    /// status word is zero.
    /// </summary>
    public bool Get_Bet_Status()
    {
        int i = 0;
        int j = 0;
        // Unlike most requests, this one sends the whole lt_code, including its last byte, and the
        // 12-byte buffer leaves trailing zeros.
        byte[] request = new byte[12];
        byte[] initbyte = BitConverter.GetBytes(GET_BET_STATUS);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }
        byte[] Status = Get_USRRCD(request, (ushort)request.Length);
        if ((Int16)((Status[0] | (Status[1] << 8))) == 0)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Reads the player's level for the current game into Globals.currentGameLevel: -1 when the
    /// status word is non-zero, the parsed two-character level for roulette ('R') or baccarat
    /// ('T'), and unchanged for other types.
    /// </summary>
    public void Get_Player_Level()
    {
        int i = 0;
        int j = 0;
        byte[] request = new byte[8];
        byte[] initbyte = BitConverter.GetBytes(GET_PLAYER_LEVEL);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }
        byte[] LevelInfo = Get_USRRCD(request, (ushort)request.Length);
        var level_cnt = (Int16)((LevelInfo[0] | (LevelInfo[1] << 8)));
        int rem = 2;
        if (level_cnt == 0)
        {
            byte[] tempbyt = new byte[2];
            for (i = 0; i < 2; i++)
            {
                tempbyt[i] = LevelInfo[rem];
                rem++;
            }

            // The two bytes after the status word are parsed as a decimal number, so " 3" and "03"
            // both give 3.
            string returnval = Encoding.UTF8.GetString(tempbyt);
            lttype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
            if (lttype.Contains('R'))
            {
                Globals.currentGameLevel = Convert.ToInt16(returnval);
            }
            else if (lttype.Contains('T'))
            {
                Globals.currentGameLevel = Convert.ToInt16(returnval);
            }
        }
        else
        {
            Globals.currentGameLevel = -1;
        }
    }

    /// <summary>
    /// Loads today's per-number bet totals for the current game. Only roulette entries are stored,
    /// into RouletteManager.RouletteBets.
    /// </summary>
    public void Get_Sale()
    {
        int i = 0;
        int j = 0;
        byte[] request = new byte[12];
        byte[] initbyte = BitConverter.GetBytes(GET_SALE);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }
        for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
        {
            request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
            j++;
        }

        // The date comes from the server clock, and b_date is marshalled into the payload after
        // the code bytes.
        var dt = new Globals.b_date();
        dt.day = Convert.ToByte(Globals.GetServerTime().Date.Day);
        dt.month = Convert.ToByte(Globals.GetServerTime().Date.Month);
        dt.year = (short)Globals.GetServerTime().Date.Year;

        byte[] Tempbyte = new byte[Marshal.SizeOf<Globals.b_date>(dt)];
        Tempbyte = StructureToByteArray((object)dt);

        for (i = 0; i < Tempbyte.Length; i++)
        {
            request[j] = Tempbyte[i];
            j++;
        }

        byte[] SalesInfo = Get_USRRCD(request, (ushort)request.Length);
        var num_elements = (Int16)((SalesInfo[0] | (SalesInfo[1] << 8)));
        var rem = 2;
        // A count of zero or less leaves RouletteBets untouched.
        if (num_elements > 0)
        {
            for (i = 0; i < num_elements; i++)
            {
                lttype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
                if (lttype.Contains('R'))
                {
                    // Each roulette entry is a 4-byte number field then a 7-byte amount field,
                    // with spaces removed. For example, "  12" and "    500" set RouletteBets[12]
                    // to 500. For other types rem never advances, so their entries are not read.
                    var NumberString = Encoding.UTF8.GetString(SalesInfo.Skip(rem).ToArray(), 0, 4);
                    NumberString = NumberString.Replace(" ", "");
                   
                    rem += 4;
                    var AmountString = Encoding.UTF8.GetString(SalesInfo.Skip(rem).ToArray(), 0, 7);
                    AmountString = AmountString.Replace(" ", "");
                    rem += 7;
                    RouletteManager.RouletteBets[Convert.ToInt32(NumberString)] = Convert.ToInt32(AmountString);
                }
            }
        }
    }

    /// <summary>
    /// Sends only a header with len 0 and does not read a reply.
    /// </summary>
    public void Send_Null_Request()
    {
        WriteData(null, 0, KRDB_NONEREQ);
    }

    /// <summary>
    /// Fetches the current game's results for one date and files them by game type: keno draws of
    /// 20 numbers, baccarat draws of 6 cards, one-card AB draws, or plain results.
    /// Globals.DrawResultList is cleared first. The keno, baccarat, AB, day-wise and draw-time
    /// lists are only appended to, so callers that need them fresh must clear them.
    /// </summary>
    public void Get_Results(DateTime ResultDate, bool isDayWiseReport)
    {
        string lt_type = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);

      
        int i = 0;
        int j = 0;
        byte[] request = new byte[11];
        Globals.krdb_getResults oneResult = new Globals.krdb_getResults();
        
        //if KENO then store data else store everything in List

        Globals.keno_result keno_results = new Globals.keno_result();
        Globals.baccarat_result baccarat_results = new Globals.baccarat_result();
        Globals.ab_result AB_results = new Globals.ab_result();
        Globals.DrawResultList.Clear();

        // The day-wise flag picks GET_DAYRESULTS (13) over GET_RESULTS (10); the rest of the
        // payload is the same.
        byte[] initbyte = BitConverter.GetBytes(isDayWiseReport ?  GET_DAYRESULTS : GET_RESULTS);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }

        // For 'F' games the code comes from the game at GameManager4D.ActiveGameSeriesIndx rather
        // than the current game, so the active series decides which results come back.
        if(lt_type.Contains("F"))
        {
            for (i = 0; i < Globals.GameList[GameManager4D.ActiveGameSeriesIndx].lt_code.Length - 1; i++)
            {
                request[j] = Globals.GameList[GameManager4D.ActiveGameSeriesIndx].lt_code[i];
                Debug.Log(Convert.ToString(Globals.GameList[GameManager4D.ActiveGameSeriesIndx].lt_code[i]) + "   ==");
                j++;
            }
        }
        else if (lt_type.Contains("4"))
        {
            
            for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
            {
                
                request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
                string ltcode = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_code);
                Debug.Log("ltcode is "+ltcode);
                j++;
            }
        }
        else
        {
            for (i = 0; i < Globals.GameList[Globals.CurrentGameNumber].lt_code.Length - 1; i++)
            {
                request[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[i];
                j++;
            }
        }
        string lt_code = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_code);

        Globals.b_date _date = new Globals.b_date();
        _date.day = Convert.ToByte(ResultDate.Day);
        _date.month = Convert.ToByte(ResultDate.Month);
        _date.year = (short)ResultDate.Year;

        byte[] tempbyte = new byte[Marshal.SizeOf<Globals.b_date>(_date)];
        tempbyte = StructureToByteArray((object)_date);
        for (i = 0; i < tempbyte.Length; i++)
        {
            request[j] = tempbyte[i];
            j++;
        }

        byte[] gameresults = Get_USRRCD(request, (ushort)request.Length);
        var num_elements = (Int16)((gameresults[0] | (gameresults[1] << 8)));
        // Result records start at byte 11 of the reply, not right after the 2-byte count.
        int rem = 11; //account for date field header
        if (num_elements > 0)
        {
            int index = 0;
            keno_results = new Globals.keno_result();
            keno_results.ResultArray = new int[20];
            baccarat_results = new Globals.baccarat_result();
            baccarat_results.ResultArray = new string[6];
            AB_results = new Globals.ab_result();
            AB_results.ResultArray = new string[1];
            for (i = 0; i < num_elements; i++)
            {
                // Keno numbers are grouped 20 to a draw. A draw is added only when its 20th number
                // arrives, so a trailing group of fewer than 20 is dropped, and the draw time kept
                // is that of the last number read.
                if (lt_type.Contains('K'))
                {
                    oneResult = new Globals.krdb_getResults();
                    oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(rem).ToArray());
                    rem += (Marshal.SizeOf(oneResult));
                    keno_results.draw_time = oneResult.draw_time;
                    keno_results.ResultArray[index] = Convert.ToInt32(Encoding.ASCII.GetString(oneResult.slno));
                    index++;
                    if (index == 20)
                    {
                        Globals.KenoResultList.Add(keno_results);
                        index = 0;
                        keno_results = new Globals.keno_result();
                        keno_results.ResultArray = new int[20];
                    }
                }
                else if (lt_type.Contains('T'))
                {
                    // Baccarat works the same way with groups of six card strings.
                    oneResult = new Globals.krdb_getResults();
                    oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(rem).ToArray());
                    rem += (Marshal.SizeOf(oneResult));
                    baccarat_results.draw_time = oneResult.draw_time;
                    baccarat_results.ResultArray[index] = Encoding.ASCII.GetString(oneResult.slno);
                    index++;
                    if (index == 6)
                    {
                        Globals.BaccaratResultList.Add(baccarat_results);
                        index = 0;
                        baccarat_results = new Globals.baccarat_result();
                        baccarat_results.ResultArray = new string[6];
                    }
                 }
                else if (lt_type.Contains('N'))
                {
                    // Each AB result is a complete draw of one card, so it is added at once.
                    oneResult = new Globals.krdb_getResults();
                    oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(rem).ToArray());
                    rem += (Marshal.SizeOf(oneResult));
                    AB_results.draw_time = oneResult.draw_time;
                    AB_results.ResultArray[0] = Encoding.ASCII.GetString(oneResult.slno);
                    Globals.AB_ResultList.Add(AB_results);
                    index = 0;
                    AB_results = new Globals.ab_result();
                    AB_results.ResultArray = new string[1];
                }
                else
                {
                    oneResult = new Globals.krdb_getResults();
                    oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(rem).ToArray());
                    // Results for the server's current date also go into DrawResultList; every
                    // result goes into the day-wise list.
                    if (DateTime.Equals(ResultDate.Date, Globals.GetServerTime().Date))
                    {
                        Globals.DrawResultList.Add(oneResult);
                    }
                    Globals.DrawResultListDayWise.Add(oneResult);
                    // Keeps "HH:MM" of each draw by cutting Get_HDR_Time's "HH:MM:SS" to five
                    // characters.
                    Globals.AllDrawTime.Add(Get_HDR_Time(oneResult.draw_time).Substring(0, 5));
                    rem += (Marshal.SizeOf(oneResult));
                }
            }
        }
    }

    /// <summary>
    /// Fetches one date's results for each Pick 3 game in turn. For today with Get10Result set, the
    /// results go into KRDB_SPOT3_GetResult[k]; otherwise they go into
    /// SPOTDigitDrawResultListDayWise[k]. A game whose reply count is zero leaves its slot
    /// unchanged.
    /// </summary>
    public void KRDBGetPic3Result(DateTime ResultDate, bool isDayWiseReport, bool Get10Result)
    {
        int i = 0;
        int j = 0, k = 0;
        byte[] request = new byte[11];
        Globals.krdb_getResults oneResult = new Globals.krdb_getResults();
        Globals.DrawResultList.Clear();

        
        string lt_type = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        Globals.DrawResultList.Clear();
        Globals.krdb_SPOT3_getResults s_returnSpotData;

        byte[] initbyte = BitConverter.GetBytes(isDayWiseReport ? GET_DAYRESULTS : GET_RESULTS);
        Globals.b_date dt = new Globals.b_date();
        dt.day = Convert.ToByte(ResultDate.Day);
        dt.month = Convert.ToByte(ResultDate.Month);
        dt.year = (short)ResultDate.Year;

        byte[] tempbyte = new byte[Marshal.SizeOf<Globals.b_date>(dt)];
        tempbyte = StructureToByteArray((object)dt);
        // The loop bound comes from PIC3LIST but the code is taken from GameList[k], so the first
        // PIC3LIST.Count entries of GameList are the games queried.
        for (k = 0; k < Globals.PIC3LIST.Count; k++)
        {
            for (i = 0; i < initbyte.Length; i++)
            {
                request[j] = initbyte[i];
                j++;
            }
            for (i = 0; i < Globals.GameList[k].lt_code.Length - 1; i++)
            {
                request[j] = Globals.GameList[k].lt_code[i];
                j++;
            }
            for (i = 0; i < tempbyte.Length; i++)
            {
                request[j] = tempbyte[i];
                j++;
            }
            string ltCode = Encoding.ASCII.GetString(Globals.GameList[k].lt_code, 0, 4);

            byte[] gameresults = Get_USRRCD(request, (ushort)request.Length);
            // The write index is reset after each exchange so the next game's request is rebuilt
            // from offset 0 of the same buffer.
            j = 0;
            var num_elements = (Int16)((gameresults[0] | (gameresults[1] << 8)));
            int rem = 11; //account for date field header
            if (num_elements > 0)
            {
                s_returnSpotData = new Globals.krdb_SPOT3_getResults();
                s_returnSpotData.lt_code = new byte[6];
                s_returnSpotData.date = new byte[4];
                s_returnSpotData.Pic3DrawResultList = new List<Globals.krdb_getResults>();
                for (i = 0; i < Globals.GameList[k].lt_code.Length - 1; i++)
                {
                    s_returnSpotData.lt_code[i] = Globals.GameList[k].lt_code[i];
                }
                for (i = 0; i < tempbyte.Length; i++)
                {
                    s_returnSpotData.date[i] = tempbyte[i];
                }
                for (i = 0; i < num_elements; i++)
                {
                    oneResult = new Globals.krdb_getResults();
                    oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(rem).ToArray());
                    s_returnSpotData.Pic3DrawResultList.Add(oneResult);
                    Globals.AllDrawTime.Add(Get_HDR_Time(oneResult.draw_time).Substring(0, 5));
                    rem += (Marshal.SizeOf(oneResult));
                }
                // Uses the non-short-circuit &, so both sides are always evaluated; the result is
                // the same as with &&.
                if (DateTime.Equals(ResultDate.Date, Globals.GetServerTime().Date) & Get10Result)
                {
                    Globals.KRDB_SPOT3_GetResult[k] = s_returnSpotData;
                    if (k == Globals.CurrentGameNumber)
                        Globals.DrawResultList.AddRange(s_returnSpotData.Pic3DrawResultList);
                }
                else
                {
                    Globals.SPOTDigitDrawResultListDayWise[k] = s_returnSpotData;
                }
            }
        }
    }

    /// <summary>
    /// Fetches one date's results for each four-digit game, the first FOURDIGITLIST.Count entries
    /// of GameList, and files each into one of ten slots chosen by the game's code. It uses the
    /// today table when the date is the server's today and Get10Result is set, and the day-wise
    /// table otherwise.
    /// </summary>
    public void Get_4digitResults(DateTime ResultDate, bool isDayWiseReport, bool Get10Result)
    {
        Debug.Log(" 4DIGIT RESULTSTART  RunTime  " + DateTime.Now.ToString());

        int i = 0;
        int j = 0, k = 0;
        byte[] request = new byte[11];
        Globals.krdb_getResults oneResult = new Globals.krdb_getResults();
        string lt_type = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        Debug.Log(lt_type + "    -- 4ddd-");
        
        Globals.DrawResultList.Clear();

        Globals.krdb_4Digit_getResults Get_4Digit_Results;

        byte[] initbyte = BitConverter.GetBytes(isDayWiseReport ? GET_DAYRESULTS : GET_RESULTS);
        Globals.b_date dt = new Globals.b_date();
        dt.day = Convert.ToByte(ResultDate.Day);
        dt.month = Convert.ToByte(ResultDate.Month);
        dt.year = (short)ResultDate.Year;

        byte[] tempbyte = new byte[Marshal.SizeOf<Globals.b_date>(dt)];
        tempbyte = StructureToByteArray((object)dt);
        for (k = 0; k < Globals.FOURDIGITLIST.Count; k++)
        {

            for (i = 0; i < initbyte.Length; i++)
            {
                request[j] = initbyte[i];
                j++;
            }
            for (i = 0; i < Globals.GameList[k].lt_code.Length - 1; i++)
            {
                request[j] = Globals.GameList[k].lt_code[i];
                j++;
            }
            string code = Encoding.ASCII.GetString(Globals.GameList[k].lt_code, 0, 4);
            for (i = 0; i < tempbyte.Length; i++)
            {
                request[j] = tempbyte[i];
                j++;
            }
            byte[] gameresults = Get_USRRCD(request, (ushort)request.Length);
            j = 0;
            var num_elements = (Int16)((gameresults[0] | (gameresults[1] << 8)));
            int rem = 11; //account for date field header

            // Unlike the Pick 3 version, the container is built and filed even when the count is
            // zero, so a slot can receive an empty result list.
            Get_4Digit_Results = new Globals.krdb_4Digit_getResults();
            Get_4Digit_Results.lt_code = new byte[6];
            Get_4Digit_Results.date = new byte[4];
            Get_4Digit_Results.FourDigitDrawResultList = new List<Globals.krdb_getResults>();
                       
            for (i = 0; i < Globals.GameList[k].lt_code.Length - 1; i++)
            {
                Get_4Digit_Results.lt_code[i] = Globals.GameList[k].lt_code[i];
            }
            for (i = 0; i < tempbyte.Length; i++)
            {
                Get_4Digit_Results.date[i] = tempbyte[i];
            }
            
            for (i = 0; i < num_elements; i++)
            {
                oneResult = new Globals.krdb_getResults();
                oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(rem).ToArray());
                

                Get_4Digit_Results.FourDigitDrawResultList.Add(oneResult);
                Globals.AllDrawTime.Add(Get_HDR_Time(oneResult.draw_time).Substring(0, 5));
                rem += (Marshal.SizeOf(oneResult));
            }
           
            if (DateTime.Equals(ResultDate.Date, Globals.GetServerTime().Date) & Get10Result)
            {
                // The first four code characters pick the slot: "0009" or "0000" go to slot 0, and
                // "n0n9" goes to slot n for n from 1 to 9. Any other code is not stored.
                if (code.Trim() == "0009"||(code.Trim()== "0000"))
                {
                    Globals.KRDB_4Digit_GetResults[0] = Get_4Digit_Results;
                   
                }
                else if (code.Trim() == "1019")
                {
                    Globals.KRDB_4Digit_GetResults[1] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "2029")
                {
                    Globals.KRDB_4Digit_GetResults[2] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "3039")
                {
                    Globals.KRDB_4Digit_GetResults[3] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "4049")
                {
                    Globals.KRDB_4Digit_GetResults[4] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "5059")
                {
                    Globals.KRDB_4Digit_GetResults[5] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "6069")
                {
                    Globals.KRDB_4Digit_GetResults[6] = Get_4Digit_Results;
                   
                }
                else if (code.Trim() == "7079")
                {
                    Globals.KRDB_4Digit_GetResults[7] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "8089")
                {
                    Globals.KRDB_4Digit_GetResults[8] = Get_4Digit_Results;
                    
                }
                else if (code.Trim() == "9099")
                {
                    Globals.KRDB_4Digit_GetResults[9] = Get_4Digit_Results;
                   
                }
            }
            else  
            {                
                // This branch compares the four characters without Trim, so a code with spaces
                // matches only in the today branch.
                if (code == "0009" || (code == "0000"))
                {
                    Globals.FourDigitDrawResultListDayWise[0] = Get_4Digit_Results;
                    
                }
                else if (code == "1019")
                {
                    Globals.FourDigitDrawResultListDayWise[1] = Get_4Digit_Results;
                    
                }
                else if (code == "2029")
                {
                    Globals.FourDigitDrawResultListDayWise[2] = Get_4Digit_Results;
                    
                }
                else if (code == "3039")
                {
                    Globals.FourDigitDrawResultListDayWise[3] = Get_4Digit_Results;
                    
                }
                else if (code == "4049")
                {
                    Globals.FourDigitDrawResultListDayWise[4] = Get_4Digit_Results;
                    
                }
                else if (code == "5059")
                {
                    Globals.FourDigitDrawResultListDayWise[5] = Get_4Digit_Results;
                   
                }
                else if (code == "6069")
                {
                    Globals.FourDigitDrawResultListDayWise[6] = Get_4Digit_Results;
                    
                }
                else if (code == "7079")
                {
                    Globals.FourDigitDrawResultListDayWise[7] = Get_4Digit_Results;
                    
                }
                else if (code == "8089")
                {
                    Globals.FourDigitDrawResultListDayWise[8] = Get_4Digit_Results;
                    
                }
                else if (code == "9099")
                {
                    Globals.FourDigitDrawResultListDayWise[9] = Get_4Digit_Results;
                    
                }
            }
        }
    }

    /// <summary>
    /// Passes a caller-built payload straight to Get_USRRCD; the caller must put the 2-byte request
    /// kind first itself.
    /// </summary>
    public byte[] MyFunction(byte[] reqBuffer)
    {
        return Get_USRRCD(reqBuffer, (ushort)reqBuffer.Length);
    }

    /// <summary>
    /// Turns six ASCII digit bytes into colon-separated pairs, for example "093015" into
    /// "09:30:15". A colon follows every second character except the last, and arr must hold at
    /// least six bytes.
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
    /// Converted form of one day's sale report; LoadSaleReport fills it from datesale_report_byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct datesale_report
    {
        public Globals.b_date date;
        public double sale;
        public double claim;
        public double Purchase;
        public double Cancel;
    }

    /// <summary>
    /// Wire form of one report row: the date as four raw bytes and then four doubles at offsets 4,
    /// 12, 20 and 28 under Pack 4, for 36 bytes per row.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct datesale_report_byte
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] date;
        public double sale;
        public double claim;
        public double Purchase;
        public double Cancel;
    }

    /// <summary>
    /// Asks for one machine's daily sale, claim, purchase and cancel totals between two dates and
    /// returns one row per day the server sends. The reply is an Int16 row count followed by
    /// 36-byte rows from offset 2.
    /// </summary>
    public datesale_report[] LoadSaleReport(uint machine, DateTime fromDate, DateTime toDate)
    {
        int j = 0;
        int nresult = 0;
        // 14 bytes: 2 for the request kind, 4 for the machine number, and 4 for each of the two
        // dates.
        byte[] request = new byte[14];
        byte[] initbyte;
        Globals.b_date date;

        datesale_report[] saleReport = new datesale_report[nresult];

        initbyte = BitConverter.GetBytes(KRDB_GET_DATE_SALE_REPORT);
        Array.Copy(initbyte, (Array)request, initbyte.Length);
        j += initbyte.Length;

        initbyte = BitConverter.GetBytes(machine);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        date.day = Convert.ToByte(fromDate.Day);
        date.month = Convert.ToByte(fromDate.Month);
        date.year = (short)fromDate.Year;

        initbyte = new byte[Marshal.SizeOf<Globals.b_date>(date)];
        initbyte = StructureToByteArray((object)date);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        date.day = Convert.ToByte(toDate.Day);
        date.month = Convert.ToByte(toDate.Month);
        date.year = (short)toDate.Year;

        initbyte = new byte[Marshal.SizeOf<Globals.b_date>(date)];
        initbyte = StructureToByteArray((object)date);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        byte[] report = Get_USRRCD(request, (ushort)request.Length);

        // For example, a count of 3 means rows at offsets 2, 38 and 74, so the reply is 110 bytes.
        nresult = (Int16)((report[0] | (report[1] << 8)));

        int k = 2;

        datesale_report_byte tempReport_byte = new datesale_report_byte();

        saleReport = new datesale_report[nresult];
        byte[] tempBytwArray = new byte[Marshal.SizeOf<datesale_report_byte>(tempReport_byte)];

        for (int i = 0; i < nresult; i++)
        {
            // Each row is copied out by value so its four date bytes can be marshalled into
            // Globals.b_date.
            Array.Copy(report, k, tempBytwArray, 0, tempBytwArray.Length);

            tempReport_byte = ByteArrayToStructure<datesale_report_byte>(tempBytwArray);

            k += tempBytwArray.Length;
            saleReport[i].date = ByteArrayToStructure<Globals.b_date>(tempReport_byte.date);
            saleReport[i].sale = tempReport_byte.sale;
            saleReport[i].claim = tempReport_byte.claim;
            saleReport[i].Purchase = tempReport_byte.Purchase;
            saleReport[i].Cancel = tempReport_byte.Cancel;
        }
        return saleReport;
    }

    /// <summary>
    /// Converted game-wise row with the name as a char array; LoadGamewiseSaleReport fills it from
    /// the byte form.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct lottwise_report
    {
        public char[] lt_name;
        public double sale;
        public double claim;
        public double purches;
    }

    /// <summary>
    /// Wire form of one game-wise row: a 21-byte name padded to offset 24 under Pack 4, then three
    /// doubles, for 48 bytes per row.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct lottwise_report_byte
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_name;
        public double sale;
        public double claim;
        public double purches;
    }

    /// <summary>
    /// One day of the game-wise report with its list of game rows; ndetl is the count sent by the
    /// server.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct lottwise_header
    {
        public Globals.b_date date;
        public Int16 ndetl;
        public List<lottwise_report> lottwisereport;
    }

    /// <summary>
    /// Wire form of a day header: four date bytes then the Int16 row count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct lottwise_header_byte
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] date;
        public Int16 ndetl;
    }

    public static List<lottwise_report> lottwisereportList = new List<lottwise_report>();

    /// <summary>
    /// Same request shape as LoadSaleReport under GET_LOTTWISE_REPORT. The reply is an Int16 day
    /// count, and each day is a lottwise_header_byte followed directly by that day's ndetl game
    /// rows.
    /// </summary>
    public lottwise_header[] LoadGamewiseSaleReport(uint machine, DateTime fromDate, DateTime toDate)
    {
        int j = 0;
        int nresult = 0;
        byte[] request = new byte[14];
        byte[] initbyte;
        byte[] tempBytwArray;
        byte[] tempBytwArraybutton;

        Globals.b_date _date;

        initbyte = BitConverter.GetBytes(GET_LOTTWISE_REPORT);
        Array.Copy(initbyte, (Array)request, initbyte.Length);
        j += initbyte.Length;

        initbyte = BitConverter.GetBytes(machine);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        _date.day = Convert.ToByte(fromDate.Day);
        _date.month = Convert.ToByte(fromDate.Month);
        _date.year = (Int16)fromDate.Year;

        initbyte = new byte[Marshal.SizeOf<Globals.b_date>(_date)];
        initbyte = StructureToByteArray((object)_date);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        _date.day = Convert.ToByte(toDate.Day);
        _date.month = Convert.ToByte(toDate.Month);
        _date.year = (Int16)toDate.Year;

        initbyte = new byte[Marshal.SizeOf<Globals.b_date>(_date)];
        initbyte = StructureToByteArray((object)_date);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        byte[] report = Get_USRRCD(request, (ushort)request.Length);

        nresult = (Int16)((report[0] | (report[1] << 8)));

        int k = 2;

        lottwise_header_byte temp = new lottwise_header_byte();
        lottwise_report_byte tempReport = new lottwise_report_byte();
        lottwise_header[] objreport = new lottwise_header[nresult];
        tempBytwArray = new byte[Marshal.SizeOf<lottwise_header_byte>(temp)];
        tempBytwArraybutton = new byte[Marshal.SizeOf<lottwise_report_byte>(tempReport)];

        // A single offset k walks the whole reply, so each header's ndetl must be right for the
        // next day's header to be found.
        for (int i = 0; i < nresult; i++)
        {
            Array.Copy(report, k, tempBytwArray, 0, tempBytwArray.Length);
            temp = ByteArrayToStructure<lottwise_header_byte>(tempBytwArray);
            k += tempBytwArray.Length;
            objreport[i].date = ByteArrayToStructure<Globals.b_date>(temp.date);
            objreport[i].ndetl = temp.ndetl;
            objreport[i].lottwisereport= new List<lottwise_report>();
            for(int l= 0; l < objreport[i].ndetl; l++)
            {
                Array.Copy(report, k, tempBytwArraybutton, 0, tempBytwArraybutton.Length);
                tempReport = ByteArrayToStructure<lottwise_report_byte>(tempBytwArraybutton);
                k += tempBytwArraybutton.Length;

                lottwise_report tempreport = new lottwise_report();
                // The name keeps its padding; only the local GameName copy is trimmed.
                tempreport.lt_name = Encoding.UTF8.GetString(tempReport.lt_name).ToCharArray();
                tempreport.claim = tempReport.claim;
                tempreport.purches = tempReport.purches;
                tempreport.sale = tempReport.sale;
                Debug.Log(tempReport.sale + "A");
                objreport[i].lottwisereport.Add(tempreport);
                string GameName = new string(tempreport.lt_name).Trim();
                
            }
        }
        return objreport;
    }

    /// <summary>
    /// Request tail for the reprint query: a type byte then a double, which Pack 4 places at offset
    /// 4, for 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    private struct game_cancel_tran
    {
        public byte lt_type;
        public double mrp_rate;
    }

    /// <summary>
    /// Asks for the machine's recent sales for today, up to Globals.REPRINT_COUNT, for the current
    /// game's max_rate, and returns them as 20-byte srvtran_details records read from offset 2.
    /// </summary>
    public srvtran_details[] GetLastReprintData(uint machine)
    {
        int j = 0;
        byte[] request = new byte[24];

        byte[] initbyte;
        Globals.b_date date;
        game_cancel_tran gct;
        srvtran_details_byte temp_byte = new srvtran_details_byte();
        byte[] tempBytwArray;
        srvtran_details[] tran;
        // Uses Globals.ServerDateTime for the date, where most other requests call
        // Globals.GetServerTime.
        DateTime curTime = Globals.ServerDateTime;
        
        initbyte = BitConverter.GetBytes(GET_LAST_SALE);
        Array.Copy(initbyte, (Array)request, initbyte.Length);
        j += initbyte.Length;

        initbyte = BitConverter.GetBytes(machine);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        date.day = Convert.ToByte(curTime.Day);
        date.month = Convert.ToByte(curTime.Month);
        date.year = (short)curTime.Year;

        initbyte = new byte[Marshal.SizeOf<Globals.b_date>(date)];
        initbyte = StructureToByteArray((object)date);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        initbyte = BitConverter.GetBytes(Globals.REPRINT_COUNT);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        // The type byte is sent as 0, so only the rate narrows the query.
        gct.lt_type = 0;
        gct.mrp_rate = Globals.GameList[Globals.CurrentGameNumber].max_rate;

        initbyte = new byte[Marshal.SizeOf<game_cancel_tran>(gct)];
        initbyte = StructureToByteArray((object)gct);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        byte[] report = Get_USRRCD(request, (ushort)request.Length);

        Int16 Elements_Cnt = (Int16)((report[0] | (report[1] << 8)));

        int k = 2;

        initbyte = new byte[Marshal.SizeOf<srvtran_details_byte>(temp_byte)];
        tempBytwArray = new byte[Marshal.SizeOf<srvtran_details_byte>(temp_byte)];
        tran = new srvtran_details[Elements_Cnt];

        // Records are marshalled straight into srvtran_details; the _byte struct supplies only the
        // stride.
        for (int i = 0; i < tran.Length; i++)
        {
            Array.Copy(report, k, initbyte, 0, tempBytwArray.Length);

            tran[i] = ByteArrayToStructure<srvtran_details>(initbyte);

            k += initbyte.Length;
        }
        return tran;
    }

    /// <summary>
    /// Fetches today's transactions for the current game's type and Globals.MenuCode and converts
    /// each fixed-width krdb_custTranByte record into a krdb_custTran with text fields.
    /// </summary>
    public Globals.krdb_custTran[] GetOpeingCloseing()
    {
        int j = 0;
        // 21 bytes: kind 2, date 4, type byte 1 and two 4-byte range values leave 6 bytes for the
        // menu code. A shorter code moves the range values forward, since j follows the actual
        // length.
        byte[] request = new byte[21];
        int from = 0, to = 0;

        byte[] initbyte;
        byte[] MenuCode_byte = Encoding.ASCII.GetBytes(Globals.MenuCode);
        var LIMITTYPE = Globals.GameList[Globals.CurrentGameNumber].lt_type[0];
        Globals.b_date date;

        initbyte = BitConverter.GetBytes(GET_OPENCLOSE);
        Array.Copy(initbyte, (Array)request, initbyte.Length);
        j += initbyte.Length;

        date.day = Convert.ToByte(Globals.GetServerTime().Date.Day);
        date.month = Convert.ToByte(Globals.GetServerTime().Date.Month);
        date.year = (short)Globals.GetServerTime().Date.Year;
        byte[] tempbyte = new byte[Marshal.SizeOf<Globals.b_date>(date)];
        tempbyte = StructureToByteArray((object)date);

        for (int i = 0; i < tempbyte.Length; i++)
        {
            request[j] = tempbyte[i];
            j++;
        }

        // Only the first byte of the current game's lt_type is sent.
        request[j] = LIMITTYPE;
        j++;
        Array.Copy(MenuCode_byte, 0, request, j, MenuCode_byte.Length);
        j += MenuCode_byte.Length;
        initbyte = BitConverter.GetBytes(from);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;
        initbyte = BitConverter.GetBytes(to);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        byte[] report = Get_USRRCD(request, (ushort)request.Length);

        Int16 nresult = (Int16)((report[0] | (report[1] << 8)));

        Globals.krdb_custTranByte templot = new Globals.krdb_custTranByte();
        Globals.krdb_custTran[] loddetail = new Globals.krdb_custTran[nresult];
        byte[] tempBytwArray = new byte[Marshal.SizeOf<Globals.krdb_custTranByte>(templot)];
        int index = 2;
        
        // Records start at offset 2 and are read back to back, one record size apart.
        for (int i = 0; i < loddetail.Length; i++)
        {
            Array.Copy(report, index, tempBytwArray, 0, tempBytwArray.Length);
            templot = ByteArrayToStructure<Globals.krdb_custTranByte>(tempBytwArray);
            index += tempBytwArray.Length;
            loddetail[i].srv_trno = templot.srv_trno;
            loddetail[i].tr_time = templot.tr_time;
            loddetail[i].play_cnt = templot.play_cnt;
            loddetail[i].amt = templot.amt;
            loddetail[i].winamt = templot.winamt;
            loddetail[i].mrp_rate = templot.mrp_rate;
            loddetail[i].roll_amt = templot.roll_amt;
            loddetail[i].inout_amt = templot.inout_amt;
            loddetail[i].Close_Amt = templot.Close_Amt;
            loddetail[i].lt_code = Encoding.ASCII.GetString(templot.lt_code);
            loddetail[i].lt_name = Encoding.ASCII.GetString(templot.lt_name).Trim();
            loddetail[i].lt_type = Convert.ToChar(templot.lt_type[0]);
            loddetail[i].dr_date = ByteArrayToStructure<Globals.b_date>(templot.dr_date);
            // draw_time is turned into "HH:MM:SS" text by Get_HDR_Time.
            loddetail[i].draw_time = Get_HDR_Time(templot.draw_time);
            loddetail[i].resno = Encoding.ASCII.GetString(templot.resno);
            loddetail[i].is_cancel = Encoding.ASCII.GetString(templot.is_cancel);
            loddetail[i].Barcode = Encoding.ASCII.GetString(templot.Barcode);
        }
        return loddetail;

    }

    /// <summary>
    /// Fetches the play lines of one server transaction. The request is the kind plus the 4-byte
    /// transaction number, and the reply is an Int16 count followed by lsbdetl2Byte records whose
    /// byte fields are turned into ASCII strings.
    /// </summary>
    public Globals.lsbdetl2[] lastbetDetailsData(UInt32 SrvTranNo)
    {
        byte[] request = new byte[6];

       byte[] initbyte,tempBytwArray;
        int index = 0;

        initbyte = BitConverter.GetBytes(GET_PLAYDTLS);
        Array.Copy(initbyte, 0, request, index, initbyte.Length);
        index += initbyte.Length;

        initbyte = BitConverter.GetBytes(SrvTranNo);
        Array.Copy(initbyte, 0, request, index, initbyte.Length);

        byte[] report = Get_USRRCD(request, (ushort)request.Length);

        // A count of zero yields an empty array, and the loop does not run.
        var cnt = (Int16)((report[0] | (report[1] << 8)));
        index = 2;

        Globals.lsbdetl2[] loddetail = new Globals.lsbdetl2[cnt];
        
        Globals.lsbdetl2Byte templot = new Globals.lsbdetl2Byte();

        tempBytwArray = new byte[Marshal.SizeOf(typeof(Globals.lsbdetl2Byte))];
        
        for (int i = 0; i < loddetail.Length; i++)
        {
            Array.Copy(report, index, tempBytwArray, 0, tempBytwArray.Length);
            templot = ByteArrayToStructure<Globals.lsbdetl2Byte>(tempBytwArray);
            index += tempBytwArray.Length;
            loddetail[i].srv_trno = templot.srv_trno;
            loddetail[i].sno = templot.sno;
            loddetail[i].match_pattern = Encoding.ASCII.GetString(templot.match_pattern);
            loddetail[i].slno = Encoding.ASCII.GetString(templot.slno);
            loddetail[i].fno = Encoding.ASCII.GetString(templot.fno);
            loddetail[i].lno = Encoding.ASCII.GetString(templot.lno);
            loddetail[i].sqty = Encoding.ASCII.GetString(templot.sqty);
        }
        return loddetail;
    }

    public void Get_MenuCodeFromKRDB(string GameMenu)
    {
        // We request the KRDB Server for the Menu Code of the given game menu
        int j = 0;
        byte[] request = new byte[30];

        byte[] initbyte;

        initbyte = BitConverter.GetBytes(GET_MENUCODE);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);
        j += initbyte.Length;

        initbyte = Encoding.ASCII.GetBytes(GameMenu);
        Array.Copy(initbyte, 0, request, j, initbyte.Length);

        byte[] menucode = Get_USRRCD(request, (ushort)request.Length);

        // The whole reply is decoded as the code, with no status word removed and no trimming, so
        // padding or trailing bytes become part of MenuCode. The 30-byte request leaves room for a
        // menu name of up to 28 ASCII bytes.
        Globals.MenuCode = Encoding.UTF8.GetString(menucode);
    }
    /// <summary>
    /// Fetches today's results for the given code and returns them only when the current game is a
    /// scratch type; otherwise it returns an empty list.
    /// </summary>
    public List<Globals.krdb_getResults> Get_Results(string lt_code)
    {
        int i = 0;
        int j = 0;
        byte[] request = new byte[11];
        byte[] initbyte;
        Globals.krdb_getResults oneResult;
        List<Globals.krdb_getResults> scratchResults = new List<Globals.krdb_getResults>();

        initbyte = BitConverter.GetBytes(GET_RESULTS);
        Array.Copy(initbyte, (Array)request, initbyte.Length);
        j += initbyte.Length;

        byte[] initlt_code = Encoding.ASCII.GetBytes(lt_code);
        Array.Copy(initlt_code, 0, request, j, initlt_code.Length);
        j += initlt_code.Length;

        Globals.b_date _date;

        _date = new Globals.b_date();
        _date.day = Convert.ToByte(Globals.GetServerTime().Date.Day);
        _date.month = Convert.ToByte(Globals.GetServerTime().Date.Month);
        _date.year = (short)Globals.GetServerTime().Date.Year;

        byte[] tempbyte = new byte[Marshal.SizeOf<Globals.b_date>(_date)];
        tempbyte = StructureToByteArray((object)_date);
        Array.Copy(tempbyte, 0, request, j, tempbyte.Length);
        j += tempbyte.Length;

        byte[] gameresults = Get_USRRCD(request, (ushort)request.Length);

        var num_elements = (Int16)((gameresults[0] | (gameresults[1] << 8)));
        // Records start at byte 11, as in the other result parsers.
        j = 11;
        if (num_elements > 0)
        {
            for (i = 0; i < num_elements; i++)
            {
                //Scratch Type
                if (Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains('X'))
                {
                    // The lt_type test sits inside the loop but has the same outcome each time, so
                    // either every record is read or none is.
                    oneResult = ByteArrayToStructure<Globals.krdb_getResults>(gameresults.Skip(j).ToArray());
                    scratchResults.Add(oneResult);
                    j += (Marshal.SizeOf(oneResult));
                }
            }
        }
     
        return scratchResults;
    }


    /// <summary>
    /// 12-byte frame header: tran_type at 0, len at 2, iscontinue at 4, three padding bytes, and
    /// encrypt at 8. The first eight bytes travel shifted by the key, and encrypt carries the key
    /// itself in clear.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_hdr
    {
        public UInt16 tran_type;
        public UInt16 len;
        public byte iscontinue;
        public int encrypt;
    }

    /// <summary>
    /// Outgoing frame as WriteData builds it; Encrypt_ClintBF reads hdr and buffer directly rather
    /// than marshalling the whole struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_client_bf
    {
        public krdb_hdr hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BUFFSIZE, ArraySubType = UnmanagedType.U4)]
        public byte[] buffer;
        
    }

    /// <summary>
    /// Menu header in the Init reply; nDetail says how many krdb_menu_item records follow it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_menu
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30, ArraySubType = UnmanagedType.U4)]
        public byte[] menu_name;
        public Int16 nDetail;
    }

    /// <summary>
    /// One game entry under a menu, copied field for field into Globals.game_menu_item by Init.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_menu_item
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.U4)]
        public byte[] lt_code;
        public byte lt_type;
        public byte dr_type;
        public byte isrolling;
        public Int16 totalno;
        public Int16 combination;
    }

    /// <summary>
    /// Leading count of the GET_WINNING reply.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_winnig_result_header
    {
        public Int16 nDetail;
    }

    /// <summary>
    /// One winning record: a transaction number then a double at offset 4, for 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_winnig_result_detail
    {
        public UInt32 srv_trno;
        public double winning;
    }

    /// <summary>
    /// Asks for the winnings of one server transaction and returns the sum of all winning records
    /// in the reply. For example, records of 10.0 and 5.5 return 15.5, and no records return 0.
    /// </summary>
    public double GetGameWinning(int serverTranNo)
    {
        int i = 0;
        int j = 0;
        int k = 0;
        double winningAMT = 0;
        byte[] request = new byte[8];
        byte[] initbyte;
        byte[] winPara;
        krdb_winnig_result_header header;
        krdb_winnig_result_detail detail;

        initbyte = BitConverter.GetBytes(GET_WINNING);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }

        // The request always asks for one transaction: count 1, then the 4-byte number, for 8
        // bytes in all.
        initbyte = BitConverter.GetBytes((Int16)1); 
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }

        initbyte = BitConverter.GetBytes(serverTranNo);
        for (i = 0; i < initbyte.Length; i++)
        {
            request[j] = initbyte[i];
            j++;
        }

        winPara = Get_USRRCD(request, (ushort)request.Length);
        header = ByteArrayToStructure<krdb_winnig_result_header>(winPara);
        k += Marshal.SizeOf(header);
        // The count comes from the first two bytes, and records follow from offset 2.
        for (i = 0; i < header.nDetail; i++)
        {
            detail = ByteArrayToStructure<krdb_winnig_result_detail>(winPara.Skip(k).ToArray());
            k += Marshal.SizeOf(detail);
            winningAMT += detail.winning;
        }
        return winningAMT;
    }

    /// <summary>
    /// Closes the socket and its stream; ConnectToKRDB must run again before any further request.
    /// </summary>
    public void KRDBDisconnect()
    {
        clientSocket.Close();
        krdbStream.Close();

    }
    /// <summary>
    /// Frames and sends one message: a header with the given type and size, a key taken from the
    /// device's current UTC seconds, and the payload, all shifted by Encrypt_ClintBF. Write errors
    /// are logged and not passed on. NullRequest.krdbTimeOut is reset on every send.
    /// </summary>
    private void WriteData(byte[] data, ushort size, ushort trantype)
    {
        NullRequest.krdbTimeOut = 0;
        try
        {
            var reqMessage = new krdb_client_bf();

            reqMessage.hdr.tran_type = trantype;
            reqMessage.hdr.tran_type |= 0;
            reqMessage.hdr.len = size;
            reqMessage.hdr.iscontinue = 0;
            // The key is the device clock's seconds since 1970, so frames sent in different
            // seconds carry different keys.
            TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1);
            int secondsSinceEpoch = (int)t.TotalSeconds;
            reqMessage.hdr.encrypt = secondsSinceEpoch;
            reqMessage.buffer = data;

            byte[] tempByte = Encrypt_ClintBF(reqMessage);

            // Writes exactly the 12 header bytes plus size payload bytes, not the whole encoded
            // buffer.
            krdbStream.Write(tempByte, 0, size + Marshal.SizeOf(reqMessage.hdr));
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// Reads one reply, made of one or more frames linked by iscontinue, and decodes each one. A
    /// login frame is checked for a zero status word; the bodies of other frames are joined into
    /// Globals.DataBytes. It returns false on a failed login or any exception and stores the reason
    /// in Globals.Server_Error.
    /// </summary>
    private bool ReadData()
    {
        // The stream is fetched again from the socket for each read.
        krdbStream = clientSocket.GetStream();
        krdb_hdr serverhdr = new krdb_hdr();
        int i = 0;

        try
        {
            if (krdbStream.CanRead)
            {
                do
                {
                    // Each frame starts with a fresh 12-byte header read.
                    byte[] hdr = new byte[Marshal.SizeOf<krdb_hdr>(serverhdr)];
                    do
                    {
                    } while (!krdbStream.DataAvailable);
                    int JL = 0;
                    // Repeats Read until all 12 header bytes are in, because one Read may return
                    // fewer.
                    while (JL < Marshal.SizeOf<krdb_hdr>(serverhdr))
                        JL += krdbStream.Read(hdr, JL, Marshal.SizeOf<krdb_hdr>(serverhdr) - JL);
                    serverhdr = ByteArrayToStructure<krdb_hdr>(hdr);
                    hdr = Decrypt_ClientHeader(serverhdr);
                    serverhdr = ByteArrayToStructure<krdb_hdr>(hdr);
                    // The same variable then holds the body, sized to the decrypted len.
                    hdr = new byte[serverhdr.len];

                    if (serverhdr.len != 0)
                    {
                        JL = 0;
                        while (JL < serverhdr.len)
                        {
                            while (!krdbStream.DataAvailable)
                            {
                            }
                            JL += krdbStream.Read(hdr, JL, serverhdr.len - JL);
                        }
                        hdr = Decrypt_DataBuffer(serverhdr, hdr);
                        
                        // A login reply is not stored; a non-zero status word in its first two
                        // bytes fails the login.
                        if (serverhdr.tran_type == KRDB_LOGIN)
                        {
                            if ((Int16)((hdr[0] | (hdr[1] << 8))) != 0)
                            {
                                Globals.Server_Error = "KRDB Connection Failed!!";
                                return false;
                            }
                            // In a do-while, continue jumps to the iscontinue check, so a login
                            // frame marked as continued goes on reading.
                            continue;
                        }

                        // The first stored body replaces DataBytes and later ones are appended.
                        // For example, bodies of 1000 and 300 bytes give a 1300-byte DataBytes. A
                        // frame with len 0 adds nothing.
                        if (i == 0)
                            Globals.DataBytes = hdr;
                        else
                        {
                            byte[] TempDataBytes = new byte[Globals.DataBytes.Length + hdr.Length];
                            Globals.DataBytes.CopyTo(TempDataBytes, 0);
                            hdr.CopyTo(TempDataBytes, Globals.DataBytes.Length);
                            Globals.DataBytes = new byte[TempDataBytes.Length];
                            Globals.DataBytes = TempDataBytes;

                        }
                        i++;
                    }
                } while (serverhdr.iscontinue == 1);


            }
            else
            {
                clientSocket.Close();
                krdbStream.Close();
            }
        }
        catch (Exception e)
        {
            // Exceptions stop the frame loop at once; DataBytes may hold a partial reply at that
            // point.
            print("Krdb ReadData Exception");
            Globals.Server_Error = e.Message;
            Debug.Log(e.StackTrace);
            return false;
        }

        return true;
    }

    /// <summary>
    /// One request/response exchange under KRDB_TRAN. It returns the shared Globals.DataBytes
    /// array, which the next exchange replaces, or null when ReadData fails.
    /// </summary>
    public byte[] Get_USRRCD(byte[] buffer, ushort size)
    {
        WriteData(buffer, size, KRDB_TRAN);
        if (ReadData())
        {
            return Globals.DataBytes;
        }
        return null;
    }

    /// <summary>
    /// Pins the array and marshals a struct from its first byte, so the array must hold at least
    /// the struct's marshalled size. Callers parse at an offset by passing a Skip(offset) copy.
    /// </summary>
    private struct_type ByteArrayToStructure<struct_type>(byte[] bytes)
    {
        GCHandle _pinnedBytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);

        struct_type _temp = (struct_type)Marshal.PtrToStructure(_pinnedBytes.AddrOfPinnedObject(), typeof(struct_type));

        _pinnedBytes.Free();

        return _temp;
    }

    /// <summary>
    /// Marshals a struct into unmanaged memory in its declared layout and copies those bytes out,
    /// including any padding the layout adds.
    /// </summary>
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

    /// <summary>
    /// Builds the outgoing bytes. Each of the first eight header bytes has key byte (i mod 4) added
    /// mod 256, then the four key bytes follow in clear, and each payload byte has key byte (l mod
    /// 4) added. For example, key byte 240 and plain byte 32 give (240 + 32) mod 256 = 16.
    /// </summary>
    public byte[] Encrypt_ClintBF(krdb_client_bf cltbf)
    {
        int i, j, k;
        byte[] byte_encKeyBuffer = new byte[sizeof(int)];

        byte_encKeyBuffer = BitConverter.GetBytes(cltbf.hdr.encrypt);

        byte[] byte_tempframePak = StructureToByteArray(cltbf.hdr);

        // 12 − 4 = 8: every header byte before encrypt is shifted.
        j = (Marshal.SizeOf(cltbf.hdr) - Marshal.SizeOf(cltbf.hdr.encrypt));

        k = cltbf.hdr.len;

        byte[] returnframePak = new byte[BUFFSIZE + k];

        for (i = 0; i < j; i++)
        {
            returnframePak[i] = Convert.ToByte((Convert.ToInt32(byte_encKeyBuffer[i % 4]) + Convert.ToInt32(byte_tempframePak[i])) % 256);
        }

        // The key bytes take header offsets 8 to 11, which is where krdb_hdr keeps encrypt, so the
        // receiver parses them back as the key.
        returnframePak[i++] = byte_encKeyBuffer[0];

        returnframePak[i++] = byte_encKeyBuffer[1];

        returnframePak[i++] = byte_encKeyBuffer[2];

        returnframePak[i++] = byte_encKeyBuffer[3];

        // Payload bytes follow the header at offset 12, with the key restarting at byte 0 for
        // payload byte 0.
        for (int l = 0; l < k; l++)
        {
            returnframePak[i] = Convert.ToByte((Convert.ToInt32(byte_encKeyBuffer[l % 4]) + Convert.ToInt32(cltbf.buffer[l])) % 256);
            i++;
        }
        return returnframePak;
    }

    /// <summary>
    /// Undoes the shift on a header that was parsed raw: it subtracts key byte (i mod 4) mod 256
    /// from the first eight bytes and copies the key back into bytes 8 to 11. It returns a
    /// BUFFSIZE-long array for re-parsing as krdb_hdr, or null with Globals.Server_Error set on
    /// failure.
    /// </summary>
    private byte[] Decrypt_ClientHeader(krdb_hdr c)
    {
        int i, j;
        byte[] byte_encKeyPak = new byte[sizeof(int)];
        byte[] returnframePak = new byte[BUFFSIZE];
        byte_encKeyPak = BitConverter.GetBytes(c.encrypt);

        byte[] byte_rcveframePak = StructureToByteArray(c);

        j = Marshal.SizeOf(c) - Marshal.SizeOf(c.encrypt);
        try
        {
            for (i = 0; i < j; i++)
            {
                int subnegative = Convert.ToInt32(byte_rcveframePak[i]) - Convert.ToInt32(byte_encKeyPak[i % 4]);
                int subpositve = Convert.ToInt32(byte_rcveframePak[i]) - Convert.ToInt32(byte_encKeyPak[i % 4]) + 256;

                if (subpositve > 255)
                    subpositve -= 256;
                if (subnegative < 0)
                    subnegative += 256;

                // Both branches give (byte − key) mod 256. For example, received 16 with key 240:
                // 16 is not greater than 240, so the value is 16 − 240 + 256 = 32. Equal bytes
                // give 0.
                returnframePak[i] = Convert.ToByte(Convert.ToInt32(byte_rcveframePak[i]) > Convert.ToInt32(byte_encKeyPak[i % 4]) ? subpositve : subnegative);
            }

        }

        catch (Exception e)
        {
            Globals.Server_Error = e.Message;
            Debug.Log(e.StackTrace);
            return null;
        }

        // The key is written back unchanged so the re-parsed header still carries it for
        // Decrypt_DataBuffer.
        returnframePak[i++] = byte_encKeyPak[0];

        returnframePak[i++] = byte_encKeyPak[1];

        returnframePak[i++] = byte_encKeyPak[2];

        returnframePak[i++] = byte_encKeyPak[3];

        return returnframePak;
    }

    /// <summary>
    /// Undoes the payload shift: byte i becomes (byte − key byte (i mod 4)) mod 256, over c.len
    /// bytes, with the key restarting at 0 for each frame's body.
    /// </summary>
    private byte[] Decrypt_DataBuffer(krdb_hdr c, byte[] buffer)
    {
        int i;
        byte[] byte_encKeyPak = new byte[sizeof(int)];
        byte[] returnframePak = new byte[c.len];
        byte_encKeyPak = BitConverter.GetBytes(c.encrypt);
        for (i = 0; i < c.len; i++)
        {
            int subnegative = Convert.ToInt32(buffer[i]) - Convert.ToInt32(byte_encKeyPak[i % 4]);
            int subpositve = Convert.ToInt32(buffer[i]) - Convert.ToInt32(byte_encKeyPak[i % 4]) + 256;

            if (subpositve > 255)
                subpositve -= 256;

            // A byte below the key wraps: received 16 with key 240 gives 16 − 240 + 256 = 32;
            // otherwise the plain difference is used.
            returnframePak[i] = Convert.ToByte(Convert.ToInt32(buffer[i]) < Convert.ToInt32(byte_encKeyPak[i % 4]) ? subpositve : subnegative);
        }
        return returnframePak;
    }

}
