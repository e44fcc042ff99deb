/*
 * One entry made of a text label, a float value and an IOption.
 */
namespace Model.TestType.Interface;

public interface ILabelValueOptionObject
{
  string Label { get; set; }
  float Value { get; set; }
  IOption Option { get; set; }
}
