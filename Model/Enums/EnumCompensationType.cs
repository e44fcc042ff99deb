/*
 * Three compensation kinds, implicitly 0 to 2, so ShortCircuit is the default value.
 */
namespace Model.Enums;
public enum EnumCompensationType
{
  ShortCircuit,
  OpenCircuit,
  LoadCompensation
}
