/*
 * Eight slots: a terminal list, Polarity and Measurement but no Frequency. The argument order puts
 * TPolarity before TMeasurement, then TLoadCompensation.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;
public interface ITestWithMeasurementAndPolarity<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TPolarity, TMeasurement, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminal> Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TPolarity Polarity { get; set; }
  TMeasurement Measurement { get; set; }
  TLoadCompensation Compensation { get; set; }
}
