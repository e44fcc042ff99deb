/*
 * Printing modes with explicit values 0 to 3; Unknown sits at 2, between FailuresOnly and
 * FullReporting.
 */
namespace Model.Enums;

public enum EnumResultsPrinting
{
  Off = 0,
  FailuresOnly = 1,
  Unknown = 2,
  FullReporting = 3
}
