/*
 * Side markers L and R, valued 0 and 1 by declaration order.
 */
namespace Model.Enums;

public enum EnumPlatformSide
{
  L,
  R
}
