// A plain stand-in for the game server and the record server (KRDB): this file holds the data model
// and the business rules, kept in memory and loaded from data.txt. It is not the real server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GameServer
{
    public class User
    {
        public string Name, Password;
        public ushort Outlet;                 // Globals.machine (2 bytes)
        public byte Type;                     // 0 real, 1 demo
        public char TempCh = 'N';             // 'R' = the terminal prints tickets
        public bool MustChangePassword;
        public double Balance, MaxDebit, Commission; // Commission in percent, only for the reports' "purchase"
        public double TranBal => MaxDebit - Balance; // what the client calls tran_bal
    }

    public class Menu
    {
        public string Name, Code;                      // Code: at most 6 chars (GET_MENUCODE)
        public List<string> Games = new List<string>(); // lt_codes, in order
    }

    public class PayDetail
    {
        public double WinAmt;                          // paid per unit of qty
        public string NPrizes = "01", NRes = "01", PrizeNo = "0001";
    }

    public class LevelLimit { public string[] Min = new string[7], Max = new string[7]; }

    public class Game
    {
        public string Code, Name;              // Code: at most 4 chars; the client keeps 6 bytes (Code6)
        public char LtType, DrType;
        public double MaxRate;                 // price of one unit of qty
        public byte IsRolling;
        public short TotalNo, Combination;
        public List<string> DrawTimes = new List<string>(); // "HHMMSS", ascending
        public List<LevelLimit> Levels = new List<LevelLimit>();
        public double Mrp;
        public string Per = "100";             // GET_SCHEME2 percent (ASCII)
        public List<PayDetail> Payout = new List<PayDetail>();
        public List<(string Level, string Chars)> Series = new List<(string, string)>();
        public string PlayerLevel = "01";
        // result spec: Count values. kind "num": a value Min..Max, Width wide (zero padded on the left; a negative Width pads
        // spaces on the right), its first chars replaced by Prefix; kind "digits": Prefix then digits Min..Max up to Width;
        // kind "blocks": one "num" value in each of Count equal blocks of Min..Max, in block order; kind "cards": distinct
        // cards "<Prefix><suit><rank> " (rank 1-9,T,J,Q,K). Scratch (X) draws one tail per prize tier.
        public string ResKind = "num", ResPrefix = "";
        public int ResCount = 1, ResMin = 0, ResMax = 9, ResWidth = 4;
        public bool ResDistinct;
        // 6 bytes, space padded: MenuScript trims the code it gets back and compares it with the menu item's first 4
        // bytes, so codes are at most 4 chars and no NUL may follow them.
        public byte[] Code6 => System.Text.Encoding.ASCII.GetBytes(Code.PadRight(6).Substring(0, 6));
    }

    public class Bet
    {
        public string Pattern = "    ", Slno = "    ", Fno = "        "; // raw ASCII fields of the record
        public string[] Numbers = new string[0];  // the number(s) the bet is on (trimmed)
        public int Qty;
        public byte[] Raw;                        // the record as it came (optional)
    }

    public class DrawPart
    {
        public string LtCode;
        public DateTime Date;                    // draw day
        public string DrTime = "      ";         // "HHMMSS"; blank = the game's next draw (Sale fills it in)
        public List<Bet> Bets = new List<Bet>();
        public double Amount, Win;               // Amount set by Sale, Win by the draw
        public DateTime DrawAt => Date.Date + State.TimeOf(DrTime);
    }

    public class Ticket
    {
        public int SrvTrno;
        public ushort Outlet;
        public string User;
        public List<DrawPart> Draws = new List<DrawPart>();
        public double Amount, Win;
        public DateTime SaleTime, ClaimTime;
        public bool Cancelled, Claimed;
        public int PrintCount;                   // 1 = first print, 2.. = reprints (send_count)
    }

    public class DrawResult
    {
        public string LtCode;
        public char LtType;
        public DateTime Date;
        public string DrTime;                    // "HHMMSS"
        public string[] Numbers;                 // slno strings, in draw order
    }

    public class OpenCloseRow
    {
        public int SrvTrno; public DateTime TrTime; public int PlayCnt;
        public double Amt, WinAmt, MrpRate, RollAmt, InOutAmt, CloseAmt;
        public string LtCode, LtName, ResNo, DrTime; public char LtType; public DateTime DrDate;
        public bool Cancelled; public string Barcode;
    }

    public class State
    {
        // error codes returned instead of a srv_trno / status (all negative); the values are the client's status codes
        // (src/Client.Transport.cs: TRAN_FAILED -1, NO_BALANCE -2, CANNOT_CANCEL -3, INVALID_DRAWTIME -4, PWT_CLAIMED -6,
        // INVALID_TICKET -7, RESULT_PENDING -8, NO_TICKET -10, INVALID_LOGIN -11, INVALID_GAME -12, TICKET_CANCELLED -14)
        public const int ERR_NOBET = -1, ERR_NOTWON = -1, ERR_BALANCE = -2, ERR_CANTCANCEL = -3, ERR_DRAWTIME = -4, ERR_CLAIMED = -6,
            ERR_INVALIDTICKET = -7, ERR_NOTDRAWN = -8, ERR_NOTICKET = -10, ERR_PASSWORD = -11, ERR_GAME = -12, ERR_CANCELLED = -14;

        public readonly object Lock = new object();
        public readonly List<User> Users = new List<User>();
        public readonly List<Menu> Menus = new List<Menu>();
        public readonly List<Game> Games = new List<Game>();
        public readonly List<Ticket> Tickets = new List<Ticket>();
        public readonly List<DrawResult> Results = new List<DrawResult>();
        public Func<DateTime> Clock = () => DateTime.Now;
        public Random Rng = new Random();
        public int NextTrno = 100000001; // 9 digits: the barcode (2 more characters) is the 11 that BarcodeScanning claims at
        /// <summary>Raised (outside the lock) for each new result; the game protocol broadcasts it.</summary>
        public event Action<DrawResult> Drawn;

        /// <summary>Win rate per unit of qty for one bet against a result (0 = no win), by lt_type. Override freely.</summary>
        public readonly Dictionary<char, Func<Game, Bet, DrawResult, double>> Rules = new Dictionary<char, Func<Game, Bet, DrawResult, double>>();

        public DateTime Now => Clock();

        public static State Load(string path)
        {
            var s = new State();
            s.Rules['K'] = KenoRule; s.Rules['X'] = ScratchRule; s.Rules['J'] = SeriesRule; s.Rules['F'] = FourDigitRule; s.Rules['4'] = Pick3Rule;
            s.Rules['T'] = CardGames.BaccaratRule; s.Rules['N'] = CardGames.AndarBaharRule; s.Rules['I'] = CardGames.ThreeDiceRule;
            s.Rules['C'] = s.Rules['P'] = WheelGames.TripleRule; s.Rules['E'] = WheelGames.DoubleChanceRule; s.Rules['D'] = DerbyGame.Rule;
            s.Rules['M'] = MatkaGame.Rule;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                var f = line.Split('|').Select(x => x.Trim()).ToArray();
                // lines about games may name several: "draws | RF1,KF1 | ..."
                var gs = f[0] == "user" || f[0] == "menu" || f[0] == "game" ? new List<Game>()
                    : f[1].Split(',').Select(c => s.Game(c.Trim()) ?? throw new InvalidDataException("unknown game in: " + line)).ToList();
                switch (f[0])
                {
                    case "user":
                        s.Users.Add(new User { Name = f[1], Password = f[2], Outlet = ushort.Parse(f[3]), Type = byte.Parse(f[4]), TempCh = f[5][0],
                            MustChangePassword = f[6] == "1", Balance = D(f[7]), MaxDebit = D(f[8]), Commission = f.Length > 9 ? D(f[9]) : 0 });
                        break;
                    case "menu":
                        s.Menus.Add(new Menu { Name = f[1], Code = f[2], Games = f[3].Split(',').Select(x => x.Trim()).ToList() });
                        break;
                    case "game":
                        s.Games.Add(new Game { Code = f[1], Name = f[2], LtType = f[3][0], DrType = f[4][0], MaxRate = D(f[5]), IsRolling = byte.Parse(f[6]),
                            TotalNo = short.Parse(f[7]), Combination = short.Parse(f[8]) });
                        break;
                    case "draws": // from | to | every minutes
                        foreach (var g in gs)
                            for (var t = TimeOf(f[2]); t <= TimeOf(f[3]); t += TimeSpan.FromMinutes(D(f[4]))) g.DrawTimes.Add(t.ToString("hhmmss"));
                        break;
                    case "level": // seven min,max pairs
                        foreach (var g in gs)
                        {
                            var lv = new LevelLimit();
                            for (int i = 0; i < 7; i++) { var p = f[2 + i].Split(','); lv.Min[i] = p[0].Trim(); lv.Max[i] = p[1].Trim(); }
                            g.Levels.Add(lv);
                        }
                        break;
                    case "scheme": foreach (var g in gs) { g.Mrp = D(f[2]); g.Per = f[3]; g.PlayerLevel = f.Length > 4 ? f[4] : "01"; } break;
                    case "pay": foreach (var g in gs) g.Payout.Add(new PayDetail { WinAmt = D(f[2]), NPrizes = f[3], NRes = f[4], PrizeNo = f[5] }); break;
                    case "series": foreach (var g in gs) g.Series.Add((f[2], f[3])); break;
                    case "result":
                        foreach (var g in gs)
                        {
                            g.ResKind = f[2]; g.ResCount = int.Parse(f[3]);
                            if (g.ResKind == "num" || g.ResKind == "digits" || g.ResKind == "blocks")
                            { g.ResMin = int.Parse(f[4]); g.ResMax = int.Parse(f[5]); g.ResWidth = int.Parse(f[6]); g.ResDistinct = f[7] == "1"; g.ResPrefix = f.Length > 8 ? f[8].Trim('"') : ""; }
                            else g.ResPrefix = f.Length > 4 ? f[4].Trim('"') : "";
                        }
                        break;
                    default: throw new InvalidDataException("unknown line: " + line);
                }
            }
            // results for today's draws already past, so result sheets have something to show (no event)
            foreach (var g in s.Games) foreach (var t in g.DrawTimes)
                if (s.Now.Date + TimeOf(t) <= s.Now) s.AddResult(s.MakeResult(g, s.Now.Date, t));
            return s;
        }

        static double D(string x) => double.Parse(x, CultureInfo.InvariantCulture);
        public static TimeSpan TimeOf(string hhmmss)
        {
            var t = hhmmss.Replace(":", "").Trim().PadRight(6, '0');
            return new TimeSpan(int.Parse(t.Substring(0, 2)), int.Parse(t.Substring(2, 2)), int.Parse(t.Substring(4, 2)));
        }

        // ---------------------------------------------------------------- users
        public User Login(string name, string pw)
        {
            lock (Lock) return Users.FirstOrDefault(u => u.Name == name && u.Password == pw);
        }

        /// <summary>0 = changed (the next login takes the new one), ERR_PASSWORD = old one wrong.</summary>
        public int ChangePassword(User u, string oldPw, string newPw)
        {
            lock (Lock)
            {
                if (u.Password != oldPw || string.IsNullOrEmpty(newPw)) return ERR_PASSWORD;
                u.Password = newPw; u.MustChangePassword = false; return 0;
            }
        }

        public User UserByOutlet(ushort outlet) { lock (Lock) return Users.FirstOrDefault(u => u.Outlet == outlet); }

        // ---------------------------------------------------------------- games and menus
        /// <summary>By code; trailing blanks and NULs of the wire form are ignored.</summary>
        public Game Game(string code)
        {
            code = (code ?? "").TrimEnd(' ', '\0');
            lock (Lock) return Games.FirstOrDefault(g => g.Code == code);
        }
        public Menu Menu(string name) { name = (name ?? "").TrimEnd(' ', '\0'); lock (Lock) return Menus.FirstOrDefault(m => m.Name == name); }
        public string MenuCode(string name) => Menu(name)?.Code ?? "";

        /// <summary>The first draw time of the day strictly ahead of now, still undrawn; null if none. Games whose dr_type
        /// is not 'F' (table, spin) have no timetable: each sale is drawn SpinDelay after it (draw time = sale time + delay).</summary>
        public string NextDrawTime(Game g)
        {
            lock (Lock)
            {
                var now = Now;
                if (g.DrType != 'F') return (now + SpinDelay).ToString("HHmmss");
                return g.DrawTimes.FirstOrDefault(t => now.Date + TimeOf(t) > now && FindResult(g.Code, now.Date, t) == null);
            }
        }
        public TimeSpan SpinDelay = TimeSpan.FromSeconds(2);
        public bool BetsOpen(Game g) => NextDrawTime(g) != null;

        // ---------------------------------------------------------------- sale, reprint, cancel
        /// <summary>
        /// Checks the game, the draw times (still ahead and undrawn; a blank time takes the next draw) and the balance,
        /// then stores the ticket, debits the user and returns the srv_trno (> 0) or an ERR_ code. Amount = sum qty * max_rate
        /// (lt_type F, A and X: max_rate / 100, the 4D, scratch screens' and the SPOT ticket view's price of one qty).
        /// </summary>
        public int Sale(User u, Ticket t)
        {
            lock (Lock)
            {
                var now = Now;
                double total = 0;
                if (t.Draws.Count == 0 || t.Draws.All(d => d.Bets.Count == 0)) return ERR_NOBET;
                foreach (var d in t.Draws)
                {
                    var g = Game(d.LtCode);
                    if (g == null) return ERR_GAME;
                    if (string.IsNullOrWhiteSpace(d.DrTime))
                    {
                        d.DrTime = NextDrawTime(g);
                        if (d.DrTime == null) return ERR_DRAWTIME;
                        d.Date = now.Date;
                    }
                    if ((g.DrType == 'F' && !g.DrawTimes.Contains(d.DrTime)) || d.DrawAt <= now || FindResult(g.Code, d.Date, d.DrTime) != null) return ERR_DRAWTIME;
                    if (g.LtType == 'X') // the server picks the scratch number ("  $$$$$$" in the request)
                        foreach (var b in d.Bets.Where(b => b.Fno.Trim().Length == 0 || b.Fno.Contains('$')))
                        { var no = Rng.Next(0, 1000000).ToString("D6"); b.Fno = "  " + no; b.Numbers = new[] { no }; }
                    d.Amount = d.Bets.Sum(b => b.Qty * (g.LtType == 'F' || g.LtType == 'A' || g.LtType == 'X' ? g.MaxRate / 100 : g.MaxRate));
                    total += d.Amount;
                }
                if (total <= 0) return ERR_NOBET;
                if (total > u.Balance) return ERR_BALANCE;
                u.Balance -= total;
                t.SrvTrno = NextTrno++; t.Outlet = u.Outlet; t.User = u.Name; t.Amount = total; t.SaleTime = now; t.PrintCount = 1;
                Tickets.Add(t);
                return t.SrvTrno;
            }
        }

        /// <summary>A copy of one of the user's tickets (srvNo, or -1 = the last one); counts the print. Null if none.</summary>
        public Ticket Reprint(User u, int srvNo)
        {
            lock (Lock)
            {
                var t = srvNo == -1 ? Tickets.LastOrDefault(x => x.Outlet == u.Outlet && !x.Cancelled) : Tickets.FirstOrDefault(x => x.SrvTrno == srvNo && x.Outlet == u.Outlet);
                if (t != null) t.PrintCount++;
                return t;
            }
        }

        /// <summary>Cancels the user's last ticket if none of its draws is drawn yet, and refunds it. Returns 0 or an ERR_ code.</summary>
        public int CancelLast(User u, out Ticket ticket)
        {
            lock (Lock)
            {
                ticket = Tickets.LastOrDefault(x => x.Outlet == u.Outlet);
                if (ticket == null) return ERR_NOTICKET;
                if (ticket.Cancelled) return ERR_CANCELLED;
                var now = Now;
                foreach (var d in ticket.Draws) if (d.DrawAt <= now || FindResult(d.LtCode, d.Date, d.DrTime) != null) return ERR_CANTCANCEL;
                ticket.Cancelled = true;
                u.Balance += ticket.Amount;
                return 0;
            }
        }

        public Ticket Ticket(int srvTrno) { lock (Lock) return Tickets.FirstOrDefault(x => x.SrvTrno == srvTrno); }

        /// <summary>Last sales of the outlet, newest first.</summary>
        public List<Ticket> LastSales(ushort outlet, int count)
        {
            lock (Lock) return Tickets.Where(x => x.Outlet == outlet).Reverse().Take(count).ToList();
        }

        // ---------------------------------------------------------------- claim and winnings
        /// <summary>
        /// Pays a ticket once. code 0 = paid (amount), or ERR_INVALIDTICKET / ERR_CANCELLED / ERR_NOTDRAWN / ERR_NOTWON /
        /// ERR_CLAIMED (claimTime = when it was paid). The amount goes back to the balance of the ticket's outlet user.
        /// </summary>
        public int Claim(int srvTrno, out double amount, out DateTime claimTime)
        {
            lock (Lock)
            {
                amount = 0; claimTime = default;
                var t = Tickets.FirstOrDefault(x => x.SrvTrno == srvTrno);
                if (t == null) return ERR_INVALIDTICKET;
                if (t.Cancelled) return ERR_CANCELLED;
                if (t.Claimed) { claimTime = t.ClaimTime; amount = t.Win; return ERR_CLAIMED; }
                if (t.Draws.Any(d => FindResult(d.LtCode, d.Date, d.DrTime) == null)) return ERR_NOTDRAWN;
                amount = Winning(t);
                if (amount <= 0) return ERR_NOTWON;
                t.Claimed = true; t.ClaimTime = claimTime = Now; t.Win = amount;
                var u = Users.FirstOrDefault(x => x.Name == t.User);
                if (u != null) u.Balance += amount;
                return 0;
            }
        }

        /// <summary>Win of a ticket from the stored results so far (0 while undrawn or cancelled).</summary>
        public double Winning(Ticket t)
        {
            lock (Lock)
            {
                if (t.Cancelled) return 0;
                double w = 0;
                foreach (var d in t.Draws)
                {
                    var r = FindResult(d.LtCode, d.Date, d.DrTime); var g = Game(d.LtCode);
                    d.Win = r == null || g == null ? 0 : d.Bets.Sum(b => b.Qty * Rate(g, b, r));
                    w += d.Win;
                }
                return w;
            }
        }

        public double Rate(Game g, Bet b, DrawResult r) => Rules.TryGetValue(g.LtType, out var f) ? f(g, b, r) : DefaultRule(g, b, r);

        /// <summary>The bet's number equals the result number (the last drawn value); the rate is the payout detail whose
        /// nres equals how many numbers the bet covers, else the first detail.</summary>
        public static double DefaultRule(Game g, Bet b, DrawResult r)
        {
            if (r.Numbers.Length == 0 || !b.Numbers.Any(n => Same(n, r.Numbers[^1]))) return 0;
            return PayFor(g, b.Numbers.Length, null);
        }

        /// <summary>Keno: the detail with nres = numbers picked and nprizes = numbers hit.</summary>
        public static double KenoRule(Game g, Bet b, DrawResult r)
        {
            int hits = b.Numbers.Count(n => r.Numbers.Any(x => Same(n, x)));
            return hits == 0 ? 0 : PayFor(g, b.Numbers.Length, hits);
        }

        /// <summary>4-digit: a bet names the number within its series (the last three digits, "307 " on 3039 = 3307); it wins
        /// when that is the draw's number of its hundred-block.</summary>
        public static double FourDigitRule(Game g, Bet b, DrawResult r) =>
            r.Numbers.Any(x => int.TryParse(x.Trim(), out var n) && b.Numbers.Any(y => Same(y, (n % 1000).ToString()))) ? PayFor(g, 1, null) : 0;

        /// <summary>Scratch: the best prize tier whose winning tail ends the ticket's scratch number (Fno).</summary>
        public static double ScratchRule(Game g, Bet b, DrawResult r)
        {
            var no = b.Fno.Trim(); double best = 0;
            for (int i = 0; i < r.Numbers.Length && i < g.Payout.Count; i++)
                if (no.Length >= r.Numbers[i].Length && no.EndsWith(r.Numbers[i])) best = Math.Max(best, g.Payout[i].WinAmt);
            return best;
        }

        static double PayFor(Game g, int nres, int? nprizes)
        {
            bool Is(string s, int v) => int.TryParse(s, out var x) && x == v;
            var d = g.Payout.FirstOrDefault(p => Is(p.NRes, nres) && (nprizes == null || Is(p.NPrizes, nprizes.Value)));
            if (d == null && nprizes != null) return 0;
            return (d ?? g.Payout.FirstOrDefault())?.WinAmt ?? 0;
        }

        /// <summary>Series combinations in the client's order (KRDB.BuildPossibleCombination): "SJ", "SQ", ...</summary>
        public static List<string> Combos(Game g)
        {
            var c = new List<string> { "" };
            foreach (var (_, chars) in g.Series) c = c.SelectMany(x => chars.Select(ch => x + ch)).ToList();
            return c;
        }

        /// <summary>Pick-3: the pattern is a kind digit and three digits (pairs carry a filler digit where the pair has none):
        /// 0 straight (exact, nres 1), 1 box (same digits in any order, nres 2), 2 front pair "2ddx", 3 back pair "3xdd",
        /// 4 split pair "4dxd" (nres 3); the result is the last three digits.</summary>
        public static double Pick3Rule(Game g, Bet b, DrawResult r)
        {
            var p = b.Pattern.Trim();
            var n = r.Numbers.Length > 0 ? r.Numbers[^1].Trim() : "";
            if (p.Length != 4 || n.Length < 3) return 0;
            n = n.Substring(n.Length - 3);
            string d = p.Substring(1);
            bool hit = p[0] switch
            {
                '0' => d == n,
                '1' => string.Concat(d.OrderBy(c => c)) == string.Concat(n.OrderBy(c => c)),
                '2' => d.Substring(0, 2) == n.Substring(0, 2),
                '3' => d.Substring(1) == n.Substring(1),
                '4' => d[0] == n[0] && d[2] == n[2],
                _ => false,
            };
            return hit ? PayFor(g, p[0] == '0' ? 1 : p[0] == '1' ? 2 : 3, null) : 0;
        }

        /// <summary>Joker: the bet's pattern is the index of its card in the series combinations; the result is the card.</summary>
        public static double SeriesRule(Game g, Bet b, DrawResult r)
        {
            var c = Combos(g);
            return r.Numbers.Length > 0 && int.TryParse(b.Pattern.Trim(), out var i) && i < c.Count && c[i] == r.Numbers[^1].Trim() ? PayFor(g, 1, null) : 0;
        }

        public static bool Same(string a, string b)
        {
            a = a.Trim(); b = b.Trim();
            return int.TryParse(a, out var x) && int.TryParse(b, out var y) ? x == y : a == b;
        }

        // ---------------------------------------------------------------- results
        readonly Dictionary<(string, DateTime, string), DrawResult> resultIndex = new Dictionary<(string, DateTime, string), DrawResult>();
        /// <summary>Stores a result (Results plus its index).</summary>
        public void AddResult(DrawResult r) { lock (Lock) { Results.Add(r); resultIndex[(r.LtCode, r.Date.Date, r.DrTime)] = r; } }

        public DrawResult FindResult(string code, DateTime date, string drTime)
        {
            code = code.TrimEnd(' ', '\0');
            lock (Lock) return resultIndex.TryGetValue((code, date.Date, drTime), out var r) ? r : null;
        }

        public List<DrawResult> ResultsOf(string code, DateTime date)
        {
            code = code.TrimEnd(' ', '\0');
            lock (Lock) return Results.Where(r => r.LtCode == code && r.Date == date.Date).OrderBy(r => r.DrTime).ToList();
        }

        DrawResult MakeResult(Game g, DateTime date, string drTime)
        {
            var nums = new List<string>();
            string Fit(string v) => g.ResWidth < 0 ? v.PadRight(-g.ResWidth) : v.PadLeft(g.ResWidth, '0');
            if (g.LtType == 'X') // scratch: one winning tail per prize tier, nres digits long
                foreach (var p in g.Payout)
                    nums.Add(string.Concat(Enumerable.Range(0, int.TryParse(p.NRes, out var n) ? n : 2).Select(_ => (char)('0' + Rng.Next(10)))));
            else if (g.LtType == 'T' || g.LtType == 'N') // baccarat / andar bahar deals (CardGames)
                nums.AddRange(g.LtType == 'T' ? CardGames.Baccarat(Rng) : CardGames.AndarBahar(Rng));
            else if (g.LtType == 'D') // derby: three different runners (DerbyGame)
                nums.Add(DerbyGame.Result(Rng));
            else if (g.LtType == 'M') // matka: a panna (MatkaGame)
                nums.Add(MatkaGame.Result(Rng));
            else if (g.ResKind == "cards")
            {
                var deck = Enumerable.Range(0, 52).OrderBy(_ => Rng.Next()).Take(g.ResCount);
                nums.AddRange(deck.Select(c => g.ResPrefix.PadRight(1).Substring(0, 1) + "CDHS"[c / 13] + "123456789TJQK"[c % 13] + " "));
            }
            else if (g.ResKind == "blocks")
                for (int i = 0, w = (g.ResMax - g.ResMin + 1) / g.ResCount; i < g.ResCount; i++) nums.Add(Fit((g.ResMin + i * w + Rng.Next(w)).ToString()));
            else if (g.ResKind == "series") // one card of the series combinations (level 1 char + level 2 char ...)
                nums.Add(Combos(g)[Rng.Next(Combos(g).Count)].PadRight(4));
            else
                while (nums.Count < g.ResCount)
                {
                    // num: a value ResMin..ResMax; digits: Math.Abs(ResWidth) - prefix digits, each ResMin..ResMax (ResWidth < 0:
                    // space padded to 4 on the right)
                    var v = g.ResKind == "digits"
                        ? (g.ResPrefix + string.Concat(Enumerable.Range(0, Math.Abs(g.ResWidth) - g.ResPrefix.Length).Select(_ => (char)('0' + Rng.Next(g.ResMin, g.ResMax + 1))))).PadRight(g.ResWidth < 0 ? 4 : 0)
                        : g.ResPrefix + Fit(Rng.Next(g.ResMin, g.ResMax + 1).ToString()).Substring(g.ResPrefix.Length);
                    if (!g.ResDistinct || !nums.Contains(v)) nums.Add(v);
                }
            return new DrawResult { LtCode = g.Code, LtType = g.LtType, Date = date.Date, DrTime = drTime, Numbers = nums.ToArray() };
        }

        /// <summary>Draws the game's next undrawn draw of today now (for tests), stores it, raises Drawn. Null if none left.
        /// For games without a timetable it draws the earliest pending sold draw, else one at the current time.</summary>
        public DrawResult DrawNow(string code)
        {
            DrawResult r;
            lock (Lock)
            {
                var g = Game(code); if (g == null) return null;
                var now = Now;
                var t = g.DrType != 'F' ? Pending().Where(p => p.g == g).Select(p => p.t).FirstOrDefault() ?? now.ToString("HHmmss")
                        : g.DrawTimes.FirstOrDefault(x => FindResult(g.Code, now.Date, x) == null && now.Date + TimeOf(x) > now)
                        ?? g.DrawTimes.FirstOrDefault(x => FindResult(g.Code, now.Date, x) == null);
                if (t == null || FindResult(g.Code, now.Date, t) != null) return null;
                r = MakeResult(g, now.Date, t); AddResult(r);
                foreach (var tk in Tickets) if (tk.Draws.Any(d => d.LtCode == g.Code && d.Date == r.Date && d.DrTime == t)) Winning(tk);
            }
            Drawn?.Invoke(r);
            return r;
        }

        /// <summary>Undrawn draws of sold tickets (game, day, time), earliest first.</summary>
        IEnumerable<(Game g, DateTime d, string t)> Pending() =>
            Tickets.Where(x => !x.Cancelled).SelectMany(x => x.Draws).Where(p => FindResult(p.LtCode, p.Date, p.DrTime) == null)
                .Select(p => (Game(p.LtCode), p.Date.Date, p.DrTime)).Where(p => p.Item1 != null).OrderBy(p => p.Item2 + TimeOf(p.Item3)).Distinct();

        /// <summary>Draws every draw time of today that has passed and every sold draw that is due, if undrawn; the host calls it every second.</summary>
        public void Tick()
        {
            var made = new List<DrawResult>();
            lock (Lock)
            {
                var now = Now;
                var due = Games.SelectMany(g => g.DrawTimes.Where(t => now.Date + TimeOf(t) <= now).Select(t => (g, now.Date, t)))
                    .Concat(Pending().Where(p => p.d + TimeOf(p.t) <= now)).Distinct().ToList();
                foreach (var (g, d, t) in due)
                    if (FindResult(g.Code, d, t) == null)
                    {
                        var r = MakeResult(g, d, t); AddResult(r); made.Add(r);
                        foreach (var tk in Tickets) if (tk.Draws.Any(x => x.LtCode == g.Code && x.Date == r.Date && x.DrTime == t)) Winning(tk);
                    }
            }
            foreach (var r in made) Drawn?.Invoke(r);
        }

        // ---------------------------------------------------------------- reports
        /// <summary>Day-wise totals of an outlet: (date, sale, claim, purchase = sale less commission, cancel); days with activity only.</summary>
        public List<(DateTime Date, double Sale, double Claim, double Purchase, double Cancel)> SaleReport(ushort outlet, DateTime from, DateTime to)
        {
            lock (Lock)
            {
                var u = Users.FirstOrDefault(x => x.Outlet == outlet); double keep = 1 - (u?.Commission ?? 0) / 100;
                var days = Tickets.Where(t => t.Outlet == outlet).SelectMany(t => new[] { t.SaleTime.Date, t.Claimed ? t.ClaimTime.Date : t.SaleTime.Date })
                    .Where(d => d >= from.Date && d <= to.Date).Distinct().OrderBy(d => d);
                return days.Select(d =>
                {
                    var sold = Tickets.Where(t => t.Outlet == outlet && t.SaleTime.Date == d);
                    double sale = sold.Where(t => !t.Cancelled).Sum(t => t.Amount), cancel = sold.Where(t => t.Cancelled).Sum(t => t.Amount);
                    double claim = Tickets.Where(t => t.Outlet == outlet && t.Claimed && t.ClaimTime.Date == d).Sum(t => t.Win);
                    return (d, sale, claim, sale * keep, cancel);
                }).ToList();
            }
        }

        /// <summary>Per day, per game: (game name, sale, claim, purchase) for the outlet; cancelled tickets left out.</summary>
        public List<(DateTime Date, List<(string Name, double Sale, double Claim, double Purchase)> Games)> GameReport(ushort outlet, DateTime from, DateTime to)
        {
            lock (Lock)
            {
                var u = Users.FirstOrDefault(x => x.Outlet == outlet); double keep = 1 - (u?.Commission ?? 0) / 100;
                var parts = Tickets.Where(t => t.Outlet == outlet && !t.Cancelled && t.SaleTime.Date >= from.Date && t.SaleTime.Date <= to.Date)
                    .SelectMany(t => t.Draws.Select(d => (t, d)));
                return parts.GroupBy(x => x.t.SaleTime.Date).OrderBy(x => x.Key).Select(day => (day.Key,
                    day.GroupBy(x => x.d.LtCode).Select(gr => (Game(gr.Key)?.Name ?? gr.Key, gr.Sum(x => x.d.Amount),
                        gr.Where(x => x.t.Claimed).Sum(x => x.d.Win), gr.Sum(x => x.d.Amount) * keep)).ToList())).ToList();
            }
        }

        /// <summary>One row per ticket draw of that day for games of the menu (and lt_type), with running closing amount.</summary>
        public List<OpenCloseRow> OpenClose(ushort outlet, DateTime date, char ltType, string menuCode)
        {
            lock (Lock)
            {
                var menu = Menus.FirstOrDefault(m => m.Code == menuCode.TrimEnd(' ', '\0'));
                // the casino lobby (MenuScript) never asks the menu code, so a game opened there sends the last tab's:
                // a menu without a game of the lt_type asked narrows nothing
                if (menu != null && ltType != 0 && !menu.Games.Any(c => Game(c)?.LtType == ltType)) menu = null;
                var rows = new List<OpenCloseRow>(); double close = 0;
                foreach (var t in Tickets.Where(x => x.Outlet == outlet && x.SaleTime.Date == date.Date))
                    foreach (var d in t.Draws)
                    {
                        var g = Game(d.LtCode);
                        if (g == null || (menu != null && !menu.Games.Contains(g.Code)) || (ltType != 0 && ltType != g.LtType)) continue;
                        var r = FindResult(d.LtCode, d.Date, d.DrTime);
                        double amt = t.Cancelled ? 0 : d.Amount, win = t.Cancelled || r == null ? 0 : d.Win;
                        close += win - amt;
                        rows.Add(new OpenCloseRow { SrvTrno = t.SrvTrno, TrTime = t.SaleTime, PlayCnt = d.Bets.Sum(b => b.Qty), Amt = d.Amount, WinAmt = win,
                            MrpRate = g.MaxRate, RollAmt = 0, InOutAmt = win - amt, CloseAmt = close, LtCode = g.Code, LtName = g.Name, LtType = g.LtType,
                            DrDate = d.Date, DrTime = d.DrTime, ResNo = r == null ? "" : r.Numbers[^1].Trim(), Cancelled = t.Cancelled, Barcode = t.SrvTrno.ToString() });
                    }
                return rows;
            }
        }

        /// <summary>Every bet record of a ticket with its draw part (sno counts from 1).</summary>
        public List<(int Sno, DrawPart Part, Bet Bet)> PlayDetails(int srvTrno)
        {
            lock (Lock)
            {
                var t = Tickets.FirstOrDefault(x => x.SrvTrno == srvTrno);
                var list = new List<(int, DrawPart, Bet)>();
                if (t != null) foreach (var d in t.Draws) foreach (var b in d.Bets) list.Add((list.Count + 1, d, b));
                return list;
            }
        }

        /// <summary>The outlet's stake per board code on today's pending draws of a roulette game (GET_SALE): each bet counts
        /// whole on the code of the numbers it covers (RouletteCode); bets that form no board spot are left out.</summary>
        public Dictionary<int, int> SaleByCode(ushort outlet, string code, DateTime date)
        {
            code = code.TrimEnd(' ', '\0');
            lock (Lock)
            {
                var m = new Dictionary<int, int>();
                foreach (var t in Tickets.Where(x => x.Outlet == outlet && !x.Cancelled))
                    foreach (var d in t.Draws.Where(d => d.LtCode == code && d.Date == date.Date && FindResult(code, d.Date, d.DrTime) == null))
                        foreach (var b in d.Bets)
                        {
                            int k = RouletteCode(b.Numbers.Select(n => int.TryParse(n, out var v) ? v : -1));
                            if (k >= 0) m[k] = (m.TryGetValue(k, out var q) ? q : 0) + b.Qty;
                        }
                return m;
            }
        }

        /// <summary>The client's roulette board code of a set of numbers (37 = "00"), or -1: straight ups 0-37, splits,
        /// streets and trios, corners, the five line, six lines, then dozens, rows, snake, halves, colours, odd, even (0-164).</summary>
        public static int RouletteCode(IEnumerable<int> nums) => RouletteCodes.TryGetValue(string.Join("-", nums.OrderBy(n => n)), out var c) ? c : -1;

        static readonly Dictionary<string, int> RouletteCodes = MakeRouletteCodes();
        static Dictionary<string, int> MakeRouletteCodes()
        {
            var sets = new List<IEnumerable<int>>();
            var one = Enumerable.Range(1, 36).ToList();
            int[] red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
            sets.AddRange(Enumerable.Range(0, 38).Select(n => new[] { n }));
            sets.AddRange(one.Where(n => n % 3 != 0).Select(n => new[] { n, n + 1 }));
            sets.AddRange(one.Where(n => n <= 33).Select(n => new[] { n, n + 3 }));
            sets.AddRange(new[] { new[] { 0, 1 }, new[] { 0, 2 }, new[] { 0, 3 }, new[] { 0, 37 }, new[] { 37, 2 }, new[] { 37, 3 } });
            sets.AddRange(one.Where(n => n % 3 == 1).Select(n => new[] { n, n + 1, n + 2 }));
            sets.AddRange(new[] { new[] { 0, 1, 2 }, new[] { 0, 2, 3 }, new[] { 0, 37, 2 }, new[] { 37, 2, 3 } });
            sets.AddRange(one.Where(n => n <= 32 && n % 3 != 0).Select(n => new[] { n, n + 1, n + 3, n + 4 }));
            sets.Add(new[] { 0, 1, 2, 3 }); sets.Add(new[] { 0, 37, 1, 2, 3 });
            sets.AddRange(one.Where(n => n <= 31 && n % 3 == 1).Select(n => Enumerable.Range(n, 6)));
            sets.AddRange(new Func<int, bool>[] { n => n <= 12, n => n > 12 && n <= 24, n => n > 24, n => n % 3 == 0, n => n % 3 == 2, n => n % 3 == 1,
                n => new[] { 1, 5, 9, 12, 14, 16, 19, 23, 27, 30, 32, 34 }.Contains(n), n => n <= 18, n => n > 18, n => red.Contains(n),
                n => !red.Contains(n), n => n % 2 == 1, n => n % 2 == 0 }.Select(f => one.Where(f)));
            var codes = new Dictionary<string, int>();
            foreach (var s in sets) codes.Add(string.Join("-", s.OrderBy(n => n)), codes.Count);
            return codes;
        }
    }
}
