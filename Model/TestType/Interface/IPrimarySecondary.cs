/*
 * Primary and secondary floats sharing one limit Option and one pair of error percentages; there
 * is no label.
 */
namespace Model.TestType.Interface;

public interface IPrimarySecondary
{
  Option LimitOptionValue { get; set; }
  float Primary { get; set; }
  float Secondary { get; set; }
  float NegativeErrorPercent { get; set; }
  float PositiveErrorPercent { get; set; }
}
