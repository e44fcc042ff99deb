/*
 * Has the same members as ITest2HiLoWithCompensation, including the terminal list. The type
 * parameters carry no constraints, so nothing here ties TITerminal to any terminal interface.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ITestHiLoAvailUsed<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminal> Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TLoadCompensation Compensation { get; set; }
}
