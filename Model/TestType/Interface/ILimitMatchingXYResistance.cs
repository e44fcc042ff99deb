/*
 * X and Y resistances, each with its own unit Option, share one pair of negative and positive
 * error percentages.
 */
namespace Model.TestType.Interface;

public interface ILimitMatchingXYResistance : ILabelNote
{
  float XResistance { get; set; }
  Option XResistanceUnit { get; set; }
  float YResistance { get; set; }
  Option YResistanceUnit { get; set; }

  float NegativeErrorPercent { get; set; }
  float PositiveErrorPercent { get; set; }
}
