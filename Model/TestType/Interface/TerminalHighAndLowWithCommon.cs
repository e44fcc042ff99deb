/*
 * High and low terminal names plus a common terminal, all strings, with a label and note.
 */
namespace Model.TestType.Interface
{
  public class TerminalHighAndLowWithCommon : ITerminalHighAndLowWithCommon
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public string HighTerminal { get; set; }
    public string LowTerminal { get; set; }

    public string CommonTerminal { get; set; }
  }
}
