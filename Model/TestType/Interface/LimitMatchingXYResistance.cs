/*
 * Two matching-limit shapes: X and Y resistances with unit Options and percent errors, and a
 * nominal ratio with its own Range and plain negative and positive errors.
 */
namespace Model.TestType.Interface
{
  public class LimitMatchingXYResistance : ILimitMatchingXYResistance
  {
    public string Label { get; set; }

    public float XResistance { get; set; }

    public Option XResistanceUnit { get; set; }


    public float YResistance { get; set; }

    public Option YResistanceUnit { get; set; }


    public float NegativeErrorPercent { get; set; }


    public float PositiveErrorPercent { get; set; }

    public string Note { get; set; }
  }

  public class LimitMatchingNominalRatio : ILimitMatchingNominalRatio
  {
    public string Label { get; set; }


    public float NominalRatio { get; set; }
    /// <summary>
    /// Created with the object, so Min and Max are readable at once and start at zero.
    /// </summary>
    public Range Range { get; set; } = new Range();


    public float NegativeError { get; set; }


    public float PositiveError { get; set; }

    public string Note { get; set; }
  }
}
