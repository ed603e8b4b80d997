// Win rule and result of Matka (lt_type M), from how Client.cs codes Matka bets by cell: "3" + the Akda digit + "00",
// then the panna's three digits after "2" (single panna), "1" (double) or "0" (triple).
using System;
using System.Linq;

namespace GameServer
{
    public static class MatkaGame
    {
        /// <summary>"0" + a panna as the client's cells show it: three digits in rising order where 0 counts as 10
        /// ("128", "120", "100", "000").</summary>
        public static string Result(Random rng)
        {
            var d = Enumerable.Range(0, 3).Select(_ => rng.Next(1, 11)).OrderBy(x => x);
            return "0" + string.Concat(d.Select(x => x % 10));
        }

        /// <summary>Kind 3 Akda (the last digit of the panna's digit sum) pays detail 0, 2 single panna detail 1, 1 double
        /// panna detail 2, 0 triple detail 3, each when its digits are the panna.</summary>
        public static double Rule(Game g, Bet b, DrawResult r)
        {
            string p = b.Pattern.Trim(), res = r.Numbers.Length > 0 ? r.Numbers[^1].Trim() : "";
            if (p.Length != 4 || res.Length != 4 || p[0] < '0' || p[0] > '3') return 0;
            string panna = res.Substring(1);
            bool hit = p[0] == '3' ? p[1] - '0' == panna.Sum(c => c - '0') % 10 : p.Substring(1) == panna;
            int detail = 3 - (p[0] - '0');
            return hit && detail < g.Payout.Count ? g.Payout[detail].WinAmt : 0;
        }
    }
}
