/*
 * Builds one sale request for the selected game and sends it. Submit_Data fills a byte buffer in
 * this order: a sale_header, then one or more sale_details1 draw records, each followed by its bet
 * records. A bet record is either a sale_details2 pattern entry, a sale_details3 count with
 * sale_details4 numbers, or a single sale_details5 entry. Every struct goes through
 * StructureToByteArray and is copied in at the running index cc. The bets read depend on the
 * letters in the game's lt_type and, for several games, on the active scene name; amounts come
 * from each game's static tables, singleton managers or UI components. Counts known only after the
 * bets are walked are patched back in place: each draw record's ndetl through the saved offset w1,
 * and the header's ndetl for lt_types containing 'F' or '4'. The finished buffer is passed to
 * WriteData with SER_SALE. Early returns of false send nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Net.Sockets;
using Drarolia;
using UnityEngine.UI;
using System.Text;
using TMPro;
using System.Linq;
using UnityEngine.SceneManagement;
using Drarolia.DutchDerby;
public partial class Client : MonoBehaviour
{
    /// <summary>
    /// Serializes every bet the active game holds into one sale packet and passes it to WriteData.
    /// obj is read through GetComponent only by branches whose bets live on UI components:
    /// roulette, the 'C' and 'P' triple games, baccarat, Andar Bahar, three dice, Matka, and the
    /// 'O' and 'B' single games. The other branches read static tables or singleton managers.
    /// Returns false, with a message or Globals.Server_Error set and nothing sent, when the draw
    /// time is over, no bet detail was produced, more than 1000 combinations were counted or the
    /// buffer fills. Otherwise it returns true after the write call.
    /// </summary>
    public bool Submit_Data(GameObject obj)
    {
        // blockresult is a class field, so it is reset here on every call, including calls that
        // later return false.
        blockresult = false;
        int player_limit = (int)Globals.UserMoney;
        // Declare the DataToWrite byte array to hold the data to be sent to the server
        byte[] DataToWrite = new byte[BUFFSIZE1];
        int m, n;
        int cc = 0;// index of DataToWrite byte array 
        // w1 marks where the latest draw record begins. After that record's bets are appended, it
        // is serialized again with its final ndetl count and copied over the same bytes, without
        // moving cc.
        int w1 = 0;// hold index value of sales_details1 packet in DataToWrite array 
        sale_details1 DrawItem;
        sale_details2 UJITem;
        sale_details3 RJITem;
        sale_details4 BetItem;
        sale_details5 boxBetItem;
        // One instance of each record struct is reused for every record of its kind. Fields are
        // overwritten before each StructureToByteArray call, and any field a branch does not set
        // keeps the previous record's value. For example, DrawItem.lt_code stays at the last
        // series' code when a GameseriesDB lookup finds no matching key.
        DrawItem = new sale_details1();
        UJITem = new sale_details2();
        RJITem = new sale_details3();
        BetItem = new sale_details4();
        boxBetItem = new sale_details5();

        // The header is serialized to offset 0 once, with a provisional ndetl. For lt_types
        // containing 'F' or '4' it is written again after the loop, once the number of draw
        // records actually emitted is known.
        sale_header sh = new sale_header();
        // Six-byte draw time, read only when drtype starts with 'F' and no advance draws are
        // selected. In that case the block below either fills it from Globals.DrawTimeArray or
        // returns false, so its initial zero bytes are never sent.
        byte[] dr_time = new byte[6];

        // Copies Globals.machine into the header's oletid. Both serializations of the header below
        // carry this value.
        sh.oletid = Globals.machine;
        DateTime drawDate;

        // Chooses the date sent in the header. With no next-day advance draws selected it is
        // Globals.timeLastDraw. Otherwise it is the server's current time plus one day, so every
        // next-day selection carries tomorrow's date. AddDays rolls over month and year as needed.
        if (Globals.NextDaySelectedAdvanceDraw.Count <= 0)
        {
            drawDate = Globals.timeLastDraw;
        }
        else
        {
            drawDate = Globals.GetServerTime();
            drawDate = drawDate.AddDays(1);
        }
        print(drawDate.ToString()+" ---------------");
        Globals.b_date xdate = new Globals.b_date();



        // Only the calendar date is kept; the time of day in drawDate is dropped. Day and month
        // always fit in a byte (at most 31 and 12), and the year is stored as a 16-bit short
        // inside Globals.b_date.
        xdate.day = System.Convert.ToByte(drawDate.Date.Day);
        xdate.month = System.Convert.ToByte(drawDate.Date.Month);
        xdate.year = (short)(drawDate.Date.Year);
        // The date enters the header as the raw serialized bytes of the b_date struct, not as
        // text.
        sh.date = StructureToByteArray(xdate);
        sh.isavail = 0;
        sh.istimer = 0;
        // Default of one draw record, which is what immediate play sends. It changes only for
        // advance play with selected times, or is restarted at 0 for lt_types containing 'F' or
        // '4'.
        sh.ndetl = 1;
        // Counts bet records for the 1000-combination limit checked after the loop. It is
        // incremented only by the Pick-3, Spot3, Joker, SJoker, HEATSKILL4D and four-digit
        // branches, so other games never reach that limit.
        int totalbet = 0;
        // Checking the draw type
        //**draw type value - F -Future play. When submitting an Advance Play include the time in the Selected_Advance_play struct and send it.  

        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        // drtype is the text of the game's dr_type, and a leading 'F' selects advance play.
        // Advance play needs either a list of selected times or a current draw time that has not
        // yet passed. The char and the byte cast are both promoted to int, so this is an ordinary
        // character comparison.
        if (drtype[0] == (byte)'F')
        {
            // Checking the list
            if (Globals.SelectedAdvanceDraw.Count != 0)
            {
                // Sorting fixes the order in which selected times become draw records, because
                // later passes index SelectedAdvanceDraw by their loop counter. The list's Count
                // becomes the header's draw-record count. For example, three selected times give
                // ndetl 3 and three inner passes for games whose lt_type has neither 'F' nor '4'.
                Globals.SelectedAdvanceDraw.Sort(); // sorting
                sh.ndetl = (short)(Globals.SelectedAdvanceDraw.Count);
            }
            // lottery type X or time is before last draw time
            else if (System.Text.Encoding.ASCII.GetChars(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0] == 'X' || Globals.timeLastDraw.CompareTo(Globals.GetServerTime()) > 0)
            {
                // With no times selected, the six bytes of the current draw are copied from row
                // Globals.curDrawIndex of DrawTimeArray. This is allowed for lt_type 'X' at any
                // moment, and for other games only while timeLastDraw still lies after the server
                // time.
                for (int i = 0; i < 6; i++)
                {
                    dr_time[i] = Globals.DrawTimeArray[Globals.curDrawIndex, i];
                }
            }
            else
            {
                // Advance play whose current draw time has passed: the user is told, and the
                // method returns before any byte is sent.
                MessageBox.Show("Draw Time Over, Request Can't be send . . .");
                return false;
            }
        }

        // calling strucutre into bytearray method
        byte[] tmp = StructureToByteArray(sh);
        // Copies the header to the start of the buffer; cc then points just past it, where the
        // first draw record goes.
        for (m = 0; m < tmp.Length; m++)
        {
            DataToWrite[cc] = tmp[m];
            cc++;
        }
        // Number of series passes for lt_types containing 'F' or '4'. It stays 0 for other games,
        // which loop sh.ndetl times instead.
        int fp_ap_loopCount = 0;
        // lttype is decoded as ASCII and tested with Contains, so a type code holding several
        // letters can satisfy more than one test. The first matching branch in the chain below
        // wins.
        lttype = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        if (lttype.Contains('F'))
        {
            // For 'F' games the header count restarts at 0 and rises only when a series actually
            // produces a draw record. The header already copied to offset 0 keeps the old count
            // until the rewrite after the loop. Ten passes are made, with LoopCount 0-9 used as
            // the series index.
            sh.ndetl = 0;
            fp_ap_loopCount = 10;

        }

        if (lttype.Contains('4'))
        {
            // Same restart for '4' games, with one pass per entry of Globals.PIC3LIST. When
            // lt_type holds both 'F' and '4', this assignment runs last, so PIC3LIST.Count decides
            // the pass count.
            sh.ndetl = 0;
            fp_ap_loopCount = Globals.PIC3LIST.Count;
        }
            // Outer passes over advance draws. 'F' and '4' lt_types get one pass per selected
            // advance time, or a single pass when none is selected (using the current dr_time or
            // blanks). Every other game gets exactly one outer pass and repeats draws through the
            // inner loop instead. all_draw_count selects the draw time in the series-based
            // branches.
            for (int all_draw_count = 0; all_draw_count < (lttype.Contains('F') || lttype.Contains('4') ? (Globals.SelectedAdvanceDraw.Count > 0 ? Globals.SelectedAdvanceDraw.Count : 1) : 1); all_draw_count++)
        {
            // Inner passes: fp_ap_loopCount series passes for 'F' and '4' games, or sh.ndetl draw
            // passes for the rest. That is one for immediate play, or the number of sorted advance
            // times.
            for (int LoopCount = 0; LoopCount < (lttype.Contains('F') || lttype.Contains('4')? fp_ap_loopCount : sh.ndetl); LoopCount++)
            {
                // Games without 'F' or '4' write their draw record up front on every pass, with
                // ndetl 0. The bets that follow are counted into DrawItem.ndetl, and the record is
                // rewritten at w1 at the end of the pass. With three advance times and two bets,
                // the buffer holds three draw records, each followed by the same two bet records.
                if (!lttype.Contains('F') && !lttype.Contains('4'))
                {
                    // Here the draw record always carries the code of the currently selected game;
                    // the series-based branches below look up a code per series instead.
                    DrawItem.lt_code = Globals.GameList[Globals.CurrentGameNumber].lt_code;
                    print(" lottery ---- " + System.Text.Encoding.ASCII.GetString(DrawItem.lt_code));
                    if (drtype[0] == 'F')
                    {
                        if (Globals.SelectedAdvanceDraw.Count > 0)
                        {
                            // Sorted advance time number LoopCount goes into this pass with its
                            // colons removed, so "10:30" is sent as the ASCII bytes of "1030".
                            string time = Globals.SelectedAdvanceDraw[LoopCount].Replace(":", "");
                            DrawItem.dr_time = Encoding.ASCII.GetBytes(time);
                        }
                        else
                        {
                            // No times selected: the current draw's time, copied from
                            // DrawTimeArray before the loop.
                            DrawItem.dr_time = dr_time;
                        }
                    }
                    else
                    {
                        // Immediate play sends six ASCII spaces in place of a draw time.
                        DrawItem.dr_time = Enumerable.Repeat((byte)' ', 6).ToArray();
                    }
                    // Reset for each draw record; every counted bet record appended below
                    // increments it.
                    DrawItem.ndetl = 0;
                    w1 = cc; // sales_details 1 item starts
                    // Serialized now with ndetl 0 so that the bets land after it; the same bytes
                    // are overwritten at w1 after the pass with the real count.
                    tmp = StructureToByteArray(DrawItem);
                    for (m = 0; m < tmp.Length; m++)
                    {
                        DataToWrite[cc] = tmp[m];
                        cc++;
                    }
                }
                // RouletteMainScript - new system hv to send the bets to server , we are using singleBet button , dozenButton , doublestreetbetbutton etc and making bets based on 1 + 1 + 1 + 1 + 1 = 5 bets 
                // if for each spin user have to spin the bet to server then 1 + 5 * no_spin 
                if (lttype.Contains("R"))
                {
                    // Roulette bets are first gathered per bet button into strings of the form
                    // "count~quantity~numbers ". Each button's total then becomes one counted
                    // record. n equals the button count, so each button is visited once.
                    n = Globals.NumberOfButtons;
                    // One slot per bet button; every slot is filled in the loop below before any
                    // slot is read.
                    string[] tmp_int = new string[Globals.NumberOfButtons];
                    string[] tmp_bets = null;
                    string tmp_bet_digits = "";
                    for (m = 0; m < n; m++)
                    {
                        if (m < Globals.NumberOfButtons)
                        {
                            // tupple is the number of table numbers the button covers, and
                            // gameObjectArray holds those numbers. Each number is passed through
                            // Globals.ConvertToString with width 4, trimmed, and followed by a
                            // space.
                            int totalcount = obj.GetComponent<RouletteMainScript>().BetButtonsChilds[m].GetComponent<ButtonMouseEvent>().tupple; 	//size  = size of elements selected in one chipbutton 
                            for (int i = 0; i < totalcount; i++)
                            {
                                // The first number starts a new string so nothing from the
                                // previous button carries over; later numbers are appended. If the
                                // converted numbers are 5 and 8, the result is "5 8 " with a
                                // trailing space.
                                if (i == 0)
                                {
                                    tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().BetButtonsChilds[m].GetComponent<ButtonMouseEvent>().gameObjectArray[i]), 4).Trim();
                                }
                                else
                                {
                                    tmp_bet_digits += Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().BetButtonsChilds[m].GetComponent<ButtonMouseEvent>().gameObjectArray[i]), 4).Trim();
                                }
                                tmp_bet_digits += " ";
                            }// for loop ends here 
                            int tmp_bet_qty;
                            // Buttons without a chip get quantity 0. They are still stored, but
                            // skipped when records are written.
                            if (obj.GetComponent<RouletteMainScript>().BetButtonsChilds[m].GetComponent<ButtonMouseEvent>().CurrentBet != 0)
                            {
                                tmp_bet_qty = obj.GetComponent<RouletteMainScript>().BetButtonsChilds[m].GetComponent<ButtonMouseEvent>().CurrentBet;
                            }
                            else
                            {
                                tmp_bet_qty = 0;
                            }
                            // For example, a button with tupple 2 over numbers 5 and 8 holding a
                            // bet of 10 is stored as "2~10~5 8 ". The three '~' parts are read
                            // back by index 0, 1 and 2 when records are emitted.
                            string temp_tuple_qytBetDigits = totalcount.ToString() + "~" + tmp_bet_qty.ToString() + "~" + tmp_bet_digits;
                            tmp_int[m] = temp_tuple_qytBetDigits;
                        }
                        // chips that spread their bet over several table positions
                        else if (m < Globals.NumberOfButtons + 37)
                        {
                            int chip4_array_length = 5;
                            int chip4_index = m - Globals.NumberOfButtons;
                            if (obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(chip4_index).GetComponent<ButtonMouseEvent>().CurrentBet != 0)
                            {
                                int tmp_bet_sum = Convert.ToByte(obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(chip4_index).GetComponent<ButtonMouseEvent>().tupple);
                                int tmp_bet_qty = obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(chip4_index).GetComponent<ButtonMouseEvent>().CurrentBet / chip4_array_length;
                                for (int j = 0; j < chip4_array_length; j++)
                                {
                                    tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(chip4_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j]), 4).Trim() + " ";
                                    for (int i = 0; i < Globals.NumberOfButtons; i++)
                                    {
                                        if (tmp_int[i].Split('~')[2].Equals(tmp_bet_digits))
                                        {
                                            tmp_int[i] = tmp_bet_sum + "~" + (Convert.ToInt32(tmp_int[i].Split('~')[1]) + tmp_bet_qty) + "~" + tmp_bet_digits;
                                            break;
                                        }
                                    }
                                }
                            }
                        } // chip 4 ending
                        else if (m < Globals.NumberOfButtons + 38)// chip play of 6 
                        {
                            int play6_array_length = 6;
                            int play6_index = m - Globals.NumberOfButtons;
                            if (obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play6_index).GetComponent<ButtonMouseEvent>().CurrentBet != 0)
                            {
                                int tmp_bet_sum = 2;
                                int tmp_bet_qty = obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play6_index).GetComponent<ButtonMouseEvent>().CurrentBet / play6_array_length;

                                for (int j = 0; j < play6_array_length; j++)
                                {
                                    tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play6_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2]), 4).Trim() + " "
                                        + Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play6_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2 + 1]), 4).Trim() + " ";
                                    for (int i = 0; i < Globals.NumberOfButtons; i++)
                                    {
                                        if (tmp_int[i].Split('~')[2].Equals(tmp_bet_digits))
                                        {
                                            tmp_int[i] = tmp_bet_sum + "~" + (Convert.ToInt32(tmp_int[i].Split('~')[1]) + tmp_bet_qty) + "~" + tmp_bet_digits;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (m < Globals.NumberOfButtons + 39)// horse bet chip
                        {
                            int play5_array_lentgh = 5;
                            int play5_index = m - Globals.NumberOfButtons;
                            if (obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play5_index).GetComponent<ButtonMouseEvent>().CurrentBet != 0)
                            {
                                int tmp_bet_sum = 2;
                                int tmp_bet_qty = obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play5_index).GetComponent<ButtonMouseEvent>().CurrentBet / play5_array_lentgh;

                                for (int j = 0; j < play5_array_lentgh; j++)
                                {
                                    if (j == 4)
                                    {
                                        tmp_bet_sum = 1;
                                        tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play5_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2]), 4).Trim() + " ";
                                    }
                                    else
                                    {
                                        tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play5_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2]), 4).Trim() + " "
                                        + Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play5_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2 + 1]), 4).Trim() + " ";
                                    }
                                    for (int i = 0; i < Globals.NumberOfButtons; i++)
                                    {
                                        if (tmp_int[i].Split('~')[2].Equals(tmp_bet_digits))
                                        {
                                            tmp_int[i] = tmp_bet_sum + "~" + (Convert.ToInt32(tmp_int[i].Split('~')[1]) + tmp_bet_qty) + "~" + tmp_bet_digits;
                                            break;
                                        }

                                    }
                                } // forloop 
                            }
                        } // horse bet chip ending
                        else if (m < Globals.NumberOfButtons + 40)// chip 3
                        {
                            int tmp_bet_sum = 0;
                            int play9_array_length = 7;
                            int play9_index = m - Globals.NumberOfButtons;
                            int index = 0;
                            if (obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play9_index).GetComponent<ButtonMouseEvent>().CurrentBet != 0)
                            {
                                int tmp_bet_unit = obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play9_index).GetComponent<ButtonMouseEvent>().CurrentBet / 9;
                                int tmp_bet_qty;
                                for (int j = 0; j < play9_array_length; j++)
                                {
                                    if (j == 0)
                                    {
                                        tmp_bet_sum = 3;
                                        tmp_bet_digits = "";
                                        for (int k = 0; k < tmp_bet_sum; k++)
                                        {
                                            tmp_bet_digits += Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play9_index).GetComponent<ButtonMouseEvent>().gameObjectArray[index++]), 4).Trim() + " ";
                                        }
                                        tmp_bet_qty = tmp_bet_unit * 2;
                                    }
                                    else if (j == 5)
                                    {
                                        tmp_bet_sum = 4;
                                        tmp_bet_digits = "";
                                        for (int k = 0; k < tmp_bet_sum; k++)
                                        {
                                            tmp_bet_digits += Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play9_index).GetComponent<ButtonMouseEvent>().gameObjectArray[index++]), 4).Trim() + " ";
                                        }
                                        tmp_bet_qty = tmp_bet_unit * 2;
                                    }
                                    else
                                    {
                                        tmp_bet_sum = 2;
                                        tmp_bet_digits = "";
                                        for (int k = 0; k < tmp_bet_sum; k++)
                                        {
                                            tmp_bet_digits += Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(play9_index).GetComponent<ButtonMouseEvent>().gameObjectArray[index++]), 4).Trim() + " ";
                                        }
                                        tmp_bet_qty = tmp_bet_unit;
                                    }
                                    for (int i = 0; i < Globals.NumberOfButtons; i++)
                                    {
                                        if (tmp_int[i].Split('~')[2].Equals(tmp_bet_digits))
                                        {
                                            tmp_int[i] = tmp_bet_sum + "~" + (Convert.ToInt32(tmp_int[i].Split('~')[1]) + tmp_bet_qty) + "~" + tmp_bet_digits;
                                            break;
                                        }
                                    }
                                }// for loop of 7
                            }
                        } // chip 3 ending
                        else if (m < Globals.NumberOfButtons + 41)//double chip
                        {
                            int deouble_chip_array_length = 4;
                            int double_chip_index = m - Globals.NumberOfButtons;
                            if (obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(double_chip_index).GetComponent<ButtonMouseEvent>().CurrentBet != 0)
                            {
                                int tmp_bet_sum = 2;
                                int tmp_bet_qty = obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(double_chip_index).GetComponent<ButtonMouseEvent>().CurrentBet / 4;
                                for (int j = 0; j < deouble_chip_array_length; j++)
                                {
                                    if (j == 3)
                                    {
                                        tmp_bet_sum = 1;
                                        tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(double_chip_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2]), 4).Trim() + " ";
                                    }
                                    else
                                    {
                                        tmp_bet_digits = Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(double_chip_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2]), 4).Trim() + " "
                                        + Globals.ConvertToString(((short)obj.GetComponent<RouletteMainScript>().m_betsTierschild.transform.GetChild(double_chip_index).GetComponent<ButtonMouseEvent>().gameObjectArray[j * 2 + 1]), 4).Trim() + " ";
                                    }
                                    for (int i = 0; i < Globals.NumberOfButtons; i++)
                                    {
                                        if (tmp_int[i].Split('~')[2].Equals(tmp_bet_digits))
                                        {
                                            tmp_int[i] = tmp_bet_sum + "~" + (Convert.ToInt32(tmp_int[i].Split('~')[1]) + tmp_bet_qty) + "~" + tmp_bet_digits;
                                            break;
                                        }

                                    }
                                } // forloop 
                            }
                        } // double chip ending 

                    } // m loop
                    // Emits one sale_details3 record per button with a nonzero quantity, followed
                    // by one sale_details4 record per covered number. A reader can therefore take
                    // nballs number records after each count record.
                    for (m = 0; m < Globals.NumberOfButtons; m++)
                    {
                        if (Convert.ToInt32(tmp_int[m].Split('~')[1]) != 0)
                        {
                            // The button counts once toward the draw record's ndetl; the
                            // per-number records that follow are not counted separately.
                            DrawItem.ndetl++;
                            // Part 0 becomes nballs and part 1 the quantity. Convert.ToByte throws
                            // OverflowException if a count exceeds 255.
                            RJITem.nballs = Convert.ToByte(Convert.ToInt32(tmp_int[m].Split('~')[0])); // no of value inside a chip 
                            RJITem.qty = Convert.ToInt32(tmp_int[m].Split('~')[1]); // qty of users bet on that chip 
                            
                            tmp = StructureToByteArray(RJITem);
                            for (n = 0; n < tmp.Length; n++)
                            {
                                DataToWrite[cc] = tmp[n];
                                cc++;
                            }
                            // Splitting on spaces leaves an empty entry after the trailing space.
                            // Only the first nballs entries are read, so that entry is never
                            // parsed.
                            tmp_bets = tmp_int[m].Split('~')[2].Split(' ');
                            for (n = 0; n < RJITem.nballs; n++)
                            {
                                string tmp_str = tmp_bets[n];
                                // Numbers below 10 get a leading zero, and every number is
                                // followed by two spaces: 5 is sent as "05  " and 17 as "17  ".
                                if (Convert.ToInt32(tmp_str) < 10)
                                {
                                    tmp_str = "0" + tmp_str;
                                }
                                tmp_str += "  ";
                                BetItem.no1 = Encoding.ASCII.GetBytes(tmp_str);

                                tmp = StructureToByteArray(BetItem);
                                for (int j = 0; j < tmp.Length; j++)
                                {
                                    DataToWrite[cc] = tmp[j];
                                    cc++;
                                }
                            }
                        }
                    } // end for
                } // end roulette
                else if (lttype.Contains('C'.ToString())) // 3 crystal 
                {
                    // Triple game ('C'): three tables are written in order (single, double,
                    // triple), one sale_details2 record per nonzero entry. The loop bound comes
                    // from the button array on obj's TripleMainScript component, while the amounts
                    // come from the static singleBet array. That array needs at least as many
                    // entries as there are buttons.
                    for (m = 0; m < obj.GetComponent<TripleMainScript>().singleBetButtons.Length; m++)
                    {
                        if (TripleMainScript.singleBet[m] != 0)
                        {
                            // Each nonzero entry adds one to the draw record's count, matching
                            // exactly one sale_details2 record.
                            DrawItem.ndetl++;
                            // Unity's integer Random.Range excludes its upper bound, so this
                            // yields 10-98, always two digits. The pattern is "2", those digits,
                            // then the button index: index 4 with 57 gives "2574".
                            int randomNumber = UnityEngine.Random.Range(10, 99);
                            string MatchPatern = "2" + randomNumber.ToString() + m.ToString();
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            // Every pattern record sends four spaces as slno; only match_pattern
                            // and qty differ between records.
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TripleMainScript.singleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < TripleMainScript.doubleBetButtons.Length; m++)
                    {
                        if (TripleMainScript.doubleBet[m] != 0)
                        {
                            DrawItem.ndetl++;

                            string MatchPatern = "";
                            // Double bets: "1", one random digit 0-8, then the index padded to two
                            // digits. Index 7 with random 3 gives "1307", and index 42 with 3
                            // gives "1342".
                            if (m < 10)
                            {
                                int randomNumber = UnityEngine.Random.Range(0, 9);
                                MatchPatern = "1" + randomNumber.ToString() + "0" + m.ToString();
                            }
                            else
                            {
                                int randomNumber = UnityEngine.Random.Range(0, 9);


                                MatchPatern = "1" + randomNumber.ToString() + m.ToString();
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TripleMainScript.doubleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < TripleMainScript.trippleBet.Length; m++)
                    {
                        if (TripleMainScript.trippleBet[m] != 0)
                        {
                            DrawItem.ndetl++;

                            string MatchPatern = "";
                            // Triple bets send the index alone, zero-padded to four characters: 5
                            // gives "0005", 42 gives "0042" and 123 gives "0123".
                            if (m < 10)
                            {
                                MatchPatern = "000" + m.ToString();
                            }
                            else if (m < 100)
                            {
                                MatchPatern = "00" + m.ToString();
                            }
                            else
                            {
                                MatchPatern = "0" + m.ToString();
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TripleMainScript.trippleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// 3 crys code ending
                else if (lttype.Contains('P'.ToString())) // almanack 
                {

                    // Same three-table layout and the same patterns as the 'C' branch, reading
                    // TrippleJPMainScript's tables instead.
                    for (m = 0; m < obj.GetComponent<TrippleJPMainScript>().singleBetButtons.Length; m++)
                    {
                        if (TrippleJPMainScript.singleBet[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(10, 99);
                            string MatchPatern = "2" + randomNumber.ToString() + m.ToString();
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TrippleJPMainScript.singleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < TrippleJPMainScript.doubleBetButtons.Length; m++)
                    {
                        if (TrippleJPMainScript.doubleBet[m] != 0)
                        {
                            DrawItem.ndetl++;

                            string MatchPatern = "";
                            if (m < 10)
                            {
                                int randomNumber = UnityEngine.Random.Range(0, 9);
                                MatchPatern = "1" + randomNumber.ToString() + "0" + m.ToString();
                            }
                            else
                            {

                                int randomNumber = UnityEngine.Random.Range(0, 9);
                                MatchPatern = "1" + randomNumber.ToString() + m.ToString();
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TrippleJPMainScript.doubleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < TrippleJPMainScript.trippleBet.Length; m++)
                    {
                        if (TrippleJPMainScript.trippleBet[m] != 0)
                        {
                            DrawItem.ndetl++;

                            string MatchPatern = "";
                            if (m < 10)
                            {
                                MatchPatern = "000" + m.ToString();
                            }
                            else if (m < 100)
                            {
                                MatchPatern = "00" + m.ToString();
                            }
                            else
                            {
                                MatchPatern = "0" + m.ToString();
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TrippleJPMainScript.trippleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// almana ending
                else if (lttype.Contains('E'.ToString()))// double
                {
                    // Double-digit game ('E'): three tables, each nonzero entry sent as one
                    // pattern record of four characters ending in a space, as long as the index
                    // fits the digits shown below.
                    for (m = 0; m < DoubleMainSCript.DoubleBetbutton.Length; m++)
                    {
                        if (DoubleMainSCript.DoubleNumber[m] != 0)
                        {
                            DrawItem.ndetl++;

                            // The index is padded to two digits after "0": 7 gives "007 " and 42
                            // gives "042 ".
                            string MatchPatern = "0" + m.ToString("00") + " ";
                            Debug.Log("Double number bet  " + m + "  BEt is " + MatchPatern + "Length is " + MatchPatern.Length);
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = DoubleMainSCript.DoubleNumber[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < DoubleMainSCript.FsingleBetbutton.Length; m++)
                    {
                        if (DoubleMainSCript.FsingleNumber[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(0, 9);
                            // First-digit table: "1", the index, one random digit 0-8, then a
                            // space. Index 3 with random 6 gives "136 ".
                            string MatchPatern = "1" + m.ToString() + randomNumber.ToString() + " ";
                            Debug.Log("Fsingle number bet  " + m + "  BEt is " + MatchPatern + "Length is " + MatchPatern.Length);
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = DoubleMainSCript.FsingleNumber[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < DoubleMainSCript.SsingleBetbutton.Length; m++)
                    {
                        if (DoubleMainSCript.SsingleNumber[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(0, 9);
                            // Second-digit table: "2", a random digit, the index, then a space.
                            // Index 3 with random 6 gives "263 ".
                            string MatchPatern = "2" + randomNumber.ToString() + m.ToString() + " ";
                            Debug.Log("Ssingle number bet  " + m + "  BEt is " + MatchPatern + "Length is " + MatchPatern.Length);
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = DoubleMainSCript.SsingleNumber[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// 2d digit ending
                else if (lttype.Contains("K"))// keno
                {
                    // Keno: every cart entry is sent, whatever its quantity. Each becomes one
                    // sale_details3 count record followed by one sale_details4 record per picked
                    // number.
                    for (m = 0; m < KenoMainScript.cartList.Count; m++)
                    {
                        // Counted once per cart entry; the number records after it are not
                        // counted.
                        DrawItem.ndetl++;
                        // nballs is the number of picks in the entry and qty its quantity.
                        // Convert.ToByte throws OverflowException for more than 255 picks.
                        RJITem.nballs = Convert.ToByte(KenoMainScript.cartList[m].myBets.Length);
                        RJITem.qty = KenoMainScript.cartList[m].myQuantity;

                        tmp = StructureToByteArray(RJITem);
                        for (int NCount = 0; NCount < tmp.Length; NCount++)
                        {
                            DataToWrite[cc] = tmp[NCount];
                            cc++;
                        }
                        int Length = KenoMainScript.cartList[m].myBets.Length;
                        for (int NCount1 = 0; NCount1 < Length; NCount1++)
                        {
                            // Stored picks are zero-based, so one is added before formatting:
                            // picks 0 and 14 are sent as "01  " and "15  ".
                            int inValue = KenoMainScript.cartList[m].myBets[NCount1] + 1;
                            string tmp_str = inValue.ToString();
                            tmp_str = tmp_str.Replace(" ", "");
                            if (Convert.ToInt32(tmp_str) < 10)
                            {
                                tmp_str = "0" + tmp_str;
                            }
                            tmp_str += "  ";
                            BetItem.no1 = Encoding.ASCII.GetBytes(tmp_str);

                            tmp = StructureToByteArray(BetItem);
                            for (int NCount2 = 0; NCount2 < tmp.Length; NCount2++)
                            {
                                DataToWrite[cc] = tmp[NCount2];
                                cc++;
                            }
                        }
                    }
                }// end keno
                else if (lttype.Contains("4") && SceneManager.GetActiveScene().name == "PICKTHREE")// Pick_3 game
                {
                    // One record of the open game per draw: the '4' loop passes once per PIC3LIST game, but
                    // these tables hold every number 000-999 of this game (series = hundreds digit).
                    if (LoopCount > 0) continue;
                    // Pick-3 writes its draw record here rather than up front, carrying the
                    // current game's code.
                    DrawItem.lt_code = Globals.GameList[Globals.CurrentGameNumber].lt_code;
                    // Counts this draw record in the header, which restarted at 0 for '4' games
                    // and is written again after the loop.
                    sh.ndetl++;
                    // The usual draw-time rule in one expression: blanks for immediate play;
                    // otherwise the advance time for this outer pass without colons, or the
                    // current dr_time when none is selected.
                    DrawItem.dr_time = drtype[0] != 'F' ? Enumerable.Repeat((byte)' ', 6).ToArray() : Globals.SelectedAdvanceDraw.Count > 0 ? Encoding.ASCII.GetBytes(Globals.SelectedAdvanceDraw[all_draw_count].Replace(":", "")) : dr_time;
                    DrawItem.ndetl = 0;
                    w1 = cc; // sales_details 1 item starts
                    tmp = StructureToByteArray(DrawItem);
                    for (n = 0; n < tmp.Length; n++)
                    {
                        DataToWrite[cc] = tmp[n];
                        cc++;
                    }
                    // Straight pattern: "0", the row index, then the column padded to two digits,
                    // so cell [3, 7] gives "0307". Each record also counts toward totalbet.
                    for (m = 0; m < FB_GameManager.STRAIGHT_TABLE.GetLength(0); m++)// curr game series loop STR BET ENTRY loop
                    {
                        for (n = 0; n < FB_GameManager.STRAIGHT_TABLE.GetLength(1); n++)
                        {  
                            if (FB_GameManager.STRAIGHT_TABLE[m, n] != 0)
                            {
                                DrawItem.ndetl++;
                                string MatchPatern = "0" + m.ToString() + n.ToString("00");
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = FB_GameManager.STRAIGHT_TABLE[m, n];
                                print("str " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                tmp = StructureToByteArray(UJITem);
                                totalbet++;

                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                    for (m = 0; m < FB_GameManager.BOX_TABLE.GetLength(0); m++)
                    {
                        for (n = 0; n < FB_GameManager.BOX_TABLE.GetLength(1); n++)
                        {               
                            if (FB_GameManager.BOX_TABLE[m, n] != 0)
                            {
                                DrawItem.ndetl++;
                                // The box table uses the same layout with prefix "1", so cell [3,
                                // 7] gives "1307".
                                string MatchPatern = "1" + m.ToString() + n.ToString("00");
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = FB_GameManager.BOX_TABLE[m, n];
                                print("Box " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                tmp = StructureToByteArray(UJITem);
                                totalbet++;

                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                    for (m = 0; m < FB_GameManager.FPTABLE.Length; m++)
                    {
                        if (FB_GameManager.FPTABLE[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(0, 9);
                            // FPTABLE entry m is sent as "2", m padded to two digits, then a
                            // random digit 0-8. m 45 with random 6 gives "2456".
                            string MatchPatern = "2" + m.ToString("00") + randomNumber.ToString();
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = FB_GameManager.FPTABLE[m];
                            print("FP " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                            tmp = StructureToByteArray(UJITem);
                            totalbet++;

                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < FB_GameManager.SPTABLE.Length; m++)
                    {
                        if (FB_GameManager.SPTABLE[m] != 0)
                        {
                            DrawItem.ndetl++;
                            var converted = (m.ToString("00")).ToCharArray();
                            int randomNumber = UnityEngine.Random.Range(0, 9);
                            // SPTABLE entry m is padded to two digits and split around a random
                            // digit after "4". m 45 with random 2 gives "4425", and m 7 with 2
                            // gives "4027".
                            string MatchPatern = "4" + converted[0]+ randomNumber.ToString() + converted[1];
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = FB_GameManager.SPTABLE[m];
                            print("Sp " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                            tmp = StructureToByteArray(UJITem);
                            totalbet++;

                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                    for (m = 0; m < FB_GameManager.BPTABLE.Length; m++)
                    {
                        if (FB_GameManager.BPTABLE[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(0, 9);
                            // BPTABLE entry m is sent as "3", a random digit, then m padded to two
                            // digits. m 45 with random 2 gives "3245".
                            string MatchPatern = "3" + randomNumber.ToString() + m.ToString("00");
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = FB_GameManager.BPTABLE[m];
                                Debug.Log("Bp "+ MatchPatern + "  Qty "+ UJITem.qty.ToString());
                            tmp = StructureToByteArray(UJITem);
                            totalbet++;

                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of pic three
                else if (lttype.Contains("4") && SceneManager.GetActiveScene().name == "Spot3")
                {
                    // Spot3: one pass per series index. A series contributes only when its toggle
                    // is on or its check flag is 1; its draw record is then written before its
                    // bets and counted in the header.
                    if (Spot3GameManger._objspot3GameManger.GameSeriesDB[LoopCount].isOn || Spot3GameManger._objspot3GameManger.GameSeriesDBCheck[LoopCount] == 1)
                    {
                        // The code is taken from Globals.GameList at the series index itself, so
                        // series i sends the lt_code of game i in that list.
                        DrawItem.lt_code = Globals.GameList[LoopCount].lt_code;
                        print(System.Text.Encoding.UTF8.GetString(Globals.GameList[LoopCount].lt_code) + "      lt code");
                        sh.ndetl++;
                        // Advance play sends the time selected for this outer pass without colons,
                        // or the current draw's time when none is selected; immediate play sends
                        // six spaces.
                        if (drtype[0] == (byte)'F')
                        {
                            if (Globals.SelectedAdvanceDraw.Count > 0)
                            {
                                string time = Globals.SelectedAdvanceDraw[all_draw_count].Replace(":", "");
                                DrawItem.dr_time = Encoding.ASCII.GetBytes(time);
                                Debug.Log(time + " Time");
                            }
                            else
                            {
                                DrawItem.dr_time = dr_time;
                            }
                        }
                        else
                        {
                            DrawItem.dr_time = Enumerable.Repeat((byte)' ', 6).ToArray();
                        }
                        // Written with ndetl 0 and its offset saved in w1; it is patched after the
                        // pass with this series' bet count.
                        DrawItem.ndetl = 0;
                        w1 = cc; // sales_details 1 item starts
                        tmp = StructureToByteArray(DrawItem);
                        for (n = 0; n < tmp.Length; n++)
                        {
                            DataToWrite[cc] = tmp[n];
                            cc++;
                        }
                        // With the motor canvas enabled, bets come from the motor manager's six
                        // lists instead of WriteDataArray. Each entry is text of the form
                        // "numbers~quantity", where the number part may hold several values
                        // separated by '-'. Only the first value is used in the pattern, and the
                        // quantity is multiplied by Globals.GameMrpCount. int.Parse throws
                        // FormatException on non-numeric text.
                        if (Spot3GameManger._objspot3GameManger.C_MotorCanvas.enabled)
                        {
                            if (SPOTMotorManager._motorManager.STRList.Count > 0)
                            {
                                foreach (string motorBet in SPOTMotorManager._motorManager.STRList)
                                {
                                    string[] betParts = motorBet.Split('~');
                                    string[] betNumbers = betParts[0].Split('-');
                                    // A straight entry is kept when its number text contains this
                                    // series' string value, or for every series when Motor2Enable
                                    // is false. In that second case the same entry is sent under
                                    // each enabled series.
                                    if (betParts[0].Contains(Spot3GameManger._objspot3GameManger.GameSeriesDBstringvalue[LoopCount]) || !Spot3GameManger._objspot3GameManger.Motor2Enable)
                                    {
                                        DrawItem.ndetl++;
                                        // The first value follows "0": entry "123~5" with
                                        // GameMrpCount 2 gives pattern "0123" and qty 10.
                                        string MatchPatern = "0" + betNumbers[0];
                                        UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                        UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                        UJITem.qty = int.Parse(betParts[1]) * Globals.GameMrpCount;
                                        print("str " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                        tmp = StructureToByteArray(UJITem);
                                        totalbet++;
                                        for (int tp = 0; tp < tmp.Length; tp++)
                                        {
                                            DataToWrite[cc] = tmp[tp];
                                            cc++;
                                        }
                                    }
                                }
                            }
                            if (SPOTMotorManager._motorManager.BOXList.Count > 0)
                            {
                                foreach (string motorBet in SPOTMotorManager._motorManager.BOXList)
                                {
                                    string[] betParts = motorBet.Split('~');
                                    string[] betNumbers = betParts[0].Split('-');
                                    // Box entries use the same filter, including the Motor2Enable
                                    // case, with prefix "1": "123~5" gives "1123".
                                    if (betParts[0].Contains(Spot3GameManger._objspot3GameManger.GameSeriesDBstringvalue[LoopCount]) || !Spot3GameManger._objspot3GameManger.Motor2Enable)
                                    {
                                        DrawItem.ndetl++;
                                        string MatchPatern = "1" + betNumbers[0];
                                        UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                        UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                        UJITem.qty = int.Parse(betParts[1]) * Globals.GameMrpCount;
                                        print("BOX " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                        tmp = StructureToByteArray(UJITem);
                                        totalbet++;
                                        for (int tp = 0; tp < tmp.Length; tp++)
                                        {
                                            DataToWrite[cc] = tmp[tp];
                                            cc++;
                                        }
                                    }
                                }
                            }
                            if (SPOTMotorManager._motorManager.FPList.Count > 0)
                            {
                                foreach (string motorBet in SPOTMotorManager._motorManager.FPList)
                                {
                                    string[] betParts = motorBet.Split('~');
                                    string[] betNumbers = betParts[0].Split('-');
                                    // Front, back, split and any-pair entries are filtered by the
                                    // series value only. Unlike straight and box, they are not
                                    // sent to every series when Motor2Enable is false.
                                    if (betParts[0].Contains(Spot3GameManger._objspot3GameManger.GameSeriesDBstringvalue[LoopCount]))
                                    {
                                        DrawItem.ndetl++;
                                        // The first value is parsed and padded to two digits after
                                        // "2", then a random digit follows. Entry "7~3" with
                                        // random 4 gives "2074".
                                        string MatchPatern = "2" + int.Parse(betNumbers[0]).ToString("00") + UnityEngine.Random.Range(0, 9).ToString();
                                        UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                        UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                        UJITem.qty = int.Parse(betParts[1]) * Globals.GameMrpCount;
                                        print("FP " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                        tmp = StructureToByteArray(UJITem);
                                        totalbet++;
                                        for (int tp = 0; tp < tmp.Length; tp++)
                                        {
                                            DataToWrite[cc] = tmp[tp];
                                            cc++;
                                        }
                                    }
                                }
                            }
                            if (SPOTMotorManager._motorManager.BPList.Count > 0)
                            {
                                foreach (string motorBet in SPOTMotorManager._motorManager.BPList)
                                {
                                    string[] betParts = motorBet.Split('~');
                                    string[] betNumbers = betParts[0].Split('-');
                                    if (betParts[0].Contains(Spot3GameManger._objspot3GameManger.GameSeriesDBstringvalue[LoopCount]))
                                    {
                                        DrawItem.ndetl++;
                                        // Back pair: "3", a random digit, then the value modulo
                                        // 100 padded to two digits. "123~1" with random 4 gives
                                        // "3423".
                                        string MatchPatern = "3" + UnityEngine.Random.Range(0, 9).ToString() + (int.Parse(betNumbers[0]) % 100).ToString("00");
                                        UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                        UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                        UJITem.qty = int.Parse(betParts[1]) * Globals.GameMrpCount;
                                        print("Bp " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                        tmp = StructureToByteArray(UJITem);
                                        totalbet++;
                                        for (int tp = 0; tp < tmp.Length; tp++)
                                        {
                                            DataToWrite[cc] = tmp[tp];
                                            cc++;
                                        }
                                    }
                                }
                            }
                            if (SPOTMotorManager._motorManager.SPList.Count > 0)
                            {
                                foreach (string motorBet in SPOTMotorManager._motorManager.SPList)
                                {
                                    string[] betParts = motorBet.Split('~');
                                    string[] betNumbers = betParts[0].Split('-');
                                    if (betParts[0].Contains(Spot3GameManger._objspot3GameManger.GameSeriesDBstringvalue[LoopCount]))
                                    {
                                        DrawItem.ndetl++;
                                        // A random digit is placed between the first two
                                        // characters of the number text: "47" with random 3 gives
                                        // "4437". Text shorter than two characters throws
                                        // IndexOutOfRangeException.
                                        string MatchPatern = "4" + betNumbers[0][0].ToString() + UnityEngine.Random.Range(0, 9).ToString() + betNumbers[0][1].ToString();
                                        UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                        UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                        UJITem.qty = int.Parse(betParts[1]) * Globals.GameMrpCount;
                                        print("Sp " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                        tmp = StructureToByteArray(UJITem);
                                        totalbet++;
                                        for (int tp = 0; tp < tmp.Length; tp++)
                                        {
                                            DataToWrite[cc] = tmp[tp];
                                            cc++;
                                        }
                                    }
                                }
                            }
                            if (SPOTMotorManager._motorManager.APList.Count > 0)
                            {
                                foreach (string motorBet in SPOTMotorManager._motorManager.APList)
                                {
                                    string[] betParts = motorBet.Split('~');
                                    string[] betNumbers = betParts[0].Split('-');
                                    if (betParts[0].Contains(Spot3GameManger._objspot3GameManger.GameSeriesDBstringvalue[LoopCount]))
                                    {
                                        DrawItem.ndetl++;
                                        // Any pair: "5", the value modulo 100 padded to two
                                        // digits, then a random digit. "123" with random 8 gives
                                        // "5238".
                                        string MatchPatern = "5" + (int.Parse(betNumbers[0]) % 100).ToString("00") + UnityEngine.Random.Range(0, 9).ToString();
                                        UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                        UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                        UJITem.qty = int.Parse(betParts[1]) * Globals.GameMrpCount;
                                        print("Ap " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                        tmp = StructureToByteArray(UJITem);
                                        totalbet++;
                                        for (int tp = 0; tp < tmp.Length; tp++)
                                        {
                                            DataToWrite[cc] = tmp[tp];
                                            cc++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without the motor canvas, WriteDataArray is read in fixed ranges:
                            // 0-999 straight, 1000-1999 box, 2000-2099 front pair, 2100-2199 back
                            // pair, 2200-2299 split pair and 2300-2399 any pair. Quantities are
                            // multiplied by Globals.GameMrpCount. The array is not indexed by
                            // series, so every enabled series receives the same bets.
                            for (m = 0; m < 1000; m++)// straight
                            {
                                if (Spot3GameManger._objspot3GameManger.WriteDataArray[m] != 0)
                                {
                                    DrawItem.ndetl++;
                                    // Straight patterns are four characters. Below 100 the value
                                    // is zero-padded (42 gives "0042"); from 100 on a single "0"
                                    // is prefixed (512 gives "0512").
                                    string MatchPatern = m < 100 ? m.ToString("0000") : "0" + m.ToString();
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Spot3GameManger._objspot3GameManger.WriteDataArray[m] * Globals.GameMrpCount;
                                    print("str " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                    tmp = StructureToByteArray(UJITem);
                                    totalbet++;
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                            for (m = 1000; m < 2000; m++)// box
                            {
                                if (Spot3GameManger._objspot3GameManger.WriteDataArray[m] != 0)
                                {
                                    DrawItem.ndetl++;
                                    // Box indices already have four digits, so the index itself is
                                    // the pattern, e.g. "1234".
                                    string MatchPatern = m.ToString();
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Spot3GameManger._objspot3GameManger.WriteDataArray[m] * Globals.GameMrpCount;
                                    print("BOX " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                    tmp = StructureToByteArray(UJITem);
                                    totalbet++;
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                            for (m = 2000; m < 2100; m++)// front pair
                            {
                                if (Spot3GameManger._objspot3GameManger.WriteDataArray[m] != 0)
                                {
                                    DrawItem.ndetl++;
                                    // Front pair: "2", the last two digits of the index, then a
                                    // random digit. Index 2045 with random 6 gives "2456".
                                    string MatchPatern = "2" + (m % 100).ToString("00") + UnityEngine.Random.Range(0, 9).ToString();
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Spot3GameManger._objspot3GameManger.WriteDataArray[m] * Globals.GameMrpCount;
                                    print("FP " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                    tmp = StructureToByteArray(UJITem);
                                    totalbet++;
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                            // The split-pair range 2200-2299 is read before the back-pair range
                            // 2100-2199, so split records come before back-pair records in the
                            // packet.
                            for (m = 2200; m < 2300; m++)// split pair
                            {
                                if (Spot3GameManger._objspot3GameManger.WriteDataArray[m] != 0)
                                {
                                    DrawItem.ndetl++;
                                    // The last two digits are split around a random digit after
                                    // "4": index 2245 with random 2 gives "4425".
                                    var converted = (m % 100).ToString("00").ToCharArray();
                                    string MatchPatern = "4" + converted[0] + UnityEngine.Random.Range(0, 9).ToString() + converted[1];
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Spot3GameManger._objspot3GameManger.WriteDataArray[m] * Globals.GameMrpCount;
                                    print("Sp " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                    tmp = StructureToByteArray(UJITem);
                                    totalbet++;
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                            for (m = 2100; m < 2200; m++)// back pair
                            {
                                if (Spot3GameManger._objspot3GameManger.WriteDataArray[m] != 0)
                                {
                                    DrawItem.ndetl++;
                                    // Back pair: "3", a random digit, then the last two digits.
                                    // Index 2145 with random 2 gives "3245".
                                    string MatchPatern = "3" + UnityEngine.Random.Range(0, 9).ToString() + (m % 100).ToString("00");
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Spot3GameManger._objspot3GameManger.WriteDataArray[m] * Globals.GameMrpCount;
                                    print("Bp " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                    tmp = StructureToByteArray(UJITem);
                                    totalbet++;
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                            for (m = 2300; m < 2400; m++)// any pair
                            {
                                if (Spot3GameManger._objspot3GameManger.WriteDataArray[m] != 0)
                                {
                                    DrawItem.ndetl++;
                                    // Any pair: "5", the last two digits, then a random digit.
                                    // Index 2345 with random 8 gives "5458".
                                    string MatchPatern = "5" + (m % 100).ToString("00") + UnityEngine.Random.Range(0, 9).ToString();
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Spot3GameManger._objspot3GameManger.WriteDataArray[m] * Globals.GameMrpCount;
                                    print("Ap " + MatchPatern + "  Qty " + UJITem.qty.ToString());
                                    tmp = StructureToByteArray(UJITem);
                                    totalbet++;
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                        }
                    }
                }// end of spot3
                else if (lttype.Contains("J") && SceneManager.GetActiveScene().name == "16JOKER")
                {
                    // Joker: each JOKER_LIST entry whose key appears in Globals.SetGameSeriesList
                    // is sent. The pattern is that key's position in the list, padded to two
                    // digits, plus two spaces: position 3 gives "03  ". Keys not in the list are
                    // skipped without notice.
                    foreach (KeyValuePair<string, int> kvp in JOKER.JOKER_LIST)
                    {
                        if (Globals.SetGameSeriesList.Contains(kvp.Key))
                        {
                            DrawItem.ndetl++;
                            int seriesIndex = Globals.SetGameSeriesList.IndexOf(kvp.Key);
                            // IndexOf returns the first position of the key, so a name listed
                            // twice always maps to its earlier position.
                            string MatchPatern = seriesIndex.ToString("00") + "  ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = kvp.Value;
                            print("JOKER Index  " + MatchPatern + "Name " + kvp.Key + "  Qty " + UJITem.qty.ToString());
                            tmp = StructureToByteArray(UJITem);
                            totalbet++;
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of joker
                else if (lttype.Contains("J") && SceneManager.GetActiveScene().name == "SJoker")
                {
                    // Same encoding as the 16JOKER branch, reading SJokerGameHolder.SJOKER_LIST.
                    foreach (KeyValuePair<string, int> kvp in SJokerGameHolder.SJOKER_LIST)
                    {
                        if (Globals.SetGameSeriesList.Contains(kvp.Key))
                        {
                            DrawItem.ndetl++;
                            int seriesIndex = Globals.SetGameSeriesList.IndexOf(kvp.Key);
                            string MatchPatern = seriesIndex.ToString("00") + "  ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = kvp.Value;
                            print("JOKER Index  " + MatchPatern + "Name " + kvp.Key + "  Qty " + UJITem.qty.ToString());
                            tmp = StructureToByteArray(UJITem);
                            totalbet++;
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of sjoker
                else if (lttype.Contains("G") && SceneManager.GetActiveScene().name == "DOUBLE_DIGIT")
                {
                    // Double digit: each nonzero DDBetTable entry is sent as its index padded to
                    // two digits plus two spaces, so 7 gives "07  ". These records do not count
                    // toward totalbet.
                    for (m = 0; m < DDTable.DDBetTable.Length; m++)
                    {
                        if (DDTable.DDBetTable[m] != 0)
                        {
                            DrawItem.ndetl++;
                            string MatchPatern = m.ToString("00") + "  ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = DDTable.DDBetTable[m];
                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of double digit
                else if (lttype.Contains("G") && SceneManager.GetActiveScene().name == "SpotDDouble")
                {
                    // Same pattern form as DOUBLE_DIGIT, read from SDoubleGameHolder's
                    // WriteDataArray.
                    for (m = 0; m < SDoubleGameHolder._objSDouble.WriteDataArray.Length; m++)
                    {
                        if (SDoubleGameHolder._objSDouble.WriteDataArray[m] != 0)
                        {
                            DrawItem.ndetl++;
                            string MatchPatern = m.ToString("00") + "  ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = SDoubleGameHolder._objSDouble.WriteDataArray[m];
                            print("match Pattern " + MatchPatern + "  qty  " + SDoubleGameHolder._objSDouble.WriteDataArray[m].ToString());
                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of spot double
                else if (lttype.Contains("F") && SceneManager.GetActiveScene().name == "HEATSKILL4D")
                {
                    // hasFirstBet makes a series' draw record appear only once that series has a
                    // bet, so empty series send nothing and are not counted in the header. Over
                    // the ten 'F' passes, LotteryArray is read as ten blocks of 1000, with series
                    // LoopCount starting at LoopCount * 1000.
                    bool hasFirstBet = false;
                    for (m = 0; m < 1000; m++)
                    {
                        // For example, series 2 and number 45 read LotteryArray[2045].
                        if (TableLottery.instance.LotteryArray[LoopCount * 1000 + m] != 0)
                        {
                            string MatchPatern;
                            if (!hasFirstBet)
                            {
                                hasFirstBet = true;
                                // GameseriesDB maps a series index to a position in
                                // Globals.GameList, and the loop stops at the first matching key.
                                // When no key equals LoopCount, lt_code keeps the previous draw
                                // record's code.
                                foreach (KeyValuePair<int, int> kvp in GameLottery.GameseriesDB)
                                {
                                    if (LoopCount == kvp.Key)
                                    {
                                        DrawItem.lt_code = Globals.GameList[kvp.Value].lt_code; break;
                                    }
                                }

                                // The header count rises once per series that has at least one
                                // bet.
                                sh.ndetl++;
                                if (drtype[0] == (byte)'F')
                                {
                                    if (Globals.SelectedAdvanceDraw.Count > 0)
                                    {
                                        string time = Globals.SelectedAdvanceDraw[all_draw_count].Replace(":", "");
                                        DrawItem.dr_time = Encoding.ASCII.GetBytes(time);
                                        Debug.Log(time + " Time");
                                    }
                                    else
                                    {
                                        DrawItem.dr_time = dr_time;
                                    }
                                }
                                else
                                {
                                    DrawItem.dr_time = Enumerable.Repeat((byte)' ', 6).ToArray();
                                }
                                DrawItem.ndetl = 0;
                                w1 = cc; // sales_details 1 item starts
                                tmp = StructureToByteArray(DrawItem);
                                for (n = 0; n < tmp.Length; n++)
                                {
                                    DataToWrite[cc] = tmp[n];
                                    cc++;
                                }
                            }
                            DrawItem.ndetl++;
                            // Each nonzero number becomes one record whose pattern is the number
                            // padded to three digits plus a space: 45 gives "045 ".
                            MatchPatern = m.ToString("000") + " ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = TableLottery.instance.LotteryArray[LoopCount * 1000 + m];
                            tmp = StructureToByteArray(UJITem);
                            totalbet++;
                            Debug.Log("Active index " + LoopCount + "  bet " + MatchPatern + "QTY " + UJITem.qty + " k " + cc);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                // Checked before each byte of a bet record. Once cc reaches
                                // BUFFSIZE1, the user is told and the method returns false without
                                // sending.
                                if (cc >= BUFFSIZE1)
                                {
                                    MessageBox.Show("Max 1000 Combinations Allowed ");
                                    return false;
                                }
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of heat skill
                else if (lttype.Contains("A") && SceneManager.GetActiveScene().name == "SPOTDOT")
                {
                    // Spot dot: each nonzero WriteDataArray entry is sent as its index followed by
                    // three spaces. 7 gives "7   " and 12 gives "12   ", so the pattern length
                    // grows with the index's digit count.
                    for (m = 0; m < SPOTDOTManger._objDotManger.WriteDataArray.Length; m++)
                    {
                        if (SPOTDOTManger._objDotManger.WriteDataArray[m] != 0)
                        {
                            DrawItem.ndetl++;
                            string MatchPatern = m.ToString() + "   ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = SPOTDOTManger._objDotManger.WriteDataArray[m];
                            print("match Pattern " + MatchPatern + "  qty  " + SPOTDOTManger._objDotManger.WriteDataArray[m].ToString());
                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of spot dot
                else if (lttype.Contains("D"))// derby
                {
                    // Derby branches on the betting scheme: scheme 0 reads the cart, Box reads the
                    // box inputs, and BoxCombinations reads paired inputs. Every other scheme
                    // reads the pair, sequence and single-position inputs together.
                    if ((int)DerbyMainScript.CurrentScheme == 0)
                    {
                        for (m = 0; m < DerbyMainScript.cartList.Count; m++)
                        {
                            if (DerbyMainScript.cartList[m].myQuantity != 0)
                            {
                                DrawItem.ndetl++;
                                string MatchPatern = "";
                                // Cart entries are encoded by play option. Each picked value
                                // passes through Globals.DerbyZCheck and is reduced by one; the
                                // option fixes the leading digit and where random filler digits
                                // go. If DerbyZCheck returned 3, 5 and 1, a Sequence would be
                                // "0240".
                                switch (DerbyMainScript.cartList[m].myplayOption)
                                {
                                    case "Sequence":
                                        MatchPatern = "0" + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[1]) - 1) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[2]) - 1);
                                        break;
                                    case "Front Pair":
                                        // Front Pair: "2", the two adjusted values, then one
                                        // random digit 0-8.
                                        MatchPatern = "2" + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[1]) - 1) + UnityEngine.Random.Range(0, 9);
                                        break;
                                    case "Back Pair":
                                        // Back Pair puts the random digit before the two values;
                                        // Split Pair puts it between them.
                                        MatchPatern = "3" + UnityEngine.Random.Range(0, 9) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[1]) - 1);
                                        break;
                                    case "Split Pair":
                                        MatchPatern = "4" + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1) + UnityEngine.Random.Range(0, 9) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[1]) - 1);
                                        break;
                                    case "First Position":
                                        // First Position: "5", the adjusted value, then a random
                                        // 10-98, which is always two digits.
                                        MatchPatern = "5" + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1) + UnityEngine.Random.Range(10, 99);
                                        break;
                                    case "Second Position":
                                        // Second Position surrounds the value with one random
                                        // digit on each side; Third Position puts a random 10-98
                                        // before it.
                                        MatchPatern = "6" + UnityEngine.Random.Range(0, 9) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1) + UnityEngine.Random.Range(0, 9);
                                        break;
                                    case "Third Position":
                                        MatchPatern = "7" + UnityEngine.Random.Range(10, 99) + (Globals.DerbyZCheck(DerbyMainScript.cartList[m].myBets[0]) - 1);
                                        break;
                                }
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = DerbyMainScript.cartList[m].myQuantity;
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                    else if (DerbyMainScript.CurrentScheme == BettingScheme.Box)
                    {
                        // Box scheme: every non-empty box input is sent with prefix "1" and the
                        // three characters of its label, dashes removed, each converted by
                        // Globals.DerbyZCConvert. The input text is the quantity, and
                        // Convert.ToInt32 throws FormatException if it is not a number.
                        for (m = 0; m < DerbyPlayModeScript.boxInputs.GetLength(0); m++)
                        {
                            if (DerbyPlayModeScript.boxInputs[m] != "" && DerbyPlayModeScript.boxInputs[m] != null)
                            {
                                DrawItem.ndetl++;
                                char[] chars = DerbyPlayModeScript.boxLabels[m].Replace("-", "").ToCharArray();
                                string MatchPatern = "1" + (Globals.DerbyZCConvert(chars[0])) + (Globals.DerbyZCConvert(chars[1])) + (Globals.DerbyZCConvert(chars[2]));
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = Convert.ToInt32(DerbyPlayModeScript.boxInputs[m]);
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                    else if (DerbyMainScript.CurrentScheme == BettingScheme.BoxCombinations)
                    {
                        // Box-combination inputs come in pairs: a label at m, then its quantity at
                        // m+1. The extra m++ moves to the next pair, filled or not.
                        for (m = 0; m < DerbyPlayModeScript.boxCombinationInputs.GetLength(0) - 1; m++)
                        {
                            // The loop stops one short of the array length so that m + 1 stays
                            // inside it. chars[0] to chars[2] are read, so a label with fewer than
                            // three characters left after removing dashes throws
                            // IndexOutOfRangeException.
                            if (DerbyPlayModeScript.boxCombinationInputs[m + 1] != "" && DerbyPlayModeScript.boxCombinationInputs[m + 1] != null)
                            {
                                DrawItem.ndetl++;
                                char[] chars = DerbyPlayModeScript.boxCombinationInputs[m].Replace("-", "").ToCharArray();
                                string MatchPatern = "1" + (Globals.DerbyZCConvert(chars[0])) + (Globals.DerbyZCConvert(chars[1])) + (Globals.DerbyZCConvert(chars[2]));
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = Convert.ToInt32(DerbyPlayModeScript.boxCombinationInputs[m + 1]);
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                            m++;
                        }
                    }
                    else
                    {
                        // All three pair tables take their labels from _1st2nd3rdPositionText and
                        // use prefix "2", with a random digit in the unpicked place. The 1st-2nd
                        // table sends value, value, random.
                        for (m = 0; m < DerbyPlayModeScript._1st_2ndPositionInputs.Length; m++)
                        {
                            if (DerbyPlayModeScript._1st_2ndPositionInputs[m] != "" && DerbyPlayModeScript._1st_2ndPositionInputs[m] != null)
                            {
                                DrawItem.ndetl++;
                                char[] chars = DerbyPlayModeScript._1st2nd3rdPositionText[m].GetComponent<Text>().text.Replace("-", "").ToCharArray();
                                string MatchPatern = "2" + (Globals.DerbyZCConvert(chars[0])) + (Globals.DerbyZCConvert(chars[1])) + UnityEngine.Random.Range(0, 9);
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = Convert.ToInt32(DerbyPlayModeScript._1st_2ndPositionInputs[m]);
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                        for (m = 0; m < DerbyPlayModeScript._2nd_3rdPositionInputs.Length; m++)
                        {
                            if (DerbyPlayModeScript._2nd_3rdPositionInputs[m] != "" && DerbyPlayModeScript._2nd_3rdPositionInputs[m] != null)
                            {
                                DrawItem.ndetl++;
                                char[] chars = DerbyPlayModeScript._1st2nd3rdPositionText[m].GetComponent<Text>().text.Replace("-", "").ToCharArray();
                                // 2nd-3rd pairs send random, value, value after the "2".
                                string MatchPatern = "2" + UnityEngine.Random.Range(0, 9) + (Globals.DerbyZCConvert(chars[0])) + (Globals.DerbyZCConvert(chars[1]));
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = Convert.ToInt32(DerbyPlayModeScript._2nd_3rdPositionInputs[m]);
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                        for (m = 0; m < DerbyPlayModeScript._1st_3rdPositionInputs.Length; m++)
                        {
                            if (DerbyPlayModeScript._1st_3rdPositionInputs[m] != "" && DerbyPlayModeScript._1st_3rdPositionInputs[m] != null)
                            {
                                DrawItem.ndetl++;
                                char[] chars = DerbyPlayModeScript._1st2nd3rdPositionText[m].GetComponent<Text>().text.Replace("-", "").ToCharArray();
                                // 1st-3rd pairs send value, random, value after the "2".
                                string MatchPatern = "2" + (Globals.DerbyZCConvert(chars[0])) + UnityEngine.Random.Range(0, 9) + (Globals.DerbyZCConvert(chars[1]));
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = Convert.ToInt32(DerbyPlayModeScript._1st_3rdPositionInputs[m]);
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                        // SEQUENCE HERE
                        for (m = 0; m < DerbyPlayModeScript.sequenceInputs.GetLength(0); m++)
                        {
                            // Sequence inputs form a grid. Each filled cell is sent with prefix
                            // "0" and the three converted characters of its name from
                            // sequenceNames.
                            for (n = 0; n < DerbyPlayModeScript.sequenceInputs.GetLength(1); n++)
                            {
                                if (DerbyPlayModeScript.sequenceInputs[m, n] != "" && DerbyPlayModeScript.sequenceInputs[m, n] != null)
                                {
                                    DrawItem.ndetl++;
                                    // DerbyPlayModeScript.GetSequenceTexts runs before each read
                                    // of sequenceNames here, and likewise before each read of
                                    // positionText below.
                                    DerbyPlayModeScript.GetSequenceTexts();
                                    char[] chars = DerbyPlayModeScript.sequenceNames[m, n].Replace("-", "").ToCharArray();
                                    string MatchPatern = "0" + (Globals.DerbyZCConvert(chars[0])) + (Globals.DerbyZCConvert(chars[1])) + (Globals.DerbyZCConvert(chars[2]));
                                    UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                    UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                    UJITem.qty = Convert.ToInt32(DerbyPlayModeScript.sequenceInputs[m, n]);
                                    tmp = StructureToByteArray(UJITem);
                                    for (int tp = 0; tp < tmp.Length; tp++)
                                    {
                                        DataToWrite[cc] = tmp[tp];
                                        cc++;
                                    }
                                }
                            }
                        }
                        for (m = 0; m < DerbyPlayModeScript.positionInputs.GetLength(0); m++)
                        {
                            if (DerbyPlayModeScript.positionInputs[m] != "" && DerbyPlayModeScript.positionInputs[m] != null)
                            {
                                DrawItem.ndetl++;
                                DerbyPlayModeScript.GetSequenceTexts();
                                char[] chars = DerbyPlayModeScript.positionText[m].Replace("-", "").ToCharArray();
                                string MatchPatern = "";
                                // Position inputs are grouped by index. 0-9 are sent with prefix
                                // "5" and the value first; 10-19 with "6" and the value between
                                // random digits; 20 and up with "7" and the value last. These
                                // match the cart scheme's First, Second and Third Position
                                // encodings.
                                if (m < 10)
                                {
                                    MatchPatern = "5" + (Globals.DerbyZCConvert(chars[0])) + UnityEngine.Random.Range(10, 99);
                                }
                                else if (m < 20)
                                {
                                    MatchPatern = "6" + UnityEngine.Random.Range(0, 9) + (Globals.DerbyZCConvert(chars[0])) + UnityEngine.Random.Range(0, 9);
                                }
                                else
                                {
                                    MatchPatern = "7" + UnityEngine.Random.Range(10, 99) + (Globals.DerbyZCConvert(chars[0]));
                                }

                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = Convert.ToInt32(DerbyPlayModeScript.positionInputs[m]);
                                tmp = StructureToByteArray(UJITem);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                }// end derby
                else if (lttype.Contains("T"))// Baccarat game  client  text
                {
                    // Baccarat: one record per bet button with a nonzero bet; the button's type
                    // chooses the pattern.
                    for (m = 0; m < Globals.NumberOfButtons; m++)
                    {
                        if (obj.GetComponent<BaccaratMainScript>().BetButtonsChilds[m].
                         GetComponent<BaccaratButtonMouseEvent>().CurrentBet != 0)
                        {
                            DrawItem.ndetl++;

                            string matchPatn = "";
                            // Types 1-5 map to fixed four-character codes. Types 6 and 7 add the
                            // button's value to a base and append a space, so type 6 with value 5
                            // gives "265 ".
                            switch (obj.GetComponent<BaccaratMainScript>().BetButtonsChilds[m].GetComponent<BaccaratButtonMouseEvent>().type)
                            {
                                case 1:
                                    matchPatn = "000 "; break;
                                case 2:
                                    matchPatn = "052 "; break;
                                case 3:
                                    matchPatn = "104 "; break;
                                case 4:
                                    matchPatn = "156 "; break;
                                case 5:
                                    matchPatn = "208 "; break;
                                case 6:
                                    matchPatn = (260 + obj.GetComponent<BaccaratMainScript>().BetButtonsChilds[m].GetComponent<BaccaratButtonMouseEvent>().value) + " "; break;
                                case 7:
                                    matchPatn = (312 + obj.GetComponent<BaccaratMainScript>().BetButtonsChilds[m].GetComponent<BaccaratButtonMouseEvent>().value) + " "; break;
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(matchPatn);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = obj.GetComponent<BaccaratMainScript>().BetButtonsChilds[m].GetComponent<BaccaratButtonMouseEvent>().CurrentBet;

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of BCG text
                else if (lttype.Contains("N"))// AndarBahar client text
                {
                    for (m = 0; m < Globals.NumberOfButtons; m++)
                    {
                        if (obj.GetComponent<ABMainScript>().betButtonsChilds[m].GetComponent<ABMouseEventScript>().currentBet != 0)
                        {
                            DrawItem.ndetl++;

                            string matchPatn = "";
                            // Andar Bahar: type 1 sends "052 " when the value is 52 and "000 "
                            // otherwise. Type 2 adds 104 to the value, so 5 gives "109 ". Types
                            // 3-5 send the value itself followed by a space.
                            int val = obj.GetComponent<ABMainScript>().betButtonsChilds[m].GetComponent<ABMouseEventScript>().value;
                            switch (obj.GetComponent<ABMainScript>().betButtonsChilds[m].GetComponent<ABMouseEventScript>().type)
                            {
                                case 1:
                                    matchPatn = val == 52 ? "052 " : "000 "; break;
                                case 2:
                                    matchPatn = (104 + val) + " "; break;
                                case 3:
                                case 4:
                                case 5:
                                    matchPatn = val + " "; break;
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(matchPatn);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = obj.GetComponent<ABMainScript>().betButtonsChilds[m].
                                GetComponent<ABMouseEventScript>().currentBet;

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of andarbahar
                else if (lttype.Contains("I"))// ThreeDiceBet client text 
                {
                    for (m = 0; m < Globals.NumberOfButtons; m++)
                    {
                        if (obj.GetComponent<ThreeDiceMainScript>().betButtonsChilds[m].GetComponent<ThreeDiceButtonMouseEvent>().currentBet != 0)
                        {
                            DrawItem.ndetl++;

                            string matchPatn = "";
                            int val = obj.GetComponent<ThreeDiceMainScript>().betButtonsChilds[m].GetComponent<ThreeDiceButtonMouseEvent>().value;
                            // Three dice: the type selects a base added to the button value. Type
                            // 1 with value 4 gives "0220", and type 4 with value 10 gives "1522".
                            // Types 2 and 3 send the value itself, with one zero prefixed below
                            // 1000, so 250 gives "0250".
                            switch (obj.GetComponent<ThreeDiceMainScript>().betButtonsChilds[m].GetComponent<ThreeDiceButtonMouseEvent>().type)
                            {
                                case 1:
                                    matchPatn = "0" + (216 + val); break;
                                case 2:
                                case 3:
                                    matchPatn = (val < 1000 ? "0" + val : "" + val); break;
                                case 4:
                                    matchPatn = "" + (1512 + val); break;
                                case 5:
                                    matchPatn = "" + (1728 + val); break;
                                case 6:
                                    matchPatn = "" + (2160 + val); break;
                                case 7:
                                    matchPatn = "" + (1944 + val); break;
                            }
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(matchPatn);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = obj.GetComponent<ThreeDiceMainScript>().betButtonsChilds[m].
                                GetComponent<ThreeDiceButtonMouseEvent>().currentBet;

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// ThreeDice ending
                else if (lttype.Contains("M"))// Matka client text 
                {
                    for (m = 0; m < obj.GetComponent<MatkaMainScript>().betButtons.Length; m++)
                    {
                        if (obj.GetComponent<MatkaMainScript>().betButtons[m].Bet != 0)
                        {
                            DrawItem.ndetl++;

                            string matchPatn = "";
                            // Matka: the button index decides the prefix placed before the
                            // button's label from MatkaMainScript.buttons. Indices 0-9 get "3"
                            // before and "00" after; 10-129 get "2"; 130-219 get "1"; 220-230 get
                            // "0".
                            if (m < 10)
                            {
                                matchPatn = "3" + MatkaMainScript.buttons[m] + "00";
                            }
                            else if (m < 130)
                            {
                                matchPatn = "2" + MatkaMainScript.buttons[m] + "";
                            }
                            else if (m < 220)
                            {
                                matchPatn = "1" + MatkaMainScript.buttons[m] + "";
                            }
                            else if (m <= 230)
                            {
                                matchPatn = "0" + MatkaMainScript.buttons[m] + "";
                            }

                            UJITem.match_pattern = Encoding.ASCII.GetBytes(matchPatn);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = obj.GetComponent<MatkaMainScript>().
                                betButtons[m].Bet;

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// end of matka
                else if (lttype.Contains("O"))// single game 
                {
                    for (m = 0; m < obj.GetComponent<SingleJPMainScript>().singleBetButtons.Length; m++)
                    {
                        if (SingleJPMainScript.singleBet[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(10, 99);
                            // Single game ('O'): each nonzero singleBet entry is sent as its index
                            // followed by three spaces, so 7 gives "7   ". The count comes from
                            // obj's button array and the amounts from the static array.
                            string MatchPatern = m + "   ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = SingleJPMainScript.singleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// ending of single type client text
                else if (lttype.Contains("B"))// ST game single bets
                {
                    for (m = 0; m < obj.GetComponent<STMainScript>().singleBetButtons.Length; m++)
                    {
                        if (STMainScript.singleBet[m] != 0)
                        {
                            DrawItem.ndetl++;
                            int randomNumber = UnityEngine.Random.Range(10, 99);
                            // ST game ('B'): same index-plus-three-spaces pattern, with amounts
                            // from STMainScript.singleBet.
                            string MatchPatern = m + "   ";
                            UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                            UJITem.slno = Encoding.ASCII.GetBytes("    ");
                            UJITem.qty = STMainScript.singleBet[m];

                            tmp = StructureToByteArray(UJITem);
                            for (int tp = 0; tp < tmp.Length; tp++)
                            {
                                DataToWrite[cc] = tmp[tp];
                                cc++;
                            }
                        }
                    }
                }// ending single batch client text 
                else if (lttype.Contains('X'))// only one aircraft based game thats why it wont require an bet additional with it 
                {
                    // 'X' games send one fixed sale_details5 record with quantity 1 and no
                    // per-number data, so the draw record's ndetl becomes 1 on each pass.
                    DrawItem.ndetl++;

                    boxBetItem.slno = Encoding.ASCII.GetBytes("    ");
                    boxBetItem.no = Encoding.ASCII.GetBytes("  $$$$$$");
                    boxBetItem.qty = 1;
                    tmp = StructureToByteArray(boxBetItem);
                    // Array.Copy places the record at cc just as the byte loops elsewhere do; cc
                    // is then advanced by its length by hand.
                    Array.Copy(tmp, 0, DataToWrite, cc, tmp.Length);
                    cc += tmp.Length;

                }
                else//club game
                {
                    // Four-digit games: the FOUR_DIGIT scene needs 'F' in lt_type, but
                    // FOUR_DIGIT_Screen3 matches on its scene name alone because the || sits
                    // outside the parenthesised test.
                    if ((lttype.Contains('F') && SceneManager.GetActiveScene().name == "FOUR_DIGIT") || SceneManager.GetActiveScene().name == "FOUR_DIGIT_Screen3")
                    {
                        bool hasFirstBet = false;
                        // TableArray has one row per series, read at row LoopCount. The draw
                        // record is written lazily on the first nonzero cell, as in HEATSKILL4D,
                        // with lt_code looked up through GameSeriesToggle.GameseriesDB.
                        for (m = 0; m < GameManager4D.objgameManager4D.TableArray.GetLength(1); m++)
                        {
                            if (GameManager4D.objgameManager4D.TableArray[LoopCount, m] != 0)
                            {
                                string MatchPatern;
                                if (!hasFirstBet)
                                {
                                    hasFirstBet = true;
                                    foreach (KeyValuePair<int, int> kvp in GameSeriesToggle.GameseriesDB)
                                    {
                                        if (LoopCount == kvp.Key)
                                        {
                                            DrawItem.lt_code = Globals.GameList[kvp.Value].lt_code; break;
                                        }
                                    }

                                    sh.ndetl++;
                                    if (drtype[0] == (byte)'F')
                                    {
                                       
                                        if (Globals.SelectedAdvanceDraw.Count > 0)
                                        {
                                            string time = Globals.SelectedAdvanceDraw[all_draw_count].Replace(":", "");
                                            DrawItem.dr_time = Encoding.ASCII.GetBytes(time);
                                            Debug.Log(time + " Time");
                                        }
                                        else
                                        {
                                            DrawItem.dr_time = dr_time;
                                        }
                                    }
                                    else
                                    {
                                        DrawItem.dr_time = Enumerable.Repeat((byte)' ', 6).ToArray();
                                    }
                                    DrawItem.ndetl = 0;
                                    w1 = cc; // sales_details 1 item starts
                                    tmp = StructureToByteArray(DrawItem);
                                    for (n = 0; n < tmp.Length; n++)
                                    {
                                        DataToWrite[cc] = tmp[n];
                                        cc++;
                                    }
                                }
                                DrawItem.ndetl++;
                                MatchPatern = m.ToString("000") + " ";
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                // The table count is scaled by GameManager4D.Rate divided by the
                                // whole-number part of FOUR_DIGIT_MRPRATE / 100. With Rate 20 and
                                // FOUR_DIGIT_MRPRATE 1000 the factor is 20 / 10 = 2, so a table
                                // value of 3 is sent as qty 6.
                                UJITem.qty = GameManager4D.objgameManager4D.TableArray[LoopCount, m] *
                                    (GameManager4D.Rate / (int)(Globals.FOUR_DIGIT_MRPRATE / 100.0));
                                tmp = StructureToByteArray(UJITem);
                                totalbet++;
                                Debug.Log("Active index " + LoopCount + "  bet " + MatchPatern + "QTY " + UJITem.qty + " k " + cc);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    // Same per-byte buffer check as HEATSKILL4D: reaching
                                    // BUFFSIZE1 shows the message and returns false before
                                    // anything is sent.
                                    if (cc >= BUFFSIZE1)
                                    {
                                        MessageBox.Show("Max 1000 Combinations Allowed ");
                                        return false;
                                    }
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                    else if (lttype.Contains('F') && SceneManager.GetActiveScene().name == "FOUR_DIGIT_S3")
                    {
                        // FOUR_DIGIT_S3 reads TableLottery's flat array in blocks of 1000 per
                        // series, exactly as HEATSKILL4D does, and sends the quantity unscaled.
                        bool hasFirstBet = false;
                        for (m = 0; m < 1000; m++)
                        {
                            if (TableLottery.instance.LotteryArray[LoopCount * 1000 + m] != 0)
                            {
                                string MatchPatern;
                                if (!hasFirstBet)
                                {
                                    hasFirstBet = true;
                                    foreach (KeyValuePair<int, int> kvp in GameLottery.GameseriesDB)
                                    {
                                        if (LoopCount == kvp.Key)
                                        {
                                            DrawItem.lt_code = Globals.GameList[kvp.Value].lt_code; break;
                                        }
                                    }

                                    sh.ndetl++;
                                    if (drtype[0] == (byte)'F')
                                    {

                                        if (Globals.SelectedAdvanceDraw.Count > 0)
                                        {
                                            string time = Globals.SelectedAdvanceDraw[all_draw_count].Replace(":", "");
                                            DrawItem.dr_time = Encoding.ASCII.GetBytes(time);
                                            Debug.Log(time + " Time");
                                        }
                                        else
                                        {
                                            DrawItem.dr_time = dr_time;
                                        }
                                    }
                                    else
                                    {
                                        DrawItem.dr_time = Enumerable.Repeat((byte)' ', 6).ToArray();
                                    }
                                    DrawItem.ndetl = 0;
                                    w1 = cc; // sales_details 1 item starts
                                    tmp = StructureToByteArray(DrawItem);
                                    for (n = 0; n < tmp.Length; n++)
                                    {
                                        DataToWrite[cc] = tmp[n];
                                        cc++;
                                    }
                                }
                                DrawItem.ndetl++;
                                MatchPatern = m.ToString("000") + " ";
                                UJITem.match_pattern = Encoding.ASCII.GetBytes(MatchPatern);
                                UJITem.slno = Encoding.ASCII.GetBytes("    ");
                                UJITem.qty = TableLottery.instance.LotteryArray[LoopCount * 1000 + m];
                                tmp = StructureToByteArray(UJITem);
                                totalbet++;
                                Debug.Log("Active index " + LoopCount + "  bet " + MatchPatern + "QTY " + UJITem.qty + " k " + cc);
                                for (int tp = 0; tp < tmp.Length; tp++)
                                {
                                    if (cc >= BUFFSIZE1)
                                    {
                                        MessageBox.Show("Max 1000 Combinations Allowed ");
                                        return false;
                                    }
                                    DataToWrite[cc] = tmp[tp];
                                    cc++;
                                }
                            }
                        }
                    }
                }
                // Re-serializes DrawItem over the bytes at w1 now that ndetl holds this pass's bet
                // count; three bets turn the 0 written earlier into 3. The struct has the same
                // size both times, so only that record's bytes change and cc stays where it is.
                // Pick-3 passes after the first leave through the continue above and never reach
                // this point.
                tmp = StructureToByteArray(DrawItem);
                for (n = 0; n < tmp.Length; n++)
                {
                    DataToWrite[w1 + n] = tmp[n];
                }
            }
        }
        // End of Loop


        if (DrawItem.ndetl == 0)
        {
            print("n");
            // The test reads DrawItem as it stands after the final pass. When its ndetl is 0 the
            // message is stored in Globals.Server_Error and nothing is sent.
            Globals.Server_Error = "No bet is placed!!";
            return false;
        }
        // Limit on the combinations counted in totalbet: above 1000, the error is stored, shown,
        // and nothing is sent.
        if(totalbet > 1000)
        {
            Globals.Server_Error = " Max 1000 Combinations Allowed  ";
            MessageBox.Show(Globals.Server_Error);
            return false;
        }
        // For 'F' games the header at offset 0 is rewritten with the final sh.ndetl, the number of
        // draw records actually emitted. cc is untouched because the header has the same size as
        // the copy written first.
        if (lttype.Contains('F'))
        {
            ushort value = 0;
            tmp = StructureToByteArray(sh);
            for (n = 0; n < tmp.Length; n++)
            {
                DataToWrite[value] = tmp[n];
                value++;
            }
        }
        // Same rewrite for '4' games. For an lt_type holding both letters, the identical bytes are
        // written twice.
        if (lttype.Contains('4'))
        {
            ushort value = 0;
            tmp = StructureToByteArray(sh);
            for (n = 0; n < tmp.Length; n++)
            {
                DataToWrite[value] = tmp[n];
                value++;
            }
        }
        print("Size of Buffer is " + cc);
        // Sends the first cc bytes as a sale request. cc is passed as a ushort, which holds values
        // up to 65535.
        WriteData(DataToWrite, (ushort)cc, SER_SALE);
        return true;
    }

}
