/// <summary>
/// The ticket fields a row of the previous-ticket list hands to SPOTPrivouesTicket.TicketShow.
/// </summary>
[System.Serializable]
public struct ListData
{
    public uint Tran_1;
    public char _lttype_1;
    public string _DrawTime_1;
    public string _DrawDate_1;
    public double _MrpRate_1;
    public string LtCode_1;
    public string LotteyName_1;
}
