/*
 * A test shape with a list of terminals. Its members match ITestHiLoAvailUsed and
 * ITestWithManyTerminals exactly, but each is a distinct type, so implementing one does not
 * satisfy another.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;
public interface ITest2HiLoWithCompensation<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminal> Terminals { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TCompensation Compensation { get; set; }
}
