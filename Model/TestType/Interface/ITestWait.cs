/*
 * A wait test: a label and type plus one Wait slot of any type.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITestWait<TIWait>
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  TIWait Wait { get; set; }
}
