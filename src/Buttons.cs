/// <summary>
/// The derby screen's buttons, chosen per DerbyButtonScript in the scene.
/// </summary>
public enum Buttons
{
    Next,
    Box,
    Add,
    LP,
    Print,
    Clear,
    AdvGame,
    CanTran,
    Reprint,
    Lobby,
    History,
    Main,
    Scheme,
    Play
}
