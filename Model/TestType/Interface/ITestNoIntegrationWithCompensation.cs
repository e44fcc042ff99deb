/*
 * Five type slots and no Integration; Terminals is a single TITerminal value rather than a list.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestNoIntegrationWithCompensation<TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIParameter Parameter { get; set; }
  TITerminal Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TLoadCompensation Compensation { get; set; }
}
