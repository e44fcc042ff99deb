/*
 * High and low terminals plus a labelled float value and its unit Option, both null until
 * assigned.
 */
namespace Model.TestType.Interface
{
  public class TerminalInputAndOutput : ITerminalInputAndOutput
  {
    public string Label { get; set; }

    public string HighTerminal { get; set; }
    public string LowTerminal { get; set; }

    public ITextValue TextValue { get; set; }
    public Option OptionUnitValue { get; set; }

    public string Note { get; set; }
  }
}
