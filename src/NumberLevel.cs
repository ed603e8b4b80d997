/// <summary>
/// Double chance bet kinds as the history reply codes them in tupple (Client.SaleReply.cs, lt_type 'E'):
/// 1 close (second digit), 2 open (first digit), 3 pair (both digits). 0 ends a ticket's list.
/// </summary>
public enum NumberLevel
{
    AnkDown = 1,
    AnkUp = 2,
    Pana = 3
}
