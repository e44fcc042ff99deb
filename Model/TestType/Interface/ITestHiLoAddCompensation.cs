/*
 * A seven-slot test shape that holds a list of TITerminalHighAndLow values plus one separate
 * TITerminalAvailableAndUsed value, alongside the integration, parameter, limit, offset and
 * compensation slots.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ITestHiLoAddCompensation<TIIntegration, TIParameter, TITerminalHighAndLow, TITerminalAvailableAndUsed, TILimit, TIUserOffset, TLoadCompensation>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIIntegration Integration { get; set; }
  TIParameter Parameter { get; set; }
  List<TITerminalHighAndLow> Terminals { get; set; }
  TITerminalAvailableAndUsed TerminalAvailableAndUsed { get; set; }
  TILimit Limit { get; set; }
  TIUserOffset UserOffset { get; set; }
  TLoadCompensation Compensation { get; set; }
}
