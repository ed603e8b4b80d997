/// <summary>
/// One Andar Bahar undo step: 'A' added, 'R' removed, 'L' last bet or double (betamt 1 or 2).
/// Same shape as TDUndo, over ABCart.
/// </summary>
public struct Undo
{
    public ABCart cartItem;
    public char operation;
}
