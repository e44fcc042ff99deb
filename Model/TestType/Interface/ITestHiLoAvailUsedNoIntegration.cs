/*
 * A five-slot shape like ITestHiLoAvailUsed but without Integration, so the terminal list moves to
 * the second type parameter.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ITestHiLoAvailUsedNoIntegration<TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminal> Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TLoadCompensation Compensation { get; set; }
}
