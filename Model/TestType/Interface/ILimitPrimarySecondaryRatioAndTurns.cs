/*
 * Adds primary and secondary turn counts, each with a PosNeg float, to IPrimarySecondary's values
 * and error percentages.
 */
namespace Model.TestType.Interface;

public interface ILimitPrimarySecondaryRatioAndTurns : ILabelNote, IPrimarySecondary
{
  float PrimaryTurns { get; set; }
  float PrimaryTurnsPosNeg { get; set; }
  float SecondaryTurns { get; set; }
  float SecondaryTurnsPosNeg { get; set; }
}
