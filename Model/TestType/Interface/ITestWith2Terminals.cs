/*
 * Two terminals sit in separate type parameters, so input and output may use different terminal
 * types. The input slot is named for a common terminal, but any type fits.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestWith2Terminals<TIIntegration, TIParameter, TITerminal1, TITerminal2, TILimit, TIUserOffset, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  TITerminal1 InputTerminalWithCommon { get; set; }
  TITerminal2 OutputTerminal { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TLoadCompensation Compensation { get; set; }
}
