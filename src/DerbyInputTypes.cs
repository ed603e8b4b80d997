/// <summary>
/// Three input kinds, numbered 0, 1 and 2 by declaration order.
/// </summary>
public enum DerbyInputTypes
{
    PositiveIntegers,
    PositiveIntegersWithoutPreceding0,
    PositiveIntegersWithZCharacter
}
