/*
 * Two generic ITest shapes, told apart from each other and from the non-generic ITest only by
 * their type-parameter count.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITest<TIParameter>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIParameter Parameter { get; set; }
}

/// <summary>
/// The slots are unconstrained, so any type fits; Terminals is one value here, not a list.
/// </summary>
public interface ITest<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  TITerminal Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TLoadCompensation Compensation { get; set; }
}
