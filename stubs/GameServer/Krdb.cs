// Part of the plain stand-in for the game server and record server: the record-server (KRDB) protocol that
// src/KRDB.cs speaks, answered from State. It is not the real server.
// Frames are in Frames.cs. Record layouts follow src/Globals.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace GameServer
{
    public class Krdb
    {
        /// <summary>Must equal Globals.Welcome_String_Local in src (the client compares its first N bytes).</summary>
        public const string WelcomeString = "KRDB-STANDIN-WELCOME";
        const ushort LOGIN = 1, TRAN = 56, NONEREQ = 59;

        readonly State st;
        readonly TcpClient client;
        readonly NetworkStream ns;
        User user;

        public Krdb(State state, TcpClient c) { st = state; client = c; ns = c.GetStream(); }

        /// <summary>Speaks first with the welcome frame, then answers each frame until the client goes.</summary>
        public void Serve()
        {
            Send(0, Encoding.ASCII.GetBytes(WelcomeString));
            while (true)
            {
                var data = Frames.Read(ns, out ushort tran);
                if (data == null) return;
                if (tran == NONEREQ) continue;                       // keep-alive: the client reads no reply
                if (tran == LOGIN) { Send(LOGIN, BitConverter.GetBytes((short)(Login(data) ? 0 : 1))); continue; }
                if (tran != TRAN || data.Length < 2) { Send(tran, BitConverter.GetBytes((short)-1)); continue; }
                byte[] reply;
                try { reply = user == null ? BitConverter.GetBytes((short)-1) : Answer(data); }
                catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) { reply = BitConverter.GetBytes((short)-1); }
                Send(TRAN, reply);
            }
        }

        /// <summary>One reply; a 0-length frame would repeat the last reply, so it has at least 2 bytes.</summary>
        void Send(ushort tran, byte[] data)
        {
            if (data.Length < 2) data = data.Concat(new byte[2 - data.Length]).ToArray();
            Frames.Write(ns, tran, data);
        }

        // 211 bytes: "Drarolia", i32 time, "Drarolia", login_str (Pack 1: outlet_id u16 @20, usr_id[15] @22, usr_pw[8] @37,
        // hwadr[12] @45, Login_Type @57, Info[151] @58), u16 count @209. The password comes padded with '0' to 8.
        bool Login(byte[] d)
        {
            if (d.Length < 45) return false;
            string name = Encoding.ASCII.GetString(d, 22, 15).TrimEnd(' ', '\0'), pw = Encoding.ASCII.GetString(d, 37, 8);
            lock (st.Lock)
            {
                var u = st.Users.FirstOrDefault(x => x.Name == name && x.Password.Length <= 8 && x.Password.PadRight(8, '0') == pw);
                user = u == null ? null : st.Login(u.Name, u.Password);
            }
            return user != null;
        }

        // ------------------------------------------------------------------------------------------ requests
        byte[] Answer(byte[] q)
        {
            var w = new W();
            ushort code = BitConverter.ToUInt16(q, 0);
            string Code(int at, int n) => Encoding.ASCII.GetString(q, at, Math.Min(n, q.Length - at)).TrimEnd(' ', '\0');
            DateTime Date(int at) { var y = BitConverter.ToInt16(q, at + 2); try { return new DateTime(y, q[at + 1], q[at]); } catch (ArgumentException) { return st.Now.Date; } }
            lock (st.Lock)
                switch (code)
                {
                    case 1: // INIT_KRDB: menus, then status, balance, max debit
                        var menus = st.Menus.Where(m => m.Games.Any(c => st.Game(c) != null)).ToList();
                        w.I16(menus.Count);
                        foreach (var m in menus)
                        {
                            var gs = m.Games.Select(st.Game).Where(g => g != null).ToList();
                            w.Str(m.Name, 30); w.I16(gs.Count);                               // krdb_menu, 32 B
                            foreach (var g in gs)                                              // krdb_menu_item, 12 B
                            { w.Str(g.Code, 5); w.U8((byte)g.LtType); w.U8((byte)g.DrType); w.U8(g.IsRolling); w.I16(g.TotalNo); w.I16(g.Combination); }
                        }
                        w.I16(0); w.F64(user.Balance); w.F64(user.MaxDebit);
                        break;
                    case 2: w.I16(0); w.F64(user.Balance); break; // GET_BALANCE
                    case 3: // GET_GAME: n × lt_code[5] -> lottery records (40 B) [+ draw times for dr_type F]
                    {
                        int n = BitConverter.ToInt16(q, 2);
                        var gs = Enumerable.Range(0, n).Select(i => st.Game(Code(4 + 5 * i, 5))).Where(g => g != null).ToList();
                        w.I16(0); w.I16(gs.Count);
                        foreach (var g in gs)
                        {
                            w.Bytes(g.Code6); w.Str(g.Name, 21); w.Bytes(new[] { (byte)g.LtType, (byte)0 }); w.Bytes(new[] { (byte)g.DrType, (byte)0 });
                            w.U8(0); w.F64(g.MaxRate);
                            if (g.DrType == 'F') { var t = g.DrawTimes.Take(1240).ToList(); w.I16(t.Count); foreach (var x in t) w.Str(x, 6); }
                        }
                        break;
                    }
                    case 4: { var g = st.Game(Code(2, 6)); w.I16(g != null && st.BetsOpen(g) ? 0 : 1); break; } // GET_BET_STATUS
                    case 5: { var g = st.Game(Code(2, 6)); if (g == null) w.I16(1); else { w.I16(0); w.Str(g.PlayerLevel.PadLeft(2, '0'), 2); } break; } // GET_PLAYER_LEVEL
                    case 6: // GET_LEVEL_LIMIT: per level 7 × (min[7] max[7]), right aligned
                    {
                        var g = st.Game(Code(2, 5));
                        if (g == null) { w.I16(1); break; }
                        w.I16(0); w.I16(g.Levels.Count);
                        foreach (var l in g.Levels) for (int i = 0; i < 7; i++) { w.Str(l.Min[i].PadLeft(7), 7); w.Str(l.Max[i].PadLeft(7), 7); }
                        break;
                    }
                    case 7: // GET_SALE: the outlet's stake per board code (RouletteManager's) on pending roulette draws: n × (code[4] amount[7])
                    {
                        var g = st.Game(Code(2, 5));
                        var m = g == null || g.LtType != 'R' ? new Dictionary<int, int>() : st.SaleByCode(user.Outlet, g.Code, Date(7));
                        w.I16(m.Count);
                        foreach (var kv in m.OrderBy(x => x.Key)) { w.Str(kv.Key.ToString().PadLeft(4), 4); w.Str(kv.Value.ToString().PadLeft(7), 7); }
                        break;
                    }
                    case 10: case 13: // GET_RESULTS / GET_DAYRESULTS: i16 n, lt_code[5], b_date, then n × krdb_getResults (26 B) from @11
                    {
                        string c = Code(2, 5); var g = st.Game(c); var day = Date(7);
                        var rs = g == null ? new List<DrawResult>() : st.ResultsOf(g.Code, day);
                        // Andar Bahar: the client keeps one record per draw, the joker card (its lead is the winner)
                        int Count(DrawResult r) => g.LtType == 'N' ? Math.Min(1, r.Numbers.Length) : r.Numbers.Length;
                        w.I16(rs.Sum(Count)); w.Bytes(q.Skip(2).Take(9).ToArray()); w.Pad(11);
                        foreach (var r in rs)
                            for (int i = 0; i < Count(r); i++)
                            {
                                // the jackpot wheels (O, E, P) store the jackpot the broadcast gives by its count of records, less one
                                string num = r.Numbers[i], prize = g.LtType == 'X' && i < g.Payout.Count ? g.Payout[i].PrizeNo
                                    : "OEP".IndexOf(g.LtType) >= 0 ? (r.Numbers.Length - 1).ToString() : (i + 1).ToString();
                                w.Str(r.DrTime, 6); if (g.LtType == 'X') w.I32(int.Parse(prize)); else w.Str(prize.PadLeft(4), 4); // scratch compares it as a number
                                w.Str((i + 1).ToString().PadLeft(4), 4);
                                w.Str(num.Length > 4 ? num.Substring(num.Length - 4) : num.PadLeft(4), 4); w.Str(num.PadLeft(8), 8);
                            }
                        break;
                    }
                    case 11: // GET_WINNING: i16 1, i32 srv_trno -> (no status) i16 n, n × {u32 srv_trno, double winning}
                    {
                        var t = st.Ticket(BitConverter.ToInt32(q, 4));
                        if (t == null) { w.I16(0); break; }
                        w.I16(1); w.U32((uint)t.SrvTrno); w.F64(st.Winning(t));
                        break;
                    }
                    case 12: // GET_SCHEME: (no status) krdb_win_struct_hdr {mrp, ndetail, 2 pad} + details (16 B)
                    {
                        var g = st.Game(Code(2, 5));
                        var d = g?.Payout ?? new List<PayDetail>();
                        w.F64(g?.Mrp ?? 0); w.I16(d.Count); w.Pad(12);
                        foreach (var p in d) { w.F64(p.WinAmt); w.Str(p.NPrizes, 2); w.Str(p.NRes, 2); if (g.LtType == 'X') w.I32(int.Parse(p.PrizeNo)); else w.Str(p.PrizeNo.PadLeft(4), 4); }
                        break;
                    }
                    case 17: { var g = st.Game(Code(2, 5)); w.Str(g?.Per ?? "0", 8); break; } // GET_SCHEME2: per[8]
                    case 18: // GET_SERIES: nclevel[40] (10 groups of 4), tseries[370] (10 groups of 37), space filled
                    {
                        var g = st.Game(Code(2, 5));
                        var s = g?.Series ?? new List<(string, string)>();
                        var lv = Enumerable.Repeat((byte)' ', 40).ToArray(); var ts = Enumerable.Repeat((byte)' ', 370).ToArray();
                        // KRDB.Get_Series takes series j when bytes 4j, 4j+1, 4j+2 are not all blank
                        for (int j = 0; j < s.Count && j < 10; j++)
                        {
                            Encoding.ASCII.GetBytes(s[j].Item1.PadRight(3).Substring(0, 3)).CopyTo(lv, 4 * j);
                            Encoding.ASCII.GetBytes(s[j].Item2.Length > 36 ? s[j].Item2.Substring(0, 36) : s[j].Item2).CopyTo(ts, 37 * j);
                        }
                        w.Bytes(lv); w.Bytes(ts);
                        break;
                    }
                    case 14: // KRDB_GET_DATE_SALE_REPORT: u32 machine, from, to -> n × {date[4], sale, claim, purchase, cancel}
                    {
                        var rows = st.SaleReport(user.Outlet, Date(6), Date(10));
                        w.I16(rows.Count);
                        foreach (var r in rows) { w.BDate(r.Date); w.F64(r.Sale); w.F64(r.Claim); w.F64(r.Purchase); w.F64(r.Cancel); }
                        break;
                    }
                    case 15: // GET_LOTTWISE_REPORT: n × ({date[4], i16 ndetl} + ndetl × {lt_name[21], 3 pad, sale, claim, purchase})
                    {
                        var days = st.GameReport(user.Outlet, Date(6), Date(10));
                        w.I16(days.Count);
                        foreach (var d in days)
                        {
                            w.BDate(d.Date); w.I16(d.Games.Count);
                            foreach (var x in d.Games) { w.Str(x.Name, 21); w.Bytes(new byte[3]); w.F64(x.Sale); w.F64(x.Claim); w.F64(x.Purchase); }
                        }
                        break;
                    }
                    case 16: // GET_LAST_SALE: u32 machine, b_date (not set by the client; ignored), i16 count -> srvtran_details (20 B)
                    {   // newest first; index counts down from count - 1 (ReprintLastFive starts its first row at REPRINT_COUNT - 1)
                        int n = q.Length >= 12 ? BitConverter.ToInt16(q, 10) : 0;
                        if (n <= 0) n = 5;
                        var ts = st.LastSales(user.Outlet, n).Where(t => !t.Cancelled).ToList();
                        w.I16(ts.Count);
                        for (int i = 0; i < ts.Count; i++) { w.U32((uint)ts[i].SrvTrno); w.I32(Epoch(ts[i].SaleTime)); w.F64(ts[i].Amount); w.I16(n - 1 - i); w.I16(0); }
                        break;
                    }
                    case 19: // GET_OPENCLOSE: b_date @2, lt_type @6, menu code[6] @7 -> n × krdb_custTranByte (136 B)
                    {
                        var rows = st.OpenClose(user.Outlet, Date(2), (char)q[6], Code(7, 6));
                        w.I16(rows.Count);
                        foreach (var r in rows)
                        {
                            int at = w.Len;
                            w.U32((uint)r.SrvTrno); w.I32(Epoch(r.TrTime)); w.I32(r.PlayCnt);
                            w.F64(r.Amt); w.F64(r.WinAmt); w.F64(r.MrpRate); w.F64(r.RollAmt); w.F64(r.InOutAmt); w.F64(r.CloseAmt);
                            w.Str(r.LtCode, 6); w.Str(r.LtName, 21); w.Bytes(new[] { (byte)r.LtType, (byte)0 }); w.BDate(r.DrDate); w.Str(r.DrTime, 6);
                            w.Str(r.ResNo, 12); w.Bytes(r.Cancelled ? new[] { (byte)'Y', (byte)0 } : new[] { (byte)'N', (byte)0 }); w.Str(r.Barcode, 20);
                            w.Pad(at + 136);
                        }
                        break;
                    }
                    case 20: // GET_PLAYDTLS: u32 srv_trno -> n × lsbdetl2Byte (36 B)
                    {   // the screens read the bet's number from slno; a bet sent with a blank slno (SingleJP: the digit in
                        // match_pattern) gets there what the sale reply gave (C, P, E, 4: the kind numbered from 1)
                        int no = BitConverter.ToInt32(q, 2);
                        var rows = st.PlayDetails(no);
                        w.I16(rows.Count);
                        foreach (var (sno, part, b) in rows)
                        {
                            w.U32((uint)no); w.I16(sno); w.Str(b.Pattern, 4);
                            w.Str(b.Slno.Trim().Length > 0 ? b.Slno : GameProtocol.ReplySlno(st.Game(part.LtCode)?.LtType ?? ' ', b.Pattern), 4); w.Str(b.Fno, 8);
                            w.Str(string.Join(" ", b.Numbers), 8); w.Str(b.Qty.ToString().PadLeft(6), 6);
                        }
                        break;
                    }
                    case 21: // GET_MENUCODE: the reply is the menu code itself (6 chars; blanks when unknown)
                        w.Str(st.MenuCode(Code(2, 28)), 6);
                        break;
                    default: w.I16(-1); break;
                }
            return w.ToArray();
        }

        /// <summary>Seconds since 1970 of a local time taken as it is, as the client counts them (GetServerTime - 1970).</summary>
        static int Epoch(DateTime t) => (int)(t - new DateTime(1970, 1, 1)).TotalSeconds;

        /// <summary>Little-endian record writer.</summary>
        class W
        {
            readonly MemoryStream m = new MemoryStream();
            public int Len => (int)m.Length;
            public void Bytes(byte[] b) => m.Write(b, 0, b.Length);
            public void U8(byte v) => m.WriteByte(v);
            public void I16(int v) => Bytes(BitConverter.GetBytes((short)v));
            public void I32(int v) => Bytes(BitConverter.GetBytes(v));
            public void U32(uint v) => Bytes(BitConverter.GetBytes(v));
            public void F64(double v) => Bytes(BitConverter.GetBytes(v));
            /// <summary>ASCII, cut or space padded to n.</summary>
            public void Str(string s, int n) => Bytes(Encoding.ASCII.GetBytes((s ?? "").PadRight(n).Substring(0, n)));
            public void BDate(DateTime d) { U8((byte)d.Day); U8((byte)d.Month); I16(d.Year); }
            /// <summary>Zero bytes up to a total length of upTo.</summary>
            public void Pad(int upTo) { while (m.Length < upTo) m.WriteByte(0); }
            public byte[] ToArray() => m.ToArray();
        }
    }
}
