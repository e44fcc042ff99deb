/*
 * A frequency option plus a FrequencyList kept as one string, not a list.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface IFrequency : ILabelNote
{
  Option NewFrequencyOptionValue { get; set; }
  string FrequencyList { get; set; }
}
