/// <summary>
/// One Matka undo step. scheme tells which cell range an All or Horizontal step covered.
/// </summary>
public struct MTKUndo
{
    public MTKCart cartItem;
    public Operation operation;
    public PlayScheme scheme;
}
