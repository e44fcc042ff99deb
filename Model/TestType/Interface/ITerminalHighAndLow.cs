/*
 * High and low terminals as strings; the WithCommon and InputAndOutput variants extend it.
 */
namespace Model.TestType.Interface;

public interface ITerminalHighAndLow : ILabelNote
{
  string HighTerminal { get; set; }
  string LowTerminal { get; set; }
}
