/*
 * Adds Minimum and a limit option to the inherited maximum and nominal values.
 */
namespace Model.TestType.Interface;

public interface ILimitMinMax : ILabelNote, INominalNegativePositive, ILimitMax
{
  Option LimitOptionValue { get; set; }
  float Minimum { get; set; }
  Option MinimumUnit { get; set; }
}
