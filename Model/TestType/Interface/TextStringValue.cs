/*
 * Label paired with a text value; compare TextValue, whose value is a float.
 */
namespace Model.TestType.Interface
{
  public class TextStringValue : ITextStringValue
  {
    public string Label { get; set; }

    public string Value { get; set; }
  }
}
