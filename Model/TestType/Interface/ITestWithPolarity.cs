/*
 * Seven slots: a terminal list plus a Polarity slot. It shares every member of the
 * measurement-and-polarity variant except Measurement.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ITestWithPolarity<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TPolarity, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminal> Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TPolarity Polarity { get; set; }
  TLoadCompensation Compensation { get; set; }
}
