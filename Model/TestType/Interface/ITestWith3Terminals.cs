/*
 * Three terminals share one type parameter as separate properties rather than a list, and this
 * shape has no Compensation slot.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestWith3Terminals<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  TITerminal Terminal1 { get; set; }
  TITerminal Terminal2 { get; set; }
  TITerminal Terminal3 { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
}
