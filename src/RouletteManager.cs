using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Board codes of the roulette table and the stakes already sold on each code in the running draw.
/// One table serves the European (0-36) and the American wheel (37 stands for "00"):
///   0-37     straight up: the number itself
///   38-100   splits: 38-61 side by side in a street (1-2, 2-3, 4-5 ... 35-36), 62-94 one street apart
///            (1-4, 2-5 ... 33-36), 95-100 at the zeros (0-1, 0-2, 0-3, 0-00, 00-2, 00-3)
///   101-116  streets 1-2-3 ... 34-35-36, then the trios 0-1-2, 0-2-3, 0-00-2, 00-2-3
///   117-139  corners 1-2-4-5, 2-3-5-6, 4-5-7-8 ... 32-33-35-36, then 0-1-2-3
///   140      five line 0-00-1-2-3
///   141-151  six lines 1-6, 4-9 ... 31-36
///   152-164  1ST 12, 2ND 12, 3RD 12, 3RD ROW (3..36), 2ND ROW (2..35), 1ST ROW (1..34), SNAKE,
///            1 TO 18, 19 TO 36, RED, BLACK, ODD, EVEN (the names HistoryDetailScript shows)
/// The record server's sale list (KRDB.Get_Sale) carries these codes.
/// </summary>
public static class RouletteManager
{
    /// <summary>
    /// Stake already sold on each board code in this draw, read against a spot's upper limit.
    /// </summary>
    public static int[] RouletteBets = new int[165];

    private static readonly Dictionary<string, int> codes = new Dictionary<string, int>();

    static RouletteManager()
    {
        for (int n = 0; n <= 37; n++) Add(n);
        for (int n = 1; n <= 36; n++) if (n % 3 != 0) Add(n, n + 1);
        for (int n = 1; n <= 33; n++) Add(n, n + 3);
        Add(0, 1); Add(0, 2); Add(0, 3); Add(0, 37); Add(37, 2); Add(37, 3);
        for (int n = 1; n <= 34; n += 3) Add(n, n + 1, n + 2);
        Add(0, 1, 2); Add(0, 2, 3); Add(0, 37, 2); Add(37, 2, 3);
        for (int n = 1; n <= 32; n++) if (n % 3 != 0) Add(n, n + 1, n + 3, n + 4);
        Add(0, 1, 2, 3);
        Add(0, 37, 1, 2, 3);
        for (int n = 1; n <= 31; n += 3) Add(n, n + 1, n + 2, n + 3, n + 4, n + 5);

        int[] red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
        IEnumerable<int> board = Enumerable.Range(1, 36);
        Add(board.Where(n => n <= 12));
        Add(board.Where(n => n > 12 && n <= 24));
        Add(board.Where(n => n > 24));
        Add(board.Where(n => n % 3 == 0));
        Add(board.Where(n => n % 3 == 2));
        Add(board.Where(n => n % 3 == 1));
        Add(new[] { 1, 5, 9, 12, 14, 16, 19, 23, 27, 30, 32, 34 });
        Add(board.Where(n => n <= 18));
        Add(board.Where(n => n > 18));
        Add(red);
        Add(board.Where(n => !red.Contains(n)));
        Add(board.Where(n => n % 2 == 1));
        Add(board.Where(n => n % 2 == 0));
    }

    /// <summary>
    /// Board code of the bet on the first tupple numbers of nums, in any order, or -1 when they form
    /// no bet of the table. Tier groups carry tupple 1 and so get the code of their first number.
    /// </summary>
    public static int roulette_index(int tupple, int[] nums)
    {
        int code;
        if (tupple <= 0 || nums == null || nums.Length < tupple) return -1;
        return codes.TryGetValue(Key(nums.Take(tupple)), out code) ? code : -1;
    }

    private static void Add(params int[] nums)
    {
        Add((IEnumerable<int>)nums);
    }

    // Codes follow the order of the calls.
    private static void Add(IEnumerable<int> nums)
    {
        codes.Add(Key(nums), codes.Count);
    }

    private static string Key(IEnumerable<int> nums)
    {
        return string.Join("-", nums.OrderBy(n => n));
    }
}
