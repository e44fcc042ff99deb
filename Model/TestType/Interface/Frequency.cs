/*
 * Frequency settings: a label, a note, a chosen Option that starts null, and the frequency list
 * kept as one plain string.
 */
namespace Model.TestType.Interface
{
  public class Frequency : IFrequency
  {
    public string Label { get; set; }

    public string Note { get; set; }

    public Option NewFrequencyOptionValue { get; set; }

    public string FrequencyList { get; set; }


  }
}
