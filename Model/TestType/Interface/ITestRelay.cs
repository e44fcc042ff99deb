/*
 * A relay test: a label and type plus one Relay slot of any type.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestRelay<TIRelay>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIRelay Relay { get; set; }
}
