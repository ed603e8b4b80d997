// Win rules of the digit wheels whose sale patterns carry a kind digit: Triple and TrippleJP (lt_type C, P) and
// DoubleJP (E). Single JP (O) and Single Target (B) bet the digit itself (State.DefaultRule).
using System.Linq;

namespace GameServer
{
    public static class WheelGames
    {
        static double Pay(Game g, int detail) => detail < g.Payout.Count ? g.Payout[detail].WinAmt : 0;

        /// <summary>C, P: "2" + two random digits + d pays the result's last digit (detail 0), "1" + a random digit + dd its
        /// last two (detail 1), "0" + ddd all three (detail 2).</summary>
        public static double TripleRule(Game g, Bet b, DrawResult r)
        {
            string p = b.Pattern.Trim(), res = r.Numbers.Length > 0 ? r.Numbers[^1].Trim() : "";
            if (p.Length < 4 || res.Length < 3) return 0;
            res = res.Substring(res.Length - 3);
            switch (p[0])
            {
                case '2': return p[3] == res[2] ? Pay(g, 0) : 0;
                case '1': return p.Substring(2) == res.Substring(1) ? Pay(g, 1) : 0;
                case '0': return p.Substring(1) == res ? Pay(g, 2) : 0;
            }
            return 0;
        }

        /// <summary>E: result "0XY": "0dd" pays XY (detail 2), "1d" + random the first digit X (detail 0), "2" + random + d
        /// the second digit Y (detail 1).</summary>
        public static double DoubleChanceRule(Game g, Bet b, DrawResult r)
        {
            string p = b.Pattern, res = r.Numbers.Length > 0 ? r.Numbers[^1] : "";
            if (p.Length < 3 || res.Length < 3) return 0;
            switch (p[0])
            {
                case '0': return p.Substring(1, 2) == res.Substring(1, 2) ? Pay(g, 2) : 0;
                case '1': return p[1] == res[1] ? Pay(g, 0) : 0;
                case '2': return p[2] == res[2] ? Pay(g, 1) : 0;
            }
            return 0;
        }
    }
}
