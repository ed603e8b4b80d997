/*
 * Fills one ticket row of a dynamic scroll view from the Globals.GetOpeingCloseindDATA entry at
 * the row's index. It sets the row number, draw date and time, quantity, amount, win amount,
 * barcode, issue time and cancel status. It also pushes the barcode into the BarcodeSet component
 * on Content's child 6 and the ticket details into the ViewDataSet component on child 9. Both
 * components are found by child position, so reordering Content's children breaks these lookups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Velvero
{
    public class TicketItems : UIBehaviour, IDynamicScrollViewItem
    {

        public Text No, DrawTime, QTY, Points, Margine, Outpoints, Barcode, IssueTime, status;
        public GameObject Content;
        public void onUpdateItem(int index)
        {
            int indexs = index;
            char _lt_type = Globals.GetOpeingCloseindDATA[indexs].lt_type;
            var _src_trno = Globals.GetOpeingCloseindDATA[indexs].srv_trno;
            string _draw_time = Globals.GetOpeingCloseindDATA[indexs].draw_time;
            string tdate = Globals.NsecToDT(Globals.GetOpeingCloseindDATA[indexs].tr_time).ToString();
            double _MrpRate = Globals.GetOpeingCloseindDATA[indexs].mrp_rate;
            var _Barcode = Globals.GetOpeingCloseindDATA[indexs].Barcode;
            // Remove(3) keeps only the first three characters of lt_code and throws when the code
            // is shorter than three characters.
            var LtCode = Globals.GetOpeingCloseindDATA[indexs].lt_code.Remove(3);
            var LotteyName = Globals.GetOpeingCloseindDATA[indexs].lt_name;
            // For lottery type '4', the code "P3 " becomes "A" and any other code keeps only its
            // third character onward, so "AB7" becomes "7".
            if (_lt_type == '4')
                LtCode = LtCode == "P3 " ? "A" : LtCode.Substring(2);
            // The shown row number is one-based.
            No.text = (index + 1).ToString();
            DateTime dt = new DateTime((int)Globals.GetOpeingCloseindDATA[indexs].dr_date.year, (int)Globals.GetOpeingCloseindDATA[indexs].dr_date.month, (int)Globals.GetOpeingCloseindDATA[indexs].dr_date.day);
            DrawTime.text = " " + dt.ToString("dd/MM/yyyy")+ " "+Globals.GetOpeingCloseindDATA[indexs].draw_time;
            QTY.text = Globals.GetOpeingCloseindDATA[indexs].play_cnt.ToString();
            // The amount is rounded to two decimals, so 10.256 is shown as 10.26.
            Points.text = Math.Round(Globals.GetOpeingCloseindDATA[indexs].amt, 2).ToString();
            Margine.text = "0";
            Outpoints.text = Globals.GetOpeingCloseindDATA[indexs].winamt.ToString();
            Content.transform.GetChild(6).GetComponent<BarcodeSet>().BarcodeText = _Barcode;
            Barcode.text = Globals.GetOpeingCloseindDATA[indexs].Barcode.ToString();
            CultureInfo usCulture = new CultureInfo("en-US");
            // The "hh" pattern gives a 12-hour clock with no AM/PM marker.
            IssueTime.text = Globals.NsecToDT(Globals.GetOpeingCloseindDATA[indexs].tr_time).ToString("dd/MM/yyyy hh:mm", usCulture.DateTimeFormat);
            // Only a value equal to "Y" followed by a null character counts as cancelled; every
            // other value shows "Active".
            status.text = Globals.GetOpeingCloseindDATA[indexs].is_cancel == "Y\0" ? "Cancel" : "Active";
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD.Tran_1= _src_trno;
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD._lttype_1 = _lt_type;
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD._DrawTime_1 = _draw_time;
            // The draw date is stored as DateTime.ToString() in the current culture, which
            // includes a midnight time and differs from the dd/MM/yyyy form shown in the row.
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD._DrawDate_1 = (dt.ToString());
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD._MrpRate_1 = _MrpRate;
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD.LtCode_1 = LtCode;
            Content.transform.GetChild(9).GetComponent<ViewDataSet>().LD.LotteyName_1 = LotteyName;
        }
    }
}
