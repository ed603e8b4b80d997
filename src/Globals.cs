using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class Globals
{
    //---------------------------------------------------------------------------------------------
    // Records that go on the wire (KRDB.cs, Client.*.cs). Little-endian, sizes as Marshal.SizeOf.
    //---------------------------------------------------------------------------------------------

    // 4 bytes: day @0, month @1, year @2.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct b_date
    {
        public byte day;
        public byte month;
        public Int16 year;
    }

    // 189 bytes: outlet_id @0, usr_id @2, usr_pw @17, hwadr @25, Login_Type @37, Info @38.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct login_str
    {
        public UInt16 outlet_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15, ArraySubType = UnmanagedType.U1)]
        public byte[] usr_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] usr_pw;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12, ArraySubType = UnmanagedType.U1)]
        public byte[] hwadr;
        public byte Login_Type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 151, ArraySubType = UnmanagedType.U1)]
        public byte[] Info;
    }

    // 40 bytes (GET_GAME record): lt_code[6] @0, lt_name[21] @6, lt_type[2] @27, dr_type[2] @29,
    // 1 pad byte, max_rate @32.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct lottery
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        public byte[] dr_type;
        public double max_rate;
    }

    // 26 bytes (GET_RESULTS record, same fields as a broadcast detail): draw_time[6] "HHMMSS" @0,
    // prize_no[4] @6, res_no[4] @10, slno[4] @14 (space padded, e.g. " 123"), t_no[8] @18.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_getResults
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] draw_time;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] prize_no;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] res_no;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] t_no;
    }

    // 12 bytes (GET_SCHEME header): mrp @0, ndetail @8, 2 pad bytes.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_win_struct_hdr
    {
        public double mrp;
        public Int16 ndetail;
    }

    // 16 bytes (GET_SCHEME detail): win_amt @0, nprizes[2] @8 and nres[2] @10 (ASCII, space
    // padded), prize_no[4] @12.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_win_struct_detail
    {
        public double win_amt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        public byte[] nprizes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        public byte[] nres;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] prize_no;
    }

    // 8 bytes (GET_SCHEME2): per[8], ASCII percent, space padded (e.g. "10.00   ").
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_win_struct_hdr2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] per;
    }

    // 410 bytes (GET_SERIES): nclevel[40] @0 = 10 groups of 4, tseries[370] @40 = 10 groups of 37.
    // KRDB.Get_Series tests group n (n >= 1) when it reaches byte 4n, so a series string in
    // tseries group n-1 is taken when nclevel bytes 4n, 4n-3 and 4n-2 are not all blank.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_get_series
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40, ArraySubType = UnmanagedType.U1)]
        public byte[] nclevel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 370, ArraySubType = UnmanagedType.U1)]
        public byte[] tseries;
    }

    // 136 bytes (GET_OPENCLOSE record): srv_trno @0, tr_time @4 (epoch seconds), play_cnt @8,
    // amt @12, winamt @20, mrp_rate @28, roll_amt @36, inout_amt @44, Close_Amt @52,
    // lt_code[6] @60, lt_name[21] @66, lt_type[2] @87, dr_date[4] @89 (b_date), draw_time[6] @93,
    // resno[12] @99, is_cancel[2] @111 ("Y\0" = cancelled), Barcode[20] @113, 3 pad bytes.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct krdb_custTranByte
    {
        public UInt32 srv_trno;
        public UInt32 tr_time;
        public Int32 play_cnt;
        public double amt;
        public double winamt;
        public double mrp_rate;
        public double roll_amt;
        public double inout_amt;
        public double Close_Amt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        public byte[] lt_type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] dr_date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] draw_time;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12, ArraySubType = UnmanagedType.U1)]
        public byte[] resno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        public byte[] is_cancel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.U1)]
        public byte[] Barcode;
    }

    // 36 bytes (GET_PLAYDTLS record): srv_trno @0, sno @4, match_pattern[4] @6, slno[4] @10,
    // fno[8] @14, lno[8] @22, sqty[6] @30 (ASCII, space padded).
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct lsbdetl2Byte
    {
        public UInt32 srv_trno;
        public Int16 sno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] match_pattern;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] slno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] fno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
        public byte[] lno;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
        public byte[] sqty;
    }

    //---------------------------------------------------------------------------------------------
    // Records decoded from the wire into plain fields (not marshalled themselves).
    //---------------------------------------------------------------------------------------------

    // Decoded krdb_custTranByte.
    public struct krdb_custTran
    {
        public UInt32 srv_trno;
        public UInt32 tr_time;
        public Int32 play_cnt;
        public double amt;
        public double winamt;
        public double mrp_rate;
        public double roll_amt;
        public double inout_amt;
        public double Close_Amt;
        public string lt_code;
        public string lt_name;
        public char lt_type;
        public b_date dr_date;
        public string draw_time;
        public string resno;
        public string is_cancel;
        public string Barcode;
    }

    // Decoded lsbdetl2Byte.
    public struct lsbdetl2
    {
        public UInt32 srv_trno;
        public Int16 sno;
        public string match_pattern;
        public string slno;
        public string fno;
        public string lno;
        public string sqty;
    }

    // One INIT_KRDB menu item (krdb_menu_item, 12 bytes on the wire).
    public struct game_menu_item
    {
        public byte[] lt_code;
        public byte lt_type;
        public byte dr_type;
        public byte isrolling;
        public Int16 totalno;
        public Int16 combination;
    }

    // One INIT_KRDB menu (krdb_menu, 32 bytes on the wire, then its items).
    public struct game_menu
    {
        public string menu_name;
        public List<game_menu_item> menuitems;
    }

    // One GET_LEVEL_LIMIT level: 7 minimum and 7 maximum stakes, 7 ASCII chars each.
    public struct olet_lmt
    {
        public string[] ld0;
        public string[] ld1;
    }

    // GET_RESULTS replies of one Pick-3 series game for one date.
    public struct krdb_SPOT3_getResults
    {
        public byte[] lt_code;
        public byte[] date;
        public List<krdb_getResults> Pic3DrawResultList;
    }

    // GET_RESULTS replies of one 4-digit series game for one date.
    public struct krdb_4Digit_getResults
    {
        public byte[] lt_code;
        public byte[] date;
        public List<krdb_getResults> FourDigitDrawResultList;
    }

    // Draw results of one draw, per game.
    public struct keno_result
    {
        public byte[] draw_time;
        public int[] ResultArray;
    }

    public struct baccarat_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct ab_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct Tripplejp_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct Pick3_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct Doublejp_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct DoubleDigit_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct SPOTDOT_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct Joker_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct singlejp_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    public struct FoutDigit_result
    {
        public byte[] draw_time;
        public string[] ResultArray;
    }

    // One ticket row of the history list (filled by the sale reply, completed by the result).
    public struct history_struct
    {
        public string trans_id;
        public int trantype;
        public string date;
        public string play_draw;
        public string lt_code;
        public string lt_name;
        public string open_bal;
        public string total_bet;
        public string total_win;
        public string bal_cr_dr;
        public string rolling_com;
        public string close_bal;
        public string result;
        public int[] resultArray;
        public int nooftupple;
        public int[] tupple;
        public int[,] nballs;
        public int[] nbet;
        public string[] series;
    }

    // The last bet placed, for repeat.
    public struct lastbet_struct
    {
        public int total;
        public int[] tupple;
        public int[,] nballs;
        public int[] nbet;
        public string[] series;
    }

    //---------------------------------------------------------------------------------------------
    // Plain in-memory types.
    //---------------------------------------------------------------------------------------------

    // One server entry of StreamingAssets/servers.txt.
    public struct server_info
    {
        public string ip;
        public int server_port;
        public int krdb_port;
        public string reportLink;
        public int LogIn_Type;
    }

    // A chip flying to the winner (m_sped is its speed).
    public struct WinObjs
    {
        public float m_sped;
        public GameObject WinObj;
    }

    // A lost chip flying away (m_sped is its speed).
    public struct LooseObjs
    {
        public float m_sped;
        public GameObject LooseObj;
    }

    // One undo step of the triple, single-target and single-jackpot boards.
    public struct TripleUndo
    {
        public string[] prevButtonTag;
        public int[] prevButtonIndices;
        public int[] prevBets;
    }

    // One undo step of the double-chance board.
    public struct DoubleUndo
    {
        public string[] prevButtonTag;
        public int[] prevButtonIndices;
        public int[] prevBets;
    }

    // History trantype of a sale row.
    public enum TransactionType
    {
        WIN_LOSS = 128
    }

    // History trantype of a keno sale row.
    public enum Gametype
    {
        KENO = 128
    }

    //---------------------------------------------------------------------------------------------
    // Servers, login and session.
    //---------------------------------------------------------------------------------------------

    public static List<server_info> socketList = ReadSocketList();
    // Lobby/login scene per site index (FileReader.m_id); the games go back to it.
    public static string[] m_gameName = { "Login", "Login", "Login", "Login" };
    public static int m_gameIndex = 0;
    public static bool fileread = false;
    public static string IP = "";
    public static int ServerPort;
    public static int KRDBPort;
    public static string ReportLink = "";
    public const string Welcome_String_Local = "KRDB-STANDIN-WELCOME";
    public static string Welcome_String_Server = "";
    public const string GameVersion = "1.0.0";
    public static string LevelName = "";
    public static string UserName = "";
    public static string UserPassword = "";
    public static ushort machine;
    public static int UserType;
    public static char TempCh;
    public static bool changePasswd = false;
    public static bool isLoggedIn = false;
    public static bool isDataAvailabel = false;
    public static bool PasswordResetSucessfuly = false;
    public static bool ispasssetReq = false;
    public static bool IsReserPasswardCanvasChek = false;
    public static string Server_Error = "";
    public static string RAWDATA = "";
    public static string TestingText = "";
    public static string _msgInfo = "";
    public static byte[] DataBytes;
    public static string MenuCode = "";
    public static List<game_menu> MenuItems = new List<game_menu>();
    public static bool isMobile = false;
    public const short REPRINT_COUNT = 5;

    // Seconds to add to the local clock to get the server's; set at login, corrected by results.
    public static int ServerTimeDiff = 0;

    public static DateTime ServerDateTime
    {
        get { return GetServerTime(); }
        set { ServerTimeDiff = (int)Math.Round((value - DateTime.Now).TotalSeconds); }
    }

    //---------------------------------------------------------------------------------------------
    // Current game, draws and results.
    //---------------------------------------------------------------------------------------------

    public static lottery[] GameList = new lottery[0];
    public static int CurrentGameNumber = 0;
    public static int currentGameLevel = 1;
    public static int NumberOfLevels = 0;
    public static olet_lmt[] limit;
    public static int NumberOfButtons = 0;
    public static int isrolling = 0;
    public static byte[,] DrawTimeArray;
    public static byte[,,] DrawTimeArray3D;
    public static int curDrawIndex = 0;
    public static DateTime timeLastDraw;
    public static DateTime PrevDrawtime;
    public static TimeSpan timeRemaining;
    public static List<DateTime> AdvanceDraw = new List<DateTime>();
    public static Dictionary<DateTime, bool> LotteryAdvanceDrawList = new Dictionary<DateTime, bool>();
    public static List<string> SelectedAdvanceDraw = new List<string>();
    public static List<string> TodaySelectedAdvanceDraw = new List<string>();
    public static List<string> NextDaySelectedAdvanceDraw = new List<string>();
    public static List<string> listTimeSelected = new List<string>();
    public static List<string> GetGameSeriesList = new List<string>();
    public static List<string> SetGameSeriesList = new List<string>();
    public static List<int> FOURDIGITLIST = new List<int>();
    public static List<string> PIC3LIST = new List<string>();
    public static int _GameseriesCount = 1;

    public static List<krdb_getResults> DrawResultList = new List<krdb_getResults>();
    public static List<krdb_getResults> DrawResultListDayWise = new List<krdb_getResults>();
    public static List<string> AllDrawTime = new List<string>();
    public static List<keno_result> KenoResultList = new List<keno_result>();
    public static List<baccarat_result> BaccaratResultList = new List<baccarat_result>();
    public static List<ab_result> AB_ResultList = new List<ab_result>();
    public static krdb_4Digit_getResults[] KRDB_4Digit_GetResults = new krdb_4Digit_getResults[10];
    public static krdb_4Digit_getResults[] FourDigitDrawResultListDayWise = new krdb_4Digit_getResults[10];
    public static krdb_SPOT3_getResults[] KRDB_SPOT3_GetResult = new krdb_SPOT3_getResults[0];
    public static krdb_SPOT3_getResults[] SPOTDigitDrawResultListDayWise = new krdb_SPOT3_getResults[0];
    public static List<krdb_win_struct_detail> prize = new List<krdb_win_struct_detail>();
    public static krdb_custTran[] GetOpeingCloseindDATA;
    public static lsbdetl2[] GetlsbDetails;
    public static List<history_struct> listHistory = new List<history_struct>();
    public static lastbet_struct objLastBet;

    public static string resultdrawtime = "";
    public static string resultDrDate = "";
    public static string AnimationDrawTime = "";
    public static string BetPlacedTime = "";
    public static int[] CurrentTimerResultArray;
    public static int[] CurrentSpinResultArray;
    public static int[] BaccaratTimerResultArray = new int[6];
    public static int[] BaccaratSpinResultArray = new int[6];
    public static int[] AB_TimerResultArray;
    public static int[] AB_SpinResultArray;
    public static string winnerBaccarat = "";
    public static string winnerAndarBahar = "";
    public static char[] resultAndarBahar;

    public static int valStopRTimer = -1;
    public static int valStopRTable = -1;
    public static int valStopRSpin = -1;
    public static int valTripleTimer;
    public static int valTripleSpin;
    public static int valTrippleJP;
    public static int valTrippleJPTimer;
    public static int valTrippleJPSpin;
    public static int valDoubleJP;
    public static int valDoubleJPTimer;
    public static int valDoubleJPSpin;
    public static int valJackpotTimer;
    public static int valJackpotSpin;
    public static int valST;
    public static int valSTTimer;
    public static int valSTSpin;
    public static int valTDTimer;
    public static int valTDSpin;
    public static int valMTKTimer;
    public static int valDerbyTimer;
    public static int valDerbySpin;
    public static int valDerbyAnimtationRun;

    public static bool boolInteractable = true;
    public static bool boolCanPlaceBets = true;
    public static bool timerBetPlaced = false;
    public static bool boolAnimRunnig = false;
    public static bool boolKenoAnimation = false;
    public static bool boolABAnimation = false;
    public static bool boolTDAnimation = false;
    public static bool startDerbyAnimation = false;
    public static bool RouletteStarted = false;
    public static bool BaccaratStarted = false;
    public static bool ABStarted = false;
    public static bool TDStarted = false;
    public static bool isAmericanRoullete = false;
    public static bool IsZoomArRoulette = false;
    public static bool IsZoomEuropeanRoulette = false;
    public static bool IsDoublePlay = false;
    public static bool AutoButtonPlayBool = false;
    public static bool isbetplace = false;
    public static bool m_derbyLastBet = false;
    public static bool _inputFieldIsProcess = false;
    public static bool IsBarCoodeBool_15digit = false;
    public static bool IsScnePresent = false;
    public static bool IsURLCall = false;
    public static long ecount = 0;

    // Roulette wheel and ball.
    public static float AngleToRotateBall;
    public static float AngleToRotateInnerWheel;
    public static float EuropeanInnerWheelToRotate;
    public static int AnimationStartCounter = 0;
    public static float WaitMultipler = 1f;

    // Report and calendar dates.
    public static DateTime SelectedDateCalendare = DateTime.Today;
    public static DateTime Fromdate = DateTime.Today;
    public static DateTime Todate = DateTime.Today;
    public static int ToorFromdatePress = 0;
    public static string DerbyDrawDate = "";
    public static string DerbyDrawTime = "";

    //---------------------------------------------------------------------------------------------
    // Balance, stakes and display texts.
    //---------------------------------------------------------------------------------------------

    public static double MaxDebitBalance;
    public static double tran_bal;
    public static float grandbet;
    public static float grandwin;
    public static Text balanceText;
    public static Text totalBettext;
    public static Text totalWinText;
    public static TMP_Text TMP_balanceText;
    public static TMP_Text TMP_totalBettext;
    public static TMP_Text TotalSelectedSpot;
    public static TMP_Text PrizePoolContribution;
    public static TMP_Text GameServicePoints;
    public static Button playButton;
    public static InputField currentInputField;
    public static Texture2D _UrlTexture;
    public static Color onColor;
    public static Color offColor;
    public static Sprite BetonImage;
    public static Sprite BetOFFImage;
    public static Sprite BetHiglightImgae;
    public static Sprite FamilyBetHiglightImgae;

    private static double m_userMoney;
    private static float m_totalBet;
    private static float m_totalWin;

    // Setting the balance also refreshes the registered balance texts.
    public static double UserMoney
    {
        get { return m_userMoney; }
        set
        {
            m_userMoney = value;
            if (balanceText != null)
                balanceText.text = ConvertToDisplayMoney(value);
            if (TMP_balanceText != null)
                TMP_balanceText.text = ConvertToDisplayMoney(value);
        }
    }

    // Setting the total stake also refreshes the registered total, spot, prize-pool and
    // service-point texts (points = stake x GameMrp x GameMrpCount; zero blanks the TMP labels).
    public static float TotalBet
    {
        get { return m_totalBet; }
        set
        {
            m_totalBet = value;
            float points = value * GameMrp * GameMrpCount;
            if (totalBettext != null)
                totalBettext.text = ConvertToDisplayMoney(value);
            if (TMP_totalBettext != null)
                TMP_totalBettext.text = value == 0 ? "" : points.ToString();
            if (TotalSelectedSpot != null)
                TotalSelectedSpot.text = value == 0 ? "" : value.ToString();
            if (PrizePoolContribution != null)
                PrizePoolContribution.text = value == 0 ? "" : GetPrizePoolContribution(points, GlobalPer).ToString("0.00");
            if (GameServicePoints != null)
                GameServicePoints.text = value == 0 ? "" : GetGameServicePoint(points, GlobalPer).ToString("0.00");
        }
    }

    // Setting the win also refreshes the registered win text.
    public static float TotalWin
    {
        get { return m_totalWin; }
        set
        {
            m_totalWin = value;
            if (totalWinText != null)
                totalWinText.text = ConvertToDisplayMoney(value);
        }
    }

    //---------------------------------------------------------------------------------------------
    // Payout schemes (GET_SCHEME), MRPs and skill percentages (GET_SCHEME2).
    //---------------------------------------------------------------------------------------------

    public static float RouletteMrp, TripleMrp, DoubleMrp, KenoMrp, DerbyMrp, BaccaratMrp, ABMrp, TDMrp, MatkaMrp;
    public static float SingleMrp, scratchMrp, DoubleDigitMrp, Pick3Mrp, JokerMrp, DOTMrp, SKILLFOURDMRP;
    public static float UpDownMrp = 1f;
    public static double FOUR_DIGIT_MRPRATE;
    public static float GameMrp;
    public static int GameMrpCount = 1;
    public static float GlobalPer;
    public static float Skill_S_per, Skill_Pick3_per, Skill_4D_per, Skill_Joker_per, Skill_Dot_per, Skill_UpDown_per;
    public static int mrpDivisor = 100;

    public static float ROctoDecuplePay, RDuoDecuplePay, RHextuplePay, RQuintuple, RQuadruplePay, RTriplePay, RDoublePay, RSinglePay;
    public static float TSinglePay, TDoublePay, TTriplePay;
    public static float FSinglePay, SSinglePay, DoublePay;
    public static float[,] KenoPay;
    public static float[] DerbyPay;
    public static float B_PlayerPay, B_BankerPay, B_BankerPayWintotal6, B_TiePay, B_ADPlayerPay, B_ADBankerPay, B_PDPlayerPay, B_PDBankerPay, B_AD;
    public static float AB_ABPay, AB_ABPay1stCard, AB_SixCardPay, AB_ColorPay, AB_CardTypePay, AB_PCardPay;
    public static float TD_AnyOne_3Pay, TD_AnyOne_2Pay, TD_AnyOne_1Pay, TD_2DicePay, TD_ParDoublePay, TD_SMEOPay, TD_AnyTrioPay, TD_ParTrioPay;
    public static float TD_Total_10_11Pay, TD_Total_9_12Pay, TD_Total_8_13Pay, TD_Total_7_14Pay, TD_Total_6_15Pay, TD_Total_5_16Pay, TD_Total_4_17Pay;
    public static float MTK_AkdaPay, MTK_SPPay, MTK_DPPay, MTK_TriplePay;
    public static float SinglePay;

    //---------------------------------------------------------------------------------------------
    // Stake limits of the current level (GET_LEVEL_LIMIT, through GetLimit).
    //---------------------------------------------------------------------------------------------

    public static int MinSingleValue, MaxSingleValue, MinDoubleValue, MaxDoubleValue, MinTripleValue, MaxTripleValue;
    public static int MinQuadrupleValue, MaxQuadrupleValue, MinHextupleValue, MaxHextupleValue;
    public static int MinDuoDecupleValue, MaxDuoDecupleValue, MinOctoDecupleValue, MaxOctoDecupleValue;
    public static int MinPlayerValue, MaxPlayerValue, MinBankerValue, MaxBankerValue, MinTieValue, MaxTieValue;
    public static int MinADoublePlayerValue, MaxADoublePlayerValue, MinADoubleBankerValue, MaxADoubleBankerValue;
    public static int MinPDoublePlayerValue, MaxPDoublePlayerValue, MinPDoubleBankerValue, MaxPDoubleBankerValue;
    public static int AB_MinABValue, AB_MaxABValue, AB_MinSevenCardValue, AB_MaxSevenCardValue, AB_MinCardTypeValue, AB_MaxCardTypeValue;
    public static int AB_MinColorValue, AB_MaxColorValue, AB_MinPCardValue, AB_MaxPCardValue;
    public static int TD_MinParTrioValue, TD_MaxParTrioValue, TD_MinAnyTrioValue, TD_MaxAnyTrioValue, TD_MinParDoubleValue, TD_MaxParDoubleValue;
    public static int TD_MinAnyDoubleValue, TD_MaxAnyDoubleValue, TD_MinTotalValue, TD_MaxTotalValue, TD_MinSMEOValue, TD_MaxSMEOValue;
    public static int TD_MinAnyOneValue, TD_MaxAnyOneValue;
    public static int MTK_Akda_MinValue, MTK_Akda_MaxValue, MTK_SP_MinValue, MTK_SP_MaxValue, MTK_DP_MinValue, MTK_DP_MaxValue;
    public static int MTK_Triple_MinValue, MTK_Triple_MaxValue;
    public static int m_trippleMinLimit, m_trippleMaxLimit, m_trippleDoubleMinLimit, m_trippleDoubleMaxLimit, m_trippleSingleMinLimit, m_trippleSingleMaxLimit;
    public static int m_doubleDoubleMinLimit, m_doubleDoubleMaxLimit, m_doubleFSingleMinLimit, m_doubleFSingleMaxLimit, m_doubleSSingleMinLimit, m_doubleSSingleMaxLimit;
    public static int SingleLowerLimitValue, SingleUpperLimitValue;
    public static int DoubleDigitMinLimit, DoubleDigitMaxLimit, Pick3MinLimit, Pick3MaxLimit, JokerMinLimit, JokerMaxLimit, DOTMinLimit, DOTMaxLimit;

    //---------------------------------------------------------------------------------------------
    // Chips, bet counts and undo stacks.
    //---------------------------------------------------------------------------------------------

    // The ten chips of the table games, in the order of the scenes' chip objects (named by value).
    public static int[] m_Chipvalue = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000 };
    public static bool[] m_chipON_OFF = { true, true, true, true, true, true, true, true, true, true };
    public static int m_selectedChipIndex = 0;
    public static int[] matka_Chipvalue = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000 };
    public static bool[] matka_chipON_OFF = { true, true, true, true, true, true, true, true, true, true };
    public static int matka_selectedChipIndex = 0;
    public static string RouletteChipSelected = "";
    public static int CURRENT_CHIP_VALUE;
    public static int ChipCount;
    public static int AdvdrawChipvalue;
    public static int betCount = 0;
    public const int betCountLimit = 1000;
    public static int doublebetCount = 0;
    public const int doublebetCountLimit = 100;

    public static List<WinObjs> m_winObj = new List<WinObjs>();
    public static List<LooseObjs> m_looseObj = new List<LooseObjs>();
    public static float m_timeron, m_timerOff;
    public static bool m_blnk, m_blinkOn, m_blinkOff;

    public static Stack<ButtonMouseEvent> stackUndo = new Stack<ButtonMouseEvent>();
    public static Stack<int> stackUndoVal = new Stack<int>();
    public static Stack<string> StackTag = new Stack<string>();
    public static Stack<BaccaratButtonMouseEvent> stackBaccaratUndo = new Stack<BaccaratButtonMouseEvent>();
    public static Stack<int> stackBaccaratUndoVal = new Stack<int>();
    public static Stack<TripleUndo> tripleUndoStack = new Stack<TripleUndo>();
    public static Stack<DoubleUndo> DoubleUndoStack = new Stack<DoubleUndo>();
    public static Stack<ButtonDataStruct> ButtonStack = new Stack<ButtonDataStruct>();
    public static List<DerbyMyCart> m_savedLsit = new List<DerbyMyCart>();

    // Sound settings.
    public static bool m_backgroundMusicState = true;
    public static float m_bgMusicSliderValue = 1f;

    //---------------------------------------------------------------------------------------------
    // Notifications between the screens.
    //---------------------------------------------------------------------------------------------

    public static Action CALCULATION;
    public static Action ACTION_SHOW_RESULT;
    public static Action<bool> SHOW_RESULT;
    public static Action ControllerReset;
    public static Action BetNumberclear;
    public static Action<List<int>, int> GetLuckyPick;
    public static Action<int, int> SetFamily1;
    public static Action<int, int> SetFamily2;
    public static Action<int, int, int> WriteDataOnArray;
    public static Action<Texture, bool> URLActive;
    public static Action CalenderOKCliked = delegate { };
    public static Action CloseAdvanceCanvas;
    public static Action CloseDaywiseCanvas;
    public static Action CloseGamewiseCanvas;
    public static Action CloseReprintCanavas;
    public static Action CloseResultCanvas;

    // False while a result is being shown (RestartBroadcastReseiver(true)), true again after.
    public static bool BroadcastReceiverOn = true;

    //---------------------------------------------------------------------------------------------
    // Methods.
    //---------------------------------------------------------------------------------------------

    // Reads StreamingAssets/servers.txt: "ip server_port krdb_port reportLink LogIn_Type" per line,
    // '#' starts a comment; the line order is the site index.
    static List<server_info> ReadSocketList()
    {
        List<server_info> list = new List<server_info>();
        string path = Path.Combine(Application.streamingAssetsPath, "servers.txt");
        if (!File.Exists(path))
        {
            Debug.Log("Server list not found: " + path);
            return list;
        }
        foreach (string line in File.ReadAllLines(path))
        {
            string l = line.Trim();
            if (l.Length == 0 || l.StartsWith("#"))
                continue;
            string[] f = l.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            server_info s = new server_info();
            if (f.Length < 5 || !int.TryParse(f[1], out s.server_port) || !int.TryParse(f[2], out s.krdb_port)
                || !int.TryParse(f[4], out s.LogIn_Type))
            {
                Debug.Log("Bad server line: " + line);
                continue;
            }
            s.ip = f[0];
            s.reportLink = f[3];
            list.Add(s);
        }
        return list;
    }

    // Clears what a game leaves behind (results, history, undo stacks, chips in flight, advance
    // draws, counters and the registered texts) when it goes back to the lobby.
    public static void ClearAllGlobalsVar()
    {
        DrawResultList.Clear();
        DrawResultListDayWise.Clear();
        AllDrawTime.Clear();
        KenoResultList.Clear();
        BaccaratResultList.Clear();
        AB_ResultList.Clear();
        listHistory.Clear();
        AdvanceDraw.Clear();
        LotteryAdvanceDrawList.Clear();
        SelectedAdvanceDraw.Clear();
        TodaySelectedAdvanceDraw.Clear();
        NextDaySelectedAdvanceDraw.Clear();
        m_winObj.Clear();
        m_looseObj.Clear();
        stackUndo.Clear();
        stackUndoVal.Clear();
        StackTag.Clear();
        stackBaccaratUndo.Clear();
        stackBaccaratUndoVal.Clear();
        tripleUndoStack.Clear();
        DoubleUndoStack.Clear();
        ButtonStack.Clear();
        objLastBet = new lastbet_struct();
        betCount = 0;
        doublebetCount = 0;
        grandbet = 0;
        grandwin = 0;
        ecount = 0;
        timerBetPlaced = false;
        boolAnimRunnig = false;
        boolKenoAnimation = false;
        boolABAnimation = false;
        boolTDAnimation = false;
        balanceText = null;
        totalBettext = null;
        totalWinText = null;
        TMP_balanceText = null;
        TMP_totalBettext = null;
        TotalSelectedSpot = null;
        PrizePoolContribution = null;
        GameServicePoints = null;
    }

    public static DateTime GetServerTime()
    {
        return DateTime.Now.AddSeconds(ServerTimeDiff);
    }

    // Epoch seconds (server clock, no time zone) to a date.
    public static DateTime NsecToDT(UInt32 secs)
    {
        return new DateTime(1970, 1, 1).AddSeconds(secs);
    }

    // Draw n of DrawTimeArray ("HHMMSS") on the given day.
    static DateTime DrawTimeOn(DateTime day, int n)
    {
        int h = (DrawTimeArray[n, 0] - '0') * 10 + (DrawTimeArray[n, 1] - '0');
        int m = (DrawTimeArray[n, 2] - '0') * 10 + (DrawTimeArray[n, 3] - '0');
        int s = (DrawTimeArray[n, 4] - '0') * 10 + (DrawTimeArray[n, 5] - '0');
        return day.Date.AddHours(h).AddMinutes(m).AddSeconds(s);
    }

    static int DrawCount()
    {
        if (DrawTimeArray == null)
            return 0;
        int n = 0;
        while (n < DrawTimeArray.GetLength(0) && DrawTimeArray[n, 0] != 0)
            n++;
        return n;
    }

    // Finds the draw that bets go to: timeLastDraw is the first draw at least one second ahead of
    // the server clock (tomorrow's first after the last one), curDrawIndex its row in
    // DrawTimeArray, and PrevDrawtime the draw before it.
    public static void GetLastDrawForTime()
    {
        DateTime now = GetServerTime();
        int n = DrawCount();
        if (n == 0)
        {
            PrevDrawtime = timeLastDraw = now;
            curDrawIndex = 0;
            return;
        }
        for (int i = 0; i < n; i++)
        {
            DateTime t = DrawTimeOn(now, i);
            if ((t - now).TotalSeconds >= 1)
            {
                curDrawIndex = i;
                timeLastDraw = t;
                PrevDrawtime = i > 0 ? DrawTimeOn(now, i - 1) : DrawTimeOn(now.AddDays(-1), n - 1);
                return;
            }
        }
        curDrawIndex = 0;
        timeLastDraw = DrawTimeOn(now.AddDays(1), 0);
        PrevDrawtime = DrawTimeOn(now, n - 1);
    }

    // As GetLastDrawForTime, and also lists today's draws for advance play: AdvanceDraw holds the
    // open draws from the current one on, LotteryAdvanceDrawList every draw of the day with true
    // for the open ones.
    public static void GetLastDraw()
    {
        GetLastDrawForTime();
        AdvanceDraw.Clear();
        LotteryAdvanceDrawList.Clear();
        int n = DrawCount();
        DateTime day = timeLastDraw.Date;
        for (int i = 0; i < n; i++)
        {
            DateTime t = DrawTimeOn(day, i);
            bool open = t >= timeLastDraw;
            if (open)
                AdvanceDraw.Add(t);
            LotteryAdvanceDrawList[t] = open;
        }
        timeRemaining = timeLastDraw - GetServerTime();
        if (timeRemaining < TimeSpan.Zero)
            timeRemaining = TimeSpan.Zero;
    }

    // Length of the current betting period in seconds (previous draw to current draw).
    public static float GetDrawTime()
    {
        float secs = (float)(timeLastDraw - PrevDrawtime).TotalSeconds;
        return secs > 0 ? secs : 1f;
    }

    // Updates timeRemaining to the current draw and returns it as "mm:ss" (minutes include
    // hours). It stays at 00:00 once the draw time is reached, until GetLastDraw moves on.
    public static string GetRemainingTime()
    {
        timeRemaining = timeLastDraw - GetServerTime();
        if (timeRemaining < TimeSpan.Zero)
            timeRemaining = TimeSpan.Zero;
        return ((int)timeRemaining.TotalMinutes).ToString("00") + ":" + timeRemaining.Seconds.ToString("00");
    }

    // true while a result is shown: result broadcasts are held; false starts receiving again and,
    // as the round is over, opens betting again (the countdown locks it five seconds before a draw).
    public static void RestartBroadcastReseiver(bool isBusy)
    {
        BroadcastReceiverOn = !isBusy;
        if (!isBusy) boolInteractable = true;
    }

    public static double get2Decimal(double value)
    {
        return Math.Round(value, 2);
    }

    public static string ConvertToDisplayMoney(double value)
    {
        return value.ToString("0.00");
    }

    // Chip label: 1000 and more as "1K", "2.5K", ...
    public static string GetCoinAmount(int amount)
    {
        if (amount >= 1000)
            return (amount / 1000f).ToString("0.#") + "K";
        return amount.ToString();
    }

    // A number right-aligned in a field of the given width.
    public static string ConvertToString(short value, int width)
    {
        return value.ToString().PadLeft(width);
    }

    // Stake limit text of GET_LEVEL_LIMIT (7 ASCII chars, e.g. "    100") as a number; blank is 0.
    public static int GetLimit(string value)
    {
        value = value.Replace("\0", "").Trim();
        return value.Length == 0 ? 0 : (int)float.Parse(value);
    }

    public static float GetGameServicePoint(float points, float per)
    {
        return points * per;
    }

    public static float GetPrizePoolContribution(float points, float per)
    {
        return points - points * per;
    }

    // Derby runner of a pick (0 stands for runner 10).
    public static int DerbyZCheck(int runner)
    {
        return runner == 0 ? 10 : runner;
    }

    // Derby label char ('1'..'9', 'Z' = 10) to the digit sent and stored (runner - 1).
    public static int DerbyZCConvert(char c)
    {
        return c == 'Z' ? 9 : c - '1';
    }

    // Stored derby digit (runner - 1) to its label.
    public static string DerbyConvertToZ(char c)
    {
        return c == '9' ? "Z" : (c - '0' + 1).ToString();
    }

    // Joker ticket line: a bet's two-digit index in SetGameSeriesList back to its card name.
    public static string ImageName(string slno)
    {
        int index;
        if (int.TryParse(slno, out index) && index >= 0 && index < SetGameSeriesList.Count)
            return SetGameSeriesList[index];
        return slno;
    }

    // Card letter (J, Q, K, A) to its sprite index.
    public static int GetCardImage(char card)
    {
        int index = "JQKA".IndexOf(card);
        return index < 0 ? 0 : index;
    }

    // The family of a two-digit number: both digits and their cuts (digit + 5), in both orders.
    public static List<int> Family1(int number)
    {
        int a = number / 10 % 10;
        int b = number % 10;
        int[] first = { a, (a + 5) % 10 };
        int[] second = { b, (b + 5) % 10 };
        List<int> list = new List<int>();
        foreach (int x in first)
        {
            foreach (int y in second)
            {
                if (!list.Contains(x * 10 + y))
                    list.Add(x * 10 + y);
                if (!list.Contains(y * 10 + x))
                    list.Add(y * 10 + x);
            }
        }
        list.Sort();
        return list;
    }

    // The doubles 00, 11, ... 99, ascending.
    public static List<int> Family2()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < 10; i++)
            list.Add(i * 11);
        return list;
    }

    // count different cells of the open grid picked at random: a GameController game's own table (SPOT DOT has 10
    // cells), else the 100-cell grid.
    public static List<int> LuckyPick(int count, int amount)
    {
        System.Random random = new System.Random();
        List<int> cells = new List<int>();
        int size = GameController._objController != null ? GameController._objController.TableInputFeild.Length : 100;
        while (cells.Count < count && cells.Count < size)
        {
            int cell = random.Next(0, size);
            if (!cells.Contains(cell))
                cells.Add(cell);
        }
        return cells;
    }

    // Records one bet of the up/down board for the total.
    public static void ButtonDataPush(IButtonData[] buttons, int[] betAmount)
    {
        ButtonDataStruct data = new ButtonDataStruct();
        data.BetAmount = betAmount;
        ButtonStack.Push(data);
    }

    // Selects the lowest chip that is switched on.
    public static void selectMinimumCoin()
    {
        for (int i = 0; i < m_chipON_OFF.Length; i++)
        {
            if (m_chipON_OFF[i])
            {
                m_selectedChipIndex = i;
                return;
            }
        }
        m_selectedChipIndex = 0;
    }

    // One blink step of the winning chips: they switch between onColor and offColor every quarter
    // second while blink is set.
    public static IEnumerator ColorCount(bool blink)
    {
        if (!blink)
            yield break;
        if (m_blnk)
        {
            m_timeron += Time.deltaTime;
            if (m_timeron >= 0.25f)
            {
                m_timeron = 0f;
                m_blnk = false;
                m_blinkOn = false;
                m_blinkOff = true;
            }
        }
        else
        {
            m_timerOff += Time.deltaTime;
            if (m_timerOff >= 0.25f)
            {
                m_timerOff = 0f;
                m_blnk = true;
                m_blinkOn = true;
                m_blinkOff = false;
            }
        }
        for (int i = 0; i < m_winObj.Count; i++)
        {
            if (m_winObj[i].WinObj != null && m_winObj[i].WinObj.GetComponent<Image>() != null)
                m_winObj[i].WinObj.GetComponent<Image>().color = m_blnk ? onColor : offColor;
        }
        yield return null;
    }
}
