/*
 * Turns one draw-result broadcast in ResultBuffer into client state. It reads the header, moves
 * the server clock offset forward, drops the packet unless its type and code match the open game,
 * then branches on the first letter of lttype. Keno, the two card games and scratch each parse
 * their details, start an animation or flag a result bar, and rewrite matching history rows in
 * their own loop. Every other game shares one path: a per-game parse inside a try with an empty
 * catch, a DrawResultList append, series appends for 4 and F, a display step, and a final history
 * rewrite.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Net.Sockets;

/// <summary>
/// contains Client Server Interaction
/// </summary>
public partial class Client : MonoBehaviour
{
    /// <summary>
    /// Handles one draw-result broadcast held in ResultBuffer. The buffer holds a broadcast_reshdr
    /// followed by ndetl ser_drresult_dtls records packed back to back. A packet whose game type or
    /// game code differs from the current game is dropped before any global state changes, apart
    /// from the clock adjustment below.
    /// </summary>
    private void BroadcastResultHandler()
    {
        // The header sits at offset 0 of ResultBuffer and is mapped field by field onto the struct
        // layout. Everything later reads from it: lt_type and lt_code pick the game, dr_date and
        // dr_time give the draw moment, and ndetl says how many detail records follow.
        broadcast_reshdr dr_results = ByteArrayToStructure<broadcast_reshdr>(ResultBuffer);
        // lt_type is read as a single byte and cast to char, so PlayType is a one-character
        // string. Its only use is the first-letter comparison with lttype below.
        string PlayType = ((char)dr_results.lt_type).ToString();

        string servertime, Drawdate;
        // boolresultset is raised when a result should go to a result bar or list instead of an
        // animation. In most branches that happens for a timed draw that is not the last one the
        // client timed. The display code at the end of each path reads it.
        bool boolresultset = false;
        // Both indexes default to 0. They choose which GameList entry's code is compared with the
        // packet, and for the 4 and F games which series list receives the details, so an unknown
        // code falls back to the first entry.
        int FourdigitIndex = 0, Pic3digitindex = 0;
        string drawtime;
        // resultdrawtime is set before the game check, so it changes even for packets that are
        // dropped later. The roulette branch copies it into AnimationDrawTime for the on-screen
        // draw label.
        Globals.resultdrawtime = Get_HDR_Time(dr_results.dr_time);
        // The draw date shown with the result comes from the corrected server clock, not from the
        // packet; the packet date is only used for the check below.
        Globals.resultDrDate = Globals.GetServerTime().ToString("dd/MM/yyyy");
        // Formatted in the same "HH:mm:ss" layout as resultdrawtime. Both strings must keep that
        // layout for the ordinal comparison and the digit arithmetic below to give times.
        servertime = Globals.GetServerTime().ToString("HH:mm:ss");
        // The equality test against resultDrDate needs identical text, so Get_HDR_Date must
        // produce the same "dd/MM/yyyy" layout for the clock adjustment to ever run.
        Drawdate = Get_HDR_Date(dr_results.dr_date);
        // Both strings are fixed-width and zero-padded, so ordinal CompareTo orders them like
        // times. The clock is adjusted only for a draw dated today whose time is still ahead of
        // the local server clock.
        if (Globals.resultDrDate.CompareTo(Drawdate) == 0 && servertime.CompareTo(Globals.resultdrawtime) < 0)
        {
            // Converts both "HH:mm:ss" strings to seconds of the day by fixed character positions
            // ('0' is 48) and takes the difference. For example, draw "14:30:00" and server
            // "14:29:45" give 52200 - 52185 = 15 seconds. Any other time layout breaks this.
            int incr = ((((Globals.resultdrawtime[0] - 48) * 10) + (Globals.resultdrawtime[1] - 48)) * 60 * 60) + ((((Globals.resultdrawtime[3] - 48) * 10) + (Globals.resultdrawtime[4] - 48)) * 60) + ((((Globals.resultdrawtime[6] - 48) * 10) + (Globals.resultdrawtime[7] - 48))) - ((((servertime[0] - 48) * 10) + (servertime[1] - 48)) * 60 * 60 + (((servertime[3] - 48) * 10) + (servertime[4] - 48)) * 60 + (((servertime[6] - 48) * 10) + (servertime[7] - 48)));
            // Moves the client's server clock forward so that it is no longer behind the draw that
            // has just been announced.
            Globals.ServerTimeDiff += incr;

            // Logs the draw time, the server time, the new offset and the step that was just added
            // to it.
            print(Globals.resultdrawtime + "| " + servertime + "|" + Globals.ServerTimeDiff.ToString() + "|" + incr.ToString());
        }

        // lttype is a Client field filled from the open game in GameList, not from the packet.
        // Every later branch choice therefore follows the game the user has open, and the packet
        // only has to agree on its first letter.
        lttype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        // Only the first character of the game type is compared, so broadcasts for other games are
        // ignored here.
        if (PlayType[0] != lttype[0])
            return;
        print("Resultlttype = " + lttype);

        // drCode is the raw game code. The F and 4 branches below parse or trim it to find which
        // sub-game of the series sent the result.
        string drCode = Encoding.Default.GetString(dr_results.lt_code);
        // Exactly five bytes are copied from the chosen GameList code. SequenceEqual also compares
        // lengths, so a match needs the packet's lt_code to be five bytes long as well.
        byte[] CurrentGameNODid = new byte[5];

        // The F series can receive a result for any of its sibling games, so the sibling is
        // located by its numeric code instead of using CurrentGameNumber.
        if (lttype.Contains("F"))
        {

            // int.Parse throws if the code is not numeric. When the code is not in the list,
            // FourdigitIndex stays 0 and the first game's code is used for the match.
            if (Globals.FOURDIGITLIST.Contains(int.Parse(drCode)))
            {
                // The position found in FOURDIGITLIST is used directly as a GameList index. The
                // two lists are read as parallel, one position per series game.
                FourdigitIndex = Globals.FOURDIGITLIST.IndexOf(int.Parse(drCode));
            }

            // Copies the first five code bytes of the located sibling. The GameList code must hold
            // at least five bytes, or the indexer throws before the match test.
            for (int j = 0; j < CurrentGameNODid.Length; j++)
            {
                CurrentGameNODid[j] = Globals.GameList[FourdigitIndex].lt_code[j];
            }

        }
        else if (lttype.Contains("4"))
        {
            // Trailing padding is removed before the lookup. When the code is not found, the index
            // stays 0.
            if (Globals.PIC3LIST.Contains(drCode.TrimEnd()))
            {
                // Pic3digitindex also decides later which KRDB_SPOT3_GetResult list receives the
                // details, and whether the single DrawResultList entry is added at all.
                Pic3digitindex = Globals.PIC3LIST.IndexOf(drCode.TrimEnd());
                print(Pic3digitindex + "    ----------****************lottery index " + drCode);
            }

            for (int j = 0; j < CurrentGameNODid.Length; j++)
            {
                CurrentGameNODid[j] = Globals.GameList[Pic3digitindex].lt_code[j];
            }
        }
        else
        {
            // Games other than F and 4 compare against the open game's own code. A broadcast for
            // another game that shares the type letter fails the byte match and is dropped.
            for (int j = 0; j < CurrentGameNODid.Length; j++)
            {
                CurrentGameNODid[j] = Globals.GameList[Globals.CurrentGameNumber].lt_code[j];
            }
        }

        // The first 5 bytes of the chosen game's code must equal the packet code byte for byte, or
        // the whole packet is ignored.
        if (!Enumerable.SequenceEqual(dr_results.lt_code, CurrentGameNODid))
            return;

        // drawtime is refilled from the header by every branch before it is parsed with
        // Convert.ToDateTime.
        drawtime = "";
        ser_drresult_dtls dr_results_detl = new ser_drresult_dtls();
        // drtype is the open game's draw type as ASCII text. Its letters F, T and O choose how
        // history rows are matched and whether an animation waits for the time check.
        drtype = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        // SelectedAdvanceDraw is emptied for every packet that passes the game and code checks,
        // whatever the branch.
        Globals.SelectedAdvanceDraw.Clear();
        // The first detail record starts right after the header. pos advances by one record size
        // for each detail read.
        int pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
        if (lttype[0] == 'K')
        {
            // Keno keeps up to twenty numbers plus the draw time in a local value built for this
            // packet.
            Globals.keno_result id;
            id = new Globals.keno_result();
            id.ResultArray = new int[20];
            id.draw_time = dr_results.dr_time;
            // At most 20 numbers are kept even if ndetl is larger. Each slno must parse as an
            // integer or Convert.ToInt32 throws.
            for (int i = 0; i < dr_results.ndetl && i < id.ResultArray.Length; i++)
            {
                // Skip(pos).ToArray copies the rest of the buffer, and ByteArrayToStructure reads
                // one detail record from the start of that copy.
                dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                // Convert.ToInt32 accepts spaces before and after the digits, so a padded slno
                // such as " 7" still gives 7.
                id.ResultArray[i] = Convert.ToInt32(Encoding.ASCII.GetString(dr_results_detl.slno));
                pos += Marshal.SizeOf(dr_results_detl);
            }
            // Resets pos so that any later read starts from the first detail again.
            pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
            // Every history row is tested, so one broadcast can fill several rows, for example all
            // rows still waiting in a T or O draw.
            for (int lstindex = 0; lstindex < Globals.listHistory.Count; lstindex++)
            {

                bool boolResultFound = false;
                int total_win = 0;
                // dr_time is parsed as digits without separators, so the packet time must look
                // like 143000 for the F-row comparison to match.
                int resdrawTime = Convert.ToInt32(Encoding.ASCII.GetString(dr_results.dr_time));
                // A play_draw of "  :  :  " marks a history row still waiting for its result in
                // T/O draw types. For F draws, rows are matched by time: "14:30:00" becomes 143000
                // and is compared with the packet's dr_time as an integer.
                if ((drtype.Contains("T") || drtype.Contains("O")) && Globals.listHistory[lstindex].play_draw.Contains("  :  :  "))
                {
                    boolResultFound = true;
                }
                else if (drtype.Contains("F") && Convert.ToInt32(Globals.listHistory[lstindex].play_draw.Replace(":", "")) == resdrawTime)
                {
                    boolResultFound = true;
                }
                if (boolResultFound)
                {
                    // obj is edited and then stored back in place of the original row.
                    Globals.history_struct obj = Globals.listHistory[lstindex];
                    // Once the time is filled in, play_draw no longer contains the "  :  :  "
                    // marker, so a later T or O result does not match this row again.
                    obj.play_draw = Get_HDR_Time(dr_results.dr_time);

                    // Opening balance chains from the previous row's closing balance. Rows must be
                    // processed in list order so that each row sees the already-updated balance of
                    // the row above it.
                    if (lstindex > 0)
                    {
                        obj.open_bal = Globals.listHistory[lstindex - 1].close_bal;
                    }
                    else
                    {
                        obj.open_bal = Globals.listHistory[lstindex].open_bal;
                    }
                    // Only transaction type 128 looks up a win amount. Every other row gets a win
                    // of 0.
                    if (obj.trantype == 128)
                    {

                        // The cast to int drops any fraction, so a winning of 12.75 becomes 12 in
                        // this game. The card-game branches keep the value as a double.
                        total_win = (int)GetComponent<KRDB>().GetGameWinning(Convert.ToInt32(Globals.listHistory[lstindex].trans_id));
                    }

                    obj.total_win = total_win.ToString();

                    // close = open - bet + win + credit/debit + rolling commission, rounded to two
                    // decimals. For example, 100 - 20 + 50 + 0 + 0.4 = 130.4.
                    double closebal = Globals.get2Decimal(Convert.ToDouble(obj.open_bal) - float.Parse(obj.total_bet) + float.Parse(obj.total_win) + Convert.ToDouble(obj.bal_cr_dr) + Convert.ToDouble(obj.rolling_com));
                    // This closing balance becomes the opening balance of the next matched row
                    // later in the same loop.
                    obj.close_bal = closebal.ToString();
                    // Each row gets a fresh twenty-slot array, so rows do not share id.ResultArray
                    // and later edits to one row leave the others alone.
                    obj.resultArray = new int[20];
                    id.ResultArray.CopyTo(obj.resultArray, 0);
                    // The edited copy is written back at the same index, so the row order the
                    // balance chain depends on is kept.
                    Globals.listHistory.RemoveAt(lstindex);
                    Globals.listHistory.Insert(lstindex, obj);
                }
                pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);

            }
            // drawtime is the same formatted draw time that was written into the history rows.
            drawtime = Get_HDR_Time(dr_results.dr_time);

            if (drtype.Contains("F"))
            {
                // Only the time of day is compared, so dates are ignored. A timed draw from
                // another day with the same clock time would also pass.
                TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                // Convert.ToDateTime on an "HH:mm:ss" string gives today's date with that time.
                // Only its TimeOfDay is used.
                DateTime t = Convert.ToDateTime(drawtime);
                // The animation runs only when this result is for the draw the client last timed.
                // An older draw only sets the flag that shows the result list.
                if (timespan.CompareTo(t.TimeOfDay) == 0)
                {
                    if (KenoMainScript.mainScript != null)
                    {
                        // CurrentTimerResultArray now refers to the same array as id.ResultArray,
                        // not to a copy of it.
                        Globals.CurrentTimerResultArray = id.ResultArray;
                        Globals.boolKenoAnimation = true;
                        // The receiver restart is requested before the coroutine starts. When the
                        // main script is missing, neither happens and the flag that shows the
                        // result list stays unset.
                        Globals.RestartBroadcastReseiver(true);
                        StartCoroutine(KenoMainScript.mainScript.StartAnimation());
                    }
                }
                else
                {
                    boolresultset = true;
                }
            }
            else if (drtype.Contains("O"))
            {
                // O (spin) draws always animate, without the time check or a null check on the
                // main script.
                Globals.CurrentSpinResultArray = id.ResultArray;
                Globals.boolKenoAnimation = true;

                Globals.RestartBroadcastReseiver(true);
                StartCoroutine(KenoMainScript.mainScript.StartAnimation());
            }
        }
        else if (lttype[0] == 'T')
        {
            // The baccarat branch holds up to six card codes and the draw time for the result
            // list.
            Globals.baccarat_result id;
            id = new Globals.baccarat_result();
            // Six card codes at most. Each code is read as rank at index 2 and suit at index 1.
            id.ResultArray = new string[6];
            id.draw_time = dr_results.dr_time;
            for (int i = 0; i < dr_results.ndetl && i < id.ResultArray.Length; i++)
            {
                dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                // Each card code must be at least three characters long, because the parse reads
                // indexes 1 and 2. A shorter code throws inside the try and goes to the catch.
                id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                pos += Marshal.SizeOf(dr_results_detl);
            }
            // IntarrResult always has six slots. When ndetl is below six, the unread ResultArray
            // entries are null, and converting the first of them throws into the catch block.
            int[] IntarrResult = new int[id.ResultArray.Length];
            // The first character of the first card code is stored as the winner.
            Globals.winnerBaccarat = id.ResultArray[0].ToCharArray()[0].ToString();
            // Any exception in parsing or the history update jumps to the catch block. That block
            // still records the result in the list but skips the result bar.
            try
            {
                // Turns each card code into an integer card index for the animation and the
                // history rows.
                for (int pr = 0; pr < id.ResultArray.Length; pr++)
                {
                    char[] result = id.ResultArray[pr].ToCharArray();
                    // A suit letter outside C, D, H and S leaves first at 0, the same offset as C.
                    int first = 0;
                    // Suit offsets run in steps of 13: clubs 0, diamonds 13, hearts 26, spades 39.
                    switch (result[1])
                    {
                        case 'C':
                            {
                                first = 0;
                                break;
                            }
                        case 'D':
                            {
                                first = 13;
                                break;
                            }
                        case 'H':
                            {
                                first = 26;
                                break;
                            }
                        case 'S':
                            {
                                first = 39;
                                break;
                            }
                    }

                    int second = 0;
                    // T/J/Q/K map to 10–13 and digits map to their value. Any other character
                    // gives 0.
                    switch (result[2])
                    {
                        case 'T':
                            {
                                second = 10;
                                break;
                            }
                        case 'J':
                            {
                                second = 11;
                                break;
                            }
                        case 'Q':
                            {
                                second = 12;
                                break;
                            }
                        case 'K':
                            {
                                second = 13;
                                break;
                            }
                        default:
                            {
                                // A single digit converts to its value, so '7' gives 7. Any other
                                // character throws and is caught here, leaving second at 0.
                                try { second = Convert.ToInt32(result[2].ToString()); } catch (Exception) { second = 0; }
                                break;
                            }
                    }
                    // Gives a card index from 0 to 51, ordered by suit then rank. For example,
                    // suit H with rank 5 gives 26 + 5 - 1 = 30, and spades king gives 39 + 13 - 1
                    // = 51.
                    IntarrResult[pr] = first + second - 1;

                }

                // drawtime is set inside the try, so a parse failure above leaves it empty, and
                // the catch block never reads it.
                drawtime = Get_HDR_Time(dr_results.dr_time);
                if (drtype.Contains("F"))
                {
                    TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                    DateTime t = Convert.ToDateTime(drawtime);
                    if (timespan.CompareTo(t.TimeOfDay) == 0)
                    {
                        if (BaccaratMainScript.mainScript != null)
                        {
                            // Copies into the existing array, so that array must already hold at
                            // least six entries.
                            IntarrResult.CopyTo(Globals.BaccaratTimerResultArray, 0);
                            // The result is copied even when BaccaratStarted is false. Only the
                            // animation coroutine depends on the flag, and the receiver restart
                            // runs either way.
                            if (Globals.BaccaratStarted)
                            {
                                StartCoroutine(BaccaratMainScript.mainScript.BaccartAnimation());
                            }
                            Globals.RestartBroadcastReseiver(true);
                        }
                    }
                    else
                    {
                        boolresultset = true;
                    }
                }
                else if (drtype.Contains("O"))
                {
                    // Spin results go into their own array with no time check and no null check on
                    // the main script.
                    IntarrResult.CopyTo(Globals.BaccaratSpinResultArray, 0);
                    if (Globals.BaccaratStarted)
                    {
                        StartCoroutine(BaccaratMainScript.mainScript.BaccartAnimation());
                    }
                    Globals.RestartBroadcastReseiver(true);
                }

                // pos is reset here but this loop reads nothing from the buffer; it only uses the
                // parsed IntarrResult.
                pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                for (int lstindex = 0; lstindex < Globals.listHistory.Count; lstindex++)
                {

                    bool boolResultFound = false;
                    // Unlike the keno loop, the winning stays a double, so fractional amounts
                    // reach total_win unchanged.
                    double total_win = 0;
                    int resdrawTime = Convert.ToInt32(Encoding.ASCII.GetString(dr_results.dr_time));
                    if ((drtype.Contains("T") || drtype.Contains("O")) && Globals.listHistory[lstindex].play_draw.Contains("  :  :  "))
                    {
                        boolResultFound = true;
                    }
                    else if (drtype.Contains("F") && Convert.ToInt32(Globals.listHistory[lstindex].play_draw.Replace(":", "")) == resdrawTime)
                    {
                        boolResultFound = true;
                    }

                    if (boolResultFound)
                    {
                        Globals.history_struct obj = Globals.listHistory[lstindex];
                        if (lstindex > 0)
                        {
                            obj.open_bal = Globals.listHistory[lstindex - 1].close_bal;
                        }
                        else
                        {
                            obj.open_bal = Globals.listHistory[lstindex].open_bal;
                        }
                        double openbal = Convert.ToDouble(obj.open_bal);

                        if (obj.trantype == 128)
                        {

                            // GetGameWinning is looked up by trans_id parsed as an int, so a
                            // non-numeric id throws and sends control to the catch.
                            total_win = GetComponent<KRDB>().GetGameWinning(Convert.ToInt32(Globals.listHistory[lstindex].trans_id));
                        }
                        obj.play_draw = Get_HDR_Time(dr_results.dr_time);
                        obj.total_win = total_win.ToString();
                        double closebal = Globals.get2Decimal(Convert.ToDouble(obj.open_bal) - float.Parse(obj.total_bet) + float.Parse(obj.total_win) + Convert.ToDouble(obj.bal_cr_dr) + Convert.ToDouble(obj.rolling_com));
                        obj.close_bal = closebal.ToString();
                        // Every matched row gets the winner letter taken from the first card code.
                        obj.result = new string(Globals.winnerBaccarat.ToCharArray());
                        // Six slots are copied into a new array owned by the row, so a later
                        // result does not change this row's stored cards.
                        obj.resultArray = new int[6];
                        IntarrResult.CopyTo(obj.resultArray, 0);
                        Globals.listHistory.RemoveAt(lstindex);
                        Globals.listHistory.Insert(lstindex, obj);
                    }
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);

                }
            }
            catch (Exception ex)
            {
                // For F draws, a result is appended only if its time sorts after the last stored
                // result. Fixed-width time strings compare in time order. This assumes the list
                // holds at least one entry. O draws are always appended.
                if ((drtype.Contains("F") && Encoding.ASCII.GetString(Globals.BaccaratResultList[Globals.BaccaratResultList.Count - 1].draw_time).CompareTo(Encoding.ASCII.GetString(id.draw_time)) < 0) || drtype.Contains("O"))
                {
                    Globals.BaccaratResultList.Add(id);
                }
                return;
            }
            // After a clean parse the result list gets the same treatment as in the catch: an F
            // result is appended only if it is newer than the last stored one, and an O result
            // always is.
            if ((drtype.Contains("F") && Encoding.ASCII.GetString(Globals.BaccaratResultList[Globals.BaccaratResultList.Count - 1].draw_time).CompareTo(Encoding.ASCII.GetString(id.draw_time)) < 0) || drtype.Contains("O"))
            {
                Globals.BaccaratResultList.Add(id);
            }
            // The result bar runs only for a timed draw older than the last one timed, and only
            // when the baccarat screen exists.
            if (boolresultset)
            {
                if (BaccaratMainScript.mainScript != null) {
                    print("Calling Resultbar");
                    BaccaratMainScript.mainScript.ResultBar();
                }
            }

        }
        else if (lttype[0] == 'N')
        {
            // Andar Bahar keeps every detail card text and the draw time for its result list.
            Globals.ab_result id;
            id = new Globals.ab_result();
            // Unlike the other card game, the array is sized by ndetl, so every detail record is
            // kept.
            id.ResultArray = new string[(int)dr_results.ndetl];
            id.draw_time = dr_results.dr_time;
            // Reads all ndetl records with no cap, so the ResultArray size and the loop count
            // always agree.
            for (int i = 0; i < dr_results.ndetl; i++)
            {
                dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                pos += Marshal.SizeOf(dr_results_detl);
            }


            drawtime = Get_HDR_Time(dr_results.dr_time);
            // IntarrResult has one slot per detail, so its length follows ndetl instead of a fixed
            // six.
            int[] IntarrResult = new int[id.ResultArray.Length];
            // The first character of the first card code is stored as the winner.
            Globals.winnerAndarBahar = id.ResultArray[0].ToCharArray()[0].ToString();
            try
            {
                for (int pr = 0; pr < id.ResultArray.Length; pr++)
                {
                    char[] result = id.ResultArray[pr].ToCharArray();
                    int first = 0;
                    switch (result[1])
                    {
                        case 'C':
                            {
                                first = 0;
                                break;
                            }
                        case 'D':
                            {
                                first = 13;
                                break;
                            }
                        case 'H':
                            {
                                first = 26;
                                break;
                            }
                        case 'S':
                            {
                                first = 39;
                                break;
                            }
                    }

                    int second = 0;
                    switch (result[2])
                    {
                        case 'T':
                            {
                                second = 10;
                                break;
                            }
                        case 'J':
                            {
                                second = 11;
                                break;
                            }
                        case 'Q':
                            {
                                second = 12;
                                break;
                            }
                        case 'K':
                            {
                                second = 13;
                                break;
                            }
                        default:
                            {
                                try { second = Convert.ToInt32(result[2].ToString()); } catch (Exception) { second = 0; }
                                break;
                            }
                    }
                    // Gives the same card index as the other card game: suit offset plus rank
                    // minus 1, in the range 0–51.
                    IntarrResult[pr] = first + second - 1;

                }
                if (drtype.Contains("F"))
                {
                    TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                    DateTime t = Convert.ToDateTime(drawtime);
                    if (timespan.CompareTo(t.TimeOfDay) == 0)
                    {
                        if (ABMainScript.mainScriptObj != null)
                        {
                            // The timer array is not copied; AB_TimerResultArray now refers to
                            // IntarrResult.
                            Globals.AB_TimerResultArray = IntarrResult;
                            Globals.boolABAnimation = true;
                            Globals.RestartBroadcastReseiver(true);
                            StartCoroutine(ABMainScript.mainScriptObj.ABanimationStart());
                        }
                    }
                    else
                    {
                        boolresultset = true;
                    }
                }
                else if (drtype.Contains("O"))
                {
                    // Spin results start the animation with no time check and no null check on the
                    // main script.
                    Globals.AB_SpinResultArray = IntarrResult;
                    Globals.boolABAnimation = true;
                    Globals.RestartBroadcastReseiver(true);
                    StartCoroutine(ABMainScript.mainScriptObj.ABanimationStart());
                }

                pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                for (int lstindex = 0; lstindex < Globals.listHistory.Count; lstindex++)
                {

                    bool boolResultFound = false;
                    // total_win is a double here and is rounded to two decimals before it is
                    // stored.
                    double total_win = 0;
                    int resdrawTime = Convert.ToInt32(Encoding.ASCII.GetString(dr_results.dr_time));

                    if ((drtype.Contains("T") || drtype.Contains("O")) && Globals.listHistory[lstindex].play_draw.Contains("  :  :  "))
                    {
                        boolResultFound = true;
                    }
                    else if (drtype.Contains("F") && Convert.ToInt32(Globals.listHistory[lstindex].play_draw.Replace(":", "")) == resdrawTime)
                    {
                        boolResultFound = true;
                    }

                    // Set on every pass, whether or not the row matched, so it always reflects the
                    // first card of this draw.
                    Globals.resultAndarBahar = id.ResultArray[0].ToCharArray();
                    if (boolResultFound)
                    {
                        Globals.history_struct obj = Globals.listHistory[lstindex];
                        obj.play_draw = Get_HDR_Time(dr_results.dr_time);
                        if (lstindex > 0)
                        {
                            obj.open_bal = Globals.listHistory[lstindex - 1].close_bal;
                        }
                        else
                        {
                            obj.open_bal = Globals.listHistory[lstindex].open_bal;
                        }

                        if (obj.trantype == 128)
                        {

                            total_win = GetComponent<KRDB>().GetGameWinning(Convert.ToInt32(Globals.listHistory[lstindex].trans_id));
                        }
                        // Rounded to two decimals before it becomes the text used in the
                        // closing-balance sum.
                        total_win = Globals.get2Decimal(total_win);
                        obj.total_win = total_win.ToString();
                        double closebal = Globals.get2Decimal(Convert.ToDouble(obj.open_bal) - float.Parse(obj.total_bet) + float.Parse(obj.total_win) + Convert.ToDouble(obj.bal_cr_dr) + Convert.ToDouble(obj.rolling_com));
                        obj.close_bal = closebal.ToString();
                        // The result text is the full first card code, not only its first letter
                        // as in baccarat.
                        obj.result = new string(Globals.resultAndarBahar);
                        // The history row shares this array with AB_TimerResultArray or
                        // AB_SpinResultArray rather than holding its own copy.
                        obj.resultArray = IntarrResult;
                        Globals.listHistory.RemoveAt(lstindex);
                        Globals.listHistory.Insert(lstindex, obj);

                    }
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);

                }
            }
            catch (Exception ex)
            {
                // Same append rule as the baccarat catch, applied to AB_ResultList.
                if ((drtype.Contains("F") && Encoding.ASCII.GetString(Globals.AB_ResultList[Globals.AB_ResultList.Count - 1].draw_time).CompareTo(Encoding.ASCII.GetString(id.draw_time)) < 0) || drtype.Contains("O"))
                {
                    Globals.AB_ResultList.Add(id);
                }
                return;
            }
            if ((drtype.Contains("F") && Encoding.ASCII.GetString(Globals.AB_ResultList[Globals.AB_ResultList.Count - 1].draw_time).CompareTo(Encoding.ASCII.GetString(id.draw_time)) < 0) || drtype.Contains("O"))
            {
                Globals.AB_ResultList.Add(id);
            }
            // As in baccarat, the result bar is shown only when the draw was older than the last
            // timed one and the screen exists.
            if (boolresultset)
            {
                if (ABMainScript.mainScriptObj != null) {
                    print("Calling Resultbar");
                    ABMainScript.mainScriptObj.ResultBar();
                }
            }
        }
        else if (lttype[0] == 'X')
        {
            // Scratch results are kept as raw detail fields (prize_no, res_no, slno, t_no) rather
            // than parsed numbers.
            Globals.krdb_getResults id;
            id = new Globals.krdb_getResults();
            // Result list is cleared and refilled with every detail of this draw. Each added entry
            // carries the same draw_time.
            Globals.DrawResultList.Clear();
            for (int i = 0; i < dr_results.ndetl; i++)
            {
                dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                // draw_time is assigned on every pass with the same header value.
                id.draw_time = dr_results.dr_time;
                id.prize_no = dr_results_detl.prize_no;
                id.res_no = dr_results_detl.res_no;
                id.slno = dr_results_detl.slno;
                id.t_no = dr_results_detl.t_no;
                // If krdb_getResults is a value type, each Add stores a copy taken after the
                // fields were set. That way the entries do not all share the last detail's values.
                Globals.DrawResultList.Add(id);
                pos += Marshal.SizeOf(dr_results_detl);
            }
            drawtime = Get_HDR_Time(dr_results.dr_time);
            try
            {

                // For a timed draw that matches the last timed one, the result bar is shown at
                // once. Older draws and other draw types change nothing on screen in this branch.
                if (drtype.Contains("F"))
                {
                    TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                    DateTime t = Convert.ToDateTime(drawtime);
                    if (timespan.CompareTo(t.TimeOfDay) == 0)
                    {
                        if (ScratchMainScript.mainScript != null)
                        {
                            ScratchMainScript.mainScript.ResultBar();
                            print("result");
                            Globals.RestartBroadcastReseiver(true);
                        }
                    }
                }
                // The history loop below mirrors the card games, except that the result text is
                // fixed.
                pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                for (int lstindex = 0; lstindex < Globals.listHistory.Count; lstindex++)
                {

                    bool boolResultFound = false;
                    double total_win = 0;
                    int resdrawTime = Convert.ToInt32(Encoding.ASCII.GetString(dr_results.dr_time));
                    if ((drtype.Contains("T") || drtype.Contains("O")) && Globals.listHistory[lstindex].play_draw.Contains("  :  :  "))
                    {
                        boolResultFound = true;
                    }
                    else if (drtype.Contains("F") && Convert.ToInt32(Globals.listHistory[lstindex].play_draw.Replace(":", "")) == resdrawTime)
                    {
                        boolResultFound = true;
                    }
                    if (boolResultFound)
                    {
                        Globals.history_struct obj = Globals.listHistory[lstindex];
                        obj.play_draw = Get_HDR_Time(dr_results.dr_time);
                        if (lstindex > 0)
                        {
                            obj.open_bal = Globals.listHistory[lstindex - 1].close_bal;
                        }
                        else
                        {
                            obj.open_bal = Globals.listHistory[lstindex].open_bal;
                        }

                        if (obj.trantype == 128)
                        {

                            // A win is looked up only for transaction type 128, as in the other
                            // branches; every other row keeps 0.
                            total_win = GetComponent<KRDB>().GetGameWinning(Convert.ToInt32(Globals.listHistory[lstindex].trans_id));
                        }
                        total_win = Globals.get2Decimal(total_win);
                        obj.total_win = total_win.ToString();
                        double closebal = Globals.get2Decimal(Convert.ToDouble(obj.open_bal) - float.Parse(obj.total_bet) + float.Parse(obj.total_win) + Convert.ToDouble(obj.bal_cr_dr) + Convert.ToDouble(obj.rolling_com));
                        obj.close_bal = closebal.ToString();
                        // Rows of this game get "-" as their result text.
                        obj.result = "-";
                        Globals.listHistory.RemoveAt(lstindex);
                        Globals.listHistory.Insert(lstindex, obj);
                    }
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);

                }
            }
            catch (Exception ex)
            {

            }
        }
        else
        {
            // Exceptions anywhere in the per-game parsing are caught by an empty handler.
            // Execution then continues to the result-list code below, with pos and dr_results_detl
            // left where the failure happened.
            try
            {
                // Walks every detail record. Afterwards dr_results_detl holds the last record and
                // pos points past it. The roulette, triple, derby, dice and matka branches read
                // the result from that last record.
                for (int i = 0; i < dr_results.ndetl; i++)
                {
                    // No data is kept from this loop except the last record and the advanced
                    // cursor.
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    pos += Marshal.SizeOf(dr_results_detl);
                }
                // drawtime is reused by each game's time check below.
                drawtime = Get_HDR_Time(dr_results.dr_time);

                // Roulette starts its animation in one of three ways, chosen by draw type. All of
                // them need the roulette main script; without it nothing happens and boolresultset
                // stays false.
                if (lttype[0] == 'R')
                {
                    if (RouletteMainScript.m_roulMainScript != null)
                    {
                        // In the ARoulette scene with zoom on, the camera zoom flag is set before
                        // the draw type is checked, so it is set even for an older timed draw.
                        if ("ARoulette" == SceneManager.GetActiveScene().name && Globals.IsZoomArRoulette)
                        {
                            CameraScript.cameraScriptObj.objTopMiddleCamera.GetComponent<Animator>().SetBool("CameraZoomAnimation", true);
                        }
                        if (drtype.Contains("F"))
                        {
                            print("timeLastDraw" + Globals.timeLastDraw.ToString());
                            TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                            DateTime t = Convert.ToDateTime(drawtime);
                            if (timespan.CompareTo(t.TimeOfDay) == 0)
                            {
                                // Turns every image mask on before the animation starts, when the
                                // mask array exists.
                                if (RouletteMainScript.m_roulMainScript.m_imageMasks != null)
                                {
                                    foreach (GameObject mask in RouletteMainScript.m_roulMainScript.m_imageMasks)
                                    {
                                        mask.SetActive(true);
                                    }
                                }
                                // The draw time label comes from resultdrawtime, which was set
                                // from the header at the start of this method.
                                Globals.AnimationDrawTime = Globals.resultdrawtime;
                                RouletteMainScript.m_roulMainScript.m_Drtime.text = " " + Globals.AnimationDrawTime;
                                RouletteMainScript.m_roulMainScript.m_Drdate.text = " " + Globals.resultDrDate;
                                // Labels the draw with the machine value from Globals.
                                RouletteMainScript.m_roulMainScript.m_DrOltid.text = " " + Globals.machine.ToString();
                                // boolAnimRunnig stays true for the display step below, which then
                                // does not set the list flag.
                                Globals.boolAnimRunnig = true;
                                // The number the ball must stop on, taken from the last detail's
                                // slno.
                                Globals.valStopRTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                                Globals.RestartBroadcastReseiver(true);
                                // Start position is one of 0–6 (upper bound excluded).
                                StartTriggerScript.outtrig = UnityEngine.Random.Range(0, 7);
                                if ("ARoulette" != SceneManager.GetActiveScene().name)
                                {
                                    // NumberTriggers is indexed by the result number, so it needs
                                    // an entry for every number the server can send.
                                    BallAnimScript.thisObj.NumberTriggers[Globals.valStopRTimer].enabled = true;
                                    if (!Globals.isMobile && Globals.IsZoomEuropeanRoulette)
                                    {
                                        RouletteMainScript.m_roulMainScript.m_RouletteGameobjZoom.SetInteger("RouletteZoom", 1);
                                    }
                                    // Enables the chosen start position and its two neighbours,
                                    // wrapping around eight positions. For example, position 0
                                    // enables 7, 0 and 1, and position 6 enables 5, 6 and 7.
                                    // arrStartPositions therefore needs eight entries.
                                    CameraScript.cameraScriptObj.arrStartPositions[StartTriggerScript.outtrig].GetComponent<BoxCollider>().enabled = true;
                                    CameraScript.cameraScriptObj.arrStartPositions[StartTriggerScript.outtrig + 1 == 8 ? 0 : StartTriggerScript.outtrig + 1].GetComponent<BoxCollider>().enabled = true;
                                    CameraScript.cameraScriptObj.arrStartPositions[StartTriggerScript.outtrig - 1 == -1 ? 7 : StartTriggerScript.outtrig - 1].GetComponent<BoxCollider>().enabled = true;
                                    // Pocket order around the wheel. The angle is the number's
                                    // position in this list times 9 degrees. For example, 0 is at
                                    // position 2, giving 18 degrees.
                                    List<int> wheelOrder = new List<int> { 3, 26, 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35 };
                                    // wheelOrder.IndexOf gives the pocket's place on the wheel. A
                                    // number missing from the list gives -1 and an angle of -9.
                                    float numberAngle = 9 * wheelOrder.IndexOf(Globals.valStopRTimer);
                                    // Inner wheel angle = start position × 45 - pocket angle + 10.
                                    // For example, start position 3 with number 0 gives 135 - 18 +
                                    // 10 = 127 degrees.
                                    Globals.EuropeanInnerWheelToRotate = StartTriggerScript.outtrig * 45 - numberAngle + 10f;
                                    // The inner wheel animator flag is set before both wheel parts
                                    // are placed at their angles.
                                    BallAnimScript.thisObj.InnerWheelAnimator.SetBool("InnerWhellBool", true);
                                    StartTriggerScript.starttriggerobj.innerWheel.transform.localEulerAngles = new Vector3(0f, Globals.EuropeanInnerWheelToRotate, 0f);
                                    // The polysurface rotation is reset to zero, while the inner
                                    // wheel takes the computed angle.
                                    StartTriggerScript.starttriggerobj.InnerWheelPolysurface.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                                }
                                // The camera coroutine starts after the wheel and triggers are
                                // set, so the animation begins from the prepared state.
                                StartCoroutine(CameraScript.cameraScriptObj.CameraAnimationStart());
                                // Reseeds Unity's random generator from the last timed draw, so
                                // the next Range call depends on that draw time.
                                UnityEngine.Random.seed = (int)Globals.timeLastDraw.ToFileTimeUtc();
                                // In the ARoulette scene the ball start comes from
                                // StartBallAnimationPosition instead of the trigger and wheel
                                // setup above.
                                if ("ARoulette" == SceneManager.GetActiveScene().name)
                                {
                                    StartBallAnimationPosition.starBallAnimationObj.starBallPostionToStartAnimation();
                                }
                            }
                            else
                            {
                                // An older timed draw only raises the flag; the display step then
                                // shows the list if no animation is running.
                                boolresultset = true;
                            }
                        }
                        else if (drtype.Contains("T"))
                        {
                            // Table results start at once, with no time check, and use their own
                            // stop value.
                            Globals.AnimationDrawTime = Globals.resultdrawtime;
                            RouletteMainScript.m_roulMainScript.m_Drtime.text = " " + Globals.AnimationDrawTime;
                            RouletteMainScript.m_roulMainScript.m_Drdate.text = " " + Globals.resultDrDate;
                            RouletteMainScript.m_roulMainScript.m_DrOltid.text = " " + Globals.machine.ToString();
                            if (RouletteMainScript.m_roulMainScript.m_imageMasks != null)
                            {
                                foreach (GameObject mask in RouletteMainScript.m_roulMainScript.m_imageMasks)
                                {
                                    mask.SetActive(true);
                                }
                            }
                            Globals.boolAnimRunnig = true;
                            // The stop value is parsed from the last detail's slno as UTF-8 text.
                            Globals.valStopRTable = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                            // A table result of 37 is shown on the trigger for 0.
                            if (Globals.valStopRTable == 37)
                            {
                                Globals.valStopRTable = 0;
                            }
                            // With 37 mapped to 0, the index into NumberTriggers is always a
                            // number the trigger list uses for a pocket.
                            BallAnimScript.thisObj.NumberTriggers[Globals.valStopRTable].enabled = true;
                            Globals.RestartBroadcastReseiver(true);
                            StartCoroutine(CameraScript.cameraScriptObj.CameraAnimationStart());
                            UnityEngine.Random.seed = (int)Globals.timeLastDraw.ToFileTimeUtc();
                            // This draw type picks its start position after reseeding, so the
                            // choice follows the last draw time.
                            StartTriggerScript.outtrig = UnityEngine.Random.Range(0, 7);
                            // Only the chosen start position is enabled here, without the
                            // neighbours used for timed draws.
                            CameraScript.cameraScriptObj.arrStartPositions[StartTriggerScript.outtrig].GetComponent<BoxCollider>().enabled = true;
                        }
                        else if (drtype.Contains("O"))
                        {
                            // Spin draws set their own stop value, and unlike timed draws they
                            // enable no number trigger here.
                            Globals.AnimationDrawTime = Globals.resultdrawtime;
                            RouletteMainScript.m_roulMainScript.m_Drtime.text = " " + Globals.AnimationDrawTime;
                            RouletteMainScript.m_roulMainScript.m_Drdate.text = " " + Globals.resultDrDate;
                            RouletteMainScript.m_roulMainScript.m_DrOltid.text = " " + Globals.machine.ToString();
                            if (RouletteMainScript.m_roulMainScript.m_imageMasks != null)
                            {
                                foreach (GameObject mask in RouletteMainScript.m_roulMainScript.m_imageMasks)
                                {
                                    mask.SetActive(true);
                                }
                            }
                            Globals.boolAnimRunnig = true;
                            Globals.valStopRSpin = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                            Globals.RestartBroadcastReseiver(true);
                            // Seeding comes before Range, so the spin start position also follows
                            // the last timed draw.
                            UnityEngine.Random.seed = (int)Globals.timeLastDraw.ToFileTimeUtc();
                            StartTriggerScript.outtrig = UnityEngine.Random.Range(0, 7);
                            if ("ARoulette" != SceneManager.GetActiveScene().name)
                            {
                                // Outside ARoulette only the chosen start collider is enabled,
                                // with no neighbours.
                                CameraScript.cameraScriptObj.arrStartPositions[StartTriggerScript.outtrig].GetComponent<BoxCollider>().enabled = true;
                                if (!Globals.isMobile && Globals.IsZoomEuropeanRoulette)
                                {
                                    RouletteMainScript.m_roulMainScript.m_RouletteGameobjZoom.SetInteger("RouletteZoom", 1);
                                }
                            }
                            StartCoroutine(CameraScript.cameraScriptObj.CameraAnimationStart());
                            if ("ARoulette" == SceneManager.GetActiveScene().name)
                            {
                                StartBallAnimationPosition.starBallAnimationObj.starBallPostionToStartAnimation();
                            }
                        }
                    }
                }
                else if (lttype[0] == 'C')
                {
                    // The triple game sets its stop value from the last detail before the wheels
                    // turn.
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (WheelRotationScript.wheelRotationScript != null)
                            {
                                Globals.RestartBroadcastReseiver(true);
                                // valTripleTimer is set before RotateWheels, which runs right
                                // after with the new value.
                                Globals.valTripleTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                                WheelRotationScript.wheelRotationScript.RotateWheels();
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                    else if (drtype.Contains("O"))
                    {
                        // Spin results rotate the wheels with no time check and no null check on
                        // the wheel script.
                        Globals.RestartBroadcastReseiver(true);
                        Globals.valTripleSpin = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                        WheelRotationScript.wheelRotationScript.RotateWheels();
                    }
                }
                else if (lttype[0] == 'P')
                {
                    // The P game keeps only the first result text, while counting every non-blank
                    // detail for the jackpot count.
                    Globals.Tripplejp_result id;
                    id = new Globals.Tripplejp_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    // Resets the cursor so that this game's loop reads its details from the first
                    // one, not from where the walk above stopped.
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    // Starts at -1, so the count ends as the number of non-blank details minus
                    // one. For example, three results give 2.
                    int jackpotCount = -1;
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        // A detail whose slno starts with a space ends the list of real results.
                        if (Encoding.ASCII.GetString(dr_results_detl.slno)[0] == ' ')
                            break;
                        // Only index 0 is written, because ResultArray has a single slot.
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                        jackpotCount++;
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    // Goes back to the first detail, so prize_no is patched on that record. This
                    // is the record later stored in the result list and read by the history
                    // update.
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (TrippleJPWheelRotationScript.wheelRotationScript != null)
                            {
                                // valTrippleJPTimer keeps the same count that is written into
                                // prize_no.
                                Globals.valTrippleJPTimer = jackpotCount;
                                print(Globals.valTrippleJPTimer.ToString() + " njack");
                                // Right-aligned to the 4 bytes of prize_no: a count of 2 becomes
                                // "   2", as Array.Copy copies prize_no.Length bytes.
                                string prizeText = string.Format("{0, 4}", Globals.valTrippleJPTimer.ToString());
                                Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                                print("s=" + prizeText + "=");
                                Globals.RestartBroadcastReseiver(true);
                                // The stop value is the first detail's slno.
                                Globals.valTrippleJP = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                                TrippleJPWheelRotationScript.wheelRotationScript.RotateWheels();
                            }
                        }
                        else
                        {
                            // An older timed draw still writes the count into prize_no, so the
                            // history update can show it as the multiplier.
                            boolresultset = true;
                            string prizeText = string.Format("{0, 4}", jackpotCount.ToString());
                            Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                        }
                    }
                    else if (drtype.Contains("O"))
                    {
                        print(Globals.valTrippleJP.ToString() + "single target Result");
                        // Parses the first result text. int.Parse throws on non-numeric text,
                        // which ends up in the outer empty catch.
                        Globals.valTrippleJP = int.Parse(id.ResultArray[0]);
                        // The spin count is also written into prize_no before the wheels turn.
                        Globals.valTrippleJPSpin = jackpotCount;
                        string prizeText = string.Format("{0, 4}", Globals.valTrippleJPSpin.ToString());
                        Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                        print("s=" + prizeText + "=");
                        Globals.RestartBroadcastReseiver(true);
                        TrippleJPWheelRotationScript.wheelRotationScript.RotateWheels();
                    }
                }
                else if (lttype[0] == '4')
                {
                    // The pick game keeps the first result text; the loop stops at the first blank
                    // detail.
                    Globals.Pick3_result id;
                    id = new Globals.Pick3_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    // Cursor reset so that the details are read from the first one.
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        string resultText = Encoding.ASCII.GetString(dr_results_detl.slno);
                        // Logs each result text with the game code.
                        print(resultText + "       ///////////***************--------" + drCode);
                        if (resultText[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    // Reads the first detail again, so the DrawResultList append below uses the
                    // first result.
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    // Only timed draws are handled here; other draw types leave boolresultset
                    // false and show nothing.
                    if (drtype.Contains("F"))
                    {
                        // This game compares against PrevDrawtime rather than timeLastDraw. Every
                        // path here ends with the result display flag set.
                        TimeSpan timespan = Globals.PrevDrawtime.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            // A receiver restart is requested only when one of the two pick
                            // screens exists; the flag is set in every case.
                            if (FB_GameManager.obj_fb_gamemanager != null)
                            {
                                boolresultset = true;
                                Globals.RestartBroadcastReseiver(true);
                            }
                            else if (GameController._objController != null)
                            {
                                boolresultset = true;
                                Globals.RestartBroadcastReseiver(true);
                            }
                            else
                            {
                                boolresultset = true;
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                }
                else if (lttype[0] == 'E')
                {
                    // The E game follows the same steps as the P game, with its own globals and
                    // wheel script.
                    Globals.Doublejp_result id;
                    id = new Globals.Doublejp_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    // As in the P game, the count ends one below the number of non-blank details.
                    int jackpotCount = -1;
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        if (Encoding.ASCII.GetString(dr_results_detl.slno)[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                        jackpotCount++;
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (DoubleJPWheelRotationScript.wheelRotationScript != null)
                            {
                                Globals.valDoubleJPTimer = jackpotCount;
                                print(Globals.valDoubleJPTimer.ToString() + " njack");
                                string prizeText = string.Format("{0, 4}", Globals.valDoubleJPTimer.ToString());
                                Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                                print("s=" + prizeText + "=");
                                Globals.RestartBroadcastReseiver(true);
                                // The stop value comes from the first detail, which was re-read
                                // just above.
                                Globals.valDoubleJP = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                                DoubleJPWheelRotationScript.wheelRotationScript.RotateWheels();
                            }
                        }
                        else
                        {
                            boolresultset = true;
                            string prizeText = string.Format("{0, 4}", jackpotCount.ToString());
                            Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                            Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMM");
                        }
                    }
                    else if (drtype.Contains("O"))
                    {
                        print(Globals.valDoubleJP.ToString() + "single target Result");
                        // Parses the first stored result as an int; text that is not a number
                        // throws into the empty catch.
                        Globals.valDoubleJP = int.Parse(id.ResultArray[0]);
                        Globals.valDoubleJPSpin = jackpotCount;
                        string prizeText = string.Format("{0, 4}", Globals.valDoubleJPSpin.ToString());
                        Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                        print("s=" + prizeText + "=");
                        Globals.RestartBroadcastReseiver(true);
                        DoubleJPWheelRotationScript.wheelRotationScript.RotateWheels();
                        Debug.Log("LLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLL");
                    }
                }
                else if (lttype[0] == 'G')
                {
                    // The G game keeps its first result; display depends only on boolresultset,
                    // set on every timed path.
                    Globals.DoubleDigit_result id;
                    id = new Globals.DoubleDigit_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        if (Encoding.ASCII.GetString(dr_results_detl.slno)[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    if (drtype.Contains("F"))
                    {
                        // Compared against PrevDrawtime, like the pick game, and the flag is set
                        // whichever way the check goes.
                        TimeSpan timespan = Globals.PrevDrawtime.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            // A receiver restart happens only when the DD screen exists and the
                            // time matches.
                            if (DDGameManager.instance != null)
                            {
                                boolresultset = true;
                                Globals.RestartBroadcastReseiver(true);
                            }
                            else
                            {
                                boolresultset = true;
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                }
                else if (lttype[0] == 'A')
                {
                    // The A game follows the same steps as the G game, with its own manager.
                    Globals.SPOTDOT_result id;
                    id = new Globals.SPOTDOT_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    // Each detail text is logged before the blank check.
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        string resultText = Encoding.ASCII.GetString(dr_results_detl.slno);
                        print("SPotResult ----------------" + resultText);
                        if (resultText[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.PrevDrawtime.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            // Only when the manager exists and the time matches is a receiver
                            // restart requested.
                            if (SPOTDOTManger._objDotManger != null)
                            {
                                boolresultset = true;
                                Globals.RestartBroadcastReseiver(true);
                            }
                            else
                            {
                                boolresultset = true;
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                }
                else if (lttype[0] == 'J')
                {
                    // The J game keeps its first result text only.
                    Globals.Joker_result id;
                    id = new Globals.Joker_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        if (Encoding.ASCII.GetString(dr_results_detl.slno)[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    // For timed draws the flag and the restart always end up set, because of the
                    // lines after the if and else.
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.PrevDrawtime.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            boolresultset = true;
                            Globals.RestartBroadcastReseiver(true);
                        }
                        else
                        {
                            boolresultset = true;
                        }
                        // The flag is set and the receiver restarted whatever the time check
                        // gives.
                        boolresultset = true;
                        Globals.RestartBroadcastReseiver(true);
                    }
                }
                else if (lttype[0] == 'D')
                {
                    // Derby sets a start flag and a stop value instead of calling a script, so no
                    // script has to exist here.
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            // Parses the slno of the last detail record read by the walk at the
                            // top of this path.
                            Globals.valDerbyTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                            Globals.startDerbyAnimation = true;
                            Globals.RestartBroadcastReseiver(true);
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                    else if (drtype.Contains("O"))
                    {
                        // Spin draws take the same last-detail value, with no time check.
                        Globals.valDerbySpin = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                        Globals.startDerbyAnimation = true;
                        Globals.RestartBroadcastReseiver(true);
                    }
                }
                else if (lttype[0] == 'I')
                {
                    // The three-dice animation starts only when its main script exists.
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (ThreeDiceMainScript.mainScript != null)
                            {
                                // Characters 1 to 3 of slno form the three-digit dice value.
                                Globals.valTDTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno).Substring(1, 3));
                                Globals.boolTDAnimation = true;
                                Globals.RestartBroadcastReseiver(true);
                                StartCoroutine(ThreeDiceMainScript.mainScript.AnimationStart());
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                    else if (drtype.Contains("O"))
                    {
                        // The spin value takes the same three characters, and the coroutine starts
                        // without a null check.
                        Globals.valTDSpin = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno).Substring(1, 3));
                        Globals.boolTDAnimation = true;
                        Globals.RestartBroadcastReseiver(true);
                        StartCoroutine(ThreeDiceMainScript.mainScript.AnimationStart());
                    }
                }
                else if (lttype[0] == 'M')
                {
                    // Matka takes its three-digit value from characters 1 to 3 of the last
                    // detail's slno.
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (MatkaMainScript.mainScript != null)
                            {
                                Globals.valMTKTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno).Substring(1, 3));
                                print(Globals.valMTKTimer.ToString() + "Matka Result");
                                MatkaMainScript.mainScript.PlayAnimation();
                                Globals.RestartBroadcastReseiver(true);
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                    else if (drtype.Contains("O"))
                    {
                        // Unlike the other spin branches, Matka checks for the main script.
                        // Without it the result is sent to the result bar instead.
                        if (MatkaMainScript.mainScript != null)
                        {
                            Globals.valMTKTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno).Substring(1, 3));
                            print(Globals.valMTKTimer.ToString() + "Matka Spin Result");
                            MatkaMainScript.mainScript.PlayAnimation();
                            Globals.RestartBroadcastReseiver(true);
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                }
                else if (lttype[0] == 'O')
                {
                    // The O game counts non-blank details for the jackpot count and keeps the
                    // first result text.
                    Globals.singlejp_result id;
                    id = new Globals.singlejp_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    int jackpotCount = -1;
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        if (Encoding.ASCII.GetString(dr_results_detl.slno)[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                        jackpotCount++;
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    // The first character of the first result is the single-target digit. The
                    // remaining characters are not used here.
                    char[] resultChars = id.ResultArray[0].ToCharArray();
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    // Logs the spin count from the previous result, before it is updated below.
                    print(Globals.valJackpotSpin);
                    // Compared by the first character only, not by Contains as in the other
                    // branches.
                    if (drtype[0] == 'F')
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (SingleJPRotateWheelScript.objRatatewheescript != null)
                            {
                                // int.Parse on one character needs a digit; anything else throws
                                // into the empty catch.
                                Globals.valST = int.Parse(resultChars[0].ToString());
                                Globals.valJackpotTimer = jackpotCount;
                                string prizeText = string.Format("{0, 4}", Globals.valJackpotTimer.ToString());
                                Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                                Globals.RestartBroadcastReseiver(true);
                                SingleJPRotateWheelScript.objRatatewheescript.play();
                            }
                        }
                        else
                        {
                            boolresultset = true;
                            // An older timed draw still writes the count into prize_no for the
                            // history multiplier.
                            string prizeText = string.Format("{0, 4}", jackpotCount.ToString());
                            Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                        }
                    }
                    // This is a separate if, not an else-if, but one first character cannot be
                    // both F and O, so at most one block runs.
                    if (drtype[0] == 'O')
                    {
                        print(Globals.valST.ToString() + "single target Result");
                        Globals.valST = int.Parse(resultChars[0].ToString());
                        Globals.valJackpotSpin = jackpotCount;
                        string prizeText = string.Format("{0, 4}", Globals.valJackpotSpin.ToString());
                        print("s=" + prizeText + "=");
                        Array.Copy(Encoding.ASCII.GetBytes(prizeText), dr_results_detl.prize_no, dr_results_detl.prize_no.Length);
                        Globals.RestartBroadcastReseiver(true);
                        SingleJPRotateWheelScript.objRatatewheescript.play();
                    }
                }
                else if (lttype[0] == 'B')
                {
                    // The B game reads the last detail from the walk above and does not re-read or
                    // patch any record.
                    if (drtype[0] == 'F')
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            if (STRotateWheelScript.objRatatewheescript != null)
                            {
                                // Only the first digit of slno is used for the timed draw. The
                                // spin branch parses the whole field.
                                Globals.valSTTimer = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno).Substring(0, 1));
                                print(Globals.valSTTimer.ToString() + "single target Result");
                                STRotateWheelScript.objRatatewheescript.play();
                                Globals.RestartBroadcastReseiver(true);
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                    if (drtype[0] == 'O')
                    {
                        // The whole slno is parsed here, so it must be numeric apart from
                        // surrounding spaces.
                        Globals.valSTSpin = Convert.ToInt32(Encoding.UTF8.GetString(dr_results_detl.slno));
                        print(Globals.valSTSpin.ToString() + "single target Result");
                        Globals.RestartBroadcastReseiver(true);
                        STRotateWheelScript.objRatatewheescript.play();
                    }
                }
                else if (lttype[0] == 'F')
                {
                    // The F game keeps its first result text; its details are added to the series
                    // lists further below.
                    Globals.FoutDigit_result id;
                    id = new Globals.FoutDigit_result();
                    id.ResultArray = new string[1];
                    id.draw_time = dr_results.dr_time;
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    for (int i = 0; i < dr_results.ndetl; i++)
                    {
                        dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                        string resultText = Encoding.ASCII.GetString(dr_results_detl.slno);
                        // Stops at the first blank detail. ResultArray keeps only the first
                        // result.
                        if (resultText[0] == ' ')
                            break;
                        if (i == 0)
                            id.ResultArray[i] = Encoding.ASCII.GetString(dr_results_detl.slno);
                        pos += Marshal.SizeOf(dr_results_detl);
                        Debug.Log("S =" + resultText);
                    }
                    drawtime = Get_HDR_Time(dr_results.dr_time);
                    // Resets the cursor to the first detail, which is where the series append loop
                    // below starts.
                    pos = Marshal.SizeOf<broadcast_reshdr>(dr_results);
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    if (drtype.Contains("F"))
                    {
                        TimeSpan timespan = Globals.timeLastDraw.TimeOfDay;
                        DateTime t = Convert.ToDateTime(drawtime);
                        if (timespan.CompareTo(t.TimeOfDay) == 0)
                        {
                            // The restart runs only when the 4D screen exists; every timed path
                            // sets the flag.
                            if (GameManager4D.objgameManager4D != null)
                            {
                                Globals.RestartBroadcastReseiver(true);
                                boolresultset = true;
                            }
                            else
                            {
                                boolresultset = true;
                            }
                        }
                        else
                        {
                            boolresultset = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }


            // obj1 is filled from dr_results_detl, so the entry reflects whichever record the game
            // branch left there.
            Globals.krdb_getResults obj1 = new Globals.krdb_getResults();
            // When the loop ends without a match, DrawListCount equals the list count, which is
            // the signal to append.
            int DrawListCount = 0;
            // Looks for an entry with the same draw time. When none exists, one entry built from
            // the current detail record is appended, so a repeated broadcast adds nothing here. Of
            // the '4' games only the open one's result is kept.
            for (DrawListCount = 0; DrawListCount < Globals.DrawResultList.Count; DrawListCount++)
            {
                // Draw times are compared as ASCII text of the raw header bytes.
                if (Encoding.ASCII.GetString(Globals.DrawResultList[DrawListCount].draw_time).CompareTo(Encoding.ASCII.GetString(dr_results.dr_time)) == 0)
                {
                    break;
                }
            }
            if (DrawListCount == Globals.DrawResultList.Count && (lttype[0] != '4' || Pic3digitindex == Globals.CurrentGameNumber))
            {
                // Copies the header time and the four detail fields of the current detail record.
                obj1.draw_time = dr_results.dr_time;
                obj1.prize_no = dr_results_detl.prize_no;
                obj1.res_no = dr_results_detl.res_no;
                obj1.slno = dr_results_detl.slno;
                obj1.t_no = dr_results_detl.t_no;
                Globals.DrawResultList.Add(obj1);
                // Logs the new size of the list.
                int g = Globals.DrawResultList.Count;
                print(g.ToString() + "   Result Handler Calles");
            }




            if (lttype[0] == '4')
            {
                // pos was last reset to the header size, so this loop reads all detail records
                // from the first one again.
                for (int i = 0; i < dr_results.ndetl; i++)
                {
                    // Each detail is read in turn, and obj1 is overwritten field by field before
                    // each Add.
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    pos += Marshal.SizeOf(dr_results_detl);
                    obj1.draw_time = dr_results.dr_time;
                    obj1.prize_no = dr_results_detl.prize_no;
                    obj1.res_no = dr_results_detl.res_no;
                    obj1.slno = dr_results_detl.slno;
                    obj1.t_no = dr_results_detl.t_no;
                    // Each detail goes into the sub-game list chosen by Pic3digitindex, which was
                    // found from the game code at the top.
                    Globals.KRDB_SPOT3_GetResult[Pic3digitindex].Pic3DrawResultList.Add(obj1);
                    print(Pic3digitindex + "    ----------****************lottery index " + drCode);

                }

            }

            if (lttype[0] == 'F')
            {
                // Every detail of an F result is appended to DrawResultList here, with no
                // draw-time check, and also to the series list chosen by its code.
                for (int i = 0; i < dr_results.ndetl; i++)
                {
                    dr_results_detl = ByteArrayToStructure<ser_drresult_dtls>(ResultBuffer.Skip(pos).ToArray());
                    pos += Marshal.SizeOf(dr_results_detl);
                    obj1.draw_time = dr_results.dr_time;
                    obj1.prize_no = dr_results_detl.prize_no;
                    obj1.res_no = dr_results_detl.res_no;
                    obj1.slno = dr_results_detl.slno;
                    obj1.t_no = dr_results_detl.t_no;
                    Globals.DrawResultList.Add(obj1);

                    // Game codes map to series slots 0–9. Codes 0009 and 0000 share slot 0. Any
                    // other code adds to no slot.
                    if ((drCode.Trim() == "0009") || (drCode.Trim() == "0000"))
                        Globals.KRDB_4Digit_GetResults[0].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "1019"))
                        Globals.KRDB_4Digit_GetResults[1].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "2029"))
                        Globals.KRDB_4Digit_GetResults[2].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "3039"))
                        Globals.KRDB_4Digit_GetResults[3].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "4049"))
                        Globals.KRDB_4Digit_GetResults[4].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "5059"))
                        Globals.KRDB_4Digit_GetResults[5].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "6069"))
                        Globals.KRDB_4Digit_GetResults[6].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "7079"))
                        Globals.KRDB_4Digit_GetResults[7].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "8089"))
                        Globals.KRDB_4Digit_GetResults[8].FourDigitDrawResultList.Add(obj1);
                    else if ((drCode.Trim() == "9099"))
                        Globals.KRDB_4Digit_GetResults[9].FourDigitDrawResultList.Add(obj1);


                    // Refreshes the 4D screen only when the series that drew is the one on
                    // display.
                    if (GameManager4D.objgameManager4D != null && FourdigitIndex == GameManager4D.ActiveGameSeriesIndx)
                    {
                        // This refresh sits inside the detail loop, so it runs once per detail
                        // record.
                        GameManager4D.objgameManager4D.SeriesReult();
                    }


                    // The table view refreshes only when its active game index equals the series
                    // that drew.
                    if ((TableLottery.instance != null && FourdigitIndex == GameLottery.instacne.ActiveGameIndex))
                    {
                        TableLottery.instance.SeriesReult();

                    }

                }
            }


            // The running win totals are reset on every result of this game, before deciding
            // whether to show it.
            if (lttype.Contains('C'))
            {
                TripleMainScript.totalSingleBetWin = 0;
                TripleMainScript.totalDoubleBetWin = 0;
                TripleMainScript.totalTripleBetWin = 0;
                if (boolresultset)
                {
                    if (TripleMainScript.mainScript != null)
                    {
                        print("Calling ShowTripleResult");
                        // The result is shown only after the wheel animation has finished.
                        if (TripleMainScript.boolAnimover)
                        {
                            print("Calling ShowTripleResult2");
                            TripleMainScript.mainScript.ShowTripleResult(true);
                        }
                    }
                }
            }
            else if (lttype.Contains('P'))
            {
                // The P game resets its three totals and shows its result under the same
                // conditions as the triple game.
                TrippleJPMainScript.totalSingleBetWin = 0;
                TrippleJPMainScript.totalDoubleBetWin = 0;
                TrippleJPMainScript.totalTripleBetWin = 0;
                if (boolresultset)
                {
                    if (TrippleJPMainScript.mainScript != null)
                    {
                        print("Calling ShowTripleResult");
                        if (TrippleJPMainScript.boolAnimover)
                        {
                            print("Calling ShowTripleResult2");
                            TrippleJPMainScript.mainScript.ShowTripleResult(true);
                        }
                    }
                }
            }


            else if (lttype.Contains('E'))
            {
                // The E game resets its own win totals first, then shows the double result when
                // the animation is over.
                DoubleMainSCript.totalFsinglebetwin = 0;
                DoubleMainSCript.totalSsinglebetwin = 0;
                DoubleMainSCript.totalDoubleBetWin = 0;
                if (boolresultset)
                {
                    if (DoubleMainSCript.objDoubleMainSCript != null)
                    {
                        print("Calling ShowTripleResult");

                        if (DoubleMainSCript.boolAnimover)
                        {
                            Debug.Log("EEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                            print("Calling ShowTripleResult2");
                            DoubleMainSCript.objDoubleMainSCript.ShowDoubleResult(true);
                        }
                    }
                }
            }


            else if (lttype.Contains('G'))
            {

                // The G game shows the DD screen result, or falls back to the shared show-result
                // action when only the spot controller exists.
                if (boolresultset)
                {
                    if (DDGameManager.instance != null)
                    {
                        print("Calling ShowTripleResult");
                        Debug.Log("EEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                        print("Calling ShowTripleResult2");
                        DDGameManager.instance.ShowDDReult(true);
                    }
                    else if (GameController._objController != null)
                    {
                        print("Enter SpotDoubleResult");
                        // Invoked without ?., so the delegate needs a subscriber here; the J
                        // branch uses ?.Invoke instead.
                        Globals.ACTION_SHOW_RESULT();
                    }
                }


            }



            else if (lttype.Contains('J'))
            {
                // Both events fire when the flag is set; the ?. checks skip an event that has no
                // subscriber.
                if (boolresultset)
                {
                    print("Joker Result call");
                    // SJoker (GameController) listens on ACTION_SHOW_RESULT, 16JOKER (GAME_PARENT) on SHOW_RESULT.
                    Globals.ACTION_SHOW_RESULT?.Invoke();
                    Globals.SHOW_RESULT?.Invoke(true);
                }


            }

            else if (lttype.Contains('4'))
            {

                // The pick game goes to the three-digit screen first, or to the shared action when
                // only the spot controller exists.
                if (boolresultset)
                {
                    if (FB_GameManager.obj_fb_gamemanager != null)
                    {
                        print("Calling ShowTripleResult");
                        Debug.Log("EEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                        print("Calling ShowTripleResult2");
                        FB_GameManager.obj_fb_gamemanager.Show3DigitReult();
                    }


                    else if (GameController._objController != null)
                    {
                        Debug.Log("EEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                        print("Calling SpotPick3");
                        Globals.ACTION_SHOW_RESULT();

                    }

                }


            }


            else if (lttype.Contains('A'))
            {
                // The A game uses the shared show-result action when its manager exists.
                if (boolresultset)
                {
                    if (SPOTDOTManger._objDotManger != null)
                    {
                        Debug.Log("EEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                        print("Calling Dot");
                        Globals.ACTION_SHOW_RESULT();
                    }

                }


            }
            else if (lttype.Contains("R"))
            {
                // The list flag is set only when no roulette animation is running.
                if (boolresultset)
                {
                    print("Calling Resultbar");
                    if (!Globals.boolAnimRunnig)
                    {
                        TopRightCamera.boolShowList = true;
                    }
                }

            }
            else if (lttype.Contains("D"))
            {
            }
            else if (lttype.Contains("I"))
            {
                // The three-dice result bar opens when the flag is set and its main script exists.
                if (boolresultset)
                {
                    if (ThreeDiceMainScript.mainScript != null)
                    {
                        print("Calling Resultbar");
                        ThreeDiceMainScript.mainScript.ResultBar();
                    }
                }
            }
            else if (lttype.Contains('O'))
            {
                // The single-target panel opens only when the flag is set, the main script exists
                // and the wheel is not resetting.
                if (boolresultset)
                {
                    if (SingleJPMainScript.mainScript != null)
                    {
                        print("Calling Resultbar");
                        // The result panel is skipped while the wheel's reset animation flag is
                        // set.
                        if (!SingleJPRotateWheelScript.objRatatewheescript.resetAnimFlag)
                        {
                            SingleJPMainScript.mainScript.ShowSingletargetResult(true);
                        }
                    }

                }
            }
            else if (lttype.Contains('B'))
            {
                // The B game uses the same three checks as the O game, with its own scripts.
                if (boolresultset)
                {
                    if (STMainScript.mainScript != null)
                    {
                        print("Calling Resultbar");
                        if (!STRotateWheelScript.objRatatewheescript.resetAnimFlag)
                        {
                            STMainScript.mainScript.ShowSingletargetResult(true);
                        }
                    }

                }
            }
            else if (lttype.Contains("M"))
            {
                // Matka's result bar is called with true when the flag is set and the screen
                // exists.
                if (boolresultset)
                {
                    if (MatkaMainScript.mainScript != null)
                    {
                        print("Calling Resultbar");
                        MatkaMainScript.mainScript.ResultBar(true);
                    }

                }
            }
            else if (lttype.Contains('X'))
            {
                // Called without a null check, unlike the other games.
                ScratchMainScript.mainScript.ResultBar();
            }
            else if (lttype.Contains('F'))
            {
                // The 4D series view refreshes only when the flag is set and its manager exists.
                if (boolresultset)
                {
                    if (GameManager4D.objgameManager4D != null)
                    {
                        GameManager4D.objgameManager4D.SeriesReult();
                    }
                }

                // Both 4D views are refreshed when present. The table view is tested for existence
                // by Unity's object truth check.
                if (boolresultset)
                {
                    if (TableLottery.instance)
                    {
                        TableLottery.instance.SeriesReult();
                    }
                }


            }
            // General history update for the games handled in the last branch. Here total_win is
            // always 0, so the closing balance drops by the bet plus adjustments.
            for (int lstindex = 0; lstindex < Globals.listHistory.Count; lstindex++)
            {

                // The win is never assigned in this loop, so every matched row records a win of 0.
                bool boolResultFound = false;
                float total_win = 0;
                // Parsed once per row from the header's dr_time text, with the same value each
                // time.
                int resdrawTime = Convert.ToInt32(Encoding.ASCII.GetString(dr_results.dr_time));
                // Matching uses the first character of drtype, while the branches above use
                // Contains.
                if (drtype[0] == 'T' || drtype[0] == 'O')
                {
                    if (Globals.listHistory[lstindex].play_draw.Contains("  :  :  "))
                    {
                        boolResultFound = true;
                    }
                }

                else if ((drtype[0] == 'F') && (lttype[0] != '4' && lttype[0] != 'F' && lttype[0] != 'J' && lttype[0] != 'G' && lttype[0] != 'F') && Convert.ToInt32(Globals.listHistory[lstindex].play_draw.Replace(":", "")) == resdrawTime)
                {
                    // In timed draws, rows of the 4, F, J and G games are not matched here and
                    // keep their play_draw.
                    boolResultFound = true;
                }


                if (boolResultFound)
                {
                    // obj starts as a copy of the row, so the field assignments that follow store
                    // the row's own values again.
                    Globals.history_struct obj = Globals.listHistory[lstindex];
                    obj.trantype = Globals.listHistory[lstindex].trantype;
                    // Filling in the draw time removes the "  :  :  " marker from T and O rows, so
                    // the next result does not match them again.
                    obj.play_draw = Get_HDR_Time(dr_results.dr_time);
                    obj.trans_id = Globals.listHistory[lstindex].trans_id;
                    obj.date = Globals.listHistory[lstindex].date;
                    obj.series = Globals.listHistory[lstindex].series;
                    if (lstindex > 0)
                    {
                        // Same balance chain as the other branches: each matched row opens with
                        // the closing balance of the row above it.
                        obj.open_bal = Globals.listHistory[lstindex - 1].close_bal;
                    }
                    else
                    {
                        obj.open_bal = Globals.listHistory[lstindex].open_bal;
                    }
                    double openbal = Convert.ToDouble(obj.open_bal);
                    obj.total_bet = Globals.listHistory[lstindex].total_bet;

                    // Uses whichever detail record dr_results_detl holds after the branches and
                    // the appends above.
                    string resultcode = Encoding.ASCII.GetString(dr_results_detl.slno);
                    // Multiplier shown is prize_no + 1. A prize_no of 2 displays as "(3x)". Throws
                    // if prize_no is not numeric.
                    int totaltime = int.Parse(Encoding.ASCII.GetString(dr_results_detl.prize_no)) + 1;
                    // For example, a slno of " 078" gives "078" for these four games.
                    if (lttype.Contains('I') || lttype.Contains('P') || lttype.Contains('C') || lttype.Contains('M'))
                    {
                        // These games take characters 1 to 3 of slno as the result, and the E game
                        // takes characters 1 to 2. Other games drop all spaces.
                        resultcode = resultcode.Substring(1, 3);
                    }
                    else if (lttype.Contains('E'))
                    {
                        resultcode = resultcode.Substring(1, 2);
                    }
                    else
                    {
                        print(resultcode + " ----");
                        if (resultcode.Contains(" "))
                        {
                            resultcode = resultcode.Replace(" ", "");
                        }
                    }
                    int winnerResult = 0;
                    // Results of the J game are not numeric, so they are kept only as trimmed
                    // text.
                    if (!lttype.Contains('J'))
                    {
                        // Leading zeros are lost here, so "078" becomes 78. Games that need the
                        // zeros store resultcode text instead.
                        winnerResult = Convert.ToInt32(resultcode);
                    }
                    print(winnerResult + " ==============");
                    if (lttype.Contains('O'))
                    {
                        // For example, a result of 5 with prize_no "   2" becomes "5 (3x) ".
                        obj.result = winnerResult.ToString() + " (" + totaltime.ToString() + "x) ";
                    }
                    else if (lttype.Contains('P') || lttype.Contains('E'))
                    {
                        // These games keep their digits as text, so "078" with prize_no "   0"
                        // becomes "078 (1x) ".
                        obj.result = resultcode + " (" + totaltime.ToString() + "x) ";
                    }
                    else if (lttype.Contains('J'))
                    {
                        obj.result = resultcode.Trim();
                    }
                    else if (lttype.Contains('D') || lttype.Contains('C') || lttype.Contains('M'))
                    {
                        // The derby history reads the three placings from characters 1..3, the triple's
                        // and Matka's bet details the three digits from characters 0..2 (so "078" and
                        // Matka's "000" keep their 0s).
                        obj.result = resultcode;
                    }
                    else
                    {
                        print(winnerResult + "  ------ " + resultcode + " ---" + lttype);
                        // Every other game stores the parsed number as plain text.
                        obj.result = winnerResult.ToString();
                    }
                    // total_win is always 0 here, so the row's win is stored as "0".
                    obj.total_win = total_win.ToString();
                    if (lttype.Contains("R"))
                    {
                        float total_bet = float.Parse(Globals.listHistory[lstindex].total_bet);
                        float relmrp = Globals.RouletteMrp;
                    }
                    else if (lttype.Contains('C'))
                    {
                        float total_bet = float.Parse(Globals.listHistory[lstindex].total_bet);
                        float trmrp = Globals.TripleMrp;
                    }
                    else if (lttype.Contains('P'))
                    {
                        float total_bet = float.Parse(Globals.listHistory[lstindex].total_bet);
                        float trmrp = Globals.TripleMrp;
                    }
                    else if (lttype.Contains('E'))
                    {
                        float total_bet = float.Parse(Globals.listHistory[lstindex].total_bet);
                        float Dmrp = Globals.DoubleMrp;
                    }
                    else if (lttype.Contains("D"))
                    {
                        float total_bet = float.Parse(Globals.listHistory[lstindex].total_bet);
                        float drmrp = Globals.DerbyMrp;
                    }
                    else if (lttype.Contains('I'))
                    {
                        float total_bet = float.Parse(Globals.listHistory[lstindex].total_bet);
                        float tdmrp = Globals.TDMrp;
                    }
                    // Same balance formula as above, with a win of 0.
                    double closebal = Globals.get2Decimal(Convert.ToDouble(obj.open_bal) - float.Parse(obj.total_bet) + float.Parse(obj.total_win) + Convert.ToDouble(obj.bal_cr_dr) + Convert.ToDouble(obj.rolling_com));
                    // The closing balance is written back as text, and the next matched row reads
                    // it as its opening balance.
                    obj.close_bal = closebal.ToString();
                    // The bet detail fields are carried over unchanged from the stored row.
                    obj.nooftupple = Globals.listHistory[lstindex].nooftupple;
                    obj.tupple = Globals.listHistory[lstindex].tupple;
                    obj.nbet = Globals.listHistory[lstindex].nbet;
                    obj.nballs = Globals.listHistory[lstindex].nballs;

                    // Writes the rebuilt row back at the same index so the balance chain order is
                    // kept.
                    Globals.listHistory.RemoveAt(lstindex);
                    Globals.listHistory.Insert(lstindex, obj);

                }
            }
        }
    }
}
