/*
 * A label paired with a string Value, unlike ITextValue's float.
 */
namespace Model.TestType.Interface;
public interface ITextStringValue
{
  string Label { get; set; }
  string Value { get; set; }
}
