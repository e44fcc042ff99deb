/*
 * Labelled polarity choice held in an Option that starts null.
 */
namespace Model.TestType.Interface
{
  public class Polarity : IPolarity
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public Option PolarityOptionValue { get; set; }
  }
}
