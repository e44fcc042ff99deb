/*
 * The offset value is a nullable float, so unset differs from zero; enabling it is a separate
 * flag.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface IUserOffset : ILabelNote
{
  bool UserOffsetEnable { get; set; }
  float? UserOffsetValue { get; set; }
  string UserOffsetValueUnit { get; set; }
}
