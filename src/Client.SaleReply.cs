/*
 * Handles the server's reply to a bet submission, read from GameResultBuffer and ResultData. A
 * positive transaction number starts a validation pass over nested records (a header, then
 * per-ticket headers, each followed by its detail lines and their sub-records) that counts
 * rejected lines. If none were rejected, a second pass walks the same records again and, for each
 * ticket, builds printer lines, a history entry and a "--"-separated slip sent to CallPrintExe. It
 * then updates the balance and clears the active game's betting UI. Rejected lines or a negative
 * code give error text and a UI reset, and a zero code returns at once. Both passes locate every
 * record by adding up Marshal.SizeOf of the structures before it, so they must step through the
 * buffer the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Runtime.InteropServices;
using DG.Tweening;

using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Drarolia.DutchDerby;


public partial class Client : MonoBehaviour
{   
    

    /// <summary>
    /// Expects GameResultBuffer to hold the whole reply. ResultData.send_count separates the first
    /// send (1), which records history and updates the balance, from later sends, which only
    /// reprint. The method reads and writes many Globals fields, and the class fields lttype,
    /// drtype, trans_id and blockresult. The per-game message code at the end runs only when
    /// srv_trno is positive, because the other branches return first.
    /// </summary>
    private void SubmitDataResponseHandler()
    {
         // Resets the trace buffer for this reply. Each ticket later sent to the printer appends
         // one "call print" line, so the text records how many print calls this reply made.
         Globals.RAWDATA = "";
        Globals.RAWDATA += "1\n";

        int temptrno;
        // Taken before UserMoney is overwritten near the end, so a new history row opens with the
        // balance as it stood before this bet.
        double preUserMoney = Globals.UserMoney;
        // Stays -1 unless the history search finds a row for the same draw. In that case the new
        // row replaces that row in place instead of being appended.
        int prvIndex = -1;
        string temptype = "*";
        // Declared outside the loops, so after parsing it holds the last detail read. The barcode,
        // the scratch transaction text and the TIME_MISMATCH check near the end all depend on that
        // last detail.
        sale_result_detail detllst = new sale_result_detail();

        // Counts rejected detail lines. A nonzero count later picks the error path and turns on
        // the error message conditions in the per-game section at the end.
        Globals.ecount = 0;
        Globals.SelectedAdvanceDraw.Clear();

        // The sign of srv_trno decides the path. A positive value is an accepted transaction
        // number, zero ends the call with no effect, and a negative value is an error code passed
        // to get_sale_error.
        if (ResultData.srv_trno > 0)
        {
            // Byte offset into GameResultBuffer. Every structure read below starts at this offset
            // and then moves it forward by that structure's marshalled size.
            temptrno = 0;
            sale_result_header hdr = new sale_result_header();
            sale_result_header1 hrd = new sale_result_header1();
            sale_result_detail2 detllst2 = new sale_result_detail2();

            // Always true here because ecount was just set to zero. The block only scopes the
            // validation pass.
            if (Globals.ecount == 0)
            {
                Globals.Server_Error = "";
                // The top header sits at offset 0. The offset math assumes each struct's
                // marshalled size matches its size on the wire; any layout change breaks every
                // later read.
                hdr = ByteArrayToStructure<sale_result_header>(GameResultBuffer);
                temptrno += Marshal.SizeOf(hdr);
                // The nesting is: hdr.ndetl ticket headers, each followed by sale_ndetl detail
                // records, each of which may be followed by ndetl sub-records.
                for (int j = 0; j < hdr.ndetl; j++)
                {
                    // Skip(temptrno).ToArray() hands ByteArrayToStructure a fresh copy of the
                    // buffer from the current offset onward, so each struct is read from index 0
                    // of that copy.
                    hrd = ByteArrayToStructure<sale_result_header1>(GameResultBuffer.Skip(temptrno).ToArray());
                    temptrno += Marshal.SizeOf(hrd);

                    for (int k = 0; k < hrd.sale_ndetl; k++)
                    {
                        detllst = ByteArrayToStructure<sale_result_detail>(GameResultBuffer.Skip(temptrno).ToArray());
                        temptrno += Marshal.SizeOf(detllst);

                        // A negative qty is a per-line rejection code, not a quantity. It is both
                        // counted and described in Server_Error.
                        if (detllst.qty < 0)
                        {
                            Globals.ecount++;

                            // Builds one numbered line per rejection, such as " 1 : " followed by
                            // the game code, the line's match pattern and the text get_sale_error
                            // returns for the code. Lines are separated by newlines.
                            Globals.Server_Error = Globals.Server_Error + " " + Globals.ecount.ToString() + " : " +
                                Encoding.UTF8.GetString(hrd.lt_code) + " " + Encoding.UTF8.GetString(detllst.match_pattern) + " " +
                                get_sale_error(detllst.qty) + "\n";

                            // Only this code sets blockresult. The flag is never cleared in this
                            // method, so it stays set after the call.
                            if (detllst.qty == INVALID_DRAWTIME)
                                blockresult = true;
                        }
                        else
                        {
                            // The scratch script exists only in its own scene, hence the null
                            // check. Each accepted line passes its trimmed fno text to it.
                            if (ScratchMainScript.mainScript != null)
                            {
                                ScratchMainScript.mainScript.SetScratchNumber(Encoding.ASCII.GetString(detllst.fno).Trim());
                            }
                            // The sub-records are not used in this pass, but they must be stepped
                            // over so the next detail is read from the right offset.
                            for (int l = 0; l < detllst.ndetl; l++)
                            {

                                detllst2 = ByteArrayToStructure<sale_result_detail2>(GameResultBuffer.Skip(temptrno).ToArray());
                                temptrno += Marshal.SizeOf(detllst2);

                            }
                        }
                    }
                }
            }
            // Every line was accepted, so the bet is reported as placed and the second pass builds
            // tickets and history.
            if (Globals.ecount == 0)
            {
                // Looks for Printer.exe under Application.dataPath. A missing file only changes
                // the success text; the print call further down is still made.
                if (!File.Exists(Application.dataPath + "/Printer.exe"))
                {

                    Globals.Server_Error = "Bet Placed Successfully\n Transaction Id = " + ResultData.srv_trno.ToString() + "  But Printer Exe Not Found   ";
                }
                else
                {
                    Globals.Server_Error = "Bet Placed Successfully\n Transaction Id = " + ResultData.srv_trno.ToString();
                }
                Debug.Log("MM    " + Globals.Server_Error + "   tran No " + ResultData.srv_trno.ToString());

                // hrd still holds the last ticket header from the validation pass. When a reply
                // carries several tickets, the game type is looked up from that last one.
                string temp_ltcode = Encoding.ASCII.GetString(hrd.lt_code); ;
                char recived_dr_type = '*';
                string temp_lt_code = "";
                // There is no break, so if several menu entries share the code, the last match
                // sets lttype and the draw type. With no match, lttype keeps its earlier value and
                // recived_dr_type stays '*'.
                for (int m = 0; m < Globals.MenuItems.Count; m++)
                {
                    for (int n = 0; n < Globals.MenuItems[m].menuitems.Count; n++)
                    {
                        if (string.Compare(Encoding.ASCII.GetString(Globals.MenuItems[m].menuitems[n].lt_code), temp_ltcode) == 0)
                        {
                            temp_lt_code = Encoding.ASCII.GetString(Globals.MenuItems[m].menuitems[n].lt_code);
                            // lttype becomes a one-character string built from a single byte. Each
                            // later Contains test on it is therefore a test for that one
                            // character.
                            lttype = Encoding.ASCII.GetString(new byte[] { Globals.MenuItems[m].menuitems[n].lt_type });
                            recived_dr_type = Convert.ToChar(Globals.MenuItems[m].menuitems[n].dr_type);
                        }
                    }
                }
                trans_id = ResultData.srv_trno;
                // Stays 0 unless the points step further down sets it for the 4, J, A, G or F game
                // letters. It is passed to the prize-pool and service-point helpers.
                float TempSkillCommission = 0.0f;

                // The second pass restarts at offset 0 and rereads the same records. Its offset
                // steps must mirror the first pass.
                temptrno = 0;
                int cnt = 0;
                int tcnt = 0;
                // tcnt1 counts entries within a section for the sectioned layouts (E and 4). It is
                // separate from cnt so a new heading can restart the column count.
                int tcnt1 = 0;
                // The three flags record which bet kinds (after remapping) have appeared on the
                // current ticket. Their sum becomes nooftupple for the C, P and E layouts.
                int touple1 = 0;
                int touple2 = 0;
                int touple3 = 0;
                // One history object is reused for every ticket. Fields not assigned on a given
                // ticket keep the values from the previous ticket of this reply.
                Globals.history_struct tmphist = new Globals.history_struct();
                hdr = ByteArrayToStructure<sale_result_header>(GameResultBuffer);



                temptrno += Marshal.SizeOf(hdr);
                string ball = "";
                string number = "";
                string tran_id = "";
                // Time offset written into each J-style image entry. It steps through a repeating
                // pattern of three values per printed line.
                int spot_sec = 10;

                // Each ticket header yields one printed ticket and one history row.
                for (int noticket = 0; noticket < hdr.ndetl; noticket++)
                {

                    spot_sec = 10;
                    List<string> tic = new List<string>();
                    tic.Clear();

                    // ESC ! n print-mode sequence. n = 8 sets the emphasized bit for the title
                    // line, and the 0 form below clears all mode bits for the following lines.
                    byte[] PrintTicketHeader = new byte[3];
                    PrintTicketHeader[0] = 27;
                    PrintTicketHeader[1] = 33;
                    PrintTicketHeader[2] = 8;

                    byte[] defaultCmd = new byte[3];
                    defaultCmd[0] = 27;
                    defaultCmd[1] = 33;
                    defaultCmd[2] = 0;
                    // Rereads the ticket header and moves the offset past it, just as the first
                    // pass did.
                    hrd = ByteArrayToStructure<sale_result_header1>(GameResultBuffer.Skip(temptrno).ToArray());
                    temptrno += Marshal.SizeOf(hrd);

                    // The slip handed to CallPrintExe is one string of segments joined by "--".
                    // The tic list holds plain lines and is only checked for content before
                    // printing.
                    StringBuilder htk_ip = new StringBuilder();
                    string spotstart = "";
                    tic.Add(Encoding.ASCII.GetString(PrintTicketHeader) + "SKILL11");
                    htk_ip.Append("Logo.png-50-50-0-1--");
                    htk_ip.Append("Style-MYRIADPROBOLD.OTF-10-1-1--");
                    htk_ip.Append("Game Acknowledgement Slip--");
                    htk_ip.Append("Fantasy Spot the Ball--");
                    htk_ip.Append("Style-MYRIADPROCOND.OTF-10-1-1-1--");

                    tic.Add(Encoding.ASCII.GetString(defaultCmd) + "[For Amusement Only]");


                    // A send count of 2 marks a second send, and the slip is labelled as a
                    // duplicate copy.
                    if (ResultData.send_count == 2)
                    {
                        tic.Add("*Duplicate Copy");
                        htk_ip.Append("*Duplicate Copy--");
                    }

                    tran_id = "";
                    MonoBehaviour.print(temp_lt_code.Trim() + "  --------------------->  Ltcode  ");

                    // The draw time from the ticket header, converted by Get_HDR_Time and
                    // reformatted. It is used in the game titles and in the Game Time line.
                    string tempip_time1 = DateTimeExtentions.ConvertFromToTime(Get_HDR_Time(hrd.dr_time), "HH:mm:ss", "h:mm tt");
                    // Picks the slip title from the game letter. Letters not listed here, such as
                    // R, C, K or X, add no title line.
                    if (lttype.Contains('O'))
                    {
                        htk_ip.Append("SINGLE JACKPOT TIMER --");
                    }
                    else if (lttype.Contains('E'))
                    {
                        htk_ip.Append("DOUBLE JACKPOT TIMER --");
                    }
                    else if (lttype.Contains('P'))
                    {
                        htk_ip.Append("TRIPLE JACKPOT TIMER --");
                    }
                    else if (lttype.Contains('M'))
                    {
                        htk_ip.Append("METRO TIMER --");
                    }
                    else if (lttype.Contains('F'))
                    {
                        if (temp_lt_code.Trim().Equals("0000"))
                        {
                            htk_ip.Append("SKILL 11 H " + tempip_time1 + " --");
                        }
                        else
                        {
                            htk_ip.Append("SKILL 11 4D " + tempip_time1 + "--");
                        }
                    }
                    else if (lttype.Contains('4'))
                    {
                        htk_ip.Append("SKILL 11 LUCK 3 " + tempip_time1 + " --");
                    }
                    else if (lttype.Contains('G'))
                    {
                        htk_ip.Append("SKILL 11 G " + tempip_time1 + " --");
                    }
                    else if (lttype.Contains('J'))
                    {
                        htk_ip.Append("SKILL CARD " + tempip_time1 + " --");
                    }
                    else if (lttype.Contains('A'))
                    {
                        htk_ip.Append("SKILL DOT " + tempip_time1 + " --");
                    }

                    // The calendar date comes from the top header's date bytes. The DateTime
                    // constructor throws ArgumentOutOfRangeException if the day, month or year is
                    // out of range.
                    Globals.b_date dateParts = ByteArrayToStructure<Globals.b_date>((hdr.date));
                    DateTime gameDate = new DateTime((Int32)(dateParts.year), (Int32)dateParts.month, (Int32)(dateParts.day));

                    htk_ip.Append("Game Date: " + gameDate.ToString("dd/MM/yyyy") + "--");
                    htk_ip.Append("Game Time: " + tempip_time1 + "--");

                    htk_ip.Append("Confirm Time: " + Globals.BetPlacedTime + "--");
                    // Placeholder text. When the first detail is read, the exact string "G.ID: --"
                    // is replaced with the transaction number from that detail.
                    htk_ip.Append("G.ID: --");
                    htk_ip.Append("Operator ID: " + Globals.machine.ToString() + "--");
                    htk_ip.Append("Agent Code: " + Globals.UserName + "--");

                    // The game name comes from the currently selected game, not from the menu
                    // entry matched by code above.
                    tic.Add(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_name));
                    int historyIndex = -1;
                    // Only draw type 'F' looks for an earlier history row to update; other draw
                    // types always start a new row.
                    if (recived_dr_type == 'F')
                    {
                        historyIndex = Globals.listHistory.Count - 1;
                        // Searches from the newest row backwards, so the most recent row for the
                        // draw wins. When nothing matches, the loop ends with historyIndex at -1.
                        for (; historyIndex >= 0; historyIndex--)
                        {
                            // Scratch tickets (X) never reuse a row; the search is abandoned on
                            // the first step.
                            if (lttype.Contains('X'))
                            {
                                historyIndex = -1;
                                break;
                            }
                            else if (Globals.listHistory[historyIndex].play_draw == Globals.timeLastDraw.ToString("hh:mm:ss"))
                            {
                                tmphist = Globals.listHistory[historyIndex];
                                prvIndex = historyIndex;
                                break;
                            }
                        }
                    }
                    // A new row starts with zero credit/debit and zero rolling commission.
                    // prvIndex is reset so a match from an earlier ticket is not reused.
                    if (historyIndex == -1)
                    {
                        tmphist.bal_cr_dr = "0";
                        tmphist.rolling_com = "0";
                        prvIndex = -1;
                    }
                    tmphist.trantype = 128;

                    // Sizes the per-row arrays by game. Rows are indexed by cnt, so each game's
                    // detail count must stay below the row count chosen here.
                    if (lttype.Contains("R"))
                    {
                        // Roulette keeps up to 18 numbers per bet row, with one row per on-screen
                        // button.
                        tmphist.tupple = new int[Globals.NumberOfButtons];
                        tmphist.nballs = new int[Globals.NumberOfButtons, 18];
                        tmphist.nbet = new int[Globals.NumberOfButtons];
                    }
                    else if (lttype.Contains("C") || lttype.Contains('P') || lttype.Contains('E'))
                    {
                        // C, P and E each store one number per row; the second column is filled
                        // with -1.
                        tmphist.tupple = new int[1111];
                        tmphist.nballs = new int[1111, 2];
                        tmphist.nbet = new int[1111];
                    }
                    else if (lttype.Contains("K"))
                    {
                        // K allocates 1111 columns, but the K branch below writes only the first
                        // 11.
                        tmphist.tupple = new int[1111];
                        tmphist.nballs = new int[1111, 1111];
                        tmphist.nbet = new int[1111];
                    }
                    else if (lttype.Contains("D"))
                    {
                        tmphist.tupple = new int[1111];
                        tmphist.nballs = new int[1111, 2];
                        tmphist.nbet = new int[1111];
                    }
                    else if (lttype.Contains("T") || lttype.Contains("N") || lttype.Contains("I") || lttype.Contains("M") || lttype.Contains('O') || lttype.Contains('B') || lttype.Contains('X'))
                    {
                        // Series-based games, including X, store text per row instead of numbers.
                        // The X branch writes series and nbet, which is why it is listed here.
                        tmphist.series = new string[Globals.NumberOfButtons];
                        tmphist.nbet = new int[Globals.NumberOfButtons];
                    }



                    // Kind flags are per ticket, so nooftupple counts only this ticket's kinds.
                    touple1 = 0;
                    touple2 = 0;
                    touple3 = 0;

                    tmphist.lt_code = Encoding.ASCII.GetString(hrd.lt_code);
                    tmphist.lt_name = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_name);
                    // tcnt sums the raw quantities of this ticket's lines. It is converted to
                    // points after the loop.
                    tcnt = 0;
                    // Only the R and K branches read the sub-records. For other game types the
                    // offset stays in line with the first pass only while their details carry
                    // ndetl of zero.
                    for (cnt = 0; cnt < hrd.sale_ndetl; cnt++)
                    {
                        detllst = ByteArrayToStructure<sale_result_detail>(GameResultBuffer.Skip(temptrno).ToArray());
                        temptrno += Marshal.SizeOf(detllst);

                        // Roulette: the detail's sub-records carry the numbers, and the detail
                        // carries the bet pattern and quantity.
                        if (lttype.Contains("R"))
                        {
                            for (int i = 0; i < detllst.ndetl; i++)
                            {
                                detllst2 = ByteArrayToStructure<sale_result_detail2>(GameResultBuffer.Skip(temptrno).ToArray());
                                temptrno += Marshal.SizeOf(detllst2);
                                // Spaces are removed before Convert.ToInt32. Any other non-digit
                                // character makes it throw FormatException.
                                string tu = (Encoding.UTF8.GetString(detllst2.slno)).ToString();

                                tu = tu.Replace(" ", "");
                                tmphist.nballs[cnt, i] = Convert.ToInt32(tu);
                                // The value 37 is printed as "00"; other values are printed
                                // trimmed.
                                ball += tu == "37" ? "00" : tu.Trim();
                            }
                            // Unused slots up to 18 are marked with -1. A detail with more than 18
                            // sub-records would index past the row.
                            for (int i = detllst.ndetl; i < 18; i++)
                            {
                                tmphist.nballs[cnt, i] = -1;
                            }



                            string tu1 = (Encoding.UTF8.GetString(detllst.match_pattern)).ToString();
                            tu1 = tu1.Replace(" ", "");
                            tmphist.tupple[cnt] = Convert.ToInt32(tu1);
                            tmphist.nbet[cnt] = detllst.qty;
                            // Right-aligns the quantity in four characters, so qty 5 becomes "
                            // 5". The same format is used by every layout below.
                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            // Roulette lines go only to tic, so the slip sent to the printer
                            // carries no per-number lines for this game.
                            tic.Add("   " + ball + " * " + number + " ");

                        }
                        else if (lttype.Contains('C') || lttype.Contains('P'))
                        {
                            int tempbetcount = 0;
                            // The first slno byte is a kind digit. Convert.ToInt32 on that
                            // one-character string throws for a non-digit.
                            temptype = Convert.ToChar(detllst.slno[0]).ToString();
                            int temptouple = Convert.ToInt32(temptype);
                            // Swaps kinds 3 and 1 and keeps 2 as it is. Each branch also raises
                            // the flag for the kind it produced.
                            if (temptouple == 3)
                            {
                                temptouple = 1;
                                touple1 = 1;
                            }
                            else if (temptouple == 1)
                            {
                                temptouple = 3;
                                touple3 = 1;
                            }
                            else
                                touple2 = 1;
                            // For example, a ticket whose lines so far have kinds 3 and 2 gives
                            // flags touple1 and touple2, so nooftupple is 2.
                            tmphist.nooftupple = touple1 + touple2 + touple3;
                            tmphist.tupple[cnt] = temptouple;
                            // The number of leading bytes to drop is 4 minus the remapped kind.
                            // For a four-byte slno "3005", kind 3 maps to 1, three bytes are
                            // skipped and "5" is parsed. For "1123", kind 1 maps to 3, one byte is
                            // skipped and "123" is parsed.
                            temptouple = 4 - temptouple;
                            number = Encoding.ASCII.GetString(detllst.slno.Skip(temptouple).ToArray());
                            int tempval = Convert.ToInt32(number);
                            ball = number.Trim();



                            // One number per row in column 0; the loop below sets column 1 to -1.
                            tmphist.nballs[cnt, tempbetcount] = tempval;
                            tempbetcount++;

                            for (int i = tempbetcount; i < 2; i++)
                            {
                                tmphist.nballs[cnt, i] = -1;
                            }
                            tmphist.nbet[cnt] = detllst.qty;
                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            // Two entries per printed line. For three details: cnt 0 starts a
                            // line, cnt 1 completes it, and cnt 2 starts a new one that is flushed
                            // at once because it is the last detail.
                            if (cnt % 2 == 1)
                            {
                                spotstart += string.Format("{0, 3}", ball) + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else
                            {
                                spotstart += string.Format("{0, 3}", ball) + " *" + number + "  ";

                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }

                        }
                        else if (lttype.Contains('E'))
                        {
                            // Double game: lines are grouped under Close, Pair and Open headings,
                            // each added the first time that kind appears on the ticket.
                            int tempbetcount = 0;
                            temptype = Convert.ToChar(detllst.slno[0]).ToString();
                            int temptouple = Convert.ToInt32(temptype);
                            if (temptouple == 3)
                            {
                                // The tic list doubles as the record of which headings this ticket
                                // already has, since tic is rebuilt for every ticket.
                                if (!tic.Contains("Close :-   "))
                                {
                                    // A half-filled line from the previous section is flushed
                                    // first. It gets no "--" of its own because the heading text
                                    // appended next begins with "--".
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("Close :-   ");
                                    htk_ip.Append("-- Close :-   --");
                                }

                                // Same 3↔1 swap as the C/P layout: kind 3 becomes 1 (Close) and
                                // kind 1 becomes 3 (Pair).
                                temptouple = 1;
                                touple1 = 1;
                            }
                            else if (temptouple == 1)
                            {
                                if (!tic.Contains("Pair :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("Pair :-   ");
                                    htk_ip.Append("-- Pair :-   --");
                                }
                                temptouple = 3;
                                touple3 = 1;
                            }
                            else
                            {
                                if (!tic.Contains("Open :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("Open :-   ");
                                    htk_ip.Append("-- Open :-   --");
                                }
                                touple2 = 1;
                            }
                            tmphist.nooftupple = touple1 + touple2 + touple3;
                            tmphist.tupple[cnt] = temptouple;
                            // Picks digits after the kind byte. If the bytes after it are "45",
                            // kind 2 gives "4", original kind 3 (now 1) gives "5", and original
                            // kind 1 (now 3) keeps "45".
                            if (temptouple == 2)
                            {
                                number = Encoding.ASCII.GetString(detllst.slno.Skip(1).ToArray()).Substring(0, 1);
                            }

                            else if (temptouple == 1)
                                number = Encoding.ASCII.GetString(detllst.slno.Skip(1).ToArray()).Substring(1, 1);
                            else
                                number = Encoding.ASCII.GetString(detllst.slno.Skip(4 - temptouple).ToArray());

                            int tempval = Convert.ToInt32(number);
                            ball = number.Trim();



                            tmphist.nballs[cnt, tempbetcount] = tempval;
                            tempbetcount++;

                            for (int i = tempbetcount; i < 2; i++)
                            {
                                tmphist.nballs[cnt, i] = -1;
                            }
                            tmphist.nbet[cnt] = detllst.qty;
                            UnityEngine.Debug.Log(cnt + "..........." + detllst.qty);
                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            // Pairs by tcnt1, not cnt, so after a heading resets tcnt1 the next
                            // entry starts a fresh line.
                            if (tcnt1 % 2 == 1)
                            {
                                spotstart += string.Format("{0, 2}", ball) + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else
                            {
                                spotstart += string.Format("{0, 2}", ball) + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            tcnt1++;
                        }
                        else if (lttype.Contains('4'))
                        {
                            // Pick-3 game: the kind digit 1 to 6 selects a heading (STRIGHT, BOX,
                            // FP, BP, SP, AP) and which slno characters are printed.
                            temptype = Convert.ToChar(detllst.slno[0]).ToString();
                            int temptouple = Convert.ToInt32(temptype);
                            MonoBehaviour.print("TEMP TOUPLE " + temptouple);
                            // The third character of the game code becomes a letter prefix on
                            // every entry, with a blank replaced by "A".
                            string t4d = (Encoding.ASCII.GetString(hrd.lt_code)).Substring(2, 1);
                            t4d = t4d == " " ? "A" : t4d;
                            if (temptouple == 1)
                            {
                                if (!tic.Contains("STRIGHT :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("STRIGHT :-   ");
                                    htk_ip.Append("-- STRIGHT :-   --");
                                }


                            }
                            else if (temptouple == 2)
                            {
                                if (!tic.Contains("BOX :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("BOX :-   ");
                                    htk_ip.Append("-- BOX :-   --");
                                }

                            }
                            else if (temptouple == 3)
                            {
                                if (!tic.Contains("FP :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("FP :-   ");
                                    htk_ip.Append("-- FP :-   --");
                                }

                            }
                            else if (temptouple == 4)
                            {
                                if (!tic.Contains("BP :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("BP :-   ");
                                    htk_ip.Append("-- BP :-   --");
                                }

                            }
                            else if (temptouple == 5)
                            {
                                if (!tic.Contains("SP :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("SP :-   ");
                                    htk_ip.Append("-- SP :-   --");
                                }

                            }
                            else if (temptouple == 6)
                            {
                                if (!tic.Contains("AP :-   "))
                                {
                                    if (spotstart.Length > 0)
                                    {
                                        tic.Add(spotstart);
                                        htk_ip.Append(spotstart);
                                        spotstart = "";
                                        tcnt1 = 0;
                                    }
                                    tic.Add("AP :-   ");
                                    htk_ip.Append("-- AP :-   --");
                                }

                            }

                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            // Takes characters after the kind digit. For slno "5789", kind 5
                            // prints characters 1 and 3, giving "79". Kind 4 prints characters 2
                            // and 3 ("89"). Kinds 3 and 6 print characters 1 and 2 ("78"). Kinds 1
                            // and 2 print three characters ("789").
                            string slnoText = Encoding.ASCII.GetString(detllst.slno);
                            if (temptouple == 1)
                            {

                                ball = slnoText[1].ToString() + slnoText[2].ToString() + slnoText[3].ToString();
                            }
                            else if (temptouple == 2)
                            {
                                ball = slnoText[1].ToString() + slnoText[2].ToString() + slnoText[3].ToString();
                            }
                            else if (temptouple == 4)
                            {
                                ball = slnoText[2].ToString() + slnoText[3].ToString();
                            }
                            else if (temptouple == 3)
                            {
                                ball = slnoText[1].ToString() + slnoText[2].ToString();
                            }
                            else if (temptouple == 5)
                            {
                                ball = slnoText[1].ToString() + slnoText[3].ToString();
                            }
                            else if (temptouple == 6)
                            {
                                ball = slnoText[1].ToString() + slnoText[2].ToString();
                            }


                            // Three entries per printed line. The third (tcnt1 % 3 == 2) closes
                            // the line; the first and second only flush when they are the ticket's
                            // last detail.
                            if (tcnt1 % 3 == 2)
                            {
                                spotstart += t4d + string.Format("{0, 2}", ball) + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else if (tcnt1 % 3 == 1)
                            {
                                spotstart += t4d + string.Format("{0, 2}", ball) + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            else
                            {
                                spotstart += t4d + string.Format("{0, 2}", ball) + " *" + number + "  ";

                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            tcnt1++;

                        }
                        else if (lttype.Contains("K"))
                        {
                            // Keno: the numbers come from the sub-records, and the offset is
                            // advanced after each read, which matches the first pass.
                            for (int i = 0; i < detllst.ndetl; i++)
                            {
                                detllst2 = ByteArrayToStructure<sale_result_detail2>(GameResultBuffer.Skip(temptrno).ToArray());

                                string tu = (Encoding.UTF8.GetString(detllst2.slno)).ToString();
                                tu = tu.Replace(" ", "");
                                tmphist.nballs[cnt, i] = Convert.ToInt32(tu);
                                temptrno += Marshal.SizeOf(detllst2);
                            }
                            // Marks unused number slots up to 11 with -1.
                            for (int i = detllst.ndetl; i < 11; i++)
                            {
                                tmphist.nballs[cnt, i] = -1;
                            }
                            string tu1 = (Encoding.UTF8.GetString(detllst.match_pattern)).ToString();
                            tu1 = tu1.Replace(" ", "");
                            tmphist.tupple[cnt] = Convert.ToInt32(tu1);
                            tmphist.nbet[cnt] = detllst.qty;

                            // Keno adds to the quantity total and history only; it prints no
                            // per-line entries.
                            tcnt += detllst.qty;



                        }
                        else if (lttype.Contains("D"))
                        {
                            // Derby: the kind digit becomes the row's tupple, and the whole slno,
                            // kind digit included, is parsed as one number.
                            int tempbetcount = 0;
                            temptype = Convert.ToChar(detllst.slno[0]).ToString();

                            tmphist.tupple[cnt] = Convert.ToInt32(temptype);
                            {
                                temptype = (Encoding.ASCII.GetString(detllst.slno));

                                number = temptype;



                                // For example slno "12" stores 12 in column 0. Any non-digit byte
                                // makes Convert.ToInt32 throw.
                                int tempval = Convert.ToInt32(number);

                                tmphist.nballs[cnt, tempbetcount] = tempval;
                                tempbetcount++;

                                for (int i = tempbetcount; i < 2; i++)
                                {
                                    tmphist.nballs[cnt, i] = -1;
                                }
                                tmphist.nbet[cnt] = detllst.qty;

                                tcnt += detllst.qty;
                            }
                        }
                        else if (lttype.Contains("T") || lttype.Contains("N") || lttype.Contains("I") || lttype.Contains("M") || lttype.Contains('O') || lttype.Contains('B'))
                        {
                            // Series games keep the raw slno text in history. Only the printed
                            // form is trimmed below.
                            temptype = (Encoding.ASCII.GetString(detllst.slno));
                            tmphist.series[cnt] = temptype;

                            number = temptype;

                            // Matka only: kind '3' prints the single character after it, and kinds
                            // '0' to '2' print the three characters after it. So "35" prints "5"
                            // and "2123" prints "123".
                            if (lttype.Contains("M") && temptype[0] == '3')
                                number = temptype[1].ToString();
                            else if (lttype.Contains("M") && (temptype[0] == '2' || temptype[0] == '1' || temptype[0] == '0'))
                                number = ((string)temptype).ToString().Substring(1, 3);
                            ball = number;
                            tmphist.nbet[cnt] = detllst.qty;
                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            // Two entries per line, paired by cnt as in the C/P layout.
                            if (cnt % 2 == 1)
                            {
                                spotstart += ball.Trim() + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else
                            {
                                spotstart += ball.Trim() + " *" + number + "  ";

                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }

                        }
                        else if (lttype.Contains('G'))
                        {

                            // Double-digit game: the slno text is the number, printed three per
                            // line.
                            ball = (Encoding.ASCII.GetString(detllst.slno));



                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            if (cnt % 3 == 2)
                            {
                                // The prefix is looked up by the number's tens digit, so "47" uses
                                // entry 4. A slno that does not parse as an integer makes
                                // int.Parse throw.
                                spotstart += DDTable.Table_IPArray[(int.Parse(ball.Trim()) / 10)] + ball.Trim() + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else if (cnt % 3 == 1)
                            {
                                spotstart += DDTable.Table_IPArray[(int.Parse(ball.Trim()) / 10)] + ball.Trim() + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            else
                            {
                                spotstart += DDTable.Table_IPArray[(int.Parse(ball.Trim()) / 10)] + ball.Trim() + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }

                        }
                        else if (lttype.Contains('A'))
                        {

                            // Dot game: the prefix table is indexed by the full number, not its
                            // tens digit, so the table must cover every value that can arrive.
                            ball = (Encoding.ASCII.GetString(detllst.slno));



                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            if (cnt % 3 == 2)
                            {
                                spotstart += GameController.Table_IPArrayChar[(int.Parse(ball.Trim()))] + ball.Trim() + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else if (cnt % 3 == 1)
                            {
                                spotstart += GameController.Table_IPArrayChar[(int.Parse(ball.Trim()))] + ball.Trim() + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            else
                            {
                                spotstart += GameController.Table_IPArrayChar[(int.Parse(ball.Trim()))] + ball.Trim() + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }

                        }
                        else if (lttype.Contains('J') && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "SJoker")
                        {
                            // Card game in the SJoker scene: the first slno character is a suit
                            // letter and the second is printed after the suit symbol.
                            string t = "";
                            string tempjoker = Encoding.ASCII.GetString(detllst.slno);
                            // D, S, C and H map to ♦, ♠, ♣ and ♥. Any other letter leaves the
                            // prefix empty.
                            switch (tempjoker[0])
                            {
                                case 'D':
                                    t = "♦";
                                    break;
                                case 'S':
                                    t = "♠";
                                    break;
                                case 'C':
                                    t = "♣";
                                    break;
                                case 'H':
                                    t = "♥";
                                    break;
                            }
                            // For slno "H7", ball becomes "♥7".
                            ball = t + tempjoker[1];

                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            if (cnt % 3 == 2)
                            {
                                spotstart += ball.Trim() + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else if (cnt % 3 == 1)
                            {
                                spotstart += ball.Trim() + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            else
                            {
                                spotstart += ball.Trim() + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }

                        }
                        else if (lttype.Contains('J') || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "SJoker")
                        {
                            // Reached for J outside the SJoker scene. It is also reached for any
                            // game letter no earlier branch took while SJoker is active, so in
                            // that scene it runs before the X and F branches below.
                            ball = Globals.ImageName(Encoding.ASCII.GetString(detllst.slno).Trim());





                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            // Each entry is "image-seconds-quantity". spot_sec goes 10, 70, 130
                            // across the three entries of a line and returns to 10 after the
                            // third.
                            if (cnt % 3 == 2)
                            {
                                spotstart += ball.Trim() + "-" + spot_sec + "-" + number.Trim();
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                                spot_sec = 10;
                            }
                            else if (cnt % 3 == 1)
                            {
                                spotstart += ball.Trim() + "-" + spot_sec + "-" + number.Trim();
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }

                                spot_sec = spot_sec + 60;
                            }
                            else
                            {
                                spotstart += ball.Trim() + "-" + spot_sec + "-" + number.Trim();
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                                spot_sec = spot_sec + 60;
                            }

                        }
                        else if (lttype.Contains('X'))
                        {

                            // Scratch: the series comes from fno, not slno. No printed line is
                            // produced.
                            temptype = (Encoding.ASCII.GetString(detllst.fno));
                            tmphist.series[cnt] = temptype;
                            tmphist.nbet[cnt] = detllst.qty;

                            tcnt += detllst.qty;

                        }
                        else if (lttype.Contains('F'))
                        {

                            // Four-digit game: the slno is decoded with Encoding.Default, not
                            // ASCII as in the other branches.
                            ball = (Encoding.Default.GetString(detllst.slno));


                            number = string.Format("{0, 4}", detllst.qty.ToString());
                            tcnt += detllst.qty;
                            if (cnt % 3 == 2)
                            {
                                spotstart += string.Format("{0, 3}", ball) + " *" + number;
                                tic.Add(spotstart);
                                htk_ip.Append(spotstart + "--");
                                spotstart = "";
                            }
                            else if (cnt % 3 == 1)
                            {
                                spotstart += string.Format("{0, 3}", ball) + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }
                            else
                            {
                                spotstart += string.Format("{0, 3}", ball) + " *" + number + "  ";
                                if (hrd.sale_ndetl - 1 == cnt)
                                {
                                    tic.Add(spotstart);
                                    htk_ip.Append(spotstart + "--");
                                }
                            }


                        }
                        // The first detail supplies the ticket's G.ID. Replace hits only this
                        // ticket's placeholder because htk_ip is rebuilt for each ticket.
                        if (cnt == 0)
                        {
                            tran_id = detllst.srv_trno.ToString();
                            htk_ip.Replace("G.ID: --", "G.ID: " + tran_id + "--");
                        }
                    }
                    // The barcode is generated from the last detail's transaction number and
                    // prefixed with "NN".
                    string str_barcode = "";
                    string t_no = detllst.srv_trno.ToString();
                    BarcodeGenerator.GenerateBarcodeString(out str_barcode, t_no);
                    str_barcode = "NN" + str_barcode;



                    // Only draw type F stores the draw time. Other types store a blank time
                    // pattern that the history search never matches.
                    if (recived_dr_type == 'F')
                    {

                        tmphist.play_draw = Get_HDR_Time(hrd.dr_time);
                    }
                    else
                    {
                        tmphist.play_draw = "  :  :  ";
                    }
                    tmphist.trans_id = detllst.srv_trno.ToString();
                    Globals.b_date tempac = ByteArrayToStructure<Globals.b_date>((hdr.date));
                    // Day, month and year are joined without zero padding, so day 5 of month 3
                    // starts with "5/3/".
                    tmphist.date = tempac.day.ToString() + "/" + tempac.month.ToString() + "/" + tempac.year.ToString();
                    // A reused row keeps its original opening balance. Only a new row opens with
                    // the balance from before this bet.
                    if (prvIndex == -1)
                    {
                        tmphist.open_bal = preUserMoney.ToString();
                    }
                    // For these games nooftupple is the number of lines on the ticket. For C, P
                    // and E it stays the kind count set in the loop.
                    if (lttype.Contains("R") || lttype.Contains("K") || lttype.Contains("D") || lttype.Contains("T") || lttype.Contains("N") || lttype.Contains("I") || lttype.Contains("M") || lttype.Contains('O') || lttype.Contains('B'))
                    {
                        tmphist.nooftupple = hrd.sale_ndetl;
                    }
                    // temptotaldigit keeps the raw quantity sum for the "Total Selected Spots"
                    // line, before tcnt is converted to points.
                    int temptotaldigit = tcnt;
                    // Multiplies the quantity sum by the game's rate and truncates through the int
                    // cast. With a rate of 1.5, a sum of 7 gives 10 points.
                    if (lttype.Contains("R"))
                    {
                        tcnt = (int)(tcnt * Globals.RouletteMrp);
                    }
                    else if (lttype.Contains("C"))
                    {
                        tcnt = (int)(tcnt * Globals.TripleMrp);
                    }
                    else if (lttype.Contains("K"))
                    {
                        tcnt = (int)(tcnt * Globals.KenoMrp);
                    }
                    else if (lttype.Contains("D"))
                    {
                        tcnt = (int)(tcnt * Globals.DerbyMrp);
                    }
                    else if (lttype.Contains("T"))
                    {
                        tcnt = (int)(tcnt * Globals.BaccaratMrp);
                    }
                    else if (lttype.Contains("N"))
                    {
                        tcnt = (int)(tcnt * Globals.ABMrp);
                    }
                    else if (lttype.Contains("I"))
                    {
                        tcnt = (int)(tcnt * Globals.TDMrp);
                    }
                    else if (lttype.Contains("M"))
                    {
                        tcnt = (int)(tcnt * Globals.MatkaMrp);
                    }
                    else if (lttype.Contains('O') || lttype.Contains('B'))
                    {
                        tcnt = (int)(tcnt * Globals.SingleMrp);
                    }
                    else if (lttype.Contains('P'))
                    {
                        tcnt = (int)(tcnt * Globals.TripleMrp);
                    }
                    else if (lttype.Contains('E'))
                    {
                        tcnt = (int)(tcnt * Globals.DoubleMrp);
                    }
                    else if (lttype.Contains('4'))
                    {
                        TempSkillCommission = Globals.Skill_Pick3_per;
                        tcnt = (int)(tcnt * Globals.Pick3Mrp);
                    }
                    else if (lttype.Contains('X'))
                    {
                        // Only the scratch branch assigns Globals.TotalBet, which is added to
                        // grandbet after all tickets are processed.
                        tcnt = (int)(tcnt * Globals.scratchMrp);
                        Globals.TotalBet = tcnt;
                    }
                    else if (lttype.Contains('J'))
                    {
                        TempSkillCommission = Globals.Skill_Joker_per;
                        tcnt = (int)(tcnt * Globals.JokerMrp);
                    }
                    else if (lttype.Contains('A'))
                    {
                        TempSkillCommission = Globals.Skill_Dot_per;
                        tcnt = (int)(tcnt * Globals.DOTMrp);
                    }
                    else
                    if (lttype.Contains('G'))
                    {
                        TempSkillCommission = Globals.Skill_S_per;
                        tcnt = (int)(tcnt * Globals.DoubleDigitMrp);
                    }
                    else if (lttype.Contains('F'))
                    {
                        TempSkillCommission = Globals.Skill_4D_per;
                        // The four-digit rate is stored scaled by 100, so a rate of 150 multiplies
                        // by 1.5.
                        tcnt = (int)(tcnt * (Globals.FOUR_DIGIT_MRPRATE / 100f));
                    }
                    {
                        // The summary lines are appended for every game type. The prize-pool and
                        // service-point helpers receive the points total and the commission chosen
                        // above.
                        htk_ip.Append("Total Selected Spots :  " + temptotaldigit + "--");
                        htk_ip.Append("Prize Pool Contribution :  "+ Globals.GetPrizePoolContribution(tcnt, TempSkillCommission).ToString("0.00") + "--");
                        htk_ip.Append("Game Service Points :  " + Globals.GetGameServicePoint(tcnt, TempSkillCommission).ToString("0.00") + "--");
                        htk_ip.Append("Total Points :  " + tcnt + "--");
                        htk_ip.Append("Style-MYRIADPROCOND.OTF-10-1-1-1--");
                    }

                    tmphist.total_bet = tcnt.ToString();
                    tmphist.total_win = "0";
                    // Closing balance is opening balance minus total bet plus win, credit/debit
                    // and rolling commission. An opening balance of 1000 and a bet of 50 with
                    // everything else zero gives 950.
                    tmphist.close_bal = Globals.get2Decimal((Convert.ToDouble(tmphist.open_bal) - float.Parse(tmphist.total_bet) + float.Parse(tmphist.total_win) + Convert.ToDouble(tmphist.bal_cr_dr) + Convert.ToDouble(tmphist.rolling_com))).ToString();
                    // "-1" marks the draw result as not yet known.
                    tmphist.result = "-1";
                    // History is written only on the first send, so a reprint never adds a second
                    // row.
                    if (ResultData.send_count == 1)
                    {
                        if (prvIndex == -1)
                        {
                            Globals.listHistory.Add(tmphist);
                        }
                        else
                        {
                            // RemoveAt followed by Insert at the same index keeps the updated row
                            // in its original position.
                            Globals.listHistory.RemoveAt(prvIndex);
                            Globals.listHistory.Insert(prvIndex, tmphist);
                        }
                    }



                    // Printing happens only when TempCh is 'R'.
                    if (Globals.TempCh == 'R')
                    {
                        // tic always holds at least the header lines, so in practice the send
                        // count decides: below 3 prints, 3 or more shows the no-more-prints
                        // message.
                        if (tic.Count > 0 && ResultData.send_count < 3)
                        {
                            Globals.RAWDATA+= "call print \n";
                            CallPrintExe(str_barcode, htk_ip, false);
                        }
                        else
                        {
                            MessageBox.Show("Already Duplicate Ticket Is Printed !! Now No More Print For Last Ticket");
                        }
                    }

                }
                // On the first send, the server's transaction amount becomes tran_bal, and the
                // user's money is MaxDebitBalance minus that amount. For example, 5000 minus 1200
                // gives 3800.
                if (ResultData.send_count == 1)
                {
                    Globals.tran_bal = Globals.get2Decimal(hdr.tranamt);
                    Globals.UserMoney = Globals.get2Decimal(Globals.MaxDebitBalance - Globals.tran_bal);
                    MonoBehaviour.print("Globals.UserMoney     " + Globals.UserMoney + "    Globals.tran_bal " + Globals.tran_bal + "Globals.MaxDebitBalance "+ Globals.MaxDebitBalance);
                }
                Globals.grandbet += Globals.TotalBet;

                // The betting UI is cleared after the first send only; later sends leave the
                // current selections in place.
                if (ResultData.send_count < 2)
                {
                    // Dispatches on the selected game's type byte from GameList, not on lttype
                    // from the menu lookup. Games without a case are left unchanged.
                    switch (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0])
                    {
                        case 'K':
                            TableScript.ClearCart();
                            break;
                        case 'T':
                            BaccaratMainScript.mainScript.Reset();
                            break;
                        case 'N':
                            ABMainScript.mainScriptObj.Clear();
                            break;
                        case 'R':
                            RouletteMainScript.m_roulMainScript.Reset();
                            break;

                        case 'C':
                            TripleMainScript.mainScript.ClearBets();
                            break;
                        case 'P':
                            TrippleJPMainScript.mainScript.ClearBets();
                            break;
                        case 'I':
                            ThreeDiceMainScript.mainScript.ClearButtonOnclickHandler();
                            break;
                        case 'F':
                            // Managers that may not exist in the active scene are null-checked.
                            // The other cases call their static instance directly.
                            if (GameManager4D.objgameManager4D != null)
                            {
                                GameManager4D.objgameManager4D.Clear();
                            }
                            if (TableLottery.instance != null)
                            {
                                TableLottery.instance.clearData();
                            }
                            break;
                        case '4':
                            if (FB_GameManager.obj_fb_gamemanager != null)
                            {
                                FB_GameManager.obj_fb_gamemanager.ResetData();
                            }
                            if (GameController._objController != null)
                            {
                                Globals.ControllerReset();
                            }
                            break;
                        case 'E':
                            DoubleMainSCript.objDoubleMainSCript.ClearBets();
                            break;
                        case 'M':
                            MatkaMainScript.mainScript.ClearBets();
                            break;
                        case 'B':
                            STMainScript.mainScript.ClearBets();
                            break;
                        case 'O':
                            SingleJPMainScript.mainScript.ClearBets();
                            break;
                        case 'G':
                            if (DDGameManager.instance != null)
                                DDGameManager.instance.OnClickedDDClear();

                            if (GameController._objController != null)
                            {
                                Globals.ControllerReset();
                            }
                            break;
                        case 'J':
                            if (GAME_PARENT.CLEAR_DATA != null)
                                GAME_PARENT.CLEAR_DATA?.Invoke();

                            if (GameController._objController != null)
                            {
                                Globals.ControllerReset();
                            }
                            break;
                    }
                }
            }
            else
            {
                // Some lines were rejected. Interaction is re-enabled, the bet UI is cleared the
                // same way as on success, and auto-spin is stopped below. ecount rises again, so
                // it stays nonzero for the message checks at the end.
                Globals.boolInteractable = true;
                Globals.ecount++;
                MonoBehaviour.print("timeout");
                switch (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0])
                {
                    case 'K':
                        TableScript.ClearCart();
                        break;
                    case 'T':
                        BaccaratMainScript.mainScript.Reset();
                        break;
                    case 'N':
                        ABMainScript.mainScriptObj.Clear();
                        break;
                    case 'R':
                        RouletteMainScript.m_roulMainScript.Reset();
                        break;
                    case 'C':
                        TripleMainScript.mainScript.ClearBets();
                        break;
                    case 'P':
                        TrippleJPMainScript.mainScript.ClearBets();
                        break;
                    case 'F':
                        if (GameManager4D.objgameManager4D != null)
                        {
                            GameManager4D.objgameManager4D.Clear();
                        }
                        if (TableLottery.instance != null)
                        {
                            TableLottery.instance.clearData();
                        }
                        break;
                    case '4':
                        if (FB_GameManager.obj_fb_gamemanager != null)
                        {
                            FB_GameManager.obj_fb_gamemanager.ResetData();
                        }
                        if (GameController._objController != null)
                        {
                            Globals.ControllerReset();
                        }
                        break;
                    case 'E':
                        DoubleMainSCript.objDoubleMainSCript.ClearBets();
                        break;
                    case 'I':
                        ThreeDiceMainScript.mainScript.ClearButtonOnclickHandler();
                        break;
                    case 'M':
                        MatkaMainScript.mainScript.ClearBets();
                        break;
                    case 'B':
                        STMainScript.mainScript.ClearBets();
                        break;
                    case 'O':
                        SingleJPMainScript.mainScript.ClearBets();
                        break;
                    case 'G':
                        if (DDGameManager.instance != null)
                            DDGameManager.instance.OnClickedDDClear();

                        if (GameController._objController != null)
                        {
                            Globals.ControllerReset();
                        }
                        break;
                    case 'J':
                        if (GAME_PARENT.CLEAR_DATA != null)
                            GAME_PARENT.CLEAR_DATA?.Invoke();

                        if (GameController._objController != null)
                        {
                            Globals.ControllerReset();
                        }
                        break;
                }

                // Clearing the flag stops the auto-spin controller from submitting again after a
                // rejection.
                if (AutoSpinControler.thisObj != null)
                {
                    AutoSpinControler.thisObj.flag = false;
                }
            }
        }
        else
        {
            // Zero means no transaction and no error code, so nothing is shown or reset.
            if (ResultData.srv_trno == 0)
                return;

            // A negative transaction number is an error code; its text is kept in Server_Error and
            // shown to the user.
            Globals.Server_Error = get_sale_error(ResultData.srv_trno);

            if (Globals.isMobile)
            {
                MessageBox.Show(Globals.Server_Error);
            }
            else
            {
                MessageBox.Show(Globals.Server_Error);
            }
            Debug.Log(ResultData.srv_trno);
            Globals.boolInteractable = true;
            // Raising ecount keeps the error count consistent with the rejection path, although
            // this path returns before the code that reads it.
            Globals.ecount++;
            switch (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0])
            {
                case 'K':
                    TableScript.ClearCart();
                    break;
                case 'T':
                    BaccaratMainScript.mainScript.Reset();
                    break;
                case 'N':
                    ABMainScript.mainScriptObj.Clear();
                    break;
                case 'R':
                    RouletteMainScript.m_roulMainScript.Reset();
                    break;
                case 'C':
                    TripleMainScript.mainScript.ClearBets();
                    break;
                case 'P':
                    TrippleJPMainScript.mainScript.ClearBets();
                    break;
                case 'I':
                    ThreeDiceMainScript.mainScript.ClearButtonOnclickHandler();
                    break;
                case 'E':
                    DoubleMainSCript.objDoubleMainSCript.ClearBets();
                    break;
                case 'M':
                    MatkaMainScript.mainScript.ClearBets();
                    break;
                case 'B':
                    STMainScript.mainScript.ClearBets();
                    break;
                case 'O':
                    SingleJPMainScript.mainScript.ClearBets();
                    break;
                // Unlike the other two clear switches, the F case here does not clear
                // TableLottery.
                case 'F':
                    if (GameManager4D.objgameManager4D != null)
                    {
                        GameManager4D.objgameManager4D.Clear();
                    }
                    break;
                case '4':
                    if (FB_GameManager.obj_fb_gamemanager != null)
                    {
                        FB_GameManager.obj_fb_gamemanager.ResetData();
                    }
                    if (GameController._objController != null)
                    {
                        Globals.ControllerReset();
                    }
                    break;
                case 'G':
                    if (DDGameManager.instance != null)
                        DDGameManager.instance.OnClickedDDClear();

                    if (GameController._objController != null)
                    {
                        Globals.ControllerReset();
                    }
                    break;
                case 'J':
                    if (GAME_PARENT.CLEAR_DATA != null)
                        GAME_PARENT.CLEAR_DATA?.Invoke();

                    if (GameController._objController != null)
                    {
                        Globals.ControllerReset();
                    }
                    break;

                // These game types have no bet state to clear on an error.
                case 'D':
                    break;
                case 'H':
                    break;
                case 'L':
                    break;
                case 'Q':
                    break;
                case 'S':
                    break;

            }
            // Interaction is set back to false just before returning, overriding the true set
            // above.
            Globals.boolInteractable = false;
            // Returning here means the reporting section below runs only when srv_trno was
            // positive.
            return;
        }


        // User type 0 records roulette sales through the KRDB component; other games are not
        // recorded here for this user type.
        if (Globals.UserType == 0)
        {
            if (lttype.Contains("R"))
            {
                transform.GetComponent<KRDB>().Get_Sale();
            }
        }

        // User type 1 passes the whole raw reply and the selected game's type byte to
        // WriteSaleResult.
        if (Globals.UserType == 1)
        {
            WriteSaleResult(GameResultBuffer, Globals.GameList[Globals.CurrentGameNumber].lt_type[0]);
        }



        // Shows Server_Error once, on the first send, when drtype contains F or T, or contains O
        // while lines were rejected. drtype is a class field that this method does not set.
        if (lttype.Contains("R"))
        {
            // Roulette tests only the first drtype character, while the other games test with
            // Contains anywhere in the string.
            if (drtype[0] == 'F' || drtype[0] == 'T' || (Globals.ecount != 0 && drtype[0] == 'O'))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }

            if (ResultData.srv_trno < 0)
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('C'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('P'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('E'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('F') && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "FOUR_DIGIT" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "FOUR_DIGIT_Screen3")
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('F') && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "FOUR_DIGIT_S3")
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('F') && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "HEATSKILL4D")
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('A') && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "SPOTDOT")
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('4'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('G'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('J'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains("K"))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains("D"))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains("T"))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains("N"))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains("I"))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains("M"))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('O') || lttype.Contains('B'))
        {
            if (drtype.Contains("F") || drtype.Contains("T") || (Globals.ecount != 0 && drtype.Contains("O")))
            {
                if (ResultData.send_count == 1)
                    MessageBox.ShowTransactionMsg(Globals.Server_Error);
            }
        }
        else if (lttype.Contains('X'))
        {
            // For scratch, the message depends only on drtype containing F, with no send-count
            // check.
            if (drtype.Contains("F"))
                MessageBox.ShowTransactionMsg(Globals.Server_Error);

            // With no rejections and auto-scratch looping, the next scratch is started as a
            // coroutine. Otherwise the scratch bets are cleared.
            if (Globals.ecount == 0 && AutoSpinControler.thisObj.loop)
            {                
          Scratch.obj.StartCoroutine(Scratch.obj.DoAutoScratch());
            }
            else
            {
                ScratchMainScript.mainScript.ClearBets();
            }

            // Shows the transaction number of the last detail parsed and restarts the broadcast
            // receiver.
            ScratchMainScript.mainScript.SetTranText(detllst.srv_trno);
            Globals.RestartBroadcastReseiver(true);
        }
        // detllst is the last detail read: from the second pass when every line was accepted,
        // otherwise from the first pass. A TIME_MISMATCH code forces the application to quit and
        // skips the final reset.
        if (detllst.qty == TIME_MISMATCH)
        {
            StartCoroutine(ApplicationQuitForce());
            return;
        }

        // Runs only when the forced quit above did not return first.
        Spot3GameManger.IsResetSpot3SeriesDB = false;
    }
}
