// Win rule and result of the Derby horse race (lt_type D), from how Client.cs codes derby bets: a kind digit, then the
// runners of 1st, 2nd and 3rd place, each as runner - 1 (runner 10 = 9), a random filler where the kind has no runner.
using System;
using System.Linq;

namespace GameServer
{
    public static class DerbyGame
    {
        /// <summary>"0" + three different runners (1st, 2nd, 3rd): the race's finish as the terminal reads slno[1..3].</summary>
        public static string Result(Random rng) => "0" + string.Concat(Enumerable.Range(0, 10).OrderBy(_ => rng.Next()).Take(3));

        /// <summary>Kind 0 sequence (exact order), 1 box (the three in any order), 2 front pair (1st, 2nd), 3 back pair
        /// (2nd, 3rd), 4 split pair (1st, 3rd), 5 first, 6 second, 7 third position; pays the payout detail of its kind.</summary>
        public static double Rule(Game g, Bet b, DrawResult r)
        {
            string p = b.Pattern.Trim(), res = r.Numbers.Length > 0 ? r.Numbers[^1].Trim() : "";
            if (p.Length != 4 || res.Length < 3) return 0;
            string d = p.Substring(1); res = res.Substring(res.Length - 3);
            bool hit = p[0] switch
            {
                '0' => d == res,
                '1' => string.Concat(d.OrderBy(c => c)) == string.Concat(res.OrderBy(c => c)),
                '2' => d[0] == res[0] && d[1] == res[1],
                '3' => d[1] == res[1] && d[2] == res[2],
                '4' => d[0] == res[0] && d[2] == res[2],
                '5' => d[0] == res[0],
                '6' => d[1] == res[1],
                '7' => d[2] == res[2],
                _ => false,
            };
            int kind = p[0] - '0';
            return hit && kind < g.Payout.Count ? g.Payout[kind].WinAmt : 0;
        }
    }
}
