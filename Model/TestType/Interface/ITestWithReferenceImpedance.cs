/*
 * Seven slots with one Terminals value and a ReferenceImpedance slot, which comes before
 * TLoadCompensation in the type arguments.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestWithReferenceImpedance<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TReferenceImpedance, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  TITerminal Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TReferenceImpedance ReferenceImpedance { get; set; }
  TLoadCompensation Compensation { get; set; }
}
