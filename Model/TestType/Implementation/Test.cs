using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
  /// <summary>
  /// Generic container for a test with a single terminal set. Each type argument picks the part
  /// shape, as R does. None of the parts is created here, so every part starts null or default.
  /// </summary>
  public class Test<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>: ITest<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
  {

    public string TestLabel { get; set; }
    /// <summary>
    /// Stored apart from the type arguments; nothing here checks that it matches them.
    /// </summary>
    public EnumTestType TestType { get; set; }

    #region Test Parameters
    public TIParameter Parameter { get; set; }
    #endregion

    #region Test Integration
    public TIIntegration Integration { get; set; }
    #endregion

    #region Terminals
    /// <summary>
    /// Implied terminal headings
    /// ...Terminals.. High.. Low.. Common.. Optional...
    /// based on ITest implementation
    /// </summary>
    public TITerminal Terminals { get; set; }
    #endregion

    #region Test Limits
    /// <summary>
    /// Limit
    /// [ULtts ... Nominal... Negative... Positive... optional ABC Max or Limit...]
    /// [GTts  ... Minimum... Maximum...]
    /// </summary>
    public TILimit Limit { get; set; }
    #endregion

    #region User Offset
    
    public TIUserOffset UserOffset { get; set; }
    #endregion

    #region Load compensation
    public TLoadCompensation Compensation { get; set; }
    #endregion
  }
}
