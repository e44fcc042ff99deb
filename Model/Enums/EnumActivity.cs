/*
 * Seven activity kinds, numbered 0 to 6 implicitly in declaration order.
 */
namespace Model.Enums;

public enum EnumActivity
{
  AutoProgram,
  DownloadProgram,
  ShortCircuitCompensation,
  OpenCircuitCompensation,
  LoadCompensation,
  ProgramExecution,
  RunProgram
}
