/// <summary>
/// Left panel of the TrippleJP boards; the same as the Triple game's.
/// </summary>
public class TrippleJPLeftPanelScript : LeftPanelScript
{
}
