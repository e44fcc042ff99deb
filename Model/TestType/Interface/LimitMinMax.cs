/*
 * Limit holding a nominal with negative and positive tolerances plus a minimum and maximum, each
 * number with its own Option; the same fields as the matching part of Limit, none initialised.
 */
namespace Model.TestType.Interface
{
  public class LimitMinMax : ILimitMinMax
  {
    #region Limit
    public string Label { get; set; }
    public string Note { get; set; }
    #endregion

    #region Matching Limit


    public float Nominal { get; set; }

    public Option NominalUnit { get; set; }

    public float Negative { get; set; }

    public Option NegativeUnit { get; set; }


    public float Positive { get; set; }

    public Option PositiveUnit { get; set; }


    public float Maximum { get; set; }

    public Option MaximumUnit { get; set; }


    /// <summary>
    /// An extra Option not tied to any one number here.
    /// </summary>
    public Option LimitOptionValue { get; set; }


    public float Minimum { get; set; }

    public Option MinimumUnit { get; set; }
    #endregion

  }
}
