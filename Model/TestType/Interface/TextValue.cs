/*
 * Label paired with a float value, which starts at zero.
 */
namespace Model.TestType.Interface
{
  public class TextValue : ITextValue
  {
    public string Label { get; set; }

    public float Value { get; set; }
  }
}
