/// <summary>
/// Arrow-key direction for moving between bet fields.
/// </summary>
public enum Direction
{
    Up,
    Down,
    Left,
    Right
}
