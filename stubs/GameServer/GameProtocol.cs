// A plain stand-in for the game server: it speaks the protocol documented at the top of src/Client.Transport.cs and answers
// from State. It is not the real server. Frames are the record server's (Frames.cs).
// Every reply's data starts with {i32 srv_trno, i16 send_count}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace GameServer
{
    public class GameProtocol
    {
        public const ushort LOGIN = 1, PASSWD = 2, LEVEL = 3, BROWSER = 4, REPRINT = 14, NULLREQ = 15, SALE = 128, CANCEL = 167,
            CLAIM = 177, MESSAGE = 186, RESULT = 200;
        // status codes of the protocol beside State's ERR_ codes, which are the client's too (Client.get_sale_error)
        public const int ERR_LOGIN = -11, ERR_LEVEL = -13, ERR_REQUEST = -15;
        /// <summary>Status of a draw in the cancel reply that is drawn already (the client's "cannot cancel").</summary>
        const double CANCEL_DRAWN = -3;

        /// <summary>The text of the 186 reply (the lobby's scrolling message).</summary>
        public string Message = "Welcome to the stand-in game server. For amusement only.";

        readonly State st;
        readonly List<Conn> conns = new List<Conn>();

        class Conn
        {
            public NetworkStream Ns;
            public User User;
            public readonly object WriteLock = new object();
        }

        public GameProtocol(State state)
        {
            st = state;
            st.Drawn += Broadcast;
        }

        /// <summary>Answers one client's frames until it goes.</summary>
        public void Serve(TcpClient c)
        {
            var cn = new Conn { Ns = c.GetStream() };
            lock (conns) conns.Add(cn);
            try
            {
                while (true)
                {
                    var data = Frames.Read(cn.Ns, out ushort tran);
                    if (data == null) return;
                    if (tran == NULLREQ) continue;                  // keep-alive: no reply
                    try { Answer(cn, tran, data); }
                    catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is InvalidDataException)
                    { Send(cn, tran, ERR_REQUEST, 0, new byte[0]); }
                }
            }
            finally { lock (conns) conns.Remove(cn); }
        }

        /// <summary>One message: {srv_trno, send_count} + body, in frames (Frames.Write).</summary>
        static void Send(Conn cn, ushort tran, int srvTrno, int sendCount, byte[] body)
        {
            var data = BitConverter.GetBytes(srvTrno).Concat(BitConverter.GetBytes((short)sendCount)).Concat(body).ToArray();
            lock (cn.WriteLock) Frames.Write(cn.Ns, tran, data);
        }

        // ------------------------------------------------------------------------------------------ requests
        void Answer(Conn cn, ushort tran, byte[] q)
        {
            var u = cn.User;
            var w = new W();
            if (tran != LOGIN && u == null) { Send(cn, tran, ERR_LOGIN, 0, w.ToArray()); return; }
            switch (tran)
            {
                case LOGIN: // login_str (Pack 1): usr_id[15] @2, usr_pw[8] @17 ('0' padded)
                {
                    string name = Encoding.ASCII.GetString(q, 2, 15).TrimEnd(' ', '\0'), pw = Encoding.ASCII.GetString(q, 17, 8);
                    lock (st.Lock)
                    {
                        var x = st.Users.FirstOrDefault(y => y.Name == name && Pad8(y.Password) == pw);
                        cn.User = x == null ? null : st.Login(x.Name, x.Password);
                    }
                    u = cn.User;
                    if (u == null) { Send(cn, tran, ERR_LOGIN, 0, w.ToArray()); return; }
                    // ser_login_res: outlet_id, user_type, temp_ch, chg_passwd, srv_time
                    w.U16(u.Outlet); w.U8(u.Type); w.U8((byte)u.TempCh); w.U8((byte)(u.MustChangePassword ? 1 : 0)); w.I32(Epoch(st.Now));
                    Send(cn, tran, 0, 0, w.ToArray());
                    return;
                }
                case PASSWD: // old[8], new[8], '0' padded
                {
                    string oldPw = Encoding.ASCII.GetString(q, 0, 8), newPw = Encoding.ASCII.GetString(q, 8, 8).TrimEnd('\0');
                    // Passwords are compared '0' padded, so "ab" and "ab00" are the same; keep the shortest form.
                    newPw = newPw.TrimEnd('0').Length == 0 ? "0" : newPw.TrimEnd('0');
                    int rc = Pad8(u.Password) == oldPw ? st.ChangePassword(u, u.Password, newPw) : State.ERR_PASSWORD;
                    Send(cn, tran, rc, 0, w.ToArray());
                    return;
                }
                case LEVEL: // lt_code[6], i16 level; the record server's GET_PLAYER_LEVEL gives it back
                {
                    var g = st.Game(Encoding.ASCII.GetString(q, 0, 6));
                    int level = BitConverter.ToInt16(q, 6), rc = 0;
                    if (g == null) rc = State.ERR_GAME;
                    else if (level < 1 || (g.Levels.Count > 0 && level > g.Levels.Count)) rc = ERR_LEVEL;
                    else lock (st.Lock) g.PlayerLevel = level.ToString("00");
                    Send(cn, tran, rc, 0, w.ToArray());
                    return;
                }
                case BROWSER: // appended to the client's report link
                    Send(cn, tran, 0, 0, Encoding.ASCII.GetBytes("?user=" + Uri.EscapeDataString(u.Name)));
                    return;
                case MESSAGE:
                    Send(cn, tran, 0, 0, Encoding.ASCII.GetBytes(Message));
                    return;
                case SALE:
                {
                    var t = DecodeSale(q);
                    int rc = st.Sale(u, t);
                    if (rc <= 0) { Send(cn, tran, rc, 0, w.ToArray()); return; }
                    Send(cn, tran, t.SrvTrno, t.PrintCount, SaleBody(t, u));
                    return;
                }
                case REPRINT: // i16 128, i32 srv_trno (-1 = last)
                {
                    var t = st.Reprint(u, BitConverter.ToInt32(q, 2));
                    if (t == null) { w.U16(0); Send(cn, tran, 0, 0, w.ToArray()); return; }
                    Send(cn, tran, t.SrvTrno, t.PrintCount, SaleBody(t, u));
                    return;
                }
                case CANCEL: // the outlet's last ticket: i16 n, n × {i32 draw time, double refund or status}
                {
                    int rc = st.CancelLast(u, out var t);
                    if (rc == 0 || rc == State.ERR_CANTCANCEL)
                    {
                        w.I16(t.Draws.Count);
                        foreach (var d in t.Draws) { w.I32(int.TryParse(d.DrTime, out var hms) ? hms : 0); w.F64(rc == 0 ? d.Amount : CANCEL_DRAWN); }
                        Send(cn, tran, t.SrvTrno, 0, w.ToArray());
                    }
                    else { w.I16(rc); Send(cn, tran, 0, 0, w.ToArray()); }
                    return;
                }
                case CLAIM: // u32 srv_trno -> crwinning_reshdr2 {i32 srv_trno, u8 errorno1, double Amt, i32 srv_trno1} [+ u32 time]
                {
                    int no = (int)BitConverter.ToUInt32(q, 0);
                    int rc = st.Claim(no, out var amount, out var claimTime);
                    if (rc == 0 || rc == State.ERR_NOTWON) { w.I32(no); w.U8(0); w.F64(rc == 0 ? amount : 0); w.I32(0); }
                    else
                    {
                        w.I32(-1); w.U8((byte)(sbyte)rc); w.F64(amount); w.I32(no);
                        if (rc == State.ERR_CLAIMED) w.U32((uint)Epoch(claimTime));
                    }
                    Send(cn, tran, 0, 0, w.ToArray());
                    return;
                }
                default:
                    Send(cn, tran, ERR_REQUEST, 0, w.ToArray());
                    return;
            }
        }

        /// <summary>
        /// The sale packet of Client.Submit_Data: sale_header {u16 oletid, b_date, isavail, istimer, i16 ndetl}, then per draw
        /// sale_details1 {lt_code[6], dr_time[6], i16 ndetl} and its bets: R and K {u8 nballs, i32 qty} + nballs × no1[4];
        /// X {slno[4], no[8], i32 qty}; the others {match_pattern[4], slno[4], i32 qty}. Bet.Numbers: R and K the numbers
        /// covered, X (after Sale) the scratch number, the others the pattern as sent, trimmed.
        /// </summary>
        Ticket DecodeSale(byte[] q)
        {
            var r = new R(q);
            r.Skip(2);
            var date = r.BDate(st.Now.Date);
            r.Skip(2);
            int nd = r.I16();
            var t = new Ticket();
            for (int i = 0; i < nd; i++)
            {
                var g = st.Game(r.Str(6)) ?? throw new InvalidDataException("unknown game");
                var d = new DrawPart { LtCode = g.Code, Date = date, DrTime = r.Str(6) };
                if (d.DrTime.Trim().Length == 0) d.DrTime = "      ";
                int nb = r.I16();
                for (int k = 0; k < nb; k++)
                {
                    int at = r.Pos;
                    var b = new Bet();
                    if (g.LtType == 'R' || g.LtType == 'K')
                    {
                        int n = r.U8(); b.Qty = r.I32();
                        b.Numbers = Enumerable.Range(0, n).Select(_ => r.Str(4).Trim()).ToArray();
                        b.Pattern = n.ToString().PadRight(4);
                    }
                    else if (g.LtType == 'X') { b.Slno = r.Str(4); b.Fno = r.Str(8); b.Qty = r.I32(); }
                    else { b.Pattern = r.Str(4); b.Slno = r.Str(4); b.Qty = r.I32(); b.Numbers = new[] { b.Pattern.Trim() }; }
                    b.Raw = q.Skip(at).Take(r.Pos - at).ToArray();
                    if (b.Qty > 0) d.Bets.Add(b);
                }
                if (d.Bets.Count > 0) t.Draws.Add(d);
            }
            return t;
        }

        /// <summary>sale_result_header {i16 ndetl, b_date, double tranamt}, per draw sale_result_header1 {lt_code[5], dr_time[6],
        /// i16 sale_ndetl} and per bet sale_result_detail {i32 srv_trno, i32 qty, match_pattern[4], slno[4], fno[8], i16 ndetl}
        /// + ndetl × slno[4].</summary>
        byte[] SaleBody(Ticket t, User u)
        {
            var w = new W();
            w.I16(t.Draws.Count); w.BDate(t.Draws[0].Date); w.F64(u.TranBal);
            foreach (var d in t.Draws)
            {
                char lt = st.Game(d.LtCode)?.LtType ?? ' ';
                w.Str(d.LtCode, 5); w.Str(d.DrTime, 6); w.I16(d.Bets.Count);
                foreach (var b in d.Bets)
                {
                    w.I32(t.SrvTrno); w.I32(b.Qty);
                    if (lt == 'R' || lt == 'K')
                    {
                        w.Str(b.Numbers.Length.ToString(), 4); w.Str("", 4); w.Str("", 8); w.I16(b.Numbers.Length);
                        foreach (var n in b.Numbers) w.Str(n.PadLeft(2, '0'), 4);
                    }
                    else { w.Str(b.Pattern, 4); w.Str(ReplySlno(lt, b.Pattern), 4); w.Str(b.Fno, 8); w.I16(0); }
                }
            }
            return w.ToArray();
        }

        /// <summary>C, P, E, 4 and D send a kind digit first; the reply's slno has it one higher, which is how the client's ticket
        /// code and Derby's history detail read the kind (e.g. triple single "2473" -> "3473": 1 digit, "3"). T, N and I get
        /// the series code their bet detail screens read (CardGames.Series). Others get the pattern back.</summary>
        internal static string ReplySlno(char lt, string p) =>
            "CPE4D".IndexOf(lt) >= 0 && p.Length > 0 && char.IsDigit(p[0]) ? (char)(p[0] + 1) + p.Substring(1)
            : "TNI".IndexOf(lt) >= 0 && int.TryParse(p.Trim(), out var code) ? CardGames.Series(lt, code) : p;

        // ------------------------------------------------------------------------------------------ result broadcast
        /// <summary>broadcast_reshdr {lt_type, lt_code[5], dr_time[6], b_date, i16 ndetl} + ndetl × ser_drresult_dtls {prize_no[4],
        /// res_no[4], slno[4], t_no[8]}, filled as the record server fills krdb_getResults, to every logged-in client.</summary>
        void Broadcast(DrawResult r)
        {
            var g = st.Game(r.LtCode);
            var w = new W();
            w.U8((byte)r.LtType); w.Str(r.LtCode, 5); w.Str(r.DrTime, 6); w.BDate(r.Date); w.I16(r.Numbers.Length);
            for (int i = 0; i < r.Numbers.Length; i++)
            {
                string num = r.Numbers[i], prize = r.LtType == 'X' && g != null && i < g.Payout.Count ? g.Payout[i].PrizeNo : (i + 1).ToString();
                if (r.LtType == 'X') w.I32(int.Parse(prize)); else w.Str(prize.PadLeft(4), 4); // scratch compares it as a number
                w.Str((i + 1).ToString().PadLeft(4), 4);
                w.Str(num.Length > 4 ? num.Substring(num.Length - 4) : num.PadLeft(4), 4); w.Str(num.PadLeft(8), 8);
            }
            var body = w.ToArray();
            List<Conn> to;
            lock (conns) to = conns.Where(c => c.User != null).ToList();
            foreach (var c in to)
                try { Send(c, RESULT, 0, 0, body); }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { }
        }

        static string Pad8(string pw) => pw.Length <= 8 ? pw.PadRight(8, '0') : "";

        /// <summary>Seconds since 1970 of a local time taken as it is, as the client counts them.</summary>
        static int Epoch(DateTime t) => (int)(t - new DateTime(1970, 1, 1)).TotalSeconds;

        /// <summary>Little-endian record writer.</summary>
        class W
        {
            readonly MemoryStream m = new MemoryStream();
            public void Bytes(byte[] b) => m.Write(b, 0, b.Length);
            public void U8(byte v) => m.WriteByte(v);
            public void U16(ushort v) => Bytes(BitConverter.GetBytes(v));
            public void I16(int v) => Bytes(BitConverter.GetBytes((short)v));
            public void I32(int v) => Bytes(BitConverter.GetBytes(v));
            public void U32(uint v) => Bytes(BitConverter.GetBytes(v));
            public void F64(double v) => Bytes(BitConverter.GetBytes(v));
            /// <summary>ASCII, cut or space padded to n.</summary>
            public void Str(string s, int n) => Bytes(Encoding.ASCII.GetBytes((s ?? "").PadRight(n).Substring(0, n)));
            public void BDate(DateTime d) { U8((byte)d.Day); U8((byte)d.Month); I16(d.Year); }
            public byte[] ToArray() => m.ToArray();
        }

        /// <summary>Little-endian record reader; throws IndexOutOfRangeException past the end.</summary>
        class R
        {
            readonly byte[] b;
            public int Pos;
            public R(byte[] data) { b = data; }
            byte[] Take(int n) { if (Pos + n > b.Length) throw new IndexOutOfRangeException(); var x = b.Skip(Pos).Take(n).ToArray(); Pos += n; return x; }
            public void Skip(int n) => Take(n);
            public int U8() => Take(1)[0];
            public int I16() => BitConverter.ToInt16(Take(2), 0);
            public int I32() => BitConverter.ToInt32(Take(4), 0);
            public string Str(int n) => Encoding.ASCII.GetString(Take(n)).Replace('\0', ' ');
            public DateTime BDate(DateTime fallback)
            {
                var x = Take(4);
                try { return new DateTime(BitConverter.ToInt16(x, 2), x[1], x[0]); } catch (ArgumentException) { return fallback; }
            }
        }
    }
}
