/*
 * Labelled measurement choice held in an Option that starts null.
 */
namespace Model.TestType.Interface
{
  public class Measurement : IMeasurement
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public Option MeasurementOptionValue { get; set; }
  }
}
