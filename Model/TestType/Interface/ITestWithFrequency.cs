/*
 * Seven slots: a terminal list plus a Frequency slot. Generic arguments are positional, so
 * TFrequency must come before TLoadCompensation when closing the type.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ITestWithFrequency<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TFrequency, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminal> Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TFrequency Frequency { get; set; }
  TLoadCompensation Compensation { get; set; }
}
