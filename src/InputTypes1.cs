/// <summary>
/// Names three input kinds, numbered 0, 1 and 2 in order.
/// </summary>
public enum InputTypes1
{
    PositiveIntegers,
    PositiveIntegersExceptPreceding0,
    PositiveIntegersWithZCharacter
}
