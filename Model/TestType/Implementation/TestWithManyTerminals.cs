using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
  /// <summary>
  /// Same as Test, but with a list of terminals for tests that use many terminals.
  /// </summary>
  public class TestWithManyTerminals<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation> : ITestWithManyTerminals<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
  {

    public string TestLabel { get; set; }
    public EnumTestType TestType { get; set; }
    #region Test Integration
    public TIIntegration Integration { get; set; }
    #endregion
    #region Test Parameters
    public TIParameter Parameter { get; set; }
    #endregion

    #region Terminals
    /// <summary>
    /// Implied terminal headings
    /// ...Terminals.. High.. Low.. Common.. Optional...
    /// based on ITest implementation
    /// </summary>
    public List<TITerminal> Terminals { get; set; }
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
    /// <summary>
    /// Only the terminal list is created; every other part stays null or default.
    /// </summary>
    public TestWithManyTerminals()
    {
      Terminals = new List<TITerminal>();
    }
  }
}
