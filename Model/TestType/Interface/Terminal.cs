/*
 * One class carrying the fields of every terminal shape: high and low pins, available and used, a
 * text value with unit, a common pin, an optional terminal and two nested high and low pairs. No
 * member is initialised, so each stays null until set.
 */
namespace Model.TestType.Interface
{
  public class Terminal : ITerminal
  {
    #region ITerminalHighAndLow
    public string Label { get; set; }
    public string Note { get; set; }

    public string HighTerminal { get; set; }
    public string LowTerminal { get; set; }

    #endregion
    #region ITerminalAvailableAndUsed

    public string Available { get; set; }
    public string Used { get; set; }
    #endregion

    #region ITerminalInputAndOutput and ITerminalHighAndLow
    public ITextValue TextValue { get; set; }
    public Option OptionUnitValue { get; set; }
    #endregion
    #region ITerminalHighAndLowWithCommon
    public string CommonTerminal { get; set; }
    #endregion
    #region ITwoTerminalsHighAndLowWithOptionalsString
    public TextStringValue OptionalTerminal { get; set; }
    #endregion
    #region ITerminal2HighAndLowWithOptional
    /// <summary>
    /// Nested pairs that may point at any high and low terminal object, including another Terminal.
    /// </summary>
    public ITerminalHighAndLow Terminal1 { get; set; }
    public ITerminalHighAndLow Terminal2 { get; set; }
      #endregion
    }
}
