/*
 * Three integration lengths, implicitly 0 to 2, with Short as the default.
 */
namespace Model.Enums;

public enum EnumIntegration
{
  Short,
  Medium,
  Long
}
