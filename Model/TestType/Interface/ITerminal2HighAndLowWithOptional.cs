/*
 * Two high/low terminal pairs plus the optional terminal text from ITerminalOption.
 */
namespace Model.TestType.Interface;

public interface ITerminal2HighAndLowWithOptional : ILabelNote, ITerminalOption
{
  ITerminalHighAndLow Terminal1 { get; set; }
  ITerminalHighAndLow Terminal2 { get; set; }
}
