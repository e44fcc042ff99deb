/*
 * Eight slots with both Frequency and Measurement; Terminals is one value, not a list, unlike the
 * measurement-and-polarity variant.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestWithMeasurement<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TFrequency, TMeasurement, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  TITerminal Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TFrequency Frequency { get; set; }
  TMeasurement Measurement { get; set; }
  TLoadCompensation Compensation { get; set; }
}
