/*
 * A compensation entry whose DisableLoadComp is a string, not a bool.
 */
namespace Model.TestType.Interface;

public interface ICompensationObject
{
  string Label { get; set; }
  float Value { get; set; }
  IOption Option { get; set; }
  string DisableLoadComp { get; set; }
}
