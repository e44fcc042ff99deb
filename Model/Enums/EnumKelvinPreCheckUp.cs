/*
 * Off is fixed at 0; IgnoreOpen and All follow implicitly as 1 and 2.
 */
namespace Model.Enums;

public enum EnumKelvinPreCheckUp
{
  Off = 0,
  IgnoreOpen,
  All
}
