/*
 * Holds a selected value and its choices as strings, plus two ranges created with the option, so
 * neither range starts null.
 */
namespace Model.TestType.Interface
{
  public class Option : IOption
  {
    public string OptionValue { get; set; }

    public string OptionChoices { get; set; }

    public Range Range1 { get; set; } = new Range();

    public Range Range2 { get; set; } = new Range();

  }
  public class Range
  {
    public string MinMaxReadableRange { get; set; }
    public float Min { get; set; }
    public float Max { get; set; }
  }
}
