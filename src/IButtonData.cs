/// <summary>
/// A bet box whose chip bets go on Globals.ButtonStack (Globals.ButtonDataPush), e.g. UpDownBetButton.
/// </summary>
public interface IButtonData
{
}
