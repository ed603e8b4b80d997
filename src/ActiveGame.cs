/// <summary>
/// The game a CustomizeInputFieldCanvas enters numbers for (CustomizeInputFieldCanvas.OnSetGameName).
/// No game names it yet, so it has no members.
/// </summary>
public enum ActiveGame
{
}
