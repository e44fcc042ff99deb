/*
 * Labelled terminal record keeping the available and used terminals as plain strings.
 */
namespace Model.TestType.Interface
{
  public class TerminalAvailableAndUsed : ITerminalAvailableAndUsed
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public string Available { get; set; }
    public string Used { get; set; }
  }
}
