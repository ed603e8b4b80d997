/*
 * Forwards its ListData entry's fields to the shared ticket viewer when invoked.
 */
using Battlehub.RTBuilder;
using UnityEngine;
public class ViewDataSet : MonoBehaviour
{
    public ListData LD;
    public void TicketGenerated()
    {
        SPOTPrivouesTicket._priveticket.TicketShow(LD.Tran_1, LD._lttype_1, LD._DrawTime_1, LD._DrawDate_1, LD._MrpRate_1, LD.LtCode_1, LD.LotteyName_1);
    }
}
