/*
 * Lower and upper float limits, each with its own Option, plus a label and note.
 */
namespace Model.TestType.Interface;

public interface ILimitLowerUpper : ILabelNote
{
  float LowerLimit { get; set; }
  Option LowerLimitOptionValue { get; set; }
  float UpperLimit { get; set; }
  Option UpperLimitOptionValue { get; set; }
}
