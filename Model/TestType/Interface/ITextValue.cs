/*
 * A label paired with a float Value; ITextStringValue holds text instead.
 */
namespace Model.TestType.Interface;

public interface ITextValue
{
  string Label { get; set; }
  float Value { get; set; }
}
