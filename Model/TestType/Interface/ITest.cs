/*
 * The non-generic test header: a label, a type and an IsAdjusted flag.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface ITest
{
  string TestLabel { get; set; }
  EnumTestType TestType { get; set; }
  bool IsAdjusted { get; set; }
}
