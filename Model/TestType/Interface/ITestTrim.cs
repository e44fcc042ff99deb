/*
 * A trim test that has both TestLabel and an inherited Label, plus IsAdjusted.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestTrim : ILabelNote
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  bool IsAdjusted { get; set; }
}
