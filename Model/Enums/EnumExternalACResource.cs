/*
 * Two choices; None is 0 and so is the default of an unset field.
 */
namespace Model.Enums;

public enum EnumExternalACResource
{
  None,
  ABC
}
