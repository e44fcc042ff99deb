/*
 * One limit made of a label, a float value and an IOption, each named with a Limit prefix.
 */
namespace Model.TestType.Interface;

public interface ILimitObject
{
  string LimitLabel { get; set; }
  float LimitValue { get; set; }
  IOption Option { get; set; }
}
