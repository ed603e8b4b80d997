/// <summary>
/// Five directions with None first, so a default-initialized MoveDirection is None (value 0).
/// </summary>
public enum MoveDirection
{
    None,
    Left,
    Right,
    Up,
    Down
}
