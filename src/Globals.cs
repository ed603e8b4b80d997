using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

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
}
