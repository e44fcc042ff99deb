/*
 * Labelled high and low terminal names as strings, with a note.
 */
namespace Model.TestType.Interface
{
  public class TerminalHighAndLow : ITerminalHighAndLow
  {
    public string Label { get; set; }

    public string HighTerminal { get; set; }
    public string LowTerminal { get; set; }

    public string Note { get; set; }
  }
}
