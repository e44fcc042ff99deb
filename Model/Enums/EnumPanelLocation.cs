/*
 * Two panel sides; Left is 0 and the default, and Right is 1.
 */
namespace Model.Enums;

public enum EnumPanelLocation
{
  Left,
  Right
}
