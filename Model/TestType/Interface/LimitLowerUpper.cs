/*
 * Labelled lower and upper bound pair, each float paired with an Option; both Options are null
 * until set.
 */
namespace Model.TestType.Interface
{
  public class LimitLowerUpper : ILimitLowerUpper
  {
    #region Limit
    public string Label { get; set; }
    public string Note { get; set; }
    #endregion

    #region Matching Limit

    public float LowerLimit { get; set; }

    public Option LowerLimitOptionValue { get; set; }


    public float UpperLimit { get; set; }

    public Option UpperLimitOptionValue { get; set; }
    #endregion
  }
}
