/*
 * Labelled pair of high and low terminal sets plus an optional terminal held as a label and string
 * value; all start null.
 */
namespace Model.TestType.Interface
{
  public class Terminal2HighAndLowWithOptional : ITerminal2HighAndLowWithOptional
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public ITerminalHighAndLow Terminal1 { get; set; }
    public ITerminalHighAndLow Terminal2 { get; set; }
    public TextStringValue OptionalTerminal { get; set; }
  }
}
