// Results and win rules of the card and dice tables: Baccarat (lt_type T), Andar Bahar (N), Three Dice (I).
// Card codes are "<lead><suit><rank> " as the client reads them (suit CDHS, rank 1-9,T,J,Q,K); every card of a
// result carries the same lead char, which the client reads as the winner.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static class CardGames
    {
        static int Rank(string c) => "123456789TJQK".IndexOf(c.Trim()[2]) + 1;
        static int Points(string c) => c.Trim().Length < 3 || Rank(c) >= 10 ? 0 : Rank(c);

        /// <summary>A shuffled deck of "?" + suit + rank codes.</summary>
        static Queue<string> Deck(Random rng) =>
            new Queue<string>(Enumerable.Range(0, 52).OrderBy(_ => rng.Next()).Select(c => "?" + "CDHS"[c / 13] + "123456789TJQK"[c % 13] + " "));

        static string[] Lead(IEnumerable<string> cards, char lead) => cards.Select(c => c.Trim().Length == 0 ? "    " : lead + c.Substring(1)).ToArray();

        /// <summary>Baccarat: six slots P1 B1 P2 B2 P3 B3 (blank "    " = no third card) by the usual third card rules;
        /// lead P, B or T.</summary>
        public static string[] Baccarat(Random rng)
        {
            var d = Deck(rng);
            var c = new[] { d.Dequeue(), d.Dequeue(), d.Dequeue(), d.Dequeue(), "    ", "    " };
            int p = (Points(c[0]) + Points(c[2])) % 10, b = (Points(c[1]) + Points(c[3])) % 10;
            if (p < 8 && b < 8)
            {
                int p3 = -1;
                if (p <= 5) { c[4] = d.Dequeue(); p3 = Points(c[4]); p = (p + p3) % 10; }
                bool bankerDraws = p3 < 0 ? b <= 5 : b <= 2 || (b == 3 && p3 != 8) || (b == 4 && p3 >= 2 && p3 <= 7)
                    || (b == 5 && p3 >= 4 && p3 <= 7) || (b == 6 && p3 >= 6 && p3 <= 7);
                if (bankerDraws) { c[5] = d.Dequeue(); b = (b + Points(c[5])) % 10; }
            }
            return Lead(c, p > b ? 'P' : b > p ? 'B' : 'T');
        }

        public static (int Player, int Banker) Totals(string[] c) =>
            ((Points(c[0]) + Points(c[2]) + Points(c[4])) % 10, (Points(c[1]) + Points(c[3]) + Points(c[5])) % 10);

        /// <summary>Andar Bahar: the joker card, then cards to Bahar (odd slots) and Andar (even slots) until one has the
        /// joker's rank; lead A or B for the side that got it.</summary>
        public static string[] AndarBahar(Random rng)
        {
            var d = Deck(rng);
            var c = new List<string> { d.Dequeue() };
            do c.Add(d.Dequeue()); while (Rank(c[^1]) != Rank(c[0]));
            return Lead(c, c.Count % 2 == 0 ? 'B' : 'A');
        }

        /// <summary>Baccarat codes (Client.Submit_Data): 000 Player, 052 Banker, 104 Tie, 156 any player pair, 208 any banker
        /// pair, 260+v / 312+v player / banker pair of rank v+1. Rates by payout detail (KRDB's GET_SCHEME order): a side's
        /// win pays d8+d9 (the banker's on a total of 6 pays d9), a tie returns side bets; tie d7, any pair d6/d5, rank
        /// pair d4/d3.</summary>
        public static double BaccaratRule(Game g, Bet b, DrawResult r)
        {
            if (r.Numbers.Length < 6 || !int.TryParse(b.Pattern.Trim(), out var code)) return 0;
            double Pay(int i) => i < g.Payout.Count ? g.Payout[i].WinAmt : 0;
            var c = r.Numbers; char win = c[0][0];
            var (p, bk) = Totals(c);
            bool pPair = Rank(c[0]) == Rank(c[2]), bPair = Rank(c[1]) == Rank(c[3]);
            switch (code)
            {
                case 0: return win == 'P' ? Pay(8) + Pay(9) : win == 'T' ? 1 : 0;
                case 52: return win == 'B' ? (bk == 6 ? Pay(9) : Pay(8) + Pay(9)) : win == 'T' ? 1 : 0;
                case 104: return win == 'T' ? Pay(7) : 0;
                case 156: return pPair ? Pay(6) : 0;
                case 208: return bPair ? Pay(5) : 0;
            }
            if (code >= 260 && code < 273) return pPair && Rank(c[0]) == code - 259 ? Pay(4) : 0;
            if (code >= 312 && code < 325) return bPair && Rank(c[1]) == code - 311 ? Pay(3) : 0;
            return 0;
        }

        /// <summary>Andar Bahar codes: 000 Andar, 052 Bahar (d4+d5; d5 when won on the side's first card), 104+v joker rank
        /// v+1 (d3); the scene's group values: 117-120 suit C D H S (d2), 121/122 red/black (d1), 123/124 joker A-6 / 8-K (d0).</summary>
        public static double AndarBaharRule(Game g, Bet b, DrawResult r)
        {
            if (r.Numbers.Length < 2 || !int.TryParse(b.Pattern.Trim(), out var code)) return 0;
            double Pay(int i) => i < g.Payout.Count ? g.Payout[i].WinAmt : 0;
            var c = r.Numbers; char side = c[0][0], suit = c[0][1]; int rank = Rank(c[0]);
            switch (code)
            {
                case 0: return side == 'A' ? (c.Length == 3 ? Pay(5) : Pay(4) + Pay(5)) : 0;
                case 52: return side == 'B' ? (c.Length == 2 ? Pay(5) : Pay(4) + Pay(5)) : 0;
                case 121: return suit == 'D' || suit == 'H' ? Pay(1) : 0;
                case 122: return suit == 'C' || suit == 'S' ? Pay(1) : 0;
                case 123: return rank <= 6 ? Pay(0) : 0;
                case 124: return rank >= 8 ? Pay(0) : 0;
            }
            if (code >= 104 && code < 117) return rank == code - 103 ? Pay(3) : 0;
            if (code >= 117 && code < 121) return suit == "CDHS"[code - 117] ? Pay(2) : 0;
            return 0;
        }

        /// <summary>The series code of a bet code, as the bet detail screens read it: Baccarat P B T, D E any player / banker
        /// pair, F / G + "D" + rank a player / banker pair (BaccaratHistoryDetailScript); Andar Bahar A B, "0?" + rank a joker
        /// rank, "1" + suit, 2D red / 2C black, "3?1" A-6 / "3?8" 8-K (ABHistoryDetailScript); Three Dice Tfff trio, A111 any
        /// trio, S111 B666 O111 E666, Dfff double, 21ab two faces, M + three faces of the total, 1fff face (DiceHistoryDetailScript).</summary>
        public static string Series(char lt, int code)
        {
            const string ranks = "123456789TJQK";
            if (lt == 'T') return code < 260 ? "PBTDE".Substring(code / 52, 1) : (code < 312 ? "FD" : "GD") + ranks[(code - 260) % 52];
            if (lt == 'N') return code == 0 ? "A" : code == 52 ? "B" : code < 117 ? "0?" + ranks[code - 104] : code < 121 ? "1" + "CDHS"[code - 117]
                : code == 121 ? "2D" : code == 122 ? "2C" : code == 123 ? "3?1" : "3?8";
            int kind = code / 216, v = code % 216;
            string f = new string((char)('1' + v), 3);
            switch (kind)
            {
                case 1: return "T" + f;
                case 2: return "A111";
                case 3: return "S111";
                case 4: return "B666";
                case 5: return "O111";
                case 6: return "E666";
                case 7: return "D" + f;
                case 8: return "21" + (v / 6 + 1) + (v % 6 + 1);
                case 9: return "M" + "112 113 114 115 116 126 136 146 156 166 266 366 466 566".Split(' ')[v - 4];
            }
            return "1" + f;
        }

        /// <summary>Three Dice codes: kind × 216 + v (Client.Submit_Data's offsets). Kinds: 1 trio of face v+1 (d15), 2 any trio
        /// (d14), 3-6 small, big, odd, even, lost on a trio (d12), 7 double of face v+1 (d11), 8 two faces a-b with
        /// v = (a-1)*6+(b-1) (d10), 9 total v (d3 for 10/11 ... d9 for 4/17), 10 face v+1 on one, two, three dice (d2, d1, d0).
        /// The result is "0" and the three dice.</summary>
        public static double ThreeDiceRule(Game g, Bet b, DrawResult r)
        {
            if (r.Numbers.Length == 0 || !int.TryParse(b.Pattern.Trim(), out var code)) return 0;
            var s = r.Numbers[^1].Trim();
            if (s.Length < 3) return 0;
            var dice = s.Substring(s.Length - 3).Select(ch => ch - '0').ToArray();
            double Pay(int i) => i < g.Payout.Count ? g.Payout[i].WinAmt : 0;
            int kind = code / 216, v = code % 216, sum = dice.Sum(), face = v + 1;
            bool trio = dice.Distinct().Count() == 1;
            int count = dice.Count(x => x == face);
            switch (kind)
            {
                case 1: return trio && dice[0] == face ? Pay(15) : 0;
                case 2: return trio ? Pay(14) : 0;
                case 3: return !trio && sum <= 10 ? Pay(12) : 0;
                case 4: return !trio && sum >= 11 ? Pay(12) : 0;
                case 5: return !trio && sum % 2 == 1 ? Pay(13) : 0;
                case 6: return !trio && sum % 2 == 0 ? Pay(13) : 0;
                case 7: return count >= 2 ? Pay(11) : 0;
                case 8: return v / 6 != v % 6 && dice.Contains(v / 6 + 1) && dice.Contains(v % 6 + 1) ? Pay(10) : 0;
                case 9: return sum == v && v >= 4 && v <= 17 ? Pay(3 + (v <= 10 ? 10 - v : v - 11)) : 0;
                case 10: return count == 1 ? Pay(2) : count == 2 ? Pay(1) : count == 3 ? Pay(0) : 0;
            }
            return 0;
        }
    }
}
