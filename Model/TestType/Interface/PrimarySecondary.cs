/*
 * Two primary and secondary limit shapes: a bare one with an Option, primary and secondary values
 * and percent errors, and a labelled one that adds a note and turn counts with their tolerances.
 * No Option here is initialised.
 */
namespace Model.TestType.Interface
{
  public class PrimarySecondary : IPrimarySecondary
  {
    public Option LimitOptionValue { get; set; }

    public float Primary { get; set; }

    public float Secondary { get; set; }

    public float NegativeErrorPercent { get; set; }


    public float PositiveErrorPercent { get; set; }
  }

  public class LimitPrimarySecondaryRatioAndTurns : ILimitPrimarySecondaryRatioAndTurns
  {
    public string Label { get; set; }

    public Option LimitOptionValue { get; set; }

    public float Primary { get; set; }

    public float Secondary { get; set; }

    public float NegativeErrorPercent { get; set; }


    public float PositiveErrorPercent { get; set; }

    public string Note { get; set; }

    public float PrimaryTurns { get; set; }

    /// <summary>
    /// A single float, not a separate negative and positive pair.
    /// </summary>
    public float PrimaryTurnsPosNeg { get; set; }

    public float SecondaryTurns { get; set; }

    public float SecondaryTurnsPosNeg { get; set; }
  }
}
