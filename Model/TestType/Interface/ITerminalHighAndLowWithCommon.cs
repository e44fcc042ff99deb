/*
 * Adds a common terminal string to the high/low pair; listing ILabelNote again changes nothing.
 */
namespace Model.TestType.Interface;

public interface ITerminalHighAndLowWithCommon : ITerminalHighAndLow, ILabelNote
{
  string CommonTerminal { get; set; }
}
