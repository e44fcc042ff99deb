/*
 * One class gathering every limit shape the tests use: nominal with negative and positive
 * tolerances, minimum and maximum, X/Y resistance matching with error percents, lower and upper
 * bounds, and a free list of limit entries. Most numbers pair with an Option for their unit, but
 * the two error percents are bare floats. Nothing here is initialised, so every Option and the
 * list are null until assigned.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{
  public class Limit : ILimit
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
    /// An extra Option not tied to any one number in this group.
    /// </summary>
    public Option LimitOptionValue { get; set; }


    public float Minimum { get; set; }

    public Option MinimumUnit { get; set; }
    #endregion

    #region XY Resistance limit


    public float XResistance { get; set; }

    public Option XResistanceUnit { get; set; }


    public float YResistance { get; set; }

    public Option YResistanceUnit { get; set; }


    public float NegativeErrorPercent { get; set; }


    public float PositiveErrorPercent { get; set; }


    #endregion

    #region Lower and Upper
    public float LowerLimit { get; set; }

    public Option LowerLimitOptionValue { get; set; }


    public float UpperLimit { get; set; }

    public Option UpperLimitOptionValue { get; set; }
    #endregion

    #region Limit List
    /// <summary>
    /// Null until assigned, unlike the list in LimitAny, so entries cannot be added before it is
    /// set.
    /// </summary>
    public List<ILimitObject> LimitsObjects { get; set; }
    #endregion
  }
  /// <summary>
  /// Bare nominal ratio with negative and positive error values, carrying no label, note or unit
  /// options.
  /// </summary>
  public class NominalRatioNegativePositiveError : INominalRatioNegativePositiveError
  {
    public float NominalRatio { get; set; }

    public float NegativeError { get; set; }

    public float PositiveError { get; set; }
  }
}
