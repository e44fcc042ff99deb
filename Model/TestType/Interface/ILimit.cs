namespace Model.TestType.Interface;

/// <summary>
/// Every limit form in one, as the Limit class carries them.
/// </summary>
public interface ILimit : ILimitMinMax, ILimitMatchingXYResistance, ILimitLowerUpper, ILimitAny
{
}
